/*
 * Builds the objects of one map scene from a table keyed by scene name. Make looks up the scene's
 * Map and creates, in order, the map canvas with its points, an optional patrol, the actor, a
 * radiation zone, the UI canvas, the camera, then the managers filled with fixed starting values
 * and shared prefabs, the quest markers and the exits. Rows are written with the short factories
 * P, E, M and R, in world units that Place converts. Each marker is stored into a Quests field
 * found by reflection from its field name, so that name must match a public field of Quests.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One builder for every map scene: the managers, the actor, the camera, both canvases and the map
/// with that map's named points, its exits, its quest markers and a radiation zone. The friendly
/// bases start held (a camp there); the hostile ones start free, for their spawners' squads to
/// take. Positions are world units; the map canvas is scaled by 0.01, so local units are a
/// hundred times larger.
/// </summary>
static class MapScene
{
    /// <summary>
    /// Both canvases are scaled by this and Place divides by it; for example x = -2.45 becomes
    /// local -245.
    /// </summary>
    public const float Scale = 0.01f;

    /// <summary>
    /// A named place on one map, turned into a clickable point with PointData.
    /// </summary>
    class Point
    {
        /// <summary>
        /// who becomes PointData.whoControl and character becomes nameChar; both stay empty unless
        /// given.
        /// </summary>
        public string name, title, who = "", character = "", desc = "Место в Зоне, отмеченное в ПДА.";
        public float x, y;
        /// <summary>
        /// trade is set for trader points, and art is set only by Anomaly.
        /// </summary>
        public bool trade, art;
    }

    /// <summary>
    /// name names the exit object; method is the Transit method that a click on it calls.
    /// </summary>
    class Exit
    {
        public string name, method;
        public float x, y;
    }

    // A quest object that Quests switches on: a marker (QuestInfo) with a hostile squad under it,
    // or only a dialogue when the actor comes near.
    class Marker
    {
        /// <summary>
        /// field has to be a public instance field of Quests. An empty idDialog and character are
        /// kept for markers that have none.
        /// </summary>
        public string field, nameQuest, idDialog = "", character = "";
        public float x, y;
        /// <summary>
        /// squadId 0 means no squad is built under the marker; rank defaults to 1 and count to 0.
        /// </summary>
        public int idQuest, reward, squadId, rank = 1, count;
    }

    /// <summary>
    /// The markers and patrol defaults let maps without them skip those loops. A null trader gives
    /// ActorManager a null traderPoint.
    /// </summary>
    class Map
    {
        public Point[] points;
        public Exit[] exits;
        public Marker[] markers = new Marker[0];
        public string[] patrol = new string[0];
        public string trader;
        public float zoneX, zoneY;
    }

    /// <summary>
    /// trade = true swaps the default description for the trade text.
    /// </summary>
    static Point P(string name, string title, float x, float y, string who = "", string character = "", bool trade = false, bool art = false)
    {
        Point p = new Point { name = name, title = title, x = x, y = y, who = who, character = character, trade = trade, art = art };
        if (trade)
            p.desc = "Здесь можно поторговать.";
        return p;
    }

    static Exit E(string name, string method, float x, float y)
    {
        return new Exit { name = name, method = method, x = x, y = y };
    }

    /// <summary>
    /// Main-quest markers: idQuest and reward stay 0 and character stays empty.
    /// </summary>
    static Marker M(string field, float x, float y, string nameQuest, string idDialog, int squadId = 0, int rank = 1, int count = 0)
    {
        return new Marker { field = field, x = x, y = y, nameQuest = nameQuest, idDialog = idDialog, squadId = squadId, rank = rank, count = count };
    }

    // A side quest's target: beating its squad pays the reward of quest idQuest through DialogReward.
    static Marker R(string field, float x, float y, string nameQuest, string character, int idQuest, int reward, int squadId, int rank, int count)
    {
        // Side quests always use the "DialogReward" dialogue and carry the giver, quest id and
        // reward.
        return new Marker { field = field, x = x, y = y, nameQuest = nameQuest, idDialog = "DialogReward", character = character,
            idQuest = idQuest, reward = reward, squadId = squadId, rank = rank, count = count };
    }

    /// <summary>
    /// Title and description are fixed, so mutant lairs differ only by name and position.
    /// </summary>
    static Point Mutant(string name, float x, float y)
    {
        Point p = P(name, "Логово мутантов", x, y);
        p.desc = "Здесь водятся мутанты, лучше обходить стороной.";
        return p;
    }

    /// <summary>
    /// Every anomaly point is named "p.anomaly", so a map has room for only one in the named lookup
    /// inside Make.
    /// </summary>
    static Point Anomaly(float x, float y)
    {
        Point p = P("p.anomaly", "Аномальное поле", x, y, art: true);
        p.desc = "С детектором здесь можно искать артефакты.";
        return p;
    }

    /// <summary>
    /// Keyed by the map names in Game.SceneNames; "menu" has no entry because it is built by
    /// MenuScene.
    /// </summary>
    static readonly Dictionary<string, Map> maps = new Dictionary<string, Map>
    {
        ["kordon"] = new Map
        {
            points = new[]
            {
                P("p.sidor", "Бункер Сидоровича", -2.45f, -3.45f, "", "Сидорович", true),
                P("p.novice_village", "Деревня новичков", -2f, -2.8f, "Сталкеры", "Волк"),
                P("p.south_post", "Южный блокпост", 1.5f, -5.5f),
                P("p.bridge_post", "Мост", 0.5f, -1f),
                P("p.atp", "АТП", -1.5f, 1.5f),
                P("p.broken_hutor", "Разрушенный хутор", 2f, 2.5f),
                Mutant("p.mutant1", 3f, 5f),
                Anomaly(-3f, 3.5f),
            },
            trader = "p.sidor",
            exits = new[] { E("marsh1", "KordonMarsh1", -2.2f, 0.9f), E("marsh2", "KordonMarsh2", -2.7f, -3.65f),
                E("svalka", "KordonSvalka", -0.2f, 5.7f), E("dolina", "KordonDolina", 2.8f, -1.3f) },
            markers = new[]
            {
                M("elevatorSidor", -1f, 0.5f, "Зачистить элеватор", "", 2, 1, 3),
                M("deadStkSidor", 1f, 4f, "Найти сталкера Сидоровича возле старого поезда", "DialogMain3"),
                M("armySidor", 2.5f, -4f, "Разобраться с отрядом военных и обыскать командира", "DialogMain6", 1, 2, 4),
                R("korMerc", -3f, -1.5f, "Прогнать наёмников от деревни", "Волк", 7, 1500, 5, 1, 3),
                R("korMutant", 3f, 0f, "Разобраться с кабанами у дороги", "Волк", 8, 1000, 102, 1, 4),
            },
            patrol = new[] { "p.novice_village", "p.bridge_post" },
            zoneX = -0.5f, zoneY = 3f,
        },
        ["svalka"] = new Map
        {
            points = new[]
            {
                P("p.baraholka", "Барахолка", 0f, 0f, "Сталкеры", "Дикий Напр", true),
                P("p.post_priemnik", "Блокпост-приемник", 0.3f, -3.5f, "Сталкеры", "Сталкеры"),
                P("p.camp_zadvorki", "Лагерь на задворках", -2f, -2f),
                P("p.ukritie_les", "Укрытие в лесу", 2f, -1f),
                P("p.wolf_kut", "Волчий кут", -3f, 2f),
                P("p.depo", "Депо", 3f, 3f),
                P("p.kladbishe", "Кладбище техники", 1.5f, 2f),
                P("p.oblomki_krana", "Обломки крана", -1.5f, 3f),
                P("p.u_tropi", "У тропы", -2.5f, -0.5f),
                Mutant("p.mutant1", 4f, -3f), Mutant("p.mutant2", -4f, -4f), Mutant("p.mutant3", 4f, 4.5f),
                Anomaly(-1f, 1.5f),
            },
            trader = "p.baraholka",
            exits = new[] { E("kordon", "SvalkaKordon", 0.5f, -4f), E("agroprom", "SvalkaAgroprom", -3.8f, 0.2f),
                E("dolina", "SvalkaDolina", 3.8f, 2.5f), E("bar", "SvalkaBar", -0.2f, 3.9f) },
            markers = new[]
            {
                M("boxWpn1", -3.5f, -3f, "Найти ящик со снаряжением", "DialogEmpty"),
                M("boxWpn2", 3.5f, -0.5f, "Найти ящик со снаряжением", "DialogEmpty"),
                M("boxWpn3", -0.5f, 4.3f, "Найти ящик со снаряжением", "", 2, 1, 3),
                M("banBase", 3.3f, 3.5f, "Уничтожить главную базу бандитов - Депо", "DialogMain20", 2, 3, 6),
                M("stkDutyInfo", 1f, -2.5f, "Забрать информацию для «Долга» у сталкера на Свалке", "DialogMain31"),
                R("banSvalka", -2f, 0.8f, "Прогнать бандитов со Свалки", "Дикий Напр", 11, 2000, 2, 1, 4),
            },
            zoneX = 2f, zoneY = 1f,
        },
        ["agroprom"] = new Map
        {
            points = new[]
            {
                P("p.nii", "НИИ «Агропром»", 2f, 2f, "Долг", "Долг"),
                P("p.duty_trader", "Торговец «Долга»", 2.5f, 1.5f, "Долг", "", true),
                P("p.holm_camp", "Лагерь на холме", -2f, 2f),
                P("p.vremen_camp", "Временный лагерь", -1f, -2f),
                P("p.stone_ring", "Каменное кольцо", -3f, -2f),
                P("p.zavod", "Завод", 1f, -3f),
                Mutant("p.mutant1", 4f, -4f), Mutant("p.mutant2", -4f, 4f), Mutant("p.mutant3", 0f, 4.5f),
                Anomaly(0f, 0f),
            },
            trader = "p.duty_trader",
            exits = new[] { E("svalka", "AgropromSvalka", 3.9f, 1.2f), E("marsh", "AgropromMarsh", -0.4f, -4f),
                E("yantar", "AgropromYantar", -3.6f, 3.7f) },
            markers = new[]
            {
                M("dutyMerc1", -2.5f, 0.5f, "Найти и уничтожить глушилку на Агропроме", "DialogEmpty"),
                M("dutyMerc2", -1f, 3.2f, "Найти и уничтожить глушилку на Агропроме", "DialogEmpty"),
                M("dutyMerc3", 3f, -1.5f, "Найти и уничтожить глушилку на Агропроме", "DialogMain34", 5, 2, 4),
                M("dutyMerc4", -3.5f, -3.8f, "Проверить Ж/Д тоннель", "", 5, 2, 5),
                R("mutantDuty", 1.5f, 4f, "Уничтожить снорков у базы «Долга»", "Долг", 5, 2500, 108, 2, 3),
                R("freeSpy", -1.5f, -4f, "Найти шпиона «Свободы»", "Долг", 6, 3000, 4, 1, 1),
            },
            zoneX = 1f, zoneY = -1.5f,
        },
        ["dolina"] = new Map
        {
            points = new[]
            {
                P("p.fabrika", "Фабрика", 2f, 2f, "Свобода", "Свобода"),
                P("p.free_trader", "Торговец «Свободы»", 2.5f, 1.5f, "Свобода", "", true),
                P("p.ferma", "Ферма", -2f, 2f),
                P("p.stoyanka_sklon", "Стоянка на склоне", 0f, -2f),
                P("p.zavod", "Завод", -2f, -3f),
                Mutant("p.mutant1", 3.5f, -3.5f), Mutant("p.mutant2", -3f, 4f), Mutant("p.mutant3", 4f, 4f),
                Anomaly(0f, 0.5f),
            },
            trader = "p.free_trader",
            exits = new[] { E("svalka", "DolinaSvalka", -2.5f, 0.55f), E("kordon", "DolinaKordon", -0.7f, -4f) },
            markers = new[]
            {
                M("banFree", 1f, -3.5f, "Уничтожить бандитов в Тёмной долине", "DialogMain54", 2, 2, 5),
                R("oldFree", -1.5f, 3.5f, "Избавить ферму от кровососа", "Свобода", 3, 3000, 101, 2, 1),
                R("mercFree", 3.5f, 0f, "Прогнать наёмников из Тёмной долины", "Свобода", 4, 3500, 5, 2, 4),
            },
            zoneX = 1.5f, zoneY = -1f,
        },
        ["bar"] = new Map
        {
            points = new[]
            {
                P("p.sto_rentgen", "Бар «100 Рентген»", 0f, 0f, "Сталкеры", "Бармен", true),
                P("p.duty_base", "База «Долга»", -2f, 2f, "Долг"),
                P("p.n_post", "Северный пост", 0f, 2.5f),
                P("p.s_post", "Южный пост", 0f, -2f),
                P("p.depo", "Депо", 2f, -1f),
                P("p.helicopter", "Вертолёт", -3f, -1f),
                P("p.road_yantar", "Дорога на Янтарь", -2f, -3f),
                P("p.tonel_jarki", "Тоннель «Жарки»", 3f, 2f),
                Mutant("p.mutant1", 4f, -4f), Mutant("p.mutant2", -4f, 4f), Mutant("p.mutant3", 4f, 4f),
                Anomaly(1f, 1f),
            },
            trader = "p.sto_rentgen",
            exits = new[] { E("svalka", "BarSvalka", 3.4f, -2.8f), E("yantar", "BarYantar", -1.3f, -2.4f),
                E("military", "BarMilitary", -0.3f, 3.2f) },
            markers = new[]
            {
                M("cacheLair", 1f, -4f, "Найти хабар в тайнике рядом с логовом мутантов на юге Бара", "DialogMain23", 105, 1, 3),
                M("banAnomaly", 1.5f, 1.5f, "Разобраться с бандитами возле аномалии на Баре", "DialogMain25", 2, 2, 4),
                M("dutyLost1", -3.5f, 3f, "Найти зацепки о пропавшей группе «Долга»", "DialogEmpty"),
                M("dutyLost2", -1f, 4f, "Найти зацепки о пропавшей группе «Долга»", "DialogEmpty"),
                M("dutyLost3", 3.5f, -1.5f, "Найти зацепки о пропавшей группе «Долга»", "", 101, 2, 2),
                M("strong1", -4f, -3.5f, "Попытаться выследить опасного мутанта", "DialogEmpty"),
                M("strong2", 2.5f, 3.5f, "Попытаться выследить опасного мутанта", "DialogEmpty"),
                M("strong3", -3f, 0.5f, "Попытаться выследить опасного мутанта", "", 110, 3, 1),
                R("mercBar", -1f, -1f, "Убрать наёмников у бара", "Бармен", 13, 3000, 5, 2, 4),
            },
            zoneX = -2f, zoneY = -1.8f,
        },
        ["yantar"] = new Map
        {
            points = new[]
            {
                P("p.bunker", "Бункер учёных", 0f, 0f, "Ученые", "Сахаров", true),
                P("p.nizina_artov", "Низина артефактов", -2f, 2f),
                P("p.prohodnaya", "Проходная", 2f, -2f),
                P("p.stoyanka_after", "Стоянка", -2f, -3f),
                P("p.zavod", "Завод «Янтарь»", 3f, 2f),
                Mutant("p.mutant1", 4f, -4f), Mutant("p.mutant2", -4f, 4f), Mutant("p.mutant3", 4f, 4.5f),
                Anomaly(-1f, 1f),
            },
            trader = "p.bunker",
            exits = new[] { E("bar", "YantarBar", 3.8f, -2.2f), E("agroprom", "YantarAgroprom", -1.3f, -4f),
                E("forest", "YantarForest", -0.4f, 2.25f) },
            markers = new[]
            {
                M("mercYan", 1.5f, 3f, "Разобраться с наёмниками на Янтаре", "DialogMain37", 5, 2, 4),
                R("psyGen", 3.5f, 1f, "Уничтожить зомбированных у бункера", "Сахаров", 14, 3000, 8, 2, 4),
            },
            zoneX = -3f, zoneY = -1f,
        },
        ["military"] = new Map
        {
            points = new[]
            {
                P("p.army_base", "База военных", 0f, 0f),
                P("p.boloto", "Болото", -2f, -2f),
                P("p.perekrestok", "Перекрёсток", 2f, -1f),
                P("p.border", "Граница", 3f, 4f),
                P("p.dalniy_hutor", "Дальний хутор", -2f, 2f),
                P("p.storojka", "Сторожка", 2f, 2f),
                P("p.derevnya_krovo", "Деревня кровососов", -3f, -4f),
                Mutant("p.mutant1", 4f, -4f), Mutant("p.mutant2", -4f, 4.5f),
                Anomaly(1f, -3f),
            },
            exits = new[] { E("bar", "MilitaryBar", -3.8f, -3f), E("radar", "MilitaryRadar", 3.2f, 3.3f),
                E("forest", "MilitaryForest", -3.8f, 3f) },
            markers = new[]
            {
                M("monDuty1", -1.5f, 1f, "Помочь бойцам «Долга» на заброшенном хуторе отбиться от «Монолита»", "DialogMain48", 6, 2, 4),
                M("monDuty2", 2.5f, 3.5f, "Уничтожить отряд «Монолита» приближающийся с Радара", "DialogMain49", 6, 3, 5),
            },
            zoneX = 0f, zoneY = -2f,
        },
        ["radar"] = new Map
        {
            points = new[]
            {
                P("p.anteni", "Антенны", 0f, 0f),
                P("p.dalniy_post", "Дальний пост", -2f, 2f),
                P("p.south_post", "Южный пост", 0f, -3f),
                P("p.west_post", "Западный пост", -3f, 0f),
                Mutant("p.mutant1", 3f, 3f), Mutant("p.mutant2", -3f, -3f),
                Anomaly(2f, -1f),
            },
            exits = new[] { E("military", "RadarMilitary", 3.2f, -3f), E("pripyat", "RadarPripyat", 1f, 4f) },
            zoneX = -1.5f, zoneY = -1.5f,
        },
        ["pripyat"] = new Map
        {
            points = new[]
            {
                P("p.det_sad", "Детский сад", -2f, 2f),
                P("p.hospital", "Больница", 2f, 2f),
                P("p.knigi", "Книжный магазин", -2f, -2f),
                P("p.prachechnaya", "Прачечная", 2f, -2f),
                P("p.avangard", "Стадион «Авангард»", -4f, 0f),
                P("p.energetik", "ДК «Энергетик»", 0f, 1f),
                P("p.polesie", "Гостиница «Полесье»", 4f, 0f),
                P("p.prometei", "Кинотеатр «Прометей»", 0f, -1.5f),
                Mutant("p.mutant1", -5f, 3f), Mutant("p.mutant2", 5f, 3f), Mutant("p.mutant3", 5f, -3f),
                Anomaly(-1f, 3f),
            },
            exits = new[] { E("radar", "PripyatRadar", -0.1f, -3.7f), E("stancia", "PripyatStancia", 0f, 3f) },
            zoneX = 3f, zoneY = -3.5f,
        },
        ["stancia"] = new Map
        {
            points = new[] { P("p.reactor", "Саркофаг", 0f, 0f) },
            exits = new[] { E("pripyat", "StanciaPripyat", -3.5f, 0.5f) },
            zoneX = 2f, zoneY = 0f,
        },
        ["marsh"] = new Map
        {
            points = new[]
            {
                P("p.cs_base", "База «Чистого неба»", 4f, 1f, "Чистое небо", "Лебедев", true),
                P("p.nasos_station", "Насосная станция", 2f, 3f),
                P("p.chorch", "Церковь", -1f, 2f),
                P("p.tower", "Вышка", 1f, -1f),
                P("p.boat_station", "Лодочная станция", -3f, -3f),
                P("p.meh_dvor", "Мехдвор", -2f, 0.5f),
                P("p.north_hutor", "Северный хутор", -1f, 4f),
                P("p.south_hutor", "Южный хутор", 1f, -4f),
                Mutant("p.mutant1", -4f, 4f), Mutant("p.mutant2", 3f, -4f), Mutant("p.mutant3", -4f, -1f),
                Anomaly(0f, 0f),
            },
            trader = "p.cs_base",
            exits = new[] { E("kordon1", "MarshKordon1", 4.1f, 1.7f), E("kordon2", "MarshKordon2", 3.5f, -2.5f),
                E("agroprom", "MarshAgroprom", 0.1f, 3.8f) },
            markers = new[]
            {
                M("renBase", 3f, 0f, "Уничтожить группу «Ренегатов» возле базы «Чистого неба»", "DialogMain9", 7, 1, 4),
                M("renLost", -3.5f, 1.5f, "Догнать сбежавшего «Ренегата»", "DialogMain10", 7, 1, 1),
                R("marshKontr", -1.5f, -2f, "Убить контролера на Болотах", "Лебедев", 2, 2000, 104, 2, 1),
            },
            zoneX = -2f, zoneY = -1.5f,
        },
        ["forest"] = new Map
        {
            points = new[]
            {
                P("p.lesnik", "Дом Лесника", 0f, 0f, "", "Лесник", true),
                P("p.camp_caper", "Лагерь у карьера", -2f, 2f),
                P("p.camp_road", "Лагерь у дороги", 2f, -2f),
                P("p.bridge_lim", "Мост в Лиманск", -2f, -2.5f),
                P("p.kazarmi", "Казармы", 2f, 2f),
                Mutant("p.mutant1", 4f, 4f), Mutant("p.mutant2", -4f, 4f),
                Anomaly(3f, -3.5f),
            },
            trader = "p.lesnik",
            exits = new[] { E("yantar", "ForestYantar", -0.8f, -3.8f), E("military", "ForestMilitary", -0.8f, 3.9f),
                E("limansk", "ForestLimansk", -3.3f, -1.7f) },
            markers = new[]
            {
                M("monBroken", 1f, 3.5f, "Заполучить костюм «Монолита» с закрытым шлемом", "DialogMain40", 6, 2, 1),
                M("blackStk1", -3f, 1f, "Найти группу Чёрного в Рыжем лесу", "DialogEmpty"),
                M("blackStk2", 3f, 1f, "Найти группу Чёрного в Рыжем лесу", "DialogEmpty"),
                M("blackStk3", 0f, -2f, "Найти группу Чёрного в Рыжем лесу", "DialogMain57"),
                M("blackStk4", -1.5f, -3.5f, "Попытаться освободить сталкеров из пространственной аномалии", "DialogMain61", 106, 3, 1),
                R("renForest", -3.5f, -1f, "Прогнать «Ренегатов» из леса", "Лесник", 16, 2500, 7, 2, 4),
                R("mutantForest", 1.5f, -1f, "Проредить стаю слепых псов", "Лесник", 17, 2000, 103, 2, 5),
            },
            zoneX = 2.5f, zoneY = 0.5f,
        },
        ["limansk"] = new Map
        {
            points = new[]
            {
                P("p.camp_building", "Стройка", 0f, 3f),
                P("p.home_razvilka", "Дом на развилке", -1.5f, 0f),
                P("p.road_fire", "Дорога к пожарной", 1.5f, -1f),
                P("p.skver", "Сквер", 0f, -3f),
                Anomaly(-1.5f, 2f),
            },
            exits = new[] { E("forest", "LimanskForest", 0.1f, -4f) },
            markers = new[]
            {
                M("monLim1", 1f, 1f, "Добраться до аллеи и осмотреться", "DialogMain43", 6, 2, 3),
                M("monLim2", -1f, -1.5f, "Добраться до пожарной станции и осмотреться", "DialogMain44", 6, 2, 4),
                M("monLim3", 1f, -4.2f, "Обследовать западный цех", "DialogMain45", 6, 3, 4),
            },
            zoneX = 1.5f, zoneY = 4f,
        },
    };

    public static void Make(string scene)
    {
        // An unknown scene name throws KeyNotFoundException before anything is created.
        Map m = maps[scene];
        // One Prefabs instance supplies every prefab reference for this scene's managers and
        // markers.
        Prefabs p = new Prefabs();

        GameObject canvasMap = Build.Obj("Canvas_map");
        // The canvas has no parent, and the scale on its transform makes every child position a
        // local value a hundred times its world distance.
        canvasMap.transform.localScale = new Vector3(Scale, Scale, Scale);
        // Points, patrol, actor, zone, markers and exits all go under this object tagged "map".
        GameObject map = Build.Obj("map", canvasMap.transform, true, "map");
        Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
        foreach (Point point in m.points)
        {
            // Each point is tagged "point" and placed through Place, so its row's world
            // coordinates become local ones.
            GameObject go = Place(Build.Obj(point.name, map.transform, true, "point"), point.x, point.y);
            PointData data = go.AddComponent<PointData>();
            data.namePoint = point.title;
            data.descPoint = point.desc;
            data.whoControl = point.who;
            data.nameChar = point.character;
            data.trade = point.trade;
            data.art = point.art;
            // Every point gets its own sprite, named after the point.
            data.imagePoint = new Sprite("imagePoint " + point.name);
            // Clicking a point calls PointData.ShowPointData on that point.
            Build.Wire(go, data, "ShowPointData");
            // A later point with the same name replaces the earlier one here, and the patrol route
            // and trader lookups then see the later one.
            named[point.name] = go;
        }

        // A squad is added only where the map lists a route, which must name points already in
        // named.
        if (m.patrol.Length > 0)
            Patrol(m.patrol, map.transform, named);

        GameObject actor = Build.Obj("actor", map.transform);
        ActorMove move = actor.AddComponent<ActorMove>();
        // The actor gets speed 0.11, an arrow child, and a collider of radius 15 local units,
        // which is 0.15 world units under the 0.01 scale.
        move.speed = 0.11f;
        move.actorArrow = Build.Obj("actorArrow", actor.transform);
        Build.Circle(actor, 15);

        GameObject zone = Place(Build.Obj("radZone", map.transform), m.zoneX, m.zoneY);
        // Zone radius 50 local units is 0.5 world units, with radCount 0.2.
        zone.AddComponent<RadZone>().radCount = 0.2f;
        Build.Circle(zone, 50);

        GameObject canvasUi = Build.Obj("Canvas_ui");
        canvasUi.transform.localScale = new Vector3(Scale, Scale, Scale);

        GameObject cam = Build.Obj("Main Camera");
        // The camera sits at z = -10, behind the map plane.
        cam.transform.position = new Vector3(0, 0, -10);
        CameraScroller scroller = cam.AddComponent<CameraScroller>();
        // The inspector's box, kept where CamBorder lists no case (stancia, a map half as high).
        scroller.MinX = -2.3f;
        scroller.MaxX = 2.3f;
        scroller.MinY = -0.7f;
        scroller.MaxY = 0.7f;
        scroller.CamBorder();
        cam.AddComponent<AdsCoZ>();
        // Dragging the map calls CameraScroller.Drag; the typed drag command on "map" fires this
        // entry.
        Build.Trigger(map, EventTriggerType.Drag, scroller, "Drag");

        ActorManager am = Build.Obj("ACTOR_MANAGER").AddComponent<ActorManager>();
        // m.trader has to be one of this map's point names, or the lookup throws.
        Actor(am, p, m.trader == null ? null : named[m.trader]);
        ItemsManager im = Build.Obj("ITEMS_MANAGER").AddComponent<ItemsManager>();
        ItemsStart(im, p.items);
        SpawnManager sm = Build.Obj("SPAWN_MANAGER").AddComponent<SpawnManager>();
        Spawn(sm, p);
        SoundManager sound = Build.Obj("SOUND_MANAGER").AddComponent<SoundManager>();
        Sound(sound);
        // SaveLoad gets the same squad prefab that SpawnManager gets.
        Build.Obj("SAVE_LOAD_MANAGER").AddComponent<SaveLoad>().squadPref = p.squad;
        Quests quests = Build.Obj("QUEST_MANAGER").AddComponent<Quests>();
        quests.dialogWindow = p.dialogWindow;
        foreach (Marker marker in m.markers)
            typeof(Quests).GetField(marker.field).SetValue(quests, MakeMarker(marker, map.transform, p));

        Transit transit = Build.Obj("TRANSIT").AddComponent<Transit>();
        transit.imgLoad = p.imgLoad;
        // Twelve sprites named listLocSprite[0] to listLocSprite[11].
        transit.listLocSprite = Build.Sprites("listLocSprite", 12);
        // listPerehodPoint is indexed like the map's exits array, so the table order sets each
        // exit's index.
        transit.listPerehodPoint = new Transform[m.exits.Length];
        for (int i = 0; i < m.exits.Length; i++)
        {
            GameObject exit = Place(Build.Obj(m.exits[i].name, map.transform), m.exits[i].x, m.exits[i].y);
            // A click on the exit calls the named Transit method, for example KordonSvalka.
            Build.Wire(exit, transit, m.exits[i].method);
            transit.listPerehodPoint[i] = exit.transform;
        }
    }

    static GameObject Place(GameObject go, float x, float y)
    {
        // World units to local ones: (1.5, -5.5) becomes (150, -550).
        return Build.At(go, x / Scale, y / Scale);
    }

    static GameObject MakeMarker(Marker m, Transform map, Prefabs p)
    {
        // Created inactive and named after its Quests field.
        GameObject go = Place(Build.Obj(m.field, map, false), m.x, m.y);
        QuestInfo info = go.AddComponent<QuestInfo>();
        info.nameQuest = m.nameQuest;
        info.idDialog = m.idDialog;
        info.character = m.character;
        info.idQuest = m.idQuest;
        info.reward = m.reward;
        // Clicking the marker calls QuestInfo.ShowQuestInfo.
        Build.Wire(go, info, "ShowQuestInfo");
        // Markers with squadId 0 carry only the dialogue, with no squad.
        if (m.squadId != 0)
        {
            // The marker's own squad keeps to it and is named "squad", which QuestInfo looks for.
            GameObject squad = Build.Obj("squad", go.transform, true, "quest");
            Squad s = squad.AddComponent<Squad>();
            s.id = m.squadId;
            s.rank = m.rank;
            s.count = m.count;
            s.speed = 0.05f;
            s.distance = 100;
            // onPoint with the marker itself as targetPoint keeps the squad at its marker.
            // Distance 100 is in local units, and speed 0.05 is half the patrol's.
            s.onPoint = true;
            s.targetPoint = go;
            // Each squad gets its own twelve flag sprites.
            s.listFlag = Build.Sprites("listFlag", 12);
            squad.AddComponent<Image>();
            // Radius 10 local units, smaller than the actor's 15.
            Build.Circle(squad, 10);
            Build.Wire(squad, s, "ShowSquadInfo");
        }
        return go;
    }

    // A stalker squad placed on the map that walks its route round and round (SquadWP); not tagged
    // squad, as it is no spawner's and no save's.
    static void Patrol(string[] route, Transform map, Dictionary<string, GameObject> named)
    {
        GameObject go = Build.Obj("squadWP", map);
        // position copies the first waypoint's world position directly, without Place; on kordon
        // the squad starts at p.novice_village.
        go.transform.position = named[route[0]].transform.position;
        SquadWP s = go.AddComponent<SquadWP>();
        s.id = 11;
        s.rank = 1;
        s.count = 4;
        s.speed = 0.1f;
        // Identity, size and speed are fixed for every map; cycle makes the squad go back to the
        // first waypoint after the last.
        s.cycle = true;
        s.waypoints = new GameObject[route.Length];
        for (int i = 0; i < route.Length; i++)
            s.waypoints[i] = named[route[i]];
        s.listFlag = Build.Sprites("listFlag", 12);
        go.AddComponent<Image>();
        Build.Circle(go, 10);
        Build.Wire(go, s, "ShowSquadInfo");
    }

    // The stats a new game starts with: no suit but a jacket, a pistol with ammo, two medkits,
    // an antirad and bread.
    static void Actor(ActorManager am, Prefabs p, GameObject traderPoint)
    {
        // traderPoint is null on maps without a trader.
        am.traderPoint = traderPoint;
        am.trader = p.trader;
        // Armor 0.1, radResist 0.05 and comfort 0.8 match the first outfit row, and damage 0.2,
        // rpm 0.3 and dispersion 0.3 match the first weapon row.
        am.armor = 0.1f;
        am.radResist = 0.05f;
        am.comfort = 0.8f;
        am.damage = 0.2f;
        am.rpm = 0.3f;
        am.dispersion = 0.3f;
        am.hp = 100;
        am.hungry = 100;
        am.stamina = 100;
        // invMaxWeight 0.6 is the first outfit's carry weight, and the stash weights 0.03 and 0.01
        // are the weights of the first outfit and the first weapon.
        am.invMaxWeight = 0.6f;
        am.stashOutfWeight = 0.03f;
        am.stashWpnWeight = 0.01f;
        am.money = 1000;
        am.curLvl = 1;
        // Fight image 1 is the first weapon's value.
        am.idImgFight = 1;
        // The array from Game is assigned, not copied.
        am.listLocName = Game.LocationNames;
        List<GameObject> stock = p.items.List(new[] { 1, 2 }, new[] { 1, 2, 3 }, new[] { 1, 5, 6, 7, 15, 16, 18, 19, 20, 21 }, new int[0]);
        // One List instance is shared by three traders, so a change made through one of these
        // fields shows in all three.
        am.listItemsSidor = stock;
        am.listItemsHolod = stock;
        am.listItemsNapr = stock;
        am.listItemsMityay = p.items.List(new[] { 2, 3, 4 }, new[] { 3, 4, 8 }, new[] { 2, 7, 11, 15, 16, 17, 18, 19 }, new int[0]);
        am.listItemsAshot = p.items.List(new[] { 2, 3 }, new[] { 3, 5, 6 }, new[] { 2, 7, 8, 9, 15, 16, 18, 22 }, new int[0]);
        am.listItemsBarman = p.items.List(new[] { 2, 3 }, new[] { 3, 4, 7 }, new[] { 2, 3, 7, 10, 15, 16, 18, 19, 20, 22 }, new int[0]);
        // Only these last two stocks include artefacts, ids 1, 2 and 4 here and 6 below.
        am.listItemsSahar = p.items.List(new[] { 5 }, new int[0], new[] { 2, 3, 4, 17, 18 }, new[] { 1, 2, 4 });
        am.listItemsLesnik = p.items.List(new[] { 3 }, new[] { 8 }, new[] { 3, 11, 16, 18, 19 }, new[] { 6 });
        am.listSpriteTrader = new List<Sprite>(Build.Sprites("listSpriteTrader", 8));
        am.listSoundInv = Build.Clips("listSoundInv", 9);
        am.listSoundActor = Build.Clips("listSoundActor", 13, 0.5f);
        // Every AudioSource is a child of ACTOR_MANAGER.
        am.sPlayerInv = Build.Audio("sPlayerInv", am.transform);
        am.sPlayerActor = Build.Audio("sPlayerActor", am.transform);
        am.sPlayerMove = Build.Audio("sPlayerMove", am.transform);
        am.sPlayerSprint = Build.Audio("sPlayerSprint", am.transform);
    }

    static void ItemsStart(ItemsManager im, Items items)
    {
        im.noneTexture = new Sprite("noneTexture");
        im.listOutfPref = items.outfits;
        im.listWpnPref = items.weapons;
        im.listEquipPref = items.equipment;
        im.listArtPref = items.artefacts;
        im.listOutfSprite = items.outfitSprites;
        im.listWpnSprite = items.weaponSprites;
        im.listEquipSprite = items.equipmentSprites;
        im.listArtSprite = items.artefactSprites;
        // Every count list starts at zero, one entry per item, indexed by id - 1.
        im.listOutfCount = new List<int>(new int[items.outfits.Length]);
        im.listWpnCount = new List<int>(new int[items.weapons.Length]);
        im.listEquipCount = new List<int>(new int[items.equipment.Length]);
        im.listArtCount = new List<int>(new int[items.artefacts.Length]);
        im.listMagazineCount = new List<int>(new int[items.weapons.Length]);
        // The equipped outfit and weapon are id 1, and magazine 8, idAmmo 4 and idReload 20 repeat
        // the first weapon row.
        im.idOutf = 1;
        im.idWpn = 1;
        im.idAmmo = 4;
        im.magazineSize = 8;
        im.magazineCount = 8;
        im.idReload = 20;
        // Index 0 is weapon id 1, loaded with a full magazine of 8.
        im.listMagazineCount[0] = 8;
        // Index = id - 1: [4] is id 5, 40 rounds of 9x18; [14] is id 15, the medkit; [17] is id
        // 18, the antirad; [18] is id 19, bread.
        im.listEquipCount[4] = 40;
        im.listEquipCount[14] = 2;
        im.listEquipCount[17] = 1;
        im.listEquipCount[18] = 2;
        // All four artefact cells start usable.
        im.activeCellArt1 = true;
        im.activeCellArt2 = true;
        im.activeCellArt3 = true;
        im.activeCellArt4 = true;
    }

    static void Spawn(SpawnManager sm, Prefabs p)
    {
        // Prefab references are passed on unchanged from the scene's Prefabs.
        sm.hpCamp = p.hpCamp;
        sm.radCamp = p.radCamp;
        sm.artFind = p.artFind;
        sm.squadBullet = p.squadBullet;
        sm.squad = p.squad;
        sm.ui = p.ui;
        sm.inv = p.inv;
        sm.pda = p.pda;
        sm.sellDropWindow = p.sellDropWindow;
        sm.logWindow = p.logWindow;
        sm.pointWindow = p.pointWindow;
        sm.dialogWindow = p.dialogWindow;
        sm.fightField = p.fightField;
        sm.loot = p.loot;
        sm.listDescWindow = p.listDescWindow;
        sm.listHuman = p.listHuman;
        sm.listMonster = p.listMonster;
        sm.btnFightExit = p.btnFightExit;
        sm.listCover = p.listCover;
        sm.listBlood = p.listBlood;
        sm.listMuzzle = p.listMuzzle;
        sm.sPlayerNPC = Build.Audio("sPlayerNPC", sm.transform);
        sm.sPlayerWpn = Build.Audio("sPlayerWpn", sm.transform);
        // Clip counts are 213 human, 113 monster and 36 weapon clips, the weapon clips 0.2 s long.
        sm.listSoundHuman = Build.Clips("listSoundHuman", 213);
        sm.listSoundMonster = Build.Clips("listSoundMonster", 113);
        sm.listSoundWpn = Build.Clips("listSoundWpn", 36, 0.2f);
        // One zero per name in Game.SceneNames, 14 in all with menu counted.
        sm.listTime = new List<float>(new float[Game.SceneNames.Length]);
    }

    static void Sound(SoundManager sound)
    {
        // Clip lengths are 40 s and 20 s for the ambience lists, 2 s for voices and 30 s for fight
        // music.
        sound.listAmb1 = Build.Clips("listAmb1", 3, 40f);
        sound.listAmb2 = Build.Clips("listAmb2", 3, 20f);
        sound.listVoiceCharacters = Build.Clips("listVoiceCharacters", 45, 2f);
        sound.listFightSound = Build.Clips("listFightSound", 10, 30f);
        // The players are children of SOUND_MANAGER.
        sound.aPlayerAmb1 = Build.Audio("aPlayerAmb1", sound.transform);
        sound.aPlayerAmb2 = Build.Audio("aPlayerAmb2", sound.transform);
        sound.aPlayerCharacters = Build.Audio("aPlayerCharacters", sound.transform);
        sound.aPlayerFight = Build.Audio("aPlayerFight", sound.transform);
    }
}
