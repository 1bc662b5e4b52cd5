/*
 * Drives one artifact stack in the player, trader or loot list, telling which list by the name of
 * its parent transform. Start adds the stack's weight to the actor for the player list and
 * relabels the dropdown for the other two. DropDownItem routes the chosen entry to using,
 * describing, or SellDropWindow, which spawns the shared amount window and binds its confirm
 * button to DropItem, BuyItem or GetItem. Those read the amount from the window's slider, update
 * the actor's weight and money and ItemsManager's artifact counts, and destroy the window. A stack
 * whose count reaches zero destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemArt : MonoBehaviour
{
    /// <summary>
    /// Looked up by name in Start; every other method uses them, so none of them works before
    /// Start.
    /// </summary>
    private GameObject AM;  // ActorManager
    private GameObject IM;  // ItemManager
    private GameObject SM;  // SpawnManager

    [Header ("Art ID, count, price")]
    public int id;          // ID предмета    
    public string nameArt;  // Имя артефакта        
    [TextArea]    
    public string desc;     // Описание артефакта       
    public float weight;    // Вес предмета        
    public int count;       // Колличество предмета        
    public int price;       // Цена артефакта

    [Header ("Art buffs")]
    public float buffRad;       // Бонус радиации   
    public float buffHp;        // Бонус здоровья    
    public float buffStamina;   // Бонус выносливости          
    public float buffWeight;    // Бонус вместимости инвентаря

    [Header ("Art text links")]
    public Text countTxt;       // Текст кол-ва артефактов

    void Start()
    {
        AM = GameObject.Find("ACTOR_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        countTxt.text = "" + count;
        List<Dropdown.OptionData> optListDef = GetComponent<Dropdown>().options;
        
        // Если есть торговец - в Dropdown меню появляется вариант продажи
        if (GameObject.FindGameObjectWithTag("trader") != null) 
        {
            // Entry 3 becomes the sell action whenever any object tagged trader exists, whichever
            // list this stack is in.
            optListDef[3].text = "Продать";
        }
        // Если обычный инвентарь - считает общий вес предмета 
        // Если торговец - у предмета ставится метод покупки предмета
        if (transform.parent.name == "trader_inventory" || transform.parent.name == "loot_inventory") 
        {
            // Trader and loot stacks drop entry 1, and the two entries that follow it are
            // relabelled buy (take, for loot) and description, matching how DropDownItem routes
            // values 1 and 2 outside the player list.
            GetComponent<Dropdown>().options.RemoveAt(1);
            optListDef[1].text = "Купить";
            optListDef[2].text = "Описание";
            if (transform.parent.name == "loot_inventory") { optListDef[1].text = "Взять"; }
        }
        else if (GameObject.Find("sell_drop_window(Clone)") == null) 
        {
            // Only player-list stacks add count × weight here; GetItem and BuyItem add the weight
            // they move themselves before calling SpawnArts, and stacks started while the amount
            // window clone exists skip this step.
            AM.GetComponent<ActorManager>().invWeight += count * weight;
        }
    }
    // Метод вызывающий нужную функциию при взаимодействии
    public void DropDownItem() 
    {
        // Value 1 means use in the player list and buy or take elsewhere; 2 shows the description
        // and 3 opens the amount window.
        if (GetComponent<Dropdown>().value == 1) 
        {
            if (transform.parent.name == "inventory") 
            { 
                UseItem(); 
            }
            else 
            {
                SellDropWindow(); 
            }
        }
        else 
        {
            if (GetComponent<Dropdown>().value == 2) { ShowDesc(); }
            if(GetComponent<Dropdown>().value == 3) { SellDropWindow(); }
        }
        // Returning to entry 0, which no branch acts on, means picking the same entry next time is
        // a new selection.
        GetComponent<Dropdown>().value = 0; 
    }
    // Метод использования артефакта
    public void UseItem() 
    {
        // The flags are copied before any cell is filled, so the check further down still sees
        // whether a cell was free; true marks a free cell, and filling one sets it false.
        bool emptyStash1 = IM.GetComponent<ItemsManager>().activeCellArt1;
        bool emptyStash2 = IM.GetComponent<ItemsManager>().activeCellArt2;
        bool emptyStash3 = IM.GetComponent<ItemsManager>().activeCellArt3;
        bool emptyStash4 = IM.GetComponent<ItemsManager>().activeCellArt4;
        // Если первая ячейка пуста
        if (emptyStash1) 
        {
            // Cells are tried in order 1 to 4 and only the first free one is filled: with cell 1
            // taken and cell 2 free, the artifact goes to cell 2. Its weight moves from the
            // inventory total to that cell's weight.
            IM.GetComponent<ItemsManager>().idArt1 = id;
            IM.GetComponent<ItemsManager>().activeCellArt1 = false;
            AM.GetComponent<ActorManager>().stashArt1Weight += weight;
            AM.GetComponent<ActorManager>().invWeight -= weight;
        }
        // Если вторая ячейка пуста
        else if (emptyStash2) 
        {
            IM.GetComponent<ItemsManager>().idArt2 = id;
            IM.GetComponent<ItemsManager>().activeCellArt2 = false;
            AM.GetComponent<ActorManager>().stashArt2Weight += weight;
            AM.GetComponent<ActorManager>().invWeight -= weight;
        }
        // Если третяя ячейка пуста
        else if (emptyStash3) 
        {
            IM.GetComponent<ItemsManager>().idArt3 = id;
            IM.GetComponent<ItemsManager>().activeCellArt3 = false;
            AM.GetComponent<ActorManager>().stashArt3Weight += weight;
            AM.GetComponent<ActorManager>().invWeight -= weight;
        }
        // Если четвёртая ячейка пуста
        else if (emptyStash4) 
        {
            IM.GetComponent<ItemsManager>().idArt4 = id;
            IM.GetComponent<ItemsManager>().activeCellArt4 = false;
            AM.GetComponent<ActorManager>().stashArt4Weight += weight;
            AM.GetComponent<ActorManager>().invWeight -= weight;
        } 
        else 
        {
            // With all four cells taken nothing changes and the stack keeps its count.
            Debug.Log("No have empty slots");
        }
        // Если были слоты для артефактов
        if (emptyStash1 || emptyStash2 || emptyStash3 || emptyStash4) 
        {
            // Only after a cell was filled are the buffs handed to UseArt, DelArtList called with
            // this id, SetStashImage called and ActorManager.UseItem called with 7.
            AM.GetComponent<ActorManager>().UseArt(buffRad, buffHp, buffStamina, buffWeight);
            IM.GetComponent<ItemsManager>().DelArtList(id);
            IM.GetComponent<ItemsManager>().SetStashImage();
            AM.GetComponent<ActorManager>().UseItem(7);
            // A single item destroys the stack; otherwise one is taken off and the label
            // refreshed.
            if (count == 1) 
            {
                Destroy(gameObject);
            }
            else
            {
                count -= 1;
                countTxt.text = "" + count;
            }
        }
    }
    // Метод выбросить/продать
    public void SellDropWindow() 
    {
        // Spawns the shared amount window, then caps its slider at this stack's count so no action
        // can move more than the stack holds.
        SM.GetComponent<SpawnManager>().SellDropWindow();
        GameObject.Find("items_count_slider").GetComponent<Slider>().maxValue = count;
        // Если инвентарь игрока
        if (transform.parent.name == "inventory") 
        {
            // In the player list the confirm button drops, or sells when a trader clone exists;
            // the window's price is then a fifth of the item price by integer division, so 99
            // gives 19.
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(DropItem);
            // Если в данный срез оказался торговец
            if (GameObject.Find("trader(Clone)") != null) 
            {
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Продать <color=#C3AF41>(" + nameArt + ")</color>";
                GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price / 5;
            }
            else 
            {
                GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Выбросить <color=#C3AF41>(" + nameArt + ")</color>";
            }
        }
        else if (transform.parent.name == "trader_inventory") 
        {
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(BuyItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Купить <color=#C3AF41>(" + nameArt + ")</color>";
            GameObject.Find("sell_drop_window").GetComponent<Items_Slider>().priceItem = price;
        }
        if (transform.parent.name == "loot_inventory") 
        {
            // Loot stacks bind GetItem and set no price on the window.
            GameObject.Find("btn_sell_drop").GetComponent<Button>().onClick.AddListener(GetItem);
            GameObject.Find("txt_sell_drop").GetComponent<Text>().text = "Взять <color=#C3AF41>(" + nameArt + ")</color>";
        }

    }
    // Метод выбрасывания предмета
    public void DropItem() 
    {
        GameObject item_slider = GameObject.Find("items_count_slider");
        count -= (int)item_slider.GetComponent<Slider>().value;
        AM.GetComponent<ActorManager>().invWeight -= weight * (int)item_slider.GetComponent<Slider>().value;
        // Если был торговец добавить деньги и обновить текст
        if (GameObject.Find("trader(Clone)") != null) 
        {
            // Selling pays price × amount divided by 5 after the multiplication, as integers:
            // price 250 and 3 items give 750 / 5 = 150.
            AM.GetComponent<ActorManager>().money += (price * (int)item_slider.GetComponent<Slider>().value) / 5;
            GameObject.Find("txt_money").GetComponent<Text>().text = ""
                                                                    + AM.GetComponent<ActorManager>().money;
        }
        // Artifact ids start at 1, so id - 1 indexes ItemsManager's count list; the slot is set to
        // the stack's new count rather than adjusted.
        IM.GetComponent<ItemsManager>().listArtCount[id-1] = count;
        countTxt.text = "" + count;
        Destroy(GameObject.Find("sell_drop_window(Clone)"));
        if (count == 0) 
        {
            Destroy(gameObject);
        }
    }
    // Метод получения предмета
    public void GetItem() 
    {
        // Taking from loot adds the amount to the actor's weight and to the player's count for
        // this id, calls SpawnArts, then takes the amount off this loot stack.
        int value = (int)GameObject.Find("items_count_slider").GetComponent<Slider>().value;
        AM.GetComponent<ActorManager>().invWeight += weight * value;
        IM.GetComponent<ItemsManager>().listArtCount[id-1] += value;
        IM.GetComponent<ItemsManager>().SpawnArts();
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
        // The purchase goes through only if money stays at or above zero: 500 money, price 200 and
        // 3 items give 500 - 600 = -100, so nothing is bought and a log window opens instead.
        if (AM.GetComponent<ActorManager>().money - (price * value) >= 0) 
        {
            AM.GetComponent<ActorManager>().invWeight += weight * value;
            AM.GetComponent<ActorManager>().money -= price * value;
            GameObject.Find("txt_money").GetComponent<Text>().text = ""
                                                                    + AM.GetComponent<ActorManager>().money;   
            IM.GetComponent<ItemsManager>().listArtCount[id-1] += value;
            IM.GetComponent<ItemsManager>().SpawnArts();
            count -= value;
            countTxt.text = "" + count;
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
    // Метод показа описания
    public void ShowDesc() 
    {
        // Artifact descriptions use entry 0 of the description window list; the window is closed
        // through its own button.
        GameObject descObj = Instantiate(SM.GetComponent<SpawnManager>().listDescWindow[0]);
        
        // При нажатии на кнопку - закроется
        descObj.GetComponent<Button>().onClick.AddListener(() => {CloseDesc(descObj);});
        // В зависимости от того в каком инвернтаре будет - будет и это окно
        if (transform.parent.name == "inventory") 
        {
            // The window goes under the open panel matching this stack's list, keeping its local
            // layout.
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
        // Параметры окна
        descObj.transform.Find("art_name").GetComponent<Text>().text = "" 
                                                                        + nameArt;
        descObj.transform.Find("art_desc").GetComponent<Text>().text = "" 
                                                                        + desc;
        // Weight is shown ×100 per item and for the whole stack: 0.02 with count 3 reads 2 and 6.
        descObj.transform.Find("art_weight").GetComponent<Text>().text = ""
                                                                        + weight * 100 + " <color=#CDBE96>кг (Общий вес</color> "
                                                                        + weight * 100 * count + " <color=#CDBE96>кг)</color>";
        // The four buffs are shown ×100 in the order they are passed to UseArt.
        descObj.transform.Find("art_buff1").GetComponent<Text>().text = ""
                                                                        + buffRad * 100;
        descObj.transform.Find("art_buff2").GetComponent<Text>().text = ""
                                                                        + buffHp * 100;
        descObj.transform.Find("art_buff3").GetComponent<Text>().text = ""
                                                                        + buffStamina * 100; 
        descObj.transform.Find("art_buff4").GetComponent<Text>().text = ""
                                                                        + buffWeight * 100;
    }
    // Метод закрытия описания
    public void CloseDesc(GameObject desc) 
    {
        Destroy(desc);
    }
}
