using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// One stack of outfits in the inventory, trader or loot list, driven by a Dropdown on the same
/// object. The parent object's name decides which actions the menu offers.
/// </summary>
public class ItemOutf : MonoBehaviour
{
    [Header("Outfit description")]
    public int id; // порядковый номер в списке
    public string nameOutf; // название
    [TextArea]
    public string desc; // описание

    [Header("Outfit stats")]
    public int count; // колличество
    public int price; // цена
    public float weight; // вес
    public float armor; // показатель брони
    public float radResist; // радиация
    public float comfort; // комфорт
    public float invWeight; // грузоподъемность негативная

    [Header("Outfit txt link")]
    public Text txtCount; // текст колличества на экране

    [Header("Outfit desc object")]
    public GameObject descObj; // окно описания
    GameObject AM; // менеджер игрока
    GameObject IM; // менеджер предметов в инвентаре
    GameObject SM; // менеджер спавна

    // Для броников
    void Start()
    {
        // ссылка на менеджеры
        AM = GameObject.Find("ACTOR_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");

        // The count has to be shown before the menu is rebuilt, because trader and loot entries
        // show the stock left rather than what the player holds.
        txtCount.text = "" + count; // выводим колличество

        // получаем опции компонента
        List<Dropdown.OptionData> opDrop = GetComponent<Dropdown>().options;

        // заменяем на продажу, если есть трейдер
        if (GameObject.FindGameObjectWithTag("trader"))
            opDrop[3].text = "Продать";

        // если трейдер или лут, то различия с общим инвентарем
        if ((transform.parent.name == "trader_inventory") || (transform.parent.name == "loot_inventory"))
        {
            // Removing option 1 shifts the later options down, so indices 1 and 2 are relabelled
            // through opDrop afterwards. opDrop is the same list returned by options, so the edits
            // reach the menu.
            GetComponent<Dropdown>().options.RemoveAt(1);
            opDrop[1].text = "Купить";
            opDrop[2].text = "Описание";
            if (transform.parent.name == "loot_inventory")
                opDrop[1].text = "Взять";
        }
        else // учитываем вес, если общий
        {
            // The weight is skipped while the sell/drop window is open, so an entry respawned
            // after a trade does not add its stack to invWeight a second time.
            if (!GameObject.Find("sell_drop_window(Clone)"))
                AM.GetComponent<ActorManager>().invWeight += (count * weight);
        }
    }

    // Для броников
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

    // Для броников
    public void UseItem()
    {
        // не дает сменить одежду в квесте, где нужна одышка без защиты
        GameObject QM = GameObject.Find("QUEST_MANAGER");
        // Quest steps 45 to 48 inclusive lock the outfit. No state changes before the return.
        if ((QM.GetComponent<Quests>().mainQuest >= 45) && (QM.GetComponent<Quests>().mainQuest <= 48))
        {
            GameObject log = Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow);
            log.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Эта броня нужна для прикрытия от «Монолита».";
            return;
        }

        // The old outfit must go back to the inventory before idOutf is overwritten, or the item
        // being replaced would be lost.
        IM.GetComponent<ItemsManager>().StashToInvOutf(); // ставим в инвентарь старый предмет
        IM.GetComponent<ItemsManager>().idOutf = id; // получаем id предмета из инвентаря
        IM.GetComponent<ItemsManager>().SetStashImage(); // обновление предмета в стеше

        // удаляем предмет из списка инвентаря
        IM.GetComponent<ItemsManager>().DelOutfList();
        // считаем изменение в весе стеша, старый в инвентарь, новый в стеш
        AM.GetComponent<ActorManager>().stashOutfWeight += weight;
        // Only one unit moves to the stash, so exactly one weight is taken from invWeight even
        // when the stack is larger.
        AM.GetComponent<ActorManager>().invWeight -= weight;

        // запоминаем показатели брони
        AM.GetComponent<ActorManager>().armor = armor;
        AM.GetComponent<ActorManager>().radResist = radResist;
        AM.GetComponent<ActorManager>().comfort = comfort;
        // invWeight here is the outfit's carrying value and becomes the actor's invMaxWeight. It
        // is not the stack's weight.
        AM.GetComponent<ActorManager>().invMaxWeight = invWeight;

