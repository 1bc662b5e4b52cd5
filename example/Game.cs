using System;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would: the build list (index = position, the save-file order of
/// MainMenu.Start), then the menu scene.
/// </summary>
public static class Game
{
    public static readonly string[] SceneNames =
    {
        "menu", "kordon", "svalka", "agroprom", "dolina", "bar", "yantar", "military", "radar", "pripyat",
        "stancia", "marsh", "forest", "limansk",
    };

    // Location names by build index - 1, as MainMenu and the PDA read them.
    public static readonly string[] LocationNames =
    {
        "Кордон", "Свалка", "Агропром", "Темная долина", "Бар", "Янтарь", "Военные склады", "Радар", "Припять",
        "ЧАЭС", "Болота", "Рыжий лес", "Лиманск",
    };

    /// <summary>Resets the engine, registers the scenes and shows the menu (its first frame run).</summary>
    public static void Boot(Action<string> output = null)
    {
        EngineHost.Reset();
        if (output != null)
            EngineHost.Output = output;
        foreach (string name in SceneNames)
        {
            string scene = name;
            EngineHost.RegisterScene(scene, scene == "menu" ? (Action)MenuScene.Make : () => MapScene.Make(scene));
        }
        EngineHost.LoadNow(0);
        EngineHost.Frame(EngineHost.FixedStep);
    }
}
