/*
 * Builds in code the prefabs a map instantiates, storing each one in a public field or array. The
 * constructor calls one factory per UI window or fight object in a fixed order. Most factories
 * follow the same pattern: create a root, add the component the map code uses, point its fields at
 * children created by name, bind buttons to that component's methods by name, and return the
 * result of Build.Prefab. Enemy loot tables are built from the shared items instance, which exists
 * before any factory runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The prefabs that a map's code instantiates, each with just the children and components that the
/// code finds by name or binds through a field, and the buttons wired as in the editor.
/// </summary>
class Prefabs
{
    /// <summary>
    /// A field initializer runs before the constructor body, so items is ready when Human and
    /// Monster call items.List.
    /// </summary>
    public readonly Items items = new Items();
    public GameObject ui, inv, pda, trader, sellDropWindow, logWindow, pointWindow, dialogWindow, imgLoad;
    public GameObject fightField, loot, btnFightExit, squad, squadBullet, artFind;
    /// <summary>
    /// Filled in the constructor with fixed counts: 4 description windows, 2 covers, 3 blood and 3
    /// muzzle sprites, 8 humans and 10 monsters.
    /// </summary>
    public GameObject[] listDescWindow, listHuman, listMonster, listCover, listBlood, listMuzzle;
    public Text hpCamp, radCamp;

    public Prefabs()
    {
        ui = MainUi();
        inv = Inventory();
        pda = Pda();
        trader = Trader();
        sellDropWindow = SellDropWindow();
        logWindow = LogWindow();
        pointWindow = PointWindow();
        dialogWindow = DialogWindow();
        imgLoad = LoadingImage();
        // The order is art, equip, outf, wpn, at indices 0 to 3. Each call names its root first
        // and then its text children: 7 texts for art, 3 for equip, and 6 each for outf and wpn.
        listDescWindow = new[]
        {
            Description("desc_art", "art_name", "art_desc", "art_weight", "art_buff1", "art_buff2", "art_buff3", "art_buff4"),
            Description("desc_equip", "equip_name", "equip_desc", "equip_weight"),
            Description("desc_outf", "outf_name", "outf_desc", "outf_weight", "outf_armor", "outf_rad", "outf_comfort"),
            Description("desc_wpn", "wpn_name", "wpn_desc", "wpn_weight", "wpn_damage", "wpn_delay", "wpn_dispersion"),
        };
        // The Text is read from the GameObject that Build.Prefab returns, and the text object is
        // created with no parent.
        hpCamp = Build.Prefab(Build.Text("hp_camp", null).gameObject).GetComponent<Text>();
        radCamp = Build.Prefab(Build.Text("rad_camp", null).gameObject).GetComponent<Text>();

        squad = Squad();
        squadBullet = Build.Obj("squad_bullet");
        // Squad bullets move at 1, slower than the fighter's bullet at 8 and the enemy bullet at
        // 3.
        squadBullet.AddComponent<BulletSquad>().speed = 1f;
        Build.Prefab(squadBullet);

        fightField = FightField();
        loot = Loot();
        btnFightExit = Build.Obj("btn_exit_fight");
        Build.Wire(btnFightExit, null, null);
        Build.Text("txt_exit_fight", btnFightExit.transform, "Выйти");
        Build.Prefab(btnFightExit);
        // Names start at 1, so index 0 holds cover1 and index 1 holds cover2. Both are tagged
        // "cover" and given a circle of 30, larger than the 25 used for fighters.
        listCover = new GameObject[2];
        for (int i = 0; i < listCover.Length; i++)
        {
            listCover[i] = Build.Obj("cover" + (i + 1), null, true, "cover");
            listCover[i].AddComponent<Image>();
            Build.Circle(listCover[i], 30);
            Build.Prefab(listCover[i]);
        }
        // Blood and muzzle prefabs are plain images, named blood1 to blood3 and muzzle1 to
        // muzzle3.
        listBlood = Simple("blood", 3);
        listMuzzle = Simple("muzzle", 3);
        listHuman = new GameObject[8];
        // Index i holds human(i + 1), so listHuman[0] is human1; listMonster below follows the
        // same offset.
        for (int i = 0; i < listHuman.Length; i++)
            listHuman[i] = Human(i + 1);
        listMonster = new GameObject[10];
        for (int i = 0; i < listMonster.Length; i++)
            listMonster[i] = Monster(i + 1);
        artFind = Artefact();
    }

    /// <summary>
    /// Creates count image-only prefabs named name1 to nameN. A count of 0 returns an empty array.
    /// </summary>
    static GameObject[] Simple(string name, int count)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Build.Obj(name + (i + 1));
            list[i].AddComponent<Image>();
            Build.Prefab(list[i]);
        }
        return list;
    }

    /// <summary>
    /// The four danger panels are created with the false flag and each gets a txt_danger child.
    /// These children share one name but differ in text, so a lookup by name has to go through the
    /// right parent.
    /// </summary>
    GameObject MainUi()
    {
        GameObject root = Build.Obj("main_ui");
        UI c = root.AddComponent<UI>();
        Transform t = root.transform;
        c.hpBar = Build.Image("hpBar", t).gameObject;
        c.radBar = Build.Image("radBar", t).gameObject;
        c.hungryBar = Build.Image("hungryBar", t).gameObject;
        c.staminaBar = Build.Image("staminaBar", t).gameObject;
        c.radZoneBar = Build.Image("radZoneBar", t).gameObject;
        c.hpDanger = Build.Obj("hpDanger", t, false);
        c.radDanger = Build.Obj("radDanger", t, false);
        c.hungryDanger = Build.Obj("hungryDanger", t, false);
        Build.Text("txt_danger", c.hpDanger.transform, "Опасно: здоровье");
        Build.Text("txt_danger", c.radDanger.transform, "Опасно: радиация");
        Build.Text("txt_danger", c.hungryDanger.transform, "Опасно: голод");
        c.quickPanel = Build.Obj("quickPanel", t);
        // Buttons btn_UseQuickItem_1 to btn_UseQuickItem_4 pass 1 to 4 to UseQuickItem, so
        // numbering starts at 1 rather than 0.
        for (int n = 1; n <= 4; n++)
            Build.Button("btn_UseQuickItem_" + n, c.quickPanel.transform, c, "UseQuickItem", n);
        c.txt_apt1 = Build.Text("txt_apt1", c.quickPanel.transform);
        c.txt_apt2 = Build.Text("txt_apt2", c.quickPanel.transform);
        c.txt_apt3 = Build.Text("txt_apt3", c.quickPanel.transform);
        c.txt_arad = Build.Text("txt_arad", c.quickPanel.transform);
        c.jSprint = Build.Obj("jSprint", t);
        // Pointer down calls Stamina(true) and pointer up calls Stamina(false), so the state lasts
        // only while jSprint is held.
        Build.Trigger(c.jSprint, EventTriggerType.PointerDown, c, "Stamina", true);
        Build.Trigger(c.jSprint, EventTriggerType.PointerUp, c, "Stamina", false);
        // The joystick gets no field; it is marked only by its "joystick" tag.
        Build.Image("joystick", t).tag = "joystick";
        c.noise = Build.Image("noise", t).gameObject;
        c.ammo = Build.Text("ammo", t);
        Build.Image("img_ammo", t);
        Build.Button("btn_BtnInv", t, c, "BtnInv");
        Build.Button("btn_BtnPDA", t, c, "BtnPDA");
        Build.Button("btn_Reload", t, c, "Reload");
        return Build.Prefab(root);
    }

    GameObject Inventory()
    {
        GameObject root = Build.Obj("inv");
        Inventory c = root.AddComponent<Inventory>();
        Transform t = root.transform;
        c.actorName = Build.Text("actorName", t);
        c.groupName = Build.Text("groupName", t);
        c.txtMoney = Build.Text("txt_money", t);
        c.txtInvWeight = Build.Text("txtInvWeight", t);
        c.actorHp = Build.Text("actorHp", t);
        c.actorRad = Build.Text("actorRad", t);
        c.actorHungry = Build.Text("actorHungry", t);
        c.actorStamina = Build.Text("actorStamina", t);
        // All six stat sliders share the range 0 to 100, and each has a matching text field for
        // its number.
        c.outfArmor = Build.Slider("slider_outf_armor", t, 0, 100);
        c.outfRad = Build.Slider("slider_outf_rad", t, 0, 100);
        c.outfComfort = Build.Slider("slider_outf_comfort", t, 0, 100);
        c.wpnDamage = Build.Slider("slider_wpn_damage", t, 0, 100);
        c.wpnRpm = Build.Slider("slider_wpn_rpm", t, 0, 100);
        c.wpnDispersion = Build.Slider("slider_wpn_dispersion", t, 0, 100);
        c.txtArmor = Build.Text("txt_outf_armor", t);
        c.txtRad = Build.Text("txt_outf_rad", t);
        c.txtComfort = Build.Text("txt_outf_comfort", t);
        c.txtDamage = Build.Text("txt_wpn_damage", t);
        c.txtRpm = Build.Text("txt_wpn_rpm", t);
        c.txtDispersion = Build.Text("txt_wpn_dispersion", t);
        // 5 rank icons and 10 actor icons; the 10 matches the ten IcoChoise buttons in the menu.
        c.listRankIco = Build.Sprites("listRankIco", 5);
        c.listActorIco = Build.Sprites("listActorIco", 10);
        c.rank = Build.Image("rank", t).gameObject;
        c.ico = Build.Image("ico", t).gameObject;
        Build.Obj("inventory", t);
        string[] cells = { "cell_outf", "cell_wpn", "cell_detec", "cell_art1", "cell_art2", "cell_art3", "cell_art4" };
        // Cell index i calls SwitchStash(i + 1): cell_outf passes 1, cell_wpn 2, cell_detec 3, and
        // cell_art1 to cell_art4 pass 4 to 7.
        for (int i = 0; i < cells.Length; i++)
        {
            Build.Image(cells[i], t);
            // t.Find looks the image up again by the name it was just given, so each cell name
            // must stay unique under the root.
            Build.Wire(t.Find(cells[i]).gameObject, c, "SwitchStash", i + 1);
        }
        Build.Button("btn_inv_close", t, c, "CloseInv");
        return Build.Prefab(root);
    }

    GameObject Pda()
    {
        GameObject root = Build.Obj("pda");
        PDA c = root.AddComponent<PDA>();
        Transform t = root.transform;
        c.txt_location = Build.Text("txt_location", t);
        c.txt_level = Build.Text("txt_level", t);
        c.txt_rank = Build.Text("txt_rank", t);
        c.txt_cur_lvl = Build.Text("txt_cur_lvl", t);
        c.txt_next_lvl = Build.Text("txt_next_lvl", t);
        // The experience slider runs from 0 to 1000.
        c.slider_exp = Build.Slider("slider_exp", t, 0, 1000);
        c.stk_count = Build.Text("stk_count", t);
        c.mnstr_count = Build.Text("mnstr_count", t);
        c.art_count = Build.Text("art_count", t);
        c.txtLogPDA = Build.Text("txt_log_pda", t);
        // The confirmation panel holds its own text and the InToMenu button, so leaving for the
        // menu takes two clicks: OpenToMenu first, then InToMenu.
        c.toMenuBg = Build.Obj("toMenuBg", t, false);
        Build.Text("txt_to_menu", c.toMenuBg.transform, "Выйти в меню? Несохранённый прогресс будет потерян.");
        Build.Button("btn_InToMenu", c.toMenuBg.transform, c, "InToMenu");

        // The quest page holds the quest_main text and 17 entries; the achievement page below
        // holds 9. Entry creates each one with the false flag.
        c.questPage = Build.Obj("questPage", t, false);
        c.quest_main = Build.Text("quest_main", c.questPage.transform);
        Transform q = c.questPage.transform;
        c.q_sky1 = Entry("q_sky1", q, "Помочь «Чистому небу»");
        c.q_sky2 = Entry("q_sky2", q, "Убить контролера на Болотах");
        c.q_free1 = Entry("q_free1", q, "Избавить ферму от кровососа");
        c.q_free2 = Entry("q_free2", q, "Прогнать наёмников из Тёмной долины");
        c.q_duty1 = Entry("q_duty1", q, "Уничтожить снорков у базы «Долга»");
        c.q_duty2 = Entry("q_duty2", q, "Найти шпиона «Свободы»");
        c.q_wolf1 = Entry("q_wolf1", q, "Прогнать наёмников от деревни");
        c.q_wolf2 = Entry("q_wolf2", q, "Разобраться с кабанами у дороги");
        c.q_wolf3 = Entry("q_wolf3", q, "Проводить новичков до Свалки");
        c.q_napr1 = Entry("q_napr1", q, "Помочь Дикому Напру");
        c.q_napr2 = Entry("q_napr2", q, "Прогнать бандитов со Свалки");
        c.q_bar1 = Entry("q_bar1", q, "Помочь бармену");
        c.q_bar2 = Entry("q_bar2", q, "Убрать наёмников у бара");
        c.q_sahar1 = Entry("q_sahar1", q, "Уничтожить зомбированных у бункера");
        c.q_sahar2 = Entry("q_sahar2", q, "Принести образцы из аномалий");
        c.q_les1 = Entry("q_les1", q, "Прогнать «Ренегатов» из леса");
        c.q_les2 = Entry("q_les2", q, "Проредить стаю слепых псов");

        c.achivePage = Build.Obj("achivePage", t, false);
        Transform a = c.achivePage.transform;
        c.a_killer = Entry("a_killer", a, "Убийца: 250 людей");
        c.a_hunter = Entry("a_hunter", a, "Охотник: 250 мутантов");
        c.a_arts = Entry("a_arts", a, "Собиратель: 25 артефактов");
        c.a_richer = Entry("a_richer", a, "Богач: 50000 RU");
        c.a_legend = Entry("a_legend", a, "Легенда: 20 уровень");
        c.a_pro_stk = Entry("a_pro_stk", a, "Профи: детектор «Сварог»");
        c.a_duty = Entry("a_duty", a, "База «Свободы» взята");
        c.a_free = Entry("a_free", a, "База «Долга» взята");
        c.a_strong = Entry("a_strong", a, "Стронглав выслежен");
        // The map page holds only a title text.
        c.mapPage = Build.Obj("mapPage", t, false);
        Build.Text("txt_map", c.mapPage.transform, "Карта Зоны");

        // The navigation buttons sit on the root rather than on a page, so they stay reachable
        // whichever page is shown.
        Build.Button("btn_ClosePDA", t, c, "ClosePDA");
        Build.Button("btn_SaveGame", t, c, "SaveGame");
        Build.Button("btn_RewardVideo", t, c, "RewardVideo");
        Build.Button("btn_OpenToMenu", t, c, "OpenToMenu");
        Build.Button("btn_OpenQuestPage", t, c, "OpenQuestPage");
        Build.Button("btn_OpenAchivePage", t, c, "OpenAchivePage");
        Build.Button("btn_OpenMapPage", t, c, "OpenMapPage");
        Build.Button("btn_OpenHomePage", t, c, "OpenHomePage");
        return Build.Prefab(root);
    }

    // A hidden line of the PDA's pages, named after its field.
    static GameObject Entry(string name, Transform parent, string text)
    {
        GameObject go = Build.Obj(name, parent, false);
        // The text child is named "txt_" plus the entry name, for example txt_q_sky1.
        Build.Text("txt_" + name, go.transform, text);
        return go;
    }

    static GameObject Trader()
    {
        // The trader root is tagged "trader" and has no component; the trader_inventory child has
        // no component either.
        GameObject root = Build.Obj("trader", null, true, "trader");
        Build.Obj("trader_inventory", root.transform);
        Build.Image("ico_trader", root.transform);
        Build.Text("txt_name_trader", root.transform);
        return Build.Prefab(root);
    }

    // The slider's object sits one level under the root, which CloseSellDrop removes.
    static GameObject SellDropWindow()
    {
        GameObject root = Build.Obj("sell_drop_window", null, true, "none");
        // The inner object reuses the root's name, and Items_Slider sits on it rather than on the
        // root.
        GameObject window = Build.Obj("sell_drop_window", root.transform);
        Items_Slider c = window.AddComponent<Items_Slider>();
        // The range is 1 to 1 with value 1, so the slider can only show a count of 1 until its
        // maximum is changed.
        c.itemsSlider = Build.Slider("items_count_slider", window.transform, 1, 1);
        c.itemsSlider.wholeNumbers = true;
        c.itemsSlider.value = 1;
        c.countItems = Build.Text("txt_count_items", window.transform);
        c.countMoney = Build.Text("txt_price", window.transform);
        // The sell button gets no listener here, and its txt_sell_drop child starts with no text.
        Button sell = Build.Button("btn_sell_drop", window.transform, null, null);
        Build.Text("txt_sell_drop", sell.transform);
        Build.Button("btn_CloseSellDrop", window.transform, c, "CloseSellDrop");
        return Build.Prefab(root);
    }

    static GameObject LogWindow()
    {
        GameObject root = Build.Obj("log_window", null, true, "none");
        // The two panels below are both created with the false flag. Each has its own
        // btn_CloseWindow bound to the same CloseWindow method; the buttons share a name but have
        // different parents.
        LogWindow c = root.AddComponent<LogWindow>();
        c.logWindow = Build.Obj("log", root.transform, false);
        Build.Text("txt_title", c.logWindow.transform, "Сообщение");
        Build.Text("txt_log", c.logWindow.transform);
        Build.Button("btn_CloseWindow", c.logWindow.transform, c, "CloseWindow");
        c.squadWindow = Build.Obj("squad_window", root.transform, false);
        Build.Image("img_flag", c.squadWindow.transform);
        Build.Text("txt_squad_title", c.squadWindow.transform);
        Build.Text("txt_squad_log", c.squadWindow.transform);
        Build.Button("btn_CloseWindow", c.squadWindow.transform, c, "CloseWindow");
        return Build.Prefab(root);
    }

    static GameObject PointWindow()
    {
        GameObject root = Build.Obj("point_window");
        PointWindow c = root.AddComponent<PointWindow>();
        Transform t = root.transform;
        Build.Text("txt_loc_name", t);
        Build.Text("txt_loc_desc", t);
        Build.Text("txt_loc_control", t);
        c.imgLoc = Build.Image("img_loc", t).gameObject;
        Build.Button("btn_LocInfoImg", t, c, "LocInfoImg");
        Build.Button("btn_ExitBg", t, c, "ExitBg");
        // The four action buttons get no handler here and pass false as the last argument, the
        // same way DialogWindow's exit button does. Only btn_char gets a text child.
        c.btnCamp = Build.Button("btn_camp", t, null, null, null, false).gameObject;
        c.btnChar = Build.Button("btn_char", t, null, null, null, false).gameObject;
        Build.Text("txt_char", c.btnChar.transform);
        c.btnTrade = Build.Button("btn_trade", t, null, null, null, false).gameObject;
        c.btnArt = Build.Button("btn_art", t, null, null, null, false).gameObject;
        return Build.Prefab(root);
    }

    // The exit button stays hidden until the dialogue's last line.
    static GameObject DialogWindow()
    {
        GameObject root = Build.Obj("dialog_window");
        // The dialogue reuses the PointWindow component, so DialogContinue and ExitBg are both
        // methods of PointWindow.
        PointWindow c = root.AddComponent<PointWindow>();
        Build.Text("txt_dialog", root.transform);
        Button next = Build.Button("btn_continue", root.transform, c, "DialogContinue");
        Build.Text("txt_cont", next.transform);
        Build.Button("btn_exit", root.transform, c, "ExitBg", null, false);
        return Build.Prefab(root);
    }

    static GameObject LoadingImage()
    {
        // Matches the children of the menu's imgLoad: img_location and txt_load.
        GameObject root = Build.Obj("img_load");
        Build.Image("img_location", root.transform);
        Build.Text("txt_load", root.transform);
        return Build.Prefab(root);
    }

    // Clicking the window closes it (ShowDesc wires the button).
    static GameObject Description(string name, params string[] texts)
    {
        GameObject root = Build.Obj(name, null, true, "none");
        // The Button gets no listener here, and each text name becomes a Text child in the order
        // given.
        root.AddComponent<Button>();
        foreach (string text in texts)
            Build.Text(text, root.transform);
        return Build.Prefab(root);
    }

    GameObject Squad()
    {
        GameObject root = Build.Obj("squad", null, true, "squad");
        Squad c = root.AddComponent<Squad>();
        // Speed 0.1, distance 100 and 12 flag sprites. Clicking the squad's circular image calls
        // ShowSquadInfo.
        c.speed = 0.1f;
        c.distance = 100;
        c.nameSquad = "Отряд";
        c.listFlag = Build.Sprites("listFlag", 12);
        root.AddComponent<Image>();
        Build.Circle(root, 10);
        Build.Wire(root, c, "ShowSquadInfo");
        return Build.Prefab(root);
    }

    GameObject FightField()
    {
        GameObject root = Build.Obj("fight_field");
        // The EventTrigger is added with no entries.
        root.AddComponent<EventTrigger>();
        GameObject actor = Build.Obj("actor_fight", root.transform, true, "actor");
        actor.AddComponent<Image>();
        Build.Circle(actor, 25);
        ActorFight c = actor.AddComponent<ActorFight>();
        c.listActorImg = Build.Sprites("listActorImg", 9);
        c.actorArrow = Build.Obj("actorArrow", actor.transform);
        // bullPoint is offset by (0, 30) from the actor, the same offset enemies use for their own
        // bullPoint.
        c.bullPoint = Build.At(Build.Obj("bullPoint", actor.transform), 0, 30);
        c.aim = Build.Obj("aim", actor.transform, false);
        c.camPos = Build.Obj("camPos", actor.transform);
        c.actorSpeed = 0.6f;
        // The actor's bounds are -330 to 330 on X and -220 to 220 on Y, a wider box than the
        // enemies' 0 to 300 and -130 to 160.
        c.X_min = -330;
        c.X_max = 330;
        c.Y_min = -220;
        c.Y_max = 220;
        // The bullet is built without a parent and made its own prefab, and ActorFight holds a
        // reference to it.
        GameObject bullet = Build.Obj("bullet");
        bullet.AddComponent<Image>();
        bullet.AddComponent<Bullet>().speed = 8f;
        Build.Circle(bullet, 5);
        c.bullet = Build.Prefab(bullet);
        return Build.Prefab(root);
    }

    GameObject Loot()
    {
        GameObject root = Build.Obj("loot");
        root.AddComponent<Image>();
        Loot c = root.AddComponent<Loot>();
        Build.Wire(root, c, "ShowLoot");
        c.lootWindow = Build.Obj("loot_window", root.transform, false);
        Build.Obj("loot_inventory", c.lootWindow.transform);
        Build.Button("btn_GetAll", c.lootWindow.transform, c, "GetAll");
        return Build.Prefab(root);
    }

    // Enemies are aimed at by a tap (ActorShooting(true)); their loot tables go by rank and hold
    // only what Loot rolls (weapons, equipment, artefacts; no suits).
    GameObject Human(int id)
    {
        // Only the names depend on id; every human gets the same stats below.
        GameObject root = Build.Obj("human" + id, null, true, "enemy");
        root.AddComponent<Image>();
        Build.Circle(root, 25);
        EnemyHuman c = root.AddComponent<EnemyHuman>();
        c.texture1 = new Sprite("human" + id + "_texture1");
        c.texture2 = new Sprite("human" + id + "_texture2");
        c.hp = 100;
        // The human stats are 100 hp, armor 0.01, damage 0.02, speed 40, dispersion 10 and
        // shootDelay 4.
        c.armor = 0.01f;
        c.damage = 0.02f;
        c.speed = 40;
        c.dispersion = 10;
        c.shootDelay = 4;
        c.minX = 0;
        c.maxX = 300;
        c.minY = -130;
        c.maxY = 160;
        c.hpSlider = Build.Image("hp_bar", root.transform).gameObject;
        c.bullPoint = Build.At(Build.Obj("bullPoint", root.transform), 0, 30).transform;
        c.aim = Build.Obj("aim", root.transform, false);
        c.sPlayerWpn = Build.Audio("sPlayerWpn", root.transform);
        // Six weapon clips, created with 0.1 as the third argument.
        c.listWpnSound = Build.Clips("listWpnSound", 6, 0.1f);
        GameObject bullet = Build.Obj("enemy_bullet");
        bullet.AddComponent<BulletEnemy>().speed = 3f;
        Build.Circle(bullet, 5);
        c.prefBullet = Build.Prefab(bullet);
        // The three tables pass the four arrays in the same order. The first array is empty in
        // every table, and only listLoot3 has an entry in the fourth.
        c.listLoot1 = items.List(new int[0], new[] { 1 }, new[] { 5, 7, 15, 19 }, new int[0]);
        c.listLoot2 = items.List(new int[0], new[] { 1, 3 }, new[] { 5, 7, 15, 16, 19 }, new int[0]);
        c.listLoot3 = items.List(new int[0], new[] { 3, 4 }, new[] { 7, 9, 16, 17, 2 }, new[] { 1 });
        // A tap on the enemy calls ActorShooting(true).
        Build.Wire(root, c, "ActorShooting", true);
        return Build.Prefab(root);
    }

    GameObject Monster(int id)
    {
        GameObject root = Build.Obj("monster" + id, null, true, "enemy");
        root.AddComponent<Image>();
        Build.Circle(root, 25);
        EnemyMonster c = root.AddComponent<EnemyMonster>();
        c.hp = 100;
        c.armor = 0.01f;
        // Compared with humans, monsters have higher damage (0.03 against 0.02) and speed (60
        // against 40). They have no bullet or sounds and use a single loot table.
        c.damage = 0.03f;
        c.speed = 60;
        c.strikeDelay = 0.02f;
        c.minX = 0;
        c.maxX = 300;
        c.minY = -130;
        c.maxY = 160;
        c.hpSlider = Build.Image("hp_bar", root.transform).gameObject;
        c.aim = Build.Obj("aim", root.transform, false);
        // The first two arrays are empty; only the last two have entries.
        c.listLoot = items.List(new int[0], new int[0], new[] { 19, 20 }, new[] { 1, 7 });
        Build.Wire(root, c, "ActorShooting", true);
        return Build.Prefab(root);
    }

    GameObject Artefact()
    {
        GameObject root = Build.Obj("artefact");
        root.AddComponent<Image>();
        Artefact c = root.AddComponent<Artefact>();
        c.artFill = Build.Image("art_fill", root.transform).gameObject;
        // fillAmount 0 makes the fill image start empty.
        c.artFill.GetComponent<Image>().fillAmount = 0;
        c.speed = 40;
        c.speedFill = 0.01f;
        c.distFill = 0.5f;
        c.distBreak = 0.15f;
        // The artefact's bounds are -300 to 300 on X and -200 to 200 on Y, centred unlike the
        // enemies' box.
        c.minX = -300;
        c.maxX = 300;
        c.minY = -200;
        c.maxY = 200;
        return Build.Prefab(root);
    }
}
