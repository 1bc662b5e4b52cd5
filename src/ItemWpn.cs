using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// One stack of weapons. It follows the same menu, trade and weight rules as ItemOutf and also sets
/// ammo, magazine and fight-image state.
/// </summary>
public class ItemWpn : MonoBehaviour
{
    [Header("Weapon description")]
    public int id; // порядковый номер в списке
    public string nameWpn; // название
    public int price; // цена
    [TextArea]
    public string desc; // описание

    [Header("Weapon stats")]
    public float weight; // вес
    public float damage; // показатель урона
    public float rpm; // задержка между выстрелами
    public float dispersion; // показатель разброса

    [Header("Magazine, ammo ")]
    public int magazineSize; // колл-во патронов в магазине
    public int idAmmo; // id боеприпаса
    public int idReload; // id перезарядки
    public int count; // колл-во оружия
    public int idImgFight; // id изобр. в бои

    [Header("Weapon txt link")]
    public Text countTxt; // текст колличества на экране

    GameObject AM; // менеджер игрока
    GameObject IM; // менеджер предметов в инвентаре
    GameObject SM; // менеджер спавна

    void Start()
    {
        // ссылка на менеджеры
        AM = GameObject.Find("ACTOR_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");

        // The count is shown first because trader and loot entries display their remaining stock.
        countTxt.text = "" + count; // выводим колличество

        // получаем опции компонента
        List<Dropdown.OptionData> opDrop = GetComponent<Dropdown>().options;

        // заменяем на продажу, если есть трейдер
        if (GameObject.FindGameObjectWithTag("trader"))
            opDrop[3].text = "Продать";

        // если трейдер или лут, то различия с общим инвентарем
        if ((transform.parent.name == "trader_inventory") || (transform.parent.name == "loot_inventory"))
        {
            // After option 1 is removed, the old indices 2 and 3 become 1 and 2, hence the
            // relabelling that follows.
            GetComponent<Dropdown>().options.RemoveAt(1);
            opDrop[1].text = "Купить";
            opDrop[2].text = "Описание";
            if (transform.parent.name == "loot_inventory")
                opDrop[1].text = "Взять";
        } else // учитываем вес, если общий
        {
            // While the trade window is open, a respawned entry's weight is not counted again.
            if (!GameObject.Find("sell_drop_window(Clone)"))
                AM.GetComponent<ActorManager>().invWeight += (count * weight);
        }
    }

    /// <summary>
    /// Value 1 is "use" in the inventory and "buy/take" elsewhere. The menu is reset to 0
    /// afterwards so the same choice can fire again.
    /// </summary>
    public void DropDownOutf()
    {
        // выбор использовать
        if (GetComponent<Dropdown>().value == 1)
        {
            if (transform.parent.name == "inventory") // если общий инвентарь
                UseItem();
            else
                SellDropWindow(); // продажа или покупка или взять
        }
        else
        {
            // выбор описания
            if (GetComponent<Dropdown>().value == 2)
                ShowDesc();

            // выбор продать, если есть трейдер
            if (GetComponent<Dropdown>().value == 3)
                SellDropWindow();
        }

        // сбрасываем выбор в дроп дауне
        GetComponent<Dropdown>().value = 0;
    }

