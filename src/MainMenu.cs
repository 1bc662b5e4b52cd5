/*
 * Drives the main menu: Start copies saved volume, camera-sensitivity and transparency values from
 * PlayerPrefs into the sliders, and fills filePath with save-file locations under the persistent
 * data path. Each panel-opening method hides every active object tagged "none", then shows one
 * panel with a click sound, so panels are expected to carry that tag. SaveSettings writes the
 * sliders back under the same keys. NewGame deletes the save files Start listed, wipes PlayerPrefs
 * and writes starting values; ChoiseComplexity and StartGame then refine and launch the first
 * level, while ContinueGame reloads the level stored in id_lvl.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class MainMenu : MonoBehaviour
{

    //Лист картинок
    [Header("Location sprites")]
    public Sprite[] listLocImg;

    //Лист названий
    public string[] listLocName;

    //Ползунки управления звуком
    [Header("Sliders")]
    public Slider sliderInv;
    public Slider sliderFight;
    public Slider sliderAmb1;
    public Slider sliderAmb2;
    public Slider sliderVoiceNPC;
    public Slider sliderSoundWpn;
    public Slider sliderCamSens;
    public Slider sliderCam2Sens;
    public Slider sliderJstickAlpha;
    public Slider sliderScreenAlpha;

    //Окна игры
    [Header("Game windows")]
    public GameObject newGame;
    public GameObject newGameSetting;
    public GameObject continueGame;
    public GameObject helpGame;
    public GameObject settingGame;
    public GameObject exitGame;

    //Аудио
    [Header("Audio")]
    public AudioSource sPlayerMenu;
    /// <summary>
    /// Index 0 plays once when the menu starts; index 1 is the click used by CloseWindows and every
    /// panel-opening method, so the array needs at least two clips.
    /// </summary>
    public AudioClip[] listMenuSound;

    //Остальное
    [Header("Other")]
    public GameObject imgLoad;
    public InputField inputFieldName;
    public int halo;

    /// <summary>
    /// Its length comes from the Inspector; Start writes indices 0 through 15, so it needs at least
    /// 16 slots, and NewGame deletes the path in every slot.
    /// </summary>
    public string[] filePath;

    private void Start()
    {
        sPlayerMenu.PlayOneShot(listMenuSound[0]);

        // PlayerPrefs.GetFloat returns 0 for a missing key, so on a first run every slider starts
        // at 0; NewGame later treats 0 as unset and substitutes defaults.
        sliderInv.value = PlayerPrefs.GetFloat("sPlayerInv");
        sliderFight.value = PlayerPrefs.GetFloat("sPlayerFight");
        sliderAmb1.value = PlayerPrefs.GetFloat("sPlayerAmb1");
        sliderAmb2.value = PlayerPrefs.GetFloat("sPlayerAmb2");
        sliderVoiceNPC.value = PlayerPrefs.GetFloat("sPlayerNPC");
        sliderSoundWpn.value = PlayerPrefs.GetFloat("sPlayerWpn");

        sliderCamSens.value = PlayerPrefs.GetFloat("Cam_sens");
        sliderCam2Sens.value = PlayerPrefs.GetFloat("Cam2_sens");
        sliderJstickAlpha.value = PlayerPrefs.GetFloat("Joy_alpha");
        sliderScreenAlpha.value = PlayerPrefs.GetFloat("Screen_alpha");

        //Create file path array
        filePath[0] = Application.persistentDataPath + "/items.save";
        filePath[1] = Application.persistentDataPath + "/time.save";
        filePath[2] = Application.persistentDataPath + "/actor.save";
        filePath[3] = Application.persistentDataPath + "/kordon.save";
        filePath[4] = Application.persistentDataPath + "/svalka.save";
        filePath[5] = Application.persistentDataPath + "/agroprom.save";
        filePath[6] = Application.persistentDataPath + "/dolina.save";
        filePath[7] = Application.persistentDataPath + "/bar.save";
        filePath[8] = Application.persistentDataPath + "/yantar.save";
        filePath[9] = Application.persistentDataPath + "/military.save";
        filePath[10] = Application.persistentDataPath + "/radar.save";
        filePath[11] = Application.persistentDataPath + "/pripyat.save";
        filePath[12] = Application.persistentDataPath + "/stancia.save";
        filePath[13] = Application.persistentDataPath + "/marsh.save";
        filePath[14] = Application.persistentDataPath + "/forest.save";
        filePath[15] = Application.persistentDataPath + "/limansk.save";
    }

    /// <summary>
    /// Both link methods hand a fixed address to Application.OpenURL, which opens it outside the
    /// game.
    /// </summary>
    public void GroupVK()
    {
        Application.OpenURL("https://vk.com/example_studio");
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy");
    }

    /// <summary>
    /// Writes all ten slider values under the keys Start reads, then closes the settings panel;
    /// closing the panel through CloseWindows instead writes nothing.
    /// </summary>
    public void SaveSettings()
    {
        PlayerPrefs.SetFloat("sPlayerInv", sliderInv.value);
        PlayerPrefs.SetFloat("sPlayerFight", sliderFight.value);
        PlayerPrefs.SetFloat("sPlayerAmb1", sliderAmb1.value);
        PlayerPrefs.SetFloat("sPlayerAmb2", sliderAmb2.value);
        PlayerPrefs.SetFloat("sPlayerNPC", sliderVoiceNPC.value);
        PlayerPrefs.SetFloat("sPlayerWpn", sliderSoundWpn.value);

        PlayerPrefs.SetFloat("Cam_sens", sliderCamSens.value);
        PlayerPrefs.SetFloat("Cam2_sens", sliderCam2Sens.value);
        PlayerPrefs.SetFloat("Joy_alpha", sliderJstickAlpha.value);
        PlayerPrefs.SetFloat("Screen_alpha", sliderScreenAlpha.value);

        settingGame.SetActive(false);
    }

    public void HelpGame()
    {
        // FindGameObjectsWithTag returns only active objects, so this hides whichever tagged panel
        // is open, while inactive ones simply stay hidden.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("none"))
        {
            i.SetActive(false);
        }

        helpGame.SetActive(true);
        sPlayerMenu.PlayOneShot(listMenuSound[1]);
    }

    public void CloseWindows()
    {
        // Takes the first active object tagged "none"; with none active, Find returns null and
        // SetActive throws, so this expects an open panel.
        GameObject wind = GameObject.FindGameObjectWithTag("none");
        sPlayerMenu.PlayOneShot(listMenuSound[1]);
        wind.SetActive(false);
    }

    public void OpenNewGame()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("none"))
        {
            i.SetActive(false);
        }

        newGame.SetActive(true);
        sPlayerMenu.PlayOneShot(listMenuSound[1]);
    }

    public void OpenContGame()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("none"))
        {
            i.SetActive(false);
        }

        continueGame.SetActive(true);
        sPlayerMenu.PlayOneShot(listMenuSound[1]);
    }

    public void OpenSettingGame()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("none"))
        {
            i.SetActive(false);
        }

        settingGame.SetActive(true);
        sPlayerMenu.PlayOneShot(listMenuSound[1]);
    }

    public void OpenExitGame()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("none"))
        {
            i.SetActive(false);
        }

        exitGame.SetActive(true);
        sPlayerMenu.PlayOneShot(listMenuSound[1]);
    }

    /// <summary>
    /// Order matters: DeleteAll also erases the slider keys, so they are rewritten from the sliders
    /// afterwards, and the zero checks then replace any slider left at 0 with a default.
    /// </summary>
    public void NewGame()
    {
        for (int i = 0; i < filePath.Length; i++)
        {
            if (File.Exists(filePath[i]))
            {
                File.Delete(filePath[i]);
            }
        }

        // After DeleteAll, id_lvl reads 0 again, so ContinueGame does nothing until StartGame sets
        // it.
        PlayerPrefs.DeleteAll();
        // The difficulty keys written below match option 0 of ChoiseComplexity, so an untouched
        // dropdown still leaves a complete set of values.
        PlayerPrefs.SetFloat("X_pos", -2.5f);
        PlayerPrefs.SetFloat("Y_pos", -3.6f);
        PlayerPrefs.SetInt("nIco", 8);

        PlayerPrefs.SetInt("strafe_min", -5);
        PlayerPrefs.SetInt("strafe_max", 5);
        PlayerPrefs.SetInt("art_strafe_min", -75);
        PlayerPrefs.SetInt("art_strafe_max", 75);
        PlayerPrefs.SetFloat("factorRadDamage", 1.0f);
        PlayerPrefs.SetFloat("factorDamage", 1.0f);

        PlayerPrefs.SetFloat("sPlayerInv", sliderInv.value);
        PlayerPrefs.SetFloat("sPlayerFight", sliderFight.value);
        PlayerPrefs.SetFloat("sPlayerAmb1", sliderAmb1.value);
        PlayerPrefs.SetFloat("sPlayerAmb2", sliderAmb2.value);
        PlayerPrefs.SetFloat("sPlayerNPC", sliderVoiceNPC.value);
        PlayerPrefs.SetFloat("sPlayerWpn", sliderSoundWpn.value);

        PlayerPrefs.SetFloat("Cam_sens", sliderCamSens.value);
        PlayerPrefs.SetFloat("Cam2_sens", sliderCam2Sens.value);
        PlayerPrefs.SetFloat("Joy_alpha", sliderJstickAlpha.value);
        PlayerPrefs.SetFloat("Screen_alpha", sliderScreenAlpha.value);

        // A slider at exactly 0, as on a first run where Start loaded missing keys as 0, counts as
        // unset: sliderFight at 0 stores 0.10 instead. A player who deliberately chose 0 also gets
        // the default.
        if (sliderInv.value == 0)
        {
            PlayerPrefs.SetFloat("sPlayerInv", 0.40f);
        }
        if (sliderFight.value == 0)
        {
            PlayerPrefs.SetFloat("sPlayerFight", 0.10f);
        }
        if (sliderAmb1.value == 0)
        {
            PlayerPrefs.SetFloat("sPlayerAmb1", 0.20f);
        }
        if (sliderAmb2.value == 0)
        {
            PlayerPrefs.SetFloat("sPlayerAmb2", 0.20f);
        }
        if (sliderVoiceNPC.value == 0)
        {
            PlayerPrefs.SetFloat("sPlayerNPC", 0.40f);
        }
        if (sliderSoundWpn.value == 0)
        {
            PlayerPrefs.SetFloat("sPlayerWpn", 0.40f);
        }
        if (sliderCamSens.value == 0)
        {
            PlayerPrefs.SetFloat("Cam_sens", 4f);
        }
        if (sliderCam2Sens.value == 0)
        {
            PlayerPrefs.SetFloat("Cam2_sens", 2f);
        }
        if (sliderScreenAlpha.value == 0)
        {
            PlayerPrefs.SetFloat("Screen_alpha", 1f);
        }
        if (sliderJstickAlpha.value == 0)
        {
            PlayerPrefs.SetFloat("Joy_alpha", 0f);
        }

        // Hides the tagged panels and opens the new-game setup panel, which holds the difficulty
        // dropdown and name field used next.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("none"))
        {
            i.SetActive(false);
        }

        newGameSetting.SetActive(true);
    }

    /// <summary>
    /// Looks the dropdown up by object name on each check, so an active object named
    /// Choise_complexity must exist when this runs. Option 1, for example, stores strafe ±10, art
    /// strafe ±100 and both damage factors 1.25; a value other than 0, 1 or 2 leaves the keys
    /// unchanged.
    /// </summary>
    public void ChoiseComplexity()
    {
        if (GameObject.Find("Choise_complexity").GetComponent<Dropdown>().value == 0)
        {
            PlayerPrefs.SetInt("strafe_min", -5);
            PlayerPrefs.SetInt("strafe_max", 5);
            PlayerPrefs.SetInt("art_strafe_min", -75);
            PlayerPrefs.SetInt("art_strafe_max", 75);
            PlayerPrefs.SetFloat("factorRadDamage", 1.00f);
            PlayerPrefs.SetFloat("factorDamage", 1.00f);
        }
        if (GameObject.Find("Choise_complexity").GetComponent<Dropdown>().value == 1)
        {
            PlayerPrefs.SetInt("strafe_min", -10);
            PlayerPrefs.SetInt("strafe_max", 10);
            PlayerPrefs.SetInt("art_strafe_min", -100);
            PlayerPrefs.SetInt("art_strafe_max", 100);
            PlayerPrefs.SetFloat("factorRadDamage", 1.25f);
            PlayerPrefs.SetFloat("factorDamage", 1.25f);
        }
        if (GameObject.Find("Choise_complexity").GetComponent<Dropdown>().value == 2)
        {
            PlayerPrefs.SetInt("strafe_min", -15);
            PlayerPrefs.SetInt("strafe_max", 15);
            PlayerPrefs.SetInt("art_strafe_min", -130);
            PlayerPrefs.SetInt("art_strafe_max", 130);
            PlayerPrefs.SetFloat("factorRadDamage", 1.50f);
            PlayerPrefs.SetFloat("factorDamage", 1.50f);
        }
    }

    /// <summary>
    /// Level id 1 is what ContinueGame maps to listLocImg[0] and build index 1; an empty typed name
    /// is replaced by a fixed placeholder name.
    /// </summary>
    public void StartGame()
    {
        PlayerPrefs.SetInt("id_lvl", 1);
        PlayerPrefs.SetString("name", inputFieldName.text);
        if(inputFieldName.text == "")
        {
            PlayerPrefs.SetString("name", "Неизвестный");
        }
        // SceneManager.LoadScene completes on the next frame, so the overlay below is still shown
        // and filled first; img_location and txt_load must be active once imgLoad is turned on.
        SceneManager.LoadScene("kordon");

        imgLoad.SetActive(true);
        GameObject.Find("img_location").GetComponent<Image>().sprite = listLocImg[0];
        GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Кордон</color>";
    }

    public void ContinueGame()
    {
        // With no game started, or after a new-game reset, id_lvl is unset and reads 0: there is
        // nothing to continue.
        if (PlayerPrefs.GetInt("id_lvl") == 0)
        {
            return;
        }
        imgLoad.SetActive(true);
        int id = PlayerPrefs.GetInt("id_lvl");
        // id_lvl is 1-based and doubles as the scene build index, so id 1 maps to listLocImg[0]
        // and build index 1.
        GameObject.Find("img_location").GetComponent<Image>().sprite = listLocImg[id - 1];
        // listLocImg and listLocName are parallel arrays, so both need at least as many entries as
        // the highest level id ever stored, or the index throws.
        GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>" + listLocName[id - 1] + "</color>";
        SceneManager.LoadScene(id);
    }

    public void ExitGame()
    {
        // Shows the loading overlay before quitting; Application.Quit has no effect when running
        // in the editor.
        imgLoad.SetActive(true);
        Application.Quit();
    }

    /// <summary>
    /// Stores the chosen icon number for other scenes; NewGame writes 8 as the start value, and its
    /// DeleteAll erases any choice made earlier.
    /// </summary>
    public void IcoChoise(int nIco)
    {
        PlayerPrefs.SetInt("nIco", nIco);
    }

    /// <summary>
    /// Stores the given int under quickPanel for other scenes; NewGame's DeleteAll clears it, after
    /// which it reads 0 until set again.
    /// </summary>
    public void QuickPanel(int active)
    {
        PlayerPrefs.SetInt("quickPanel", active);
    }
}
