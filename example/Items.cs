/*
 * Builds the item prefabs from four value tables, one for each kind. The constructor first makes
 * sprite arrays sized by each table. For every row it then creates a bag entry with Entry, copies
 * the row into the item component, adds a txt_count Text child and turns the tree into a prefab,
 * so array index i holds item id i + 1. List then picks prefabs from these arrays by 1-based id to
 * make trader stocks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item prefabs - one bag entry per item, with its Dropdown and count text - and their plain
/// values. Ids are 1-based and match the lists of ItemsManager: equipment 1-4 are detectors,
/// 5-14 ammo, 15-17 medkits and 18 the antirad (the HUD's quick items), 19 and up food.
/// </summary>
class Items
{
    /// <summary>
    /// Indexed by id - 1, each array as long as its table.
    /// </summary>
    public readonly GameObject[] outfits, weapons, equipment, artefacts;
    /// <summary>
    /// Aligned by index with the prefab arrays: sprite i belongs to item id i + 1.
    /// </summary>
    public readonly Sprite[] outfitSprites, weaponSprites, equipmentSprites, artefactSprites;

    // name, price, weight, armor, radResist, comfort, carry weight
    static readonly (string, int, float, float, float, float, float)[] outfitValues =
    {
        ("Кожаная куртка", 500, 0.03f, 0.1f, 0.05f, 0.8f, 0.6f),
        ("Комбинезон сталкера", 2500, 0.05f, 0.25f, 0.2f, 0.7f, 0.7f),
        ("Костюм «Заря»", 6000, 0.06f, 0.35f, 0.3f, 0.7f, 0.8f),
        ("Бронекостюм «Долга»", 12000, 0.08f, 0.5f, 0.35f, 0.6f, 0.9f),
        ("Научный костюм", 15000, 0.07f, 0.3f, 0.8f, 0.7f, 0.8f),
        ("Костюм «Монолита»", 20000, 0.09f, 0.6f, 0.5f, 0.6f, 1f),
    };

    // name, price, weight, damage, rpm, dispersion, magazine, ammo index, reload sound, fight image
    static readonly (string, int, float, float, float, float, int, int, int, int)[] weaponValues =
    {
        ("ПМ", 300, 0.01f, 0.2f, 0.3f, 0.3f, 8, 4, 20, 1),
        ("Обрез", 600, 0.03f, 0.6f, 0.15f, 0.6f, 2, 5, 21, 2),
        ("АКС-74У", 2500, 0.03f, 0.3f, 0.6f, 0.4f, 30, 6, 22, 3),
        ("АК-74", 4000, 0.04f, 0.35f, 0.6f, 0.3f, 30, 6, 23, 4),
        ("Гадюка-5", 3500, 0.03f, 0.25f, 0.7f, 0.2f, 30, 7, 24, 5),
        ("LR-300", 7000, 0.035f, 0.4f, 0.7f, 0.2f, 30, 8, 25, 6),
        ("Гроза", 10000, 0.04f, 0.45f, 0.7f, 0.2f, 20, 9, 26, 7),
        ("СВД", 12000, 0.045f, 0.9f, 0.1f, 0.05f, 10, 10, 27, 8),
    };

    // name, tag, price, weight, hp, rad, hunger, stamina, sound
    static readonly (string, string, int, float, int, int, int, int, int)[] equipmentValues =
    {
        ("Детектор «Отклик»", "detec", 500, 0.01f, 0, 0, 0, 0, 7),
        ("Детектор «Медведь»", "detec", 2000, 0.01f, 0, 0, 0, 0, 7),
        ("Детектор «Велес»", "detec", 5000, 0.01f, 0, 0, 0, 0, 7),
        ("Детектор «Сварог»", "detec", 10000, 0.01f, 0, 0, 0, 0, 7),
        ("Патроны 9x18", "ammo", 2, 0.0002f, 0, 0, 0, 0, 7),
        ("Патроны 12x70", "ammo", 5, 0.0004f, 0, 0, 0, 0, 7),
        ("Патроны 5.45x39", "ammo", 4, 0.0002f, 0, 0, 0, 0, 7),
        ("Патроны 9x19", "ammo", 3, 0.0002f, 0, 0, 0, 0, 7),
        ("Патроны 5.56x45", "ammo", 5, 0.0002f, 0, 0, 0, 0, 7),
        ("Патроны 9x39", "ammo", 8, 0.0003f, 0, 0, 0, 0, 7),
        ("Патроны 7.62x54", "ammo", 10, 0.0003f, 0, 0, 0, 0, 7),
        ("Патроны 7.62x39", "ammo", 5, 0.0003f, 0, 0, 0, 0, 7),
        ("Гранаты ВОГ-25", "ammo", 100, 0.003f, 0, 0, 0, 0, 7),
        ("Патроны 5.7x28", "ammo", 6, 0.0002f, 0, 0, 0, 0, 7),
        ("Аптечка", "equip", 300, 0.005f, 50, 10, 0, 0, 4),
        ("Армейская аптечка", "equip", 600, 0.005f, 75, 30, 0, 0, 4),
        ("Научная аптечка", "equip", 1200, 0.005f, 100, 100, 0, 0, 4),
        ("Антирад", "equip", 400, 0.003f, 0, 100, 0, 0, 6),
        ("Хлеб", "equip", 50, 0.003f, 0, 0, 20, 0, 3),
        ("Колбаса", "equip", 100, 0.005f, 0, 0, 35, 0, 3),
        ("Энергетик", "equip", 150, 0.004f, 0, 0, 5, 50, 8),
        ("Водка «Казаки»", "equip", 200, 0.005f, 0, 20, 5, 0, 8),
    };

    // name, price, weight, radiation, health, stamina, carry weight (buffs per physics step)
    static readonly (string, int, float, float, float, float, float)[] artefactValues =
    {
        ("Медуза", 1000, 0.005f, 0.003f, 0.002f, 0f, 0f),
        ("Каменный цветок", 1500, 0.005f, 0.003f, 0f, 0.0005f, 0f),
        ("Ночная звезда", 3000, 0.005f, 0.006f, 0f, 0f, 0.05f),
        ("Кровь камня", 1200, 0.01f, 0.003f, 0.004f, 0f, 0f),
        ("Пузырь", 4000, 0.005f, -0.006f, 0f, 0f, 0f),
        ("Слюда", 2500, 0.005f, 0.003f, 0f, 0.001f, 0f),
        ("Выверт", 800, 0.005f, -0.003f, 0f, 0f, 0f),
        ("Душа", 6000, 0.005f, 0.006f, 0.008f, 0f, 0f),
        ("Светляк", 5000, 0.005f, 0.003f, 0.006f, 0f, 0f),
        ("Колючка", 700, 0.005f, -0.002f, -0.002f, 0f, 0f),
        ("Кристалл", 3500, 0.01f, 0.003f, 0f, 0f, 0.1f),
        ("Лунный свет", 4500, 0.005f, 0.003f, 0f, 0.002f, 0f),
        ("Пустышка", 2000, 0.01f, 0f, 0f, 0f, 0.15f),
    };

    /// <summary>
    /// The sprite arrays are built before any prefab, and each prefab is made right after its
    /// component is filled, so every array is complete once the constructor returns.
    /// </summary>
    public Items()
    {
        outfitSprites = Build.Sprites("listOutfSprite", outfitValues.Length);
        weaponSprites = Build.Sprites("listWpnSprite", weaponValues.Length);
        equipmentSprites = Build.Sprites("listEquipSprite", equipmentValues.Length);
        artefactSprites = Build.Sprites("listArtSprite", artefactValues.Length);

        outfits = new GameObject[outfitValues.Length];
        for (int i = 0; i < outfits.Length; i++)
        {
            var v = outfitValues[i];
            // Outfits and weapons get fixed tags, "outf" and "wpn", and both use the DropDownOutf
            // handler.
            ItemOutf item = Entry<ItemOutf>("outf" + (i + 1), "outf", "DropDownOutf");
            GameObject go = item.gameObject;
            // The id is set from the loop index, so the table order fixes each id; inserting a row
            // shifts every later id.
            item.id = i + 1;
            item.nameOutf = v.Item1;
            item.desc = "Защитный костюм.";
            item.price = v.Item2;
            item.weight = v.Item3;
            item.armor = v.Item4;
            item.radResist = v.Item5;
            item.comfort = v.Item6;
            item.invWeight = v.Item7;
            // Created under the entry before Prefab is called, so the count text becomes part of
            // the prefab.
            item.txtCount = Build.Text("txt_count", go.transform);
            outfits[i] = Build.Prefab(go);
        }

        weapons = new GameObject[weaponValues.Length];
        for (int i = 0; i < weapons.Length; i++)
        {
            var v = weaponValues[i];
            ItemWpn item = Entry<ItemWpn>("wpn" + (i + 1), "wpn", "DropDownOutf");
            GameObject go = item.gameObject;
            item.id = i + 1;
            item.nameWpn = v.Item1;
            item.desc = "Оружие.";
            item.price = v.Item2;
            item.weight = v.Item3;
            item.damage = v.Item4;
            item.rpm = v.Item5;
            item.dispersion = v.Item6;
            item.magazineSize = v.Item7;
            // The first weapon row has 4 here, which matches ItemsManager starting with idAmmo 4
            // and listEquipCount[4], the 9x18 ammo row whose equipment id is 5.
            item.idAmmo = v.Item8;
            item.idReload = v.Item9;
            item.idImgFight = v.Item10;
            item.countTxt = Build.Text("txt_count", go.transform);
            weapons[i] = Build.Prefab(go);
        }

        equipment = new GameObject[equipmentValues.Length];
        for (int i = 0; i < equipment.Length; i++)
        {
            var v = equipmentValues[i];
            // Equipment takes its tag from the table ("detec", "ammo" or "equip") instead of a
            // fixed one.
            ItemEquip item = Entry<ItemEquip>("equip" + (i + 1), v.Item2, "DropDownOutf");
            GameObject go = item.gameObject;
            item.id = i + 1;
            item.nameItem = v.Item1;
            item.desc = "Снаряжение.";
            item.price = v.Item3;
            item.weight = v.Item4;
            // Recovery amounts come straight from the row; for example the first medkit, id 15,
            // restores 50 hp and 10 radiation.
            item.recHp = v.Item5;
            item.recRad = v.Item6;
            item.recHungry = v.Item7;
            item.recStamina = v.Item8;
            item.idSound = v.Item9;
            item.countTxt = Build.Text("txt_count", go.transform);
            equipment[i] = Build.Prefab(go);
        }

        artefacts = new GameObject[artefactValues.Length];
        for (int i = 0; i < artefacts.Length; i++)
        {
            var v = artefactValues[i];
            // Artefacts alone use the DropDownItem handler.
            ItemArt item = Entry<ItemArt>("art" + (i + 1), "art", "DropDownItem");
            GameObject go = item.gameObject;
            item.id = i + 1;
            item.nameArt = v.Item1;
            item.desc = "Артефакт.";
            item.price = v.Item2;
            item.weight = v.Item3;
            // Buffs keep their sign, so a row with -0.006 radiation gives a negative buffRad.
            item.buffRad = v.Item4;
            item.buffHp = v.Item5;
            item.buffStamina = v.Item6;
            item.buffWeight = v.Item7;
            item.countTxt = Build.Text("txt_count", go.transform);
            artefacts[i] = Build.Prefab(go);
        }
    }

    // An entry's menu: option 1 uses (buys, takes), 2 describes, 3 drops or sells; a choice runs
    // the item's handler, as wired in the editor.
    static T Entry<T>(string name, string tag, string handler) where T : Component
    {
        // A root object with no parent, carrying the item's tag, so the prefab is taken from the
        // top of the tree.
        GameObject go = Build.Obj(name, null, true, tag);
        Dropdown menu = go.AddComponent<Dropdown>();
        // Option 0 is a header, so choosing options 1 to 3 changes the value and fires the
        // handler.
        menu.options = Build.Options("Действие", "Использовать", "Описание", "Выбросить");
        T item = go.AddComponent<T>();
        // The item component has to exist before it can be the listener's target, so it is added
        // first.
        menu.onValueChanged.AddPersistentListener(item, handler);
        return item;
    }

    /// <summary>A trader's stock or a loot table, by kind and 1-based id.</summary>
    public List<GameObject> List(int[] outf, int[] wpn, int[] equip, int[] art)
    {
        // Ids are 1-based, so an id of 0 or above the array length throws
        // IndexOutOfRangeException. The list holds outfits, then weapons, equipment and artefacts,
        // and contains the prefab objects themselves.
        List<GameObject> list = new List<GameObject>();
        foreach (int id in outf)
            list.Add(outfits[id - 1]);
        foreach (int id in wpn)
            list.Add(weapons[id - 1]);
        foreach (int id in equip)
            list.Add(equipment[id - 1]);
        foreach (int id in art)
            list.Add(artefacts[id - 1]);
        return list;
    }
}