    public void UseItem()
    {
        // The current weapon is returned before idWpn changes, so it goes back to the inventory by
        // its own id.
        IM.GetComponent<ItemsManager>().StashToInvWpn(); // ставим в инвентарь старый предмет
        IM.GetComponent<ItemsManager>().idWpn = id; // получаем id предмета из инвентаря
        IM.GetComponent<ItemsManager>().SetStashImage(); // обновление предмета в стеше

        // удаляем предмет из списка инвентаря
        IM.GetComponent<ItemsManager>().DelWpnList();
        // считаем изменение в весе стеша, старый в инвентарь, новый в стеш
        AM.GetComponent<ActorManager>().invWeight -= weight;
        // One unit moves from the inventory to the stash, whatever the stack size.
        AM.GetComponent<ActorManager>().stashWpnWeight += weight;

        // запоминаем показатели из предмета
        AM.GetComponent<ActorManager>().damage = damage;
        AM.GetComponent<ActorManager>().rpm = rpm;
        AM.GetComponent<ActorManager>().dispersion = dispersion;
        AM.GetComponent<ActorManager>().idImgFight = idImgFight;
        IM.GetComponent<ItemsManager>().idAmmo = idAmmo;
        // Ammo currently loaded is kept per weapon type at id - 1, so switching weapons restores
        // that weapon's magazine.
        IM.GetComponent<ItemsManager>().magazineCount = IM.GetComponent<ItemsManager>().listMagazineCount[id - 1];
        IM.GetComponent<ItemsManager>().magazineSize = magazineSize;
        IM.GetComponent<ItemsManager>().idReload = idReload;

        AM.GetComponent<ActorManager>().UseItem(7); // обновляем данные в ячейке стеша

        // смена картинки актера в бою
        GameObject fight = GameObject.Find("actor_fight");
        // The fight view exists only during combat. Outside of it only the status icon is updated.
        if (fight)
            fight.GetComponent<Image>().sprite = fight.GetComponent<ActorFight>().listActorImg[idImgFight];
        // смена картинки боеприпасов в статус и бою
        GameObject.Find("img_ammo").GetComponent<Image>().sprite = IM.GetComponent<ItemsManager>().listEquipSprite[idAmmo];

        // обновляем значения на дисплее
        GameObject.Find("slider_wpn_damage").GetComponent<Slider>().value = damage * 100;
        GameObject.Find("slider_wpn_rpm").GetComponent<Slider>().value = rpm * 100;
        // Dispersion is shown inverted, so 0.2 displays as 80, meaning lower spread reads as a
        // higher bar.
        GameObject.Find("slider_wpn_dispersion").GetComponent<Slider>().value = (1- dispersion) * 100;
        GameObject.Find("txt_wpn_damage").GetComponent<Text>().text = "" + (damage * 100);
        GameObject.Find("txt_wpn_rpm").GetComponent<Text>().text = "" + (rpm * 100);
        GameObject.Find("txt_wpn_dispersion").GetComponent<Text>().text = "" + ((1 - dispersion) * 100);

        // удаляем в инвентаре или уменьшаем кол-во
        if (count == 1)
            Destroy(gameObject);
        else
        {
            // A count of 1 destroys the entry. Larger stacks are decremented in place.
            count--;
            countTxt.text = "" + count;
        }
    }

    public void SellDropWindow()
    {
        SM.GetComponent<SpawnManager>().SellDropWindow(); // открываем окно продажи
        // The window has to be spawned before its slider can be found. Its maximum limits the
        // trade to the stack size.
        GameObject.Find("items_count_slider").GetComponent<Slider>().maxValue = count; // устанавливаем слайдер на колличество

        // если в инвентаре, то назначаем опцию выбросить или продать и устанавливаем текст
        if (transform.parent.name == "inventory")
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(DropItem);
            if (GameObject.Find("trader(Clone)") != null)
            {
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Продать <color=#C3AF41>(" + nameWpn + ")</color>";
                // Selling pays a fifth of the base price with integer division, so a price of 12
                // gives 2.
                GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price / 5;
            }
            else
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Выбросить <color=#C3AF41>(" + nameWpn + ")</color>";
        }

        // если у трейдера, то назначаем опцию купить и устанавливаем текст
        if (transform.parent.name == "trader_inventory")
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(BuyItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Купить <color=#C3AF41>(" + nameWpn + ")</color>";
            GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price;
        }

