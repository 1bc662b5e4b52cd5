/*
 * Drives the handheld info panel: Start reparents it under the UI canvas, finds the actor, quest
 * and spawn manager objects by name, and fills level, rank, location and kill and artifact
 * counters from ActorManager. SwitchLvl runs before RankLvl in Start because it may raise curLvl
 * from banked experience, and RankLvl reads that level. The page buttons switch between three
 * sibling pages. Opening the quest page refreshes QuestSwitch, which maps Quests.mainQuest to a
 * task line and reveals side-quest entries. Opening the achievement or map page refreshes
 * AchiveSwitch, which reveals badges from ActorManager and Quests counters. The remaining methods
 * save, play a reward ad, close the panel or load the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PDA : MonoBehaviour
{
    private GameObject mainCamera;
    /// <summary>
    /// Manager objects are looked up by name in Start, and every other method reads them, so none
    /// of the public methods work before Start has run.
    /// </summary>
    private GameObject AM, SM, QM;
    private Transform canv;
    /// <summary>
    /// The three counters are written only in Start, so they show the values from when this panel
    /// instance opened and are not refreshed while it stays open.
    /// </summary>
    public Text stk_count, mnstr_count, art_count;
    public Slider slider_exp;
    /// <summary>
    /// Achievement badges are only ever activated by AchiveSwitch, never hidden, so once shown a
    /// badge stays visible for the life of this panel instance.
    /// </summary>
    public GameObject toMenuBg, questPage, achivePage, mapPage, a_hunter, a_killer, a_arts, a_richer,
        a_legend, a_pro_stk, a_duty, a_free, a_strong;
    /// <summary>
    /// Each side-quest entry matches the Quests field of the same name and is activated by
    /// QuestSwitch when that counter is at least 1.
    /// </summary>
    public GameObject q_sky1, q_sky2, q_free1, q_free2, q_duty1, q_duty2, q_wolf1, q_wolf2, q_wolf3,
        q_napr1, q_napr2, q_bar1, q_bar2, q_sahar1, q_sahar2, q_les1, q_les2;
    public Text q_main_zone, q_main_ban, q_main_arm, q_main_zom, q_main_merc, q_main_mon,
         quest_main;
    public Text txtLogPDA, txt_location;
    public Text txt_level, txt_rank;
    public Text txt_cur_lvl, txt_next_lvl;
    private void Start()
    {
        canv = GameObject.Find("Canvas_ui").transform;
        // Passing false keeps the prefab's local layout values instead of its world position, so
        // the panel sits inside the canvas as it was laid out in the prefab.
        this.transform.SetParent(canv, false);
        mainCamera = GameObject.Find("Main Camera");
        AM = GameObject.Find("ACTOR_MANAGER");
        QM = GameObject.Find("QUEST_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        SwitchLvl();
        // The location list is indexed by build index minus one, so the scene at build index 1
        // reads entry 0. The code assumes the active scene is never build index 0.
        int activeScene = SceneManager.GetActiveScene().buildIndex;
        txt_location.text = AM.GetComponent<ActorManager>().listLocName[(activeScene-1)];

        RankLvl();

        // Concatenating with an empty string turns the integer counter into display text.
        stk_count.text = "" + AM.GetComponent<ActorManager>().humanCount;
        mnstr_count.text = "" + AM.GetComponent<ActorManager>().monsterCount;
        art_count.text = "" + AM.GetComponent<ActorManager>().artsCount;
    }
    /// <summary>
    /// Turns banked experience into levels at 1000 points each and recurses until fewer than 1000
    /// remain, then shows the remainder and the current and next level. Example: exp 2350 and
    /// curLvl 3 recurse twice, giving exp 350 and curLvl 5, so the slider shows 350 and the texts
    /// read 5 and 6. The new values are written back into ActorManager.
    /// </summary>
    public void SwitchLvl()
    {
        if (AM.GetComponent<ActorManager>().exp >= 1000)
        {
            AM.GetComponent<ActorManager>().exp = AM.GetComponent<ActorManager>().exp - 1000;
            AM.GetComponent<ActorManager>().curLvl++;
            SwitchLvl();
        }
        // Only the remainder below 1000 reaches the slider, because the block above has already
        // taken out every full thousand.
        slider_exp.value = AM.GetComponent<ActorManager>().exp;
        txt_cur_lvl.text = "" + AM.GetComponent<ActorManager>().curLvl;
        int nextLvl = AM.GetComponent<ActorManager>().curLvl;
        nextLvl++;
        txt_next_lvl.text = nextLvl.ToString();
    }
    /// <summary>
    /// The ad itself is handled by the AdsCoZ component on the main camera.
    /// </summary>
    public void RewardVideo()
    {
        mainCamera.GetComponent<AdsCoZ>().ShowReward();
    }
    /// <summary>
    /// Saving is allowed only while SpawnManager.canFight is true. Otherwise a log window is
    /// spawned with a message that the game cannot be saved during a fight or while searching for
    /// artifacts.
    /// </summary>
    public void SaveGame()
    {
        if (SM.GetComponent<SpawnManager>().canFight)
        {
            AM.GetComponent<ActorManager>().Save();
            txtLogPDA.text = "ИГРА СОХРАНЕНА";
        }
        else
        {
            var windowLog = Instantiate(SM.GetComponent<SpawnManager>().logWindow);
            // The window's log object must be active before the next line, because GameObject.Find
            // only returns active objects and would miss txt_log while it is hidden.
            windowLog.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").GetComponent<Text>().text = "Невозможно сохранить игру в бою или при поиске артефактов.";
        }

    }
    public void ClosePDA()
    {
        // Destroying the panel discards its cached references. Opening it again needs a fresh
        // instance, whose Start runs the lookups and counter updates again.
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Toggles the return-to-menu confirmation background. A second press hides it again instead of
    /// leaving it shown.
    /// </summary>
    public void OpenToMenu()
    {
        if (toMenuBg.activeSelf)
        {
            toMenuBg.SetActive(false);
            return;
        }
        toMenuBg.SetActive(true);
    }
    public void InToMenu()
    {
        // Loads the menu scene by name, and no save is made on the way.
        SceneManager.LoadScene("menu");
    }
    /// <summary>
    /// Each Open*Page method hides the other two pages before showing its own, so only one page is
    /// visible at a time. OpenHomePage hides all three.
    /// </summary>
    public void OpenQuestPage()
    {
        achivePage.SetActive(false);
        mapPage.SetActive(false);
        questPage.SetActive(true);
        QuestSwitch();
    }
    public void OpenAchivePage()
    {
        questPage.SetActive(false);
        mapPage.SetActive(false);
        achivePage.SetActive(true);
        AchiveSwitch();
    }
    public void OpenMapPage()
    {
        questPage.SetActive(false);
        achivePage.SetActive(false);
        mapPage.SetActive(true);
        AchiveSwitch();
    }public void OpenHomePage()
    {
        questPage.SetActive(false);
        achivePage.SetActive(false);
        mapPage.SetActive(false);
    }
    /// <summary>
    /// Selects the task text from Quests.mainQuest, covering values 0 to 64, where 64 means there
    /// is no active task. A value outside that range matches no branch and leaves the previous text
    /// in place. Values 14, 23 and 24 share the same text. After the task line, each side-quest
    /// counter of at least 1 reveals its entry, and no entry is ever hidden again here.
    /// </summary>
    public void QuestSwitch()
    {
        // ------------</ main quests >------------ \\
        if (QM.GetComponent<Quests>().mainQuest == 0)
        {
            quest_main.text = "Добраться до деревни новичков и поговорить с главными";
        }
        if(QM.GetComponent<Quests>().mainQuest == 1)
        {
            quest_main.text = "Зачистить элеватор";
        }
        if (QM.GetComponent<Quests>().mainQuest == 2)
        {
            quest_main.text = "Доложить Сидоровичу про зачистку элеватора";
        }
        if (QM.GetComponent<Quests>().mainQuest == 3)
        {
            quest_main.text = "Найти сталкера Сидоровича возле старого поезда";
        }
        if (QM.GetComponent<Quests>().mainQuest == 4)
        {
            quest_main.text = "Отнести КПК погибшего сталкера Сидоровичу";
        }
        if (QM.GetComponent<Quests>().mainQuest == 5)
        {
            quest_main.text = "Помочь Волку, пока Сидорович придумывает план";
        }
        if (QM.GetComponent<Quests>().mainQuest == 6)
        {
            quest_main.text = "Узнать у Сидоровича какой план он придумал";
        }
        if (QM.GetComponent<Quests>().mainQuest == 7)
        {
            quest_main.text = "Разобраться с отрядом военных и обыскать командира";
        }
        if (QM.GetComponent<Quests>().mainQuest == 8)
        {
            quest_main.text = "Принести Сидоровичу документы снятые с трупа военного";
        }
        if (QM.GetComponent<Quests>().mainQuest == 9)
        {
            quest_main.text = "Поговорить с лидером «Чистого неба» на Болотах, оказать поддержку";
        }
        if (QM.GetComponent<Quests>().mainQuest == 10)
        {
            quest_main.text = "Уничтожить группу «Ренегатов» возле базы «Чистого неба»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 11)
        {
            quest_main.text = "Догнать сбежавшего «Ренегата»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 12)
        {
            quest_main.text = "Добраться до базы «Чистого неба» и поговорить с Лебедевым";
        }
        if (QM.GetComponent<Quests>().mainQuest == 13)
        {
            quest_main.text = "Рассказать Сидоровичу про обстановку на Болотах";
        }
        if (QM.GetComponent<Quests>().mainQuest == 14)
        {
            quest_main.text = "Отнести кейс бармену в бар «100 Рентген»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 15)
        {
            quest_main.text = "Расспросить сталкеров на Барахолке про обстоятельсва на Свалке";
        }
        if (QM.GetComponent<Quests>().mainQuest == 16)
        {
            quest_main.text = "Найти ящик со снаряжением в трех отмеченных местах на Свалке";
        }
        if (QM.GetComponent<Quests>().mainQuest == 17)
        {
            quest_main.text = "Принести ящик со снаряжением Дикому Напру на Барахолке";
        }
        if(QM.GetComponent<Quests>().mainQuest == 18)
        {
            quest_main.text = "Решить проблему с провизией у сталкеров на Блокпосте-приемнике";
        }
        if (QM.GetComponent<Quests>().mainQuest == 19)
        {
            quest_main.text = "Сходить к Сидоровичу за провизией для сталкеров";
        }
        if (QM.GetComponent<Quests>().mainQuest == 20)
        {
            quest_main.text = "Принесте провизию сталкерам на Блокпосте-приемнике";
        }
        if (QM.GetComponent<Quests>().mainQuest == 21)
        {
            quest_main.text = "Вернуться к Дикому Напру на Барахолку";
        }
        if (QM.GetComponent<Quests>().mainQuest == 22)
        {
            quest_main.text = "Уничтожить главную базу бандитов - Депо";
        }
        if (QM.GetComponent<Quests>().mainQuest == 23)
        {
            quest_main.text = "Отнести кейс бармену в бар «100 Рентген»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 24)
        {
            quest_main.text = "Отнести кейс бармену в бар «100 Рентген»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 25)
        {
            quest_main.text = "Найти хабар в тайнике рядом с логовом мутантов на юге Бара";
        }
        if (QM.GetComponent<Quests>().mainQuest == 26)
        {
            quest_main.text = "Отнести найденый хабар бармену";
        }
        if (QM.GetComponent<Quests>().mainQuest == 27)
        {
            quest_main.text = "Разобраться с бандитами возле аномалии на Баре";
        }
        if (QM.GetComponent<Quests>().mainQuest == 28)
        {
            quest_main.text = "Доложить бармену, что проблема с бандитами решена";
        }
        if (QM.GetComponent<Quests>().mainQuest == 29)
        {
            quest_main.text = "Добраться до базы «Долга» на Агропроме и записаться добровольцем";
        }
        if (QM.GetComponent<Quests>().mainQuest == 30)
        {
            quest_main.text = "Найти зацепки о пропавшей группе «Долга» на Дикой территории";
        }
        if (QM.GetComponent<Quests>().mainQuest == 31)
        {
            quest_main.text = "Рассказать «Долгу», что случилось с их иследовательской группой";
        }
        if (QM.GetComponent<Quests>().mainQuest == 32)
        {
            quest_main.text = "Отнести зашифрованный КПК на Янтарь профессору Сахарову";
        }
        if (QM.GetComponent<Quests>().mainQuest == 33)
        {
            quest_main.text = "Попытаться выследить опасного мутанта на Дикой территории";
        }
        if (QM.GetComponent<Quests>().mainQuest == 34)
        {
            quest_main.text = "Доложить «Долгу» про убийство стронглава";
        }
        if (QM.GetComponent<Quests>().mainQuest == 35)
        {
            quest_main.text = "Забрать информацию для «Долга» у сталкера на Свалке";
        }
        if (QM.GetComponent<Quests>().mainQuest == 36)
        {
            quest_main.text = "Принести информацию «долговцу» на Агропром";
        }
        if (QM.GetComponent<Quests>().mainQuest == 37)
        {
            quest_main.text = "Найти и уничтожить глушилку на Агропроме";
        }
        if (QM.GetComponent<Quests>().mainQuest == 38)
        {
            quest_main.text = "Проверить Ж/Д тоннель";
        }
        if (QM.GetComponent<Quests>().mainQuest == 39)
        {
            quest_main.text = "Доложить Крылову про наёмников";
        }
        if (QM.GetComponent<Quests>().mainQuest == 40)
        {
            quest_main.text = "Расспросить учёных на Янтаре про наёмников";
        }
        if (QM.GetComponent<Quests>().mainQuest == 41)
        {
            quest_main.text = "Разобраться с наёмниками на Янтаре";
        }
        if (QM.GetComponent<Quests>().mainQuest == 42)
        {
            quest_main.text = "Вернуть данные генералу Крылову на Агропром";
        }
        if (QM.GetComponent<Quests>().mainQuest == 43)
        {
            quest_main.text = "Поговорить с Лесником в Рыжем лесу";
        }
        if (QM.GetComponent<Quests>().mainQuest == 44)
        {
            quest_main.text = "Заполучить костюм «Монолита» с закрытым шлемом";
        }
        if (QM.GetComponent<Quests>().mainQuest == 45)
        {
            quest_main.text = "Отправиться в Лиманск";
        }
        if (QM.GetComponent<Quests>().mainQuest == 46)
        {
            quest_main.text = "Добраться до аллеи и осмотреться";
        }
        if (QM.GetComponent<Quests>().mainQuest == 47)
        {
            quest_main.text = "Добраться до пожарной станции и осмотреться";
        }
        if (QM.GetComponent<Quests>().mainQuest == 48)
        {
            quest_main.text = "Обследовать западный цех";
        }
        if (QM.GetComponent<Quests>().mainQuest == 49)
        {
            quest_main.text = "Вернуться в Рыжий лес";
        }
        if (QM.GetComponent<Quests>().mainQuest == 50)
        {
            quest_main.text = "Помочь бойцам «Долга» на Военных складах";
        }
        if (QM.GetComponent<Quests>().mainQuest == 51)
        {
            quest_main.text = "Помочь бойцам «Долга» на заброшенном хуторе отбиться от «Монолита»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 52)
        {
            quest_main.text = "Уничтожить отряд «Монолита» приближающийся с Радара";
        }
        if (QM.GetComponent<Quests>().mainQuest == 53)
        {
            quest_main.text = "Получить награду на базе «Долга»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 54)
        {
            quest_main.text = "Поговорить с Сидоровичем";
        }
        if (QM.GetComponent<Quests>().mainQuest == 55)
        {
            quest_main.text = "Дать ответ Сидоровичу";
        }
        if (QM.GetComponent<Quests>().mainQuest == 56)
        {
            quest_main.text = "Расспросить бармена о сталкере по кличке «Чёрный»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 57)
        {
            quest_main.text = "Уничтожить бандитов в Тёмной долине";
        }
        if (QM.GetComponent<Quests>().mainQuest == 58)
        {
            quest_main.text = "Вернуться к бармену";
        }
        if (QM.GetComponent<Quests>().mainQuest == 59)
        {
            quest_main.text = "Расспросить ученых на Янтаре о сталкере по кличке «Чёрный»";
        }
        if (QM.GetComponent<Quests>().mainQuest == 60)
        {
            quest_main.text = "Найти группу Чёрного в Рыжем лесу";
        }
        if (QM.GetComponent<Quests>().mainQuest == 61)
        {
            quest_main.text = "Поговорить с Лесником";
        }
        if (QM.GetComponent<Quests>().mainQuest == 62)
        {
            quest_main.text = "Попытаться освободить сталкеров из пространственной аномалии";
        }
        if (QM.GetComponent<Quests>().mainQuest == 63)
        {
            quest_main.text = "Вернуть артефакт обратно Леснику";
        }
        if (QM.GetComponent<Quests>().mainQuest == 64)
        {
            quest_main.text = "Нет активного задания";
        }

        if (QM.GetComponent<Quests>().q_sky1 >= 1)
        {
            q_sky1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_sky2 >= 1)
        {
            q_sky2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_free1 >= 1)
        {
            q_free1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_free2 >= 1)
        {
            q_free2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_duty1 >= 1)
        {
            q_duty1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_duty2 >= 1)
        {
            q_duty2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_wolf1 >= 1)
        {
            q_wolf1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_wolf2 >= 1)
        {
            q_wolf2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_wolf3 >= 1)
        {
            q_wolf3.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_napr1 >= 1)
        {
            q_napr1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_napr2 >= 1)
        {
            q_napr2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_bar1 >= 1)
        {
            q_bar1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_bar2 >= 1)
        {
            q_bar2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_sahar1 >= 1)
        {
            q_sahar1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_sahar2 >= 1)
        {
            q_sahar2.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_les1 >= 1)
        {
            q_les1.SetActive(true);
        }
        if (QM.GetComponent<Quests>().q_les2 >= 1)
        {
            q_les2.SetActive(true);
        }
    }
    /// <summary>
    /// Reveals badges whose conditions are met: 250 or more humans or monsters killed, 25 or more
    /// artifacts, level 20 or more, set flags on ActorManager, and a main quest stage above 33,
    /// meaning 34 onward.
    /// </summary>
    public void AchiveSwitch()
    {
        if(AM.GetComponent<ActorManager>().humanCount >= 250)
        {
            a_killer.SetActive(true);
        }
        if (AM.GetComponent<ActorManager>().monsterCount >= 250)
        {
            a_hunter.SetActive(true);
        }
        if (AM.GetComponent<ActorManager>().artsCount >= 25)
        {
            a_arts.SetActive(true);
        }
        // Reaching 50000 money sets moneyAch to 1 on ActorManager itself. Because of this the rich
        // badge still shows after the money later drops below the threshold.
        if (AM.GetComponent<ActorManager>().money >= 50000)
        {
            AM.GetComponent<ActorManager>().moneyAch = 1;
        }
        if (AM.GetComponent<ActorManager>().moneyAch == 1)
        {
            a_richer.SetActive(true);
        }
        if (AM.GetComponent<ActorManager>().curLvl >= 20)
        {
            a_legend.SetActive(true);
        }
        if (AM.GetComponent<ActorManager>().detecAch == 1)
        {
            a_pro_stk.SetActive(true);
        }
        if (AM.GetComponent<ActorManager>().dutyBase == 1)
        {
            a_free.SetActive(true);
        }
        if (AM.GetComponent<ActorManager>().freeBase == 1)
        {
            a_duty.SetActive(true);
        }
        if (QM.GetComponent<Quests>().mainQuest > 33)
        {
            a_strong.SetActive(true);
        }
    }
    /// <summary>
    /// Maps the level to a rank in bands of five: 1–5, 6–10, 11–15, 16–20, and 21 or more. A level
    /// below 1 matches no band and leaves both texts as they were in the prefab.
    /// </summary>
    public void RankLvl()
    {
        int curLvl = AM.GetComponent<ActorManager>().curLvl;
        if (curLvl >= 1 && curLvl <= 5)
        {
            txt_level.text = "" + curLvl;
            txt_rank.text = "Новичок";
        }
        if(curLvl >= 6 && curLvl <= 10)
        {
            txt_level.text = "" + curLvl;
            txt_rank.text = "Сталкер";
        }
        if (curLvl >= 11 && curLvl <= 15)
        {
            txt_level.text = "" + curLvl;
            txt_rank.text = "Опытный";
        }
        if (curLvl >= 16 && curLvl <= 20)
        {
            txt_level.text = "" + curLvl;
            txt_rank.text = "Ветеран";
        }
        if (curLvl >= 21)
        {
            txt_level.text = "" + curLvl;
            txt_rank.text = "Мастер";
        }
    }
}
