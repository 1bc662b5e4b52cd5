/*
 * Drives the main menu. Each window button leaves only its own window open. Saved settings come
 * back after a restart. A new game deletes the save files and resets PlayerPrefs before its
 * options are written. Continue loads the level stored in id_lvl. Exit requests quit. The loading
 * image appears in the frame that asks for a scene, and the scene is active one fixed step later.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Kept in the same order as the buttons array in the first test, so index i pairs each button
    /// with its window.
    /// </summary>
    static string[] windows = { "newGame", "continueGame", "helpGame", "settingGame", "exitGame" };

    /// <summary>
    /// FindGameObjectsWithTag returns active objects only, so this counts the windows tagged "none"
    /// that are showing.
    /// </summary>
    static int OpenWindows()
    {
        return GameObject.FindGameObjectsWithTag("none").Length;
    }

    [Fact]
    public void EachMenuButtonLeavesOnlyItsWindowOpenAndCloseShutsIt()
    {
        using (Play play = new Play())
        {
            string[] buttons = { "OpenNewGame", "OpenContGame", "HelpGame", "OpenSettingGame", "OpenExitGame" };
            for (int i = 0; i < buttons.Length; i++)
            {
                play.Do("click btn_" + buttons[i]);
                // The count stays at 1 after every click, so opening a window closes the one
                // before it.
                Assert.Equal(1, OpenWindows());
                Assert.NotNull(Play.Find(windows[i]));
            }
            play.Do("click btn_CloseWindows");
            Assert.Equal(0, OpenWindows());
            play.NoErrors();
        }
    }

    [Fact]
    public void SavedSettingsShowOnTheNextLaunch()
    {
        using (Play play = new Play())
        {
            play.Do("click btn_OpenSettingGame", "set sliderInv 0.7", "set sliderCamSens 6", "set sliderScreenAlpha 0.3",
                "click btn_SaveSettings");
            Assert.Null(Play.Find("settingGame"));
            Assert.Equal(6f, PlayerPrefs.GetFloat("Cam_sens"));

            // Restart keeps PlayerPrefs, so the sliders must read back the saved values.
            play.Restart().Do("click btn_OpenSettingGame");
            Assert.Equal(0.7f, Play.Get<Slider>("sliderInv").value, 3);
            Assert.Equal(6f, Play.Get<Slider>("sliderCamSens").value);
            Assert.Equal(0.3f, Play.Get<Slider>("sliderScreenAlpha").value, 3);
            play.NoErrors();
        }
    }

    [Fact]
    public void NewGameWipesSavesAndStartsKordonWithDifficultyIconAndName()
    {
        using (Play play = new Play())
        {
            // Stale save files are planted so that the new game can be seen to delete them.
            File.WriteAllText(Path.Combine(play.Folder, "items.save"), "old");
            File.WriteAllText(Path.Combine(play.Folder, "bar.save"), "old");
            PlayerPrefs.SetInt("quest_main", 30);

            play.Do("click btn_OpenNewGame", "click btn_NewGame");
            Assert.False(File.Exists(Path.Combine(play.Folder, "items.save")));
            Assert.False(File.Exists(Path.Combine(play.Folder, "bar.save")));
            Assert.Equal(0, PlayerPrefs.GetInt("quest_main"));
            // The defaults are written back at once: inventory scale 0.4, camera sensitivity 4,
            // quest stage 0.
            Assert.Equal(0.4f, PlayerPrefs.GetFloat("sPlayerInv"));
            Assert.Equal(4f, PlayerPrefs.GetFloat("Cam_sens"));
            Assert.NotNull(Play.Find("newGameSetting"));

            play.Do("set Choise_complexity 2", "click btn_IcoChoise_3",
                "click btn_QuickPanel_1", "set inputFieldName Меченый");
            // Difficulty 2 writes its values as soon as it is chosen: strafe_max 15 and a damage
            // factor of 1.5.
            Assert.Equal(15, PlayerPrefs.GetInt("strafe_max"));
            Assert.Equal(1.5f, PlayerPrefs.GetFloat("factorDamage"));

            // The loading image shows in the frame that asks for kordon; the scene follows in the next.
            play.Do("click btn_StartGame");
            Assert.Equal("Загрузка: <color=#C3AF41>Кордон</color>", Play.Text("txt_load"));
            Assert.Equal("listLocImg[0]", Play.Get<Image>("img_location").sprite.name);
            // A single fixed step is enough to move from the loading image to the kordon scene.
            EngineHost.Frame(EngineHost.FixedStep);
            Assert.Equal("kordon", EngineHost.ActiveSceneName);
            Assert.Equal("Меченый", PlayerPrefs.GetString("name"));
            Assert.Equal(3, PlayerPrefs.GetInt("nIco"));
            Assert.Equal(1, PlayerPrefs.GetInt("quickPanel"));
            play.NoErrors();
        }
    }

    [Fact]
    public void AnEmptyNameBecomesUnknown()
    {
        using (Play play = new Play().NewGame())
        {
            Assert.Equal("kordon", EngineHost.ActiveSceneName);
            // NewGame enters no name, so the stored name falls back to the default text.
            Assert.Equal("Неизвестный", PlayerPrefs.GetString("name"));
            play.NoErrors();
        }
    }

    [Fact]
    public void ContinueLoadsTheSavedLevelWithItsNameAndPicture()
    {
        using (Play play = new Play())
        {
            // Before any game is started there is nothing to continue: the menu stays.
            play.Do("click btn_OpenContGame", "click btn_ContinueGame", "wait 0.1");
            Assert.Null(Play.Find("imgLoad"));
            Assert.Equal("menu", EngineHost.ActiveSceneName);

            play.NewGame().Load("bar");
            // Loading the bar stores 5 as id_lvl, which later selects the picture listLocImg[4],
            // one below the level id.
            Assert.Equal(5, PlayerPrefs.GetInt("id_lvl"));

            play.Restart().Do("click btn_OpenContGame", "click btn_ContinueGame");
            Assert.Equal("Загрузка: <color=#C3AF41>Бар</color>", Play.Text("txt_load"));
            Assert.Equal("listLocImg[4]", Play.Get<Image>("img_location").sprite.name);
            EngineHost.Frame(EngineHost.FixedStep);
            Assert.Equal("bar", EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }

    [Fact]
    public void ExitEndsTheGameAndTheLinksOpenTheirAddresses()
    {
        using (Play play = new Play())
        {
            play.Do("click btn_GroupVK", "click btn_PrivacyPolicy");
            Assert.True(play.Printed("open url: https://vk.com/example_studio"));
            Assert.True(play.Printed("open url: http://studio.example/privacy"));
            Assert.False(EngineHost.QuitRequested);
            play.Do("click btn_OpenExitGame", "click btn_ExitGame");
            // Exit both requests quit and shows the loading image.
            Assert.True(EngineHost.QuitRequested);
            Assert.NotNull(Play.Find("imgLoad"));
            play.NoErrors();
        }
    }
}