        if (transform.parent.name == "loot_inventory")
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(GetItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Взять <color=#C3AF41>(" + nameWpn + ")</color>";
        }
    }

    public void DropItem()
    {
        GameObject slider = GameObject.Find("items_count_slider");
        count -= (int)slider.GetComponent<Slider>().value; // изменение количества предмета
        AM.GetComponent<ActorManager>().invWeight -= weight * (int)slider.GetComponent<Slider>().value; // считаем вес

        // если есть трейдер, то зачисляем на счет
        if (GameObject.Find("trader(Clone)") != null)
        {
            // The price × amount product is divided once, so 2 × 12 / 5 = 4.
            AM.GetComponent<ActorManager>().money += price * (int)slider.GetComponent<Slider>().value / 5;
            GameObject.Find("txt_money").GetComponent<Text>().text = "" + AM.GetComponent<ActorManager>().money;
        }

        // The inventory list is 1-based by id and is set to the count that remains.
        IM.GetComponent<ItemsManager>().listWpnCount[id - 1] = count; // колл-во закидываем в список
        countTxt.text = "" + count; // перерисовываем колличество
        Destroy(GameObject.Find("sell_drop_window(Clone)")); // закрываем окно

        // The window is destroyed before this entry, and the entry only when its count reaches 0.
        if (count == 0)
            Destroy(gameObject); // уничтожаем предмет, если 0
    }

    // Если предмет из лута
    public void GetItem()
    {
        // Taking loot is free. Weight and the inventory list rise, and the loot stack falls by the
        // same amount.
        int slider = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value; // берем значение слайдера
        AM.GetComponent<ActorManager>().invWeight += weight * slider; // считаем вес

        IM.GetComponent<ItemsManager>().listWpnCount[id - 1] += slider; // колл-во закидываем в инвентарь
        // SpawnWpn rebuilds from listWpnCount, so that list has to be updated first.
        IM.GetComponent<ItemsManager>().SpawnWpn(); // перерисовка в инвентаре
        count -= slider; // уменьшаем кол-во предмета у трейдера

        countTxt.text = "" + count; // перерисовываем колличество
        if (count == 0)
            Destroy(gameObject); // уничтожаем предмет, если 0

        Destroy(GameObject.Find("sell_drop_window(Clone)")); // закрываем окно
    }

    // Если предмет у трейдера
    public void BuyItem()
    {
        int slider = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value; // берем значение слайдера
        // Money equal to the cost is enough. Nothing changes when the check fails.
        if (AM.GetComponent<ActorManager>().money - (price * slider) >= 0)
        {
            AM.GetComponent<ActorManager>().invWeight += weight * slider; // считаем вес
            AM.GetComponent<ActorManager>().money -= price * slider; // отдаем за предмет
            GameObject.Find("txt_money").GetComponent<Text>().text = "" + AM.GetComponent<ActorManager>().money;

            // The inventory is updated after payment. The respawn relies on the new count in
            // listWpnCount.
            IM.GetComponent<ItemsManager>().listWpnCount[id - 1] += slider; // колл-во закидываем в инвентарь
            IM.GetComponent<ItemsManager>().SpawnWpn(); // перерисовка в инвентаре
            count -= slider; // уменьшаем кол-во предмета у трейдера

            countTxt.text = "" + count; // перерисовываем колличество
            if (count == 0)
                Destroy(gameObject); // уничтожаем предмет, если 0
        } else
        {
            GameObject log = Instantiate(SM.GetComponent<SpawnManager>().logWindow);
            log.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Недостаточно денег";
        }

        // The window closes whether or not the purchase went through.
        Destroy(GameObject.Find("sell_drop_window(Clone)")); // закрываем окно
    }

    // Выбор в дроп дауне
    public void ShowDesc()
    {
        // Index 3 of listDescWindow is the weapon description template.
        GameObject desc = Instantiate(SM.GetComponent<SpawnManager>().listDescWindow[3]); // создаем окно
        desc.GetComponent<Button>().onClick.AddListener(() => { CloseDesc(desc); }); // назначаем кнопку
        if (transform.parent.name == "inventory")
            desc.transform.SetParent(GameObject.Find("inv(Clone)").transform, false);
        if (transform.parent.name == "trader_inventory")
            desc.transform.SetParent(GameObject.Find("trader(Clone)").transform, false);
        if (transform.parent.name == "loot_inventory")
            desc.transform.SetParent(GameObject.Find("loot_window").transform, false);

        // закидываем значения
        desc.transform.Find("wpn_name").GetComponent<Text>().text = nameWpn;
        desc.transform.Find("wpn_desc").GetComponent<Text>().text = this.desc;
        // Weight is displayed ×100, so 0.04 with count 2 shows 4 kg each and 8 kg in total.
        desc.transform.Find("wpn_weight").GetComponent<Text>().text = weight * 100 + " <color=#CDBE96>кг (Общий вес</color> " + (weight * 100) * count + " <color=#CDBE96>кг)</color>";
        desc.transform.Find("wpn_damage").GetComponent<Text>().text = "" + damage * 100;
        desc.transform.Find("wpn_delay").GetComponent<Text>().text = "" + rpm * 100;
        // The same inversion is used here as on the status bar, so the two displays match.
        desc.transform.Find("wpn_dispersion").GetComponent<Text>().text = "" + (1 - dispersion) * 100;
    }


    // Закрытие окна описания
    public void CloseDesc(GameObject desc)
    {
        Destroy(desc);
    }
}
