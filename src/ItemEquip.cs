/*
 * Drives one stack of equipment items in the player, trader or loot list, choosing behaviour by
 * the parent transform's name and by an ammo tag. Start counts player-list weight and relabels the
 * dropdown. DropDownOutf maps the chosen entry to use, description or SellDropWindow, which binds
 * the shared amount window's confirm button to DropItem, BuyItem or GetItem. Using an item hands
 * its rec values and sound id to ActorManager and, depending on the id, also changes
 * ItemsManager's equipment counts or moves the item into the cell tracked by idDetec. Stacks
 * destroy themselves when their count hits zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemEquip : MonoBehaviour
{
    private GameObject AM;
    private GameObject IM;
    private GameObject SM;

    public int id;                // ID предмета     
    public int count;             // Колличество предмета   
    public int price;             // Цена предмета   

    /// <summary>
    /// Passed through UseItem to ActorManager.UseEquip; the description window does not show them.
    /// </summary>
    public int recHp;             // Бонус при поедании предмета (здоровье)     
    public int recRad;            // Бонус при поедании предмета (радиация)    
    public int recHungry;         // Бонус при поедании предмета (голод)    
    public int recStamina;        // Бонус при поедании предмета (выносливость)    

    public int idSound;           // ID звука при взаимодействии с предметом     

    public string nameItem;       // Имя предмета 

    [TextArea]
    public string desc;           // Описание предмета    
    public float weight;          // Вес предмета    

    public Text countTxt;         // Текст количества предметов    
    public GameObject descObj;    // Объект окна описания

    void Start()
    {
        AM = GameObject.Find("ACTOR_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        // Устанавливаем текст количества предметов
        countTxt.text = "" + count;
        // Все варанинты Dropdown меню
        List<Dropdown.OptionData> optListDef = GetComponent<Dropdown>().options;
        // Если есть торговец - в Dropdown меню появляется вариант продажи
        if (GameObject.FindGameObjectWithTag("trader") != null) 
        {
            // Entry 3 becomes the sell action whenever any object tagged trader exists.
            optListDef[3].text = "Продать";
        }
        // Если инвентарь торговца или тайника - в Dropdown меню будет "Купить" или "Взять"
        // И в Dropdown вызовется метод SellDropWindow
        if (transform.parent.name == "trader_inventory" || transform.parent.name == "loot_inventory") 
        {
            // Trader and loot stacks lose entry 1 and relabel the next two as buy (take, for loot)
            // and description.
            GetComponent<Dropdown>().options.RemoveAt(1);
            optListDef[1].text = "Купить";
            optListDef[2].text = "Описание";
            if (transform.parent.name == "loot_inventory") { optListDef[1].text = "Взять"; }
        }
        else 
        {
            if (GameObject.Find("sell_drop_window(Clone)") == null) 
            {
                // Player-list weight is added only while the amount window clone is absent, since
                // GetItem and BuyItem add what they move themselves.
                AM.GetComponent<ActorManager>().invWeight += count * weight;
            }
            // Ammo in the player list loses entry 1 as well, so it has no use action and
            // DropDownOutf shifts its routing to match.
            if (tag == "ammo") 
            {
                GetComponent<Dropdown>().options.RemoveAt(1);
            }
        }
    }
    // Метод вызывающий нужную функциию при взаимодействии
    public void DropDownOutf() 
    {
        // For ammo in the player list, value 1 shows the description and 2 opens the amount
        // window; for other player items 1 is use and 2 the description; outside the player list 1
        // opens the amount window. Value 3 always opens it.
        if (GetComponent<Dropdown>().value == 1) 
        {
            if (transform.parent.name == "inventory") 
            {
                if (tag == "ammo") 
                {
                    ShowDesc();
                }
                else 
                {
                    UseItem(recHp, recRad, recHungry, recStamina, idSound);
                }
            }
            else 
            {
                SellDropWindow();
            }
        }
        else
        {
            if (GetComponent<Dropdown>().value == 2) 
            {
                if (tag == "ammo" && transform.parent.name == "inventory") 
                {
                    SellDropWindow();
                }
                else 
                {
                    ShowDesc();
                }
            }
            if (GetComponent<Dropdown>().value == 3) 
            {
                SellDropWindow();
            }
        }
        // Resetting to entry 0, which no branch acts on, lets the same entry be picked again as a
        // new selection.
        GetComponent<Dropdown>().value = 0;
    }
    // Метод использования предмета
    public void UseItem(int hpRec, int radRec, int hungryRec, int staminaRec, int idSound) 
    {
        // Every use goes through UseEquip first; the id decides what else happens, and ids 5 to 14
        // get only UseEquip and the count change below.
        AM.GetComponent<ActorManager>().UseEquip(hpRec, radRec, hungryRec, staminaRec, idSound);
        if (id >= 15) 
        {
            // Ids 15 and up remove one item's weight and one from ItemsManager's count at id - 1.
            AM.GetComponent<ActorManager>().invWeight -= weight;
            IM.GetComponent<ItemsManager>().listEquipCount[id-1] -= 1;

        }
        if (id <= 4) 
        {
            // Ids 1 to 4 call StashToInvDetec before idDetec is overwritten, then SetStashImage
            // and DelDetecList, and their weight moves from the inventory total to
            // stashDetecWeigth.
            IM.GetComponent<ItemsManager>().StashToInvDetec();
            IM.GetComponent<ItemsManager>().idDetec = id;
            IM.GetComponent<ItemsManager>().SetStashImage();
            IM.GetComponent<ItemsManager>().DelDetecList();
            AM.GetComponent<ActorManager>().stashDetecWeigth += weight;
            AM.GetComponent<ActorManager>().invWeight -= weight;
        }
        // Уменьшаем кол-во предмета / удаляем его
        if (count == 1) 
        {
            // A single item destroys the stack; otherwise the count and its label drop by one.
            Destroy(gameObject);
        }
        else
        {
            count -= 1;
            countTxt.text = "" + count;
        }
    }
    // Метод окна выброса/продажы 
    public void SellDropWindow() 
    {
        // Spawns the shared amount window and caps its slider at this stack's count, so no action
        // moves more than the stack holds.
        SM.GetComponent<SpawnManager>().SellDropWindow();
        GameObject.Find("items_count_slider").GetComponent<Slider>().maxValue = count;
        // Проверяем в каком инвентаре мы сейчас и в соответсвии с этим устанавливаем методы
        // В соответсвии с выбранным методом меняем текст для этого окна
        if (transform.parent.name == "inventory") 
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(DropItem);
            if (GameObject.Find("trader(Clone)") != null) 
            {
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Продать <color=#C3AF41>(" + nameItem + ")</color>";
                // With a trader clone present the player sells at a fifth of the item price by
                // integer division: price 99 shows 19.
                GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price / 5;
            }
            else 
            {
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Выбросить <color=#C3AF41>(" + nameItem + ")</color>";
            }
        }
        if (transform.parent.name == "trader_inventory") 
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(BuyItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Купить <color=#C3AF41>(" + nameItem + ")</color>";
            // Trader stacks are offered at the full item price.
            GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price;
        }
        if (transform.parent.name == "loot_inventory") 
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(GetItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Взять <color=#C3AF41>(" + nameItem + ")</color>";
        }
    }
    // Метод выброса предмета
    public void DropItem() 
    {
        // Общие параметры скидываемых предметов
        GameObject item_slider = GameObject.Find("items_count_slider");
        // The slider amount, truncated to an int, comes off the count and, times weight, off the
        // inventory weight.
        count -= (int)item_slider.GetComponent<Slider>().value;
        AM.GetComponent<ActorManager>().invWeight -= weight * (int)item_slider.GetComponent<Slider>().value;
        if (GameObject.Find("trader(Clone)") != null) 
        {
            // A sale pays price × amount / 5 with integer division: price 120 and 2 items give 240
            // / 5 = 48.
            AM.GetComponent<ActorManager>().money += (price * (int)item_slider.GetComponent<Slider>().value) / 5;
            GameObject.Find("txt_money").GetComponent<Text>().text = ""
                                                                    + AM.GetComponent<ActorManager>().money;
        }
        // Equipment ids start at 1; the slot at id - 1 is set to the new count, not adjusted.
        IM.GetComponent<ItemsManager>().listEquipCount[id-1] = count;
        countTxt.text = "" + count;
        // Уничтожаем предмет, если его больше не осталось
        if (count == 0) 
        {
            Destroy(gameObject);
        }
        Destroy(GameObject.Find("sell_drop_window(Clone)"));
    }
    // Метод получения предмета в инвентарь
    public void GetItem() 
    {
        // Общие параметры получаемых предметов
        int value = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value;
        // Taking adds the amount to the actor's weight and the player's count for this id, calls
        // SpawnEquip and takes the amount off this loot stack.
        AM.GetComponent<ActorManager>().invWeight += weight * value;
        IM.GetComponent<ItemsManager>().listEquipCount[id-1] += value;
        IM.GetComponent<ItemsManager>().SpawnEquip();
        count -= value;
        countTxt.text = "" + count;
        if (count == 0) 
        {
            Destroy(gameObject);
        }
        Destroy(GameObject.Find("sell_drop_window(Clone)"));
    }
    // Метод покупки предмета
    public void BuyItem() 
    {
        int value = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value;
        // Проверяет есть ли доступные деньги для покупки 
        if (AM.GetComponent<ActorManager>().money - (price * value) >= 0) 
        {
            AM.GetComponent<ActorManager>().invWeight += weight * value;
            AM.GetComponent<ActorManager>().money -= price * value;
            GameObject.Find("txt_money").GetComponent<Text>().text = ""
                                                                    + AM.GetComponent<ActorManager>().money;   
            IM.GetComponent<ItemsManager>().listEquipCount[id-1] += value;
            IM.GetComponent<ItemsManager>().SpawnEquip();
            count -= value;
            countTxt.text = "" + count;
            // Only id 4 sets this flag, and only on a successful purchase.
            if (id == 4) 
            {
                AM.GetComponent<ActorManager>().detecAch = 1;
            }
            if (count == 0) 
            {
                Destroy(gameObject);
            }
        }
        else 
        {
            // Спавним окно и добавляем в него текст
            GameObject objLogWindow = Instantiate(SM.GetComponent<SpawnManager>().logWindow);
            objLogWindow.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").GetComponent<Text>().text
                                                                    = "Недостаточно денег";
        }
        Destroy(GameObject.Find("sell_drop_window(Clone)"));
    }
    // Метод просмотра описания
    public void ShowDesc() 
    {
        // Equipment descriptions use entry 1 of the description window list, go under the panel
        // for this stack's list and close through their own button.
        GameObject descObj = Instantiate(SM.GetComponent<SpawnManager>().listDescWindow[1]);
        
        // После нажатия кнопки - окно закрывается
        descObj.GetComponent<Button>().onClick.AddListener(() => {CloseDesc(descObj);});
        
        // В зависимости от выбранного инвентаря установится данный объект в инвентаре
        if (transform.parent.name == "inventory") 
        {
            descObj.transform.SetParent(GameObject.Find("inv(Clone)").transform, false);
        }
        if (transform.parent.name == "trader_inventory") 
        {
            descObj.transform.SetParent(GameObject.Find("trader(Clone)").transform, false);
        }
        if (transform.parent.name == "loot_inventory") 
        {
            descObj.transform.SetParent(GameObject.Find("loot_window").transform, false);
        }
        
        descObj.transform.Find("equip_name").GetComponent<Text>().text = "" 
                                                                        + nameItem;
        descObj.transform.Find("equip_desc").GetComponent<Text>().text = "" 
                                                                        + desc;
        // Per-item weight is shown ×100 and the stack total as weight rounded to five decimals
        // ×100 × count: 0.3 with count 2 reads 30 and 60.
        descObj.transform.Find("equip_weight").GetComponent<Text>().text = ""
                                                                        + weight * 100
                                                                        + " <color=#CDBE96>кг (Общий вес</color> "
                                                                        + System.Math.Round(weight, 5)  * 100 * count 
                                                                        + " <color=#CDBE96>кг)</color>";
    }
    // Метод закрытия описания
    public void CloseDesc(GameObject desc) 
    {
        Destroy(desc);
    }
}