        AM.GetComponent<ActorManager>().UseItem(7); // обновляем данные в ячейке стеша

        // обновляем значения на дисплее
        GameObject.Find("slider_outf_armor").GetComponent<Slider>().value = armor * 100;
        GameObject.Find("slider_outf_rad").GetComponent<Slider>().value = radResist * 100;
        GameObject.Find("slider_outf_comfort").GetComponent<Slider>().value = comfort * 100;
        GameObject.Find("txt_outf_armor").GetComponent<Text>().text = "" + (armor * 100);
        GameObject.Find("txt_outf_rad").GetComponent<Text>().text = "" + (radResist * 100);
        GameObject.Find("txt_outf_comfort").GetComponent<Text>().text = "" + (comfort * 100);

        // удаляем в инвентаре или уменьшаем кол-во
        if (count == 1)
            Destroy(gameObject);
        else
        {
            // Counts above one keep this object and decrement it. A count of 1 destroys the object
            // instead, so the text is never set to 0.
            count--;
            txtCount.text = "" + count;
        }
    }

    // Для броников
    public void SellDropWindow()
    {
        // The window must exist before the slider and button are looked up by name. The slider
        // maximum caps a trade at the stack size.
        SM.GetComponent<SpawnManager>().SellDropWindow(); // открываем окно продажи
        GameObject.Find("items_count_slider").GetComponent<Slider>().maxValue = count; // устанавливаем слайдер на колличество

        // если в инвентаре, то назначаем опцию выбросить или продать и устанавливаем текст
        if (transform.parent.name == "inventory")
        {
            // The listener is added to the newly spawned button, so each opening adds a single
            // handler.
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(DropItem);
            if (GameObject.Find("trader(Clone)") != null)
            {
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Продать <color=#C3AF41>(" + nameOutf + ")</color>";
                // The selling price is a fifth of the base price with integer division, so a price
                // of 12 sells for 2.
                GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price / 5;
            }
            else
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Выбросить <color=#C3AF41>(" + nameOutf + ")</color>";
        }

        // если у трейдера, то назначаем опцию купить и устанавливаем текст
        if (transform.parent.name == "trader_inventory")
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(BuyItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Купить <color=#C3AF41>(" + nameOutf + ")</color>";
            GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price;
        }

        if (transform.parent.name == "loot_inventory")
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(GetItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Взять <color=#C3AF41>(" + nameOutf + ")</color>";
        }
    }

    // Для броников
    public void DropItem()
    {
        GameObject slider = GameObject.Find("items_count_slider");
        // The slider value is truncated to int and used the same way for count, weight and money,
        // so all three stay in step.
        count -= (int)slider.GetComponent<Slider>().value; // изменение количества предмета
        AM.GetComponent<ActorManager>().invWeight -= weight * (int)slider.GetComponent<Slider>().value; // считаем вес

        // если есть трейдер, то зачисляем на счет
        if (GameObject.Find("trader(Clone)") != null)
        {
            // Multiplying before dividing by 5 keeps the whole-stack total exact. Two items at
            // price 12 give 24/5 = 4, not 2+2.
            AM.GetComponent<ActorManager>().money += price * (int)slider.GetComponent<Slider>().value / 5;
            GameObject.Find("txt_money").GetComponent<Text>().text = "" + AM.GetComponent<ActorManager>().money;
        }

        // id is 1-based, so the stored list is indexed at id - 1.
        IM.GetComponent<ItemsManager>().listOutfCount[id - 1] = count; // колл-во закидываем в список
        txtCount.text = "" + count; // перерисовываем колличество
        Destroy(GameObject.Find("sell_drop_window(Clone)")); // закрываем окно

        // The window is closed first, then the entry is destroyed when nothing is left.
        if (count == 0)
            Destroy(gameObject); // уничтожаем предмет, если 0
    }

    // Если предмет из лута
    public void GetItem()
    {
        // Loot costs nothing. Weight and the inventory count go up, and the loot stack goes down.
        int slider = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value; // берем значение слайдера
        AM.GetComponent<ActorManager>().invWeight += weight * slider; // считаем вес

        IM.GetComponent<ItemsManager>().listOutfCount[id - 1] += slider; // колл-во закидываем в список
        // The inventory is rebuilt from listOutfCount, so the list has to be updated before this
        // call.
        IM.GetComponent<ItemsManager>().SpawnOutf(); // перерисовка в инвентаре
        count -= slider; // уменьшаем кол-во предмета у трейдера

        txtCount.text = "" + count; // перерисовываем колличество
        if (count == 0)
            Destroy(gameObject); // уничтожаем предмет, если 0

        Destroy(GameObject.Find("sell_drop_window(Clone)")); // закрываем окно
    }

    // Если предмет у трейдера
    public void BuyItem()
    {
        int slider = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value; // берем значение слайдера
        // The purchase is allowed when money exactly equals price × amount. The check uses the
        // whole slider amount.
        if (AM.GetComponent<ActorManager>().money - (price * slider) >= 0)
        {
            AM.GetComponent<ActorManager>().invWeight += weight * slider; // считаем вес
            AM.GetComponent<ActorManager>().money -= price * slider; // отдаем за предмет
            GameObject.Find("txt_money").GetComponent<Text>().text = "" + AM.GetComponent<ActorManager>().money;

            // Money and weight are already applied before the inventory list grows. The spawn that
            // follows depends on the new count.
            IM.GetComponent<ItemsManager>().listOutfCount[id - 1] += slider; // колл-во закидываем в инвентарь
            IM.GetComponent<ItemsManager>().SpawnOutf(); // перерисовка в инвентаре
            count -= slider; // уменьшаем кол-во предмета у трейдера

            txtCount.text = "" + count; // перерисовываем колличество
            if (count == 0)
                Destroy(gameObject); // уничтожаем предмет, если 0
        }
        else
        {
            GameObject log = Instantiate(SM.GetComponent<SpawnManager>().logWindow);
            log.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Недостаточно денег";
        }

        // The window closes on success and on failure alike.
        Destroy(GameObject.Find("sell_drop_window(Clone)")); // закрываем окно
    }

    // Выбор в дроп дауне
    public void ShowDesc()
    {
        // Index 2 of listDescWindow is the outfit description template.
        GameObject desc = Instantiate(SM.GetComponent<SpawnManager>().listDescWindow[2]); // создаем окно
        desc.GetComponent<Button>().onClick.AddListener(() => { CloseDesc(desc); }); // назначаем кнопку
        // The window is parented to whichever panel holds this entry. At most one parent-name
        // check matches.
        if (transform.parent.name == "inventory")
            desc.transform.SetParent(GameObject.Find("inv(Clone)").transform, false);
        if (transform.parent.name == "trader_inventory")
            desc.transform.SetParent(GameObject.Find("trader(Clone)").transform, false);
        if (transform.parent.name == "loot_inventory")
            desc.transform.SetParent(GameObject.Find("loot_window").transform, false);

        // закидываем значения
        desc.transform.Find("outf_name").GetComponent<Text>().text = nameOutf;
        desc.transform.Find("outf_desc").GetComponent<Text>().text = this.desc;
        // Weight is also shown ×100. A weight of 0.05 with count 3 shows 5 kg each and 15 kg in
        // total.
        desc.transform.Find("outf_weight").GetComponent<Text>().text = weight * 100 + " <color=#CDBE96>кг (Общий вес</color> " + (weight * 100) * count + " <color=#CDBE96>кг)</color>";
        desc.transform.Find("outf_armor").GetComponent<Text>().text = "" + armor * 100;
        desc.transform.Find("outf_rad").GetComponent<Text>().text = "" + radResist * 100;
        desc.transform.Find("outf_comfort").GetComponent<Text>().text = "" + comfort * 100;
    }

    // Закрытие окна описания
    public void CloseDesc(GameObject desc)
    {
        Destroy(desc);
    }
}
