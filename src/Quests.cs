/*
 * Keeps the player's quest progress: one main-quest stage number and a set of side-quest counters,
 * loaded from PlayerPrefs in Start and written back by SaveQuest under the same keys. After
 * loading, QuestObjects matches the active scene's name and switches on the inspector-wired
 * objects that belong to the current stage, plus those of each side quest whose counter is exactly
 * 1. At some stages it opens an arrival dialogue instead. CharacterDialog turns a speaker's name
 * and the same quest values into a dialogue id. Both paths create the dialog window, then set
 * idDialog, then call DialogManager, so idDialog must hold the wanted id before that call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Quests : MonoBehaviour
{
    // Dialog
    public GameObject dialogWindow;
    [Header("Main quest")]
    public int mainQuest;
    /// <summary>
    /// Dialogue id that DialogManager receives. CharacterDialog does not clear it first, so a path
    /// that assigns nothing passes on the previous id.
    /// </summary>
    public string idDialog;
    public int numDialog;
    public int reward;
    public int idQuest;
    public string character;

    /// <summary>
    /// Side-quest counters. The code compares them against 0, 1 and 2, and QuestObjects spawns a
    /// quest's objects only when its counter is exactly 1.
    /// </summary>
    [Header("Other quests")]
    public int q_sky1;
    public int q_sky2;
    public int q_free1;
    public int q_free2;
    public int q_duty1;
    public int q_duty2;
    public int q_wolf1;
    public int q_wolf2;
    public int q_wolf3;
    public int q_napr1;
    public int q_napr2;
    public int q_bar1;
    public int q_bar2;
    public int q_sahar1;
    public int q_sahar2;
    public int q_les1;
    public int q_les2;

    /// <summary>
    /// The scene object references below are read only inside the branch for their own scene name.
    /// A scene therefore needs only its own group assigned.
    /// </summary>
    [Header("Kordon")]
    public GameObject elevatorSidor;
    public GameObject deadStkSidor;
    public GameObject armySidor;
    public GameObject korMutant;
    public GameObject korMerc;
    [Header("Marsh")]
    public GameObject renBase;
    public GameObject renLost;
    public GameObject marshKontr;
    [Header("Svalka")]
    public GameObject boxWpn1;
    public GameObject boxWpn2;
    public GameObject boxWpn3;
    public GameObject banBase;
    public GameObject stkDutyInfo;
    public GameObject banSvalka;
    [Header("Bar")]
    public GameObject cacheLair;
    public GameObject banAnomaly;
    public GameObject dutyLost1;
    public GameObject dutyLost2;
    public GameObject dutyLost3;
    public GameObject strong1;
    public GameObject strong2;
    public GameObject strong3;
    public GameObject mercBar;
    [Header("Agroprom")]
    public GameObject dutyMerc1;
    public GameObject dutyMerc2;
    public GameObject dutyMerc3;
    public GameObject dutyMerc4;
    public GameObject dutyMerc5;
    public GameObject mutantDuty;
    public GameObject freeSpy;
    [Header("Yantar")]
    public GameObject mercYan;
    public GameObject psyGen;
    [Header("Forest")]
    public GameObject monBroken;
    public GameObject blackStk1;
    public GameObject blackStk2;
    public GameObject blackStk3;
    public GameObject blackStk4;
    public GameObject renForest;
    public GameObject mutantForest;
    [Header("Limansk")]
    public GameObject monLim1;
    public GameObject monLim2;
    public GameObject monLim3;
    public GameObject monLim4;
    [Header("Military")]
    public GameObject monDuty1;
    public GameObject monDuty2;
    [Header("Dolina")]
    public GameObject banFree;
    public GameObject oldFree;
    public GameObject mercFree;
    [Header("Links")]
    public bool link;
    public GameObject AM;
    public GameObject IM;
    public GameObject SM;
    public GameObject btnExit;
    public GameObject dWindow;
    // Text
    public Text txtLog;
    public Text txtCont;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved. A fresh game therefore
        // starts at stage 0 with every side quest at 0, which opens DialogKordonBegin on entering
        // kordon. The key strings must stay identical to those in SaveQuest, including
        // "quest_main" for mainQuest.
        mainQuest = PlayerPrefs.GetInt("quest_main");
        q_sky1 =  PlayerPrefs.GetInt("q_sky1");
        q_sky2 =  PlayerPrefs.GetInt("q_sky2");
        q_free1 =  PlayerPrefs.GetInt("q_free1");
        q_free2 =  PlayerPrefs.GetInt("q_free2");
        q_duty1 =  PlayerPrefs.GetInt("q_duty1");
        q_duty2 =  PlayerPrefs.GetInt("q_duty2");
        q_wolf1 =  PlayerPrefs.GetInt("q_wolf1");
        q_wolf2 =  PlayerPrefs.GetInt("q_wolf2");
        q_wolf3 =  PlayerPrefs.GetInt("q_wolf3");
        q_napr1 =  PlayerPrefs.GetInt("q_napr1");
        q_napr2 =  PlayerPrefs.GetInt("q_napr2");
        q_bar1 =  PlayerPrefs.GetInt("q_bar1");
        q_bar2 =  PlayerPrefs.GetInt("q_bar2");
        q_sahar1 =  PlayerPrefs.GetInt("q_sahar1");
        q_sahar2 =  PlayerPrefs.GetInt("q_sahar2");
        q_les1 =  PlayerPrefs.GetInt("q_les1");
        q_les2 =  PlayerPrefs.GetInt("q_les2");
        // Must follow all the loads, because every condition in QuestObjects reads these fields.
        QuestObjects();
    }

    /// <summary>
    /// Switches on the quest objects of the active scene for the main stage and the side quests,
    /// and opens a stage's arrival dialogue. Start calls it, and DialogResult again once a
    /// dialogue moves the stage or takes a side quest.
    /// </summary>
    void QuestObjects()
    {
        // This is an exact, case-sensitive match on the scene name. A scene that matches none of
        // these names gets no quest objects and no arrival dialogue. The scene blocks are plain
        // ifs, but the names differ, so at most one block runs.
        if(SceneManager.GetActiveScene().name == "kordon")
        {
            if(mainQuest == 0)
            {
                // Stage 0 has no object to activate here. Instead the start dialogue opens on
                // load, and it opens again on every load of kordon while the stage is still 0.
                Instantiate(dialogWindow);
                idDialog = "DialogKordonBegin";
                DialogManager();
            }
            // Stages without a branch, such as 2 or 4, activate nothing in kordon. The code only
            // ever calls SetActive(true), so nothing here hides an object once its stage has
            // passed.
            if(mainQuest == 1)
            {
                elevatorSidor.SetActive(true);
            }
            if(mainQuest == 3)
            {
                deadStkSidor.SetActive(true);
            }
            if(mainQuest == 7)
            {
                armySidor.SetActive(true);
            }
            // A side-quest object appears only while its counter is exactly 1. For example,
            // q_wolf1 = 2 leaves korMerc in whatever state the scene gives it.
            if(q_wolf1 == 1)
            {
                korMerc.SetActive(true);
            }
            if(q_wolf2 == 1)
            {
                korMutant.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "marsh")
        {
            if(mainQuest == 10)
            {
                renBase.SetActive(true);
            }
            if(mainQuest == 11)
            {
                renLost.SetActive(true);
            }
            if(q_sky2 == 1)
            {
                marshKontr.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "svalka")
        {
            // Stage 14 opens its dialogue on arrival, as stages 23, 36, 49, 45 and 50 do in their
            // own scenes.
            if(mainQuest == 14)
            {
                Instantiate(dialogWindow);
                idDialog = "DialogMain13";
                DialogManager();
            }
            if(mainQuest == 16)
            {
                // Stage 16 activates all three boxes together.
                boxWpn1.SetActive(true);
                boxWpn2.SetActive(true);
                boxWpn3.SetActive(true);
            }
            if(mainQuest == 22)
            {
                banBase.SetActive(true);
            }
            if(mainQuest == 35)
            {
                stkDutyInfo.SetActive(true);
            }
            if(q_napr2 == 1)
            {
                banSvalka.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "bar")
        {
            if(mainQuest == 23)
            {
                Instantiate(dialogWindow);
                idDialog = "DialogMain21";
                DialogManager();
            }
            if(mainQuest == 25)
            {
                cacheLair.SetActive(true);
            }
            if(mainQuest == 27)
            {
                banAnomaly.SetActive(true);
            }
            if(mainQuest == 30)
            {
                dutyLost1.SetActive(true);
                dutyLost2.SetActive(true);
                dutyLost3.SetActive(true);
            }
            if(mainQuest == 33)
            {
               strong1.SetActive(true);
               strong2.SetActive(true);
               strong3.SetActive(true);
            }
            if(q_bar2 == 1)
            {
                mercBar.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "agroprom")
        {
            // Stage 36 opens DialogMain32 on entering agroprom. CharacterDialog maps the same
            // stage to DialogMain33 for the Долг speaker.
            if(mainQuest == 36)
            {
                Instantiate(dialogWindow);
                idDialog = "DialogMain32";
                DialogManager();
            }
            if(mainQuest == 37)
            {
                dutyMerc1.SetActive(true);
                dutyMerc2.SetActive(true);
                dutyMerc3.SetActive(true);
            }
            // Stage 37 activates three objects and stage 38 activates a fourth, so the group
            // changes with each stage.
            if(mainQuest == 38)
            {
                dutyMerc4.SetActive(true);
            }
            if(q_duty1 == 1)
            {
               mutantDuty.SetActive(true);
            }
            if(q_duty2 == 1)
            {
                freeSpy.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "yantar")
        {
            if(mainQuest == 41)
            {
                mercYan.SetActive(true);
            }
            if(q_sahar1 == 1)
            {
                psyGen.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "forest")
        {
            if(mainQuest == 44)
            {
                monBroken.SetActive(true);
            }
            if(mainQuest == 49)
            {
                Instantiate(dialogWindow);
                idDialog = "DialogMain46";
                DialogManager();
            }
            // Stages 60 and 62 in the forest follow the same pattern: three objects, then a
            // fourth.
            if(mainQuest == 60)
            {
                blackStk1.SetActive(true);
                blackStk2.SetActive(true);
                blackStk3.SetActive(true);
            }
            if(mainQuest == 62)
            {
                blackStk4.SetActive(true);
            }
            if(q_les1 == 1)
            {
                renForest.SetActive(true);
            }
            if(q_les2 == 1)
            {
                mutantForest.SetActive(true);
            }
        }
        if(SceneManager.GetActiveScene().name == "limansk")
        {
            // Limansk stage numbers (45 to 48) fall between the forest's stages 44 and 49. Branch
            // order does not matter, because only one scene name matches.
            if(mainQuest == 45)
            {
                Instantiate(dialogWindow);
                idDialog = "DialogMain42";
                DialogManager();
            }
            if(mainQuest == 46)
            {
                monLim1.SetActive(true);
            }
            if(mainQuest == 47)
            {
                monLim2.SetActive(true);
            }
            if(mainQuest == 48)
            {
                monLim3.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "military")
        {
            if(mainQuest == 50)
            {
                Instantiate(dialogWindow);
                idDialog = "DialogMain47";
                DialogManager();
            }
            if(mainQuest == 51)
            {
                monDuty1.SetActive(true);
            }
            if(mainQuest == 52)
            {
                monDuty2.SetActive(true);
            }
        }

        if(SceneManager.GetActiveScene().name == "dolina")
        {
            if(mainQuest == 57)
            {
                banFree.SetActive(true);
            }
            if(q_free1 == 1)
            {
                oldFree.SetActive(true);
            }
            if(q_free2 == 1)
            {
                mercFree.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Writes the same keys that Start reads. It does not call PlayerPrefs.Save, so the values
    /// reach disk whenever Unity saves prefs, for example on a normal quit. Changes to the fields
    /// that are never passed through here are lost when Start next reloads from PlayerPrefs.
    /// </summary>
    public void SaveQuest()
    {
        PlayerPrefs.SetInt("quest_main", mainQuest);
        PlayerPrefs.SetInt("q_sky1", q_sky1);
        PlayerPrefs.SetInt("q_sky2", q_sky2);
        PlayerPrefs.SetInt("q_free1", q_free1);
        PlayerPrefs.SetInt("q_free2", q_free2);
        PlayerPrefs.SetInt("q_duty1", q_duty1);
        PlayerPrefs.SetInt("q_duty2", q_duty2);
        PlayerPrefs.SetInt("q_wolf1", q_wolf1);
        PlayerPrefs.SetInt("q_wolf2", q_wolf2);
        PlayerPrefs.SetInt("q_wolf3", q_wolf3);
        PlayerPrefs.SetInt("q_napr1", q_napr1);
        PlayerPrefs.SetInt("q_napr2", q_napr2);
        PlayerPrefs.SetInt("q_bar1", q_bar1);
        PlayerPrefs.SetInt("q_bar2", q_bar2);
        PlayerPrefs.SetInt("q_sahar1", q_sahar1);
        PlayerPrefs.SetInt("q_sahar2", q_sahar2);
        PlayerPrefs.SetInt("q_les1", q_les1);
        PlayerPrefs.SetInt("q_les2", q_les2);
    }

    /// <summary>
    /// Creates the dialog window before checking the name, so an unknown name still opens a window
    /// and passes the previous idDialog. Inside each speaker's block the ifs run in order and later
    /// matches overwrite earlier ones, so the last matching condition decides. For example,
    /// Сидорович at stage 1 keeps the default DialogNotSidor.
    /// </summary>
    public void CharacterDialog(string nameChar)
    {
        Instantiate(dialogWindow);
        if(nameChar == "Сидорович")
        {
            idDialog = "DialogNotSidor";
            if(mainQuest == 0)
            {
                idDialog = "DialogMain1";
            }
            if(mainQuest == 2)
            {
                idDialog = "DialogMain2";
            }
            if(mainQuest == 4)
            {
                idDialog = "DialogMain4";
            }
            if(mainQuest == 6)
            {
                idDialog = "DialogMain5";
            }
            if(mainQuest == 8)
            {
                idDialog = "DialogMain7";
            }
            if(mainQuest == 13)
            {
                idDialog = "DialogMain12";
            }
            if(mainQuest == 19)
            {
                idDialog = "DialogMain17";
            }
            if(mainQuest == 54)
            {
                idDialog = "DialogMain51";
            }
            if(mainQuest == 55)
            {
                idDialog = "DialogMain52";
            }
        }
        if(nameChar == "Волк")
        {
            // Below stage 5 the side-quest counters are ignored. From stage 5 on, the checks run
            // from q_wolf1 to q_wolf3, and the last nonzero one wins. For example, q_wolf1 = 1,
            // q_wolf2 = 1 and q_wolf3 = 0 gives DialogWolf3, and q_wolf3 = 2 gives DialogWolf5.
            if(mainQuest < 5)
            {
                idDialog = "DialogWolfNot";
            }
            else
            {
                if(q_wolf1 == 0)
                {
                    idDialog = "DialogWolf1";
                }
                if(q_wolf1 != 0)
                {
                    idDialog = "DialogWolf2";
                }
                if(q_wolf2 != 0)
                {
                    idDialog = "DialogWolf3";
                }
                if(q_wolf3 != 0)
                {
                    idDialog = "DialogWolf4";
                }
                if(q_wolf3 == 2)
                {
                    idDialog = "DialogWolf5";
                }
            }
        }
        if(nameChar == "Лебедев")
        {
            idDialog = "DialogNotLebedev";
            if(mainQuest == 9)
            {
                idDialog = "DialogMain8";
            }
            if(mainQuest == 12)
            {
                idDialog = "DialogMain11";
            }
            // From stage 13 with q_sky2 at 0 this replaces the default. With q_sky2 = 1 at stage
            // 13 or later, no check matches, so the speaker falls back to DialogNotLebedev.
            if(q_sky2 == 0 && mainQuest >= 13)
            {
                idDialog = "DialogLebedev1";
            }
            if(q_sky2 == 2)
            {
                idDialog = "DialogLebedev2";
            }
        }
        if(nameChar == "Сталкеры")
        {
            idDialog = "DialogNot";
            if(mainQuest == 18)
            {
                idDialog = "DialogMain16";
            }
            if(mainQuest == 20)
            {
                idDialog = "DialogMain18";
            }
        }
        if(nameChar == "Дикий Напр")
        {
            idDialog = "DialogNaprNot";
            if(mainQuest == 15)
            {
                idDialog = "DialogMain14";
            }
            if(mainQuest == 17)
            {
                idDialog = "DialogMain15";
            }
            if(mainQuest == 21)
            {
                idDialog = "DialogMain19";
            }
            // Stages above 21 share DialogNapr1. A q_napr2 of 1 or more overrides everything else,
            // including stages 15, 17 and 21.
            if(mainQuest > 21)
            {
                idDialog = "DialogNapr1";
            }
            if(q_napr2 >= 1)
            {
                idDialog = "DialogNapr2";
            }
        }
        if(nameChar == "Бармен")
        {
            idDialog = "DialogBarmenNot";
            // This check comes before the stage checks, so stages 56 and 58 still get their main
            // dialogue even when q_bar2 is 0.
            if(mainQuest >= 29 && q_bar2 == 0)
            {
                idDialog = "DialogBar3";
            }
            if(mainQuest == 24)
            {
                idDialog = "DialogMain22";
            }
            if(mainQuest == 26)
            {
                idDialog = "DialogMain24";
            }
            if(mainQuest == 28)
            {
                idDialog = "DialogMain26";
            }
            if(mainQuest == 56)
            {
                idDialog = "DialogMain53";
            }
            if(mainQuest == 58)
            {
                idDialog = "DialogMain55";
            }
        }
        if(nameChar == "Сахаров")
        {
            // The side-quest choice is made first. Stages 32, 40 and 59 then replace it. For
            // example, q_sahar2 = 1 at stage 40 gives DialogMain36.
            if(q_sahar1 == 0)
            {
                idDialog = "DialogSahar1";
            }
            if(q_sahar1 != 0)
            {
                idDialog = "DialogSahar2";
            }
            if(q_sahar2 != 0)
            {
                idDialog = "DialogSahar3";
            }
            if(mainQuest == 32)
            {
                idDialog = "DialogMain29";
            }
            if(mainQuest == 40)
            {
                idDialog = "DialogMain36";
            }
            if(mainQuest == 59)
            {
                idDialog = "DialogMain56";
            }
        }
        if(nameChar == "Лесник")
        {
            // Default when nothing below matches, for example at stage 44 with q_les2 nonzero.
            idDialog = "DialogLes3";
            // Uses strictly greater than 43, because stage 43 itself is handled by the next check.
            if(mainQuest > 43 && q_les2 == 0)
            {
                idDialog = "DialogLes2";
            }
            if(mainQuest == 43)
            {
                idDialog = "DialogMain39";
            }
            if(mainQuest == 61)
            {
                idDialog = "DialogMain60";
            }
            if(mainQuest == 63)
            {
                idDialog = "DialogMain62";
            }
        }
        if(nameChar == "Долг")
        {
            // Faction 0 sets a default dialogue first and faction 1 its side quest dialogue; the
            // main quest stages below replace either. With any other faction and no matching
            // stage, idDialog keeps its last value. GameObject.Find throws if no ACTOR_MANAGER
            // object is in the scene.
            if(GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().actorFaction == 0)
            {
                idDialog = "DialogKrilov";
            }
            if(GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().actorFaction == 1)
            {
                if(q_duty1 == 0)
                {
                    idDialog = "DialogDuty1";
                }
                if(q_duty1 != 0)
                {
                    idDialog = "DialogDuty2";
                }
                if(q_duty2 != 0)
                {
                    idDialog = "DialogDuty3";
                }
            }
            // These stage checks come after the faction checks, so they apply whatever the
            // player's faction is.
            if(mainQuest == 29)
            {
                idDialog = "DialogMain27";
            }
            if(mainQuest == 31)
            {
                idDialog = "DialogMain28";
            }
            if(mainQuest == 34)
            {
                idDialog = "DialogMain30";
            }
            if(mainQuest == 36)
            {
                idDialog = "DialogMain33";
            }
            if(mainQuest == 39)
            {
                idDialog = "DialogMain35";
            }
            if(mainQuest == 42)
            {
                idDialog = "DialogMain38";
            }
            if(mainQuest == 53)
            {
                idDialog = "DialogMain50";
            }
        }
        if(nameChar == "Свобода")
        {
            // Unlike Долг, this speaker has no main-quest stage checks. Only faction 0 and faction
            // 2 set an id, and any other faction keeps the last id.
            if(GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().actorFaction == 0)
            {
                idDialog = "DialogChehov";
            }
            if(GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().actorFaction == 2)
            {
                if(q_free1 == 0)
                {
                    GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().idDialog = "DialogFree1";
                }
                // With faction 2, a q_free2 of 1 or 2 overrides the q_free1 result. A q_free1
                // outside 0 to 2 combined with q_free2 at 0 leaves the id unchanged.
                if(q_free1 == 1 || q_free1 == 2)
                {
                    idDialog = "DialogFree2";
                }
                if(q_free2 == 1 || q_free2 == 2)
                {
                    idDialog = "DialogFree3";
                }
            }
        }
        // Every speaker path ends here, whether or not one of the branches above assigned
        // idDialog.
        DialogManager();
    }
}
