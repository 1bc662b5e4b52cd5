/*
 * Builds the main menu in code: a canvas holding a MainMenu component whose fields are filled with
 * sprites, location names, audio and references to the windows and sliders created here. Make adds
 * the top-level buttons first, then one window per menu section through Window, and last the
 * loading image. Each button is bound to the MainMenu method whose name is passed to Build.Button,
 * and the same string, prefixed with "btn_", names the button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene: MAIN_MENU with its sliders, its windows (tagged "none", closed), the
/// difficulty dropdown, the name field and the loading image. Buttons are named after the
/// method they run.
/// </summary>
static class MenuScene
{
    public static void Make()
    {
        GameObject canvas = Build.Obj("Canvas_menu");
        // MAIN_MENU only carries the component, because every button and window below is parented
        // to the canvas transform t, so they are siblings of MAIN_MENU rather than its children.
        GameObject root = Build.Obj("MAIN_MENU", canvas.transform);
        MainMenu menu = root.AddComponent<MainMenu>();
        Transform t = canvas.transform;
        // One sprite is made per location name, so listLocImg and listLocName stay index-aligned:
        // with 5 names there are 5 sprites.
        menu.listLocImg = Build.Sprites("listLocImg", Game.LocationNames.Length);
        menu.listLocName = Game.LocationNames;
        // The 16 slots start out null; nothing in Make fills them.
        menu.filePath = new string[16];
        menu.sPlayerMenu = Build.Audio("sPlayerMenu", root.transform);
        menu.listMenuSound = Build.Clips("listMenuSound", 2);

        // For example, "OpenNewGame" yields a canvas button "btn_OpenNewGame" that calls
        // MainMenu.OpenNewGame.
        foreach (string open in new[] { "OpenNewGame", "OpenContGame", "HelpGame", "OpenSettingGame", "OpenExitGame", "GroupVK", "PrivacyPolicy" })
            Build.Button("btn_" + open, t, menu, open);

        menu.newGame = Window("newGame", t, menu, "Начать новую игру? Старое сохранение будет удалено.");
        // The confirm button is a child of its window, so it can only be clicked while that window
        // is showing.
        Build.Button("btn_NewGame", menu.newGame.transform, menu, "NewGame");

        menu.newGameSetting = Window("newGameSetting", t, menu, "Новая игра");
        Transform s = menu.newGameSetting.transform;
        Dropdown complexity = Build.Obj("Choise_complexity", s).AddComponent<Dropdown>();
        complexity.options = Build.Options("Новичок", "Сталкер", "Ветеран");
        // The persistent listener passes the selected index, so the three options arrive as 0, 1
        // and 2 in the order listed.
        complexity.onValueChanged.AddPersistentListener(menu, "ChoiseComplexity");
        // The ten icon buttons pass 0 to 9 to IcoChoise, the same count as the listActorIco
        // sprites that Prefabs.Inventory creates.
        for (int i = 0; i < 10; i++)
            Build.Button("btn_IcoChoise_" + i, s, menu, "IcoChoise", i);
        Build.Button("btn_QuickPanel_0", s, menu, "QuickPanel", 0);
        Build.Button("btn_QuickPanel_1", s, menu, "QuickPanel", 1);
        menu.inputFieldName = Build.Obj("inputFieldName", s).AddComponent<InputField>();
        Build.Button("btn_StartGame", s, menu, "StartGame");

        menu.continueGame = Window("continueGame", t, menu, "Продолжить игру?");
        Build.Button("btn_ContinueGame", menu.continueGame.transform, menu, "ContinueGame");
        menu.helpGame = Window("helpGame", t, menu, "Исследуйте Зону, выполняйте задания и не забывайте сохраняться в КПК.");

        menu.settingGame = Window("settingGame", t, menu, "Настройки");
        Transform w = menu.settingGame.transform;
        menu.sliderInv = Build.Slider("sliderInv", w, 0, 1);
        menu.sliderFight = Build.Slider("sliderFight", w, 0, 1);
        menu.sliderAmb1 = Build.Slider("sliderAmb1", w, 0, 1);
        menu.sliderAmb2 = Build.Slider("sliderAmb2", w, 0, 1);
        menu.sliderVoiceNPC = Build.Slider("sliderVoiceNPC", w, 0, 1);
        menu.sliderSoundWpn = Build.Slider("sliderSoundWpn", w, 0, 1);
        // Both camera sensitivity sliders run from 0 to 10, while every other setting here runs
        // from 0 to 1.
        menu.sliderCamSens = Build.Slider("sliderCamSens", w, 0, 10);
        menu.sliderCam2Sens = Build.Slider("sliderCam2Sens", w, 0, 10);
        menu.sliderJstickAlpha = Build.Slider("sliderJstickAlpha", w, 0, 1);
        menu.sliderScreenAlpha = Build.Slider("sliderScreenAlpha", w, 0, 1);
        Build.Button("btn_SaveSettings", w, menu, "SaveSettings");

        menu.exitGame = Window("exitGame", t, menu, "Выйти из игры?");
        Build.Button("btn_ExitGame", menu.exitGame.transform, menu, "ExitGame");

        // The children match the ones Prefabs.LoadingImage creates: img_location and txt_load.
        menu.imgLoad = Build.Obj("imgLoad", t, false);
        Build.Image("img_location", menu.imgLoad.transform);
        Build.Text("txt_load", menu.imgLoad.transform);
    }

    /// <summary>
    /// Every window gets the same "none" tag, a title text named "txt_" plus the window name, and a
    /// btn_CloseWindows button. All windows therefore share one CloseWindows handler instead of
    /// each having its own close method.
    /// </summary>
    static GameObject Window(string name, Transform parent, MainMenu menu, string title)
    {
        GameObject window = Build.Obj(name, parent, false, "none");
        Build.Text("txt_" + name, window.transform, title);
        Build.Button("btn_CloseWindows", window.transform, menu, "CloseWindows");
        return window;
    }
}
