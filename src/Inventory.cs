/*
 * Fills the inventory screen from the actor and items managers and keeps its live numbers current.
 * Start reparents the panel under the UI canvas and finds both managers by name. It then sets the
 * rank and portrait icons, asks ItemsManager to spawn its item lists and stash images, and writes
 * money, name, faction and the armor and weapon bars once. Update rewrites weight and the four
 * vital stats every frame. SwitchRank and SwitchStash read AM or IM, so they rely on Start having
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    private GameObject AM;            // Менеджер актора
    private GameObject IM;            // Менеджер предметов
    private Transform canv;

    [Header ("Actor name, group, money, weight inv")]
    public Text actorName;      // Имя актора   
    public Text groupName;      // Группировка актора   
    public Text txtMoney;       // Деньги актора
    public Text txtInvWeight;   // Вес предметов в инвентаре     
    
    [Header ("Actor stats")]
    public Text actorHp;        // Здоровье актора
    public Text actorRad;       // Радиация актора          
    public Text actorHungry;    // Голод актора    
    public Text actorStamina;   // Выносливость актора   

    public Slider outfArmor;    // Урон брони        
    public Slider outfRad;      // Защита от радиации   
    public Slider outfComfort;  // Комфорт    
    public Slider wpnDamage;    // Урон оружия       
    public Slider wpnRpm;       // Темпы стрельбы         
    public Slider wpnDispersion;// Рассеивание           

    public Text txtArmor;       // Текст урона брони      
    public Text txtRad;         // Текст защиты от радиации    
    public Text txtComfort;     // Текст комфорта    
    public Text txtDamage;      // Текст урона оружия    
    public Text txtRpm;         // Текст темпов стрельбы       
    public Text txtDispersion;  // Текст рассеивания        

    [Header ("Actor ranks")]
    public Sprite[] listRankIco;   // Массив иконок рангов         
    [Header ("Actor icons")]
    public Sprite[] listActorIco;  // Массив иконок актора        

    [Header ("Other")]
    public GameObject rank;        // Иконка ранга актора        
    public GameObject ico;         // Иконка актора

    void Start()
    {
        // SetParent with worldPositionStays false keeps the panel's local layout instead of
        // preserving its world position under the canvas.
        canv = GameObject.Find("Canvas_ui").transform;
        transform.SetParent(canv, false);
        AM = GameObject.Find("ACTOR_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");

        // SwitchRank reads AM, so the Find calls above must come first.
        SwitchRank();
        SwitchIco();

        IM.GetComponent<ItemsManager>().SpawnEquip();
        IM.GetComponent<ItemsManager>().SpawnOutf();
        IM.GetComponent<ItemsManager>().SpawnWpn();
        IM.GetComponent<ItemsManager>().SpawnArts();
        IM.GetComponent<ItemsManager>().SetStashImage();

        txtMoney.text = "" + AM.GetComponent<ActorManager>().money;
        actorName.text = PlayerPrefs.GetString("name");

        // Only factions 0, 1 and 2 get a label; any other value leaves the text as authored.
        if (AM.GetComponent<ActorManager>().actorFaction == 0) { groupName.text = "Вольный сталкер"; }
        if (AM.GetComponent<ActorManager>().actorFaction == 1) { groupName.text = "Долг"; }
        if (AM.GetComponent<ActorManager>().actorFaction == 2) { groupName.text = "Свобода"; }

        // Manager values are scaled by 100 for bars and labels, so an armor of 0.35 shows as 35.
        outfArmor.value = AM.GetComponent<ActorManager>().armor * 100;
        outfRad.value = AM.GetComponent<ActorManager>().radResist * 100;
        outfComfort.value = AM.GetComponent<ActorManager>().comfort * 100;

        wpnDamage.value = AM.GetComponent<ActorManager>().damage * 100;
        wpnRpm.value = AM.GetComponent<ActorManager>().rpm * 100;
        // Dispersion is shown inverted, so lower spread fills more of the bar: 0.25 becomes 75.
        wpnDispersion.value = (1 - AM.GetComponent<ActorManager>().dispersion) * 100;

        txtArmor.text = "" + AM.GetComponent<ActorManager>().armor * 100;
        txtRad.text = "" + AM.GetComponent<ActorManager>().radResist * 100;
        txtComfort.text = "" + AM.GetComponent<ActorManager>().comfort * 100;

        txtDamage.text = "" + AM.GetComponent<ActorManager>().damage * 100;
        txtRpm.text = "" + AM.GetComponent<ActorManager>().rpm * 100;
        txtDispersion.text = "" + (1 - AM.GetComponent<ActorManager>().dispersion) * 100;

        // Zero dispersion would invert to a full 100; this override, placed after both writes
        // above, shows it as 0 instead.
        if (AM.GetComponent<ActorManager>().dispersion == 0) { wpnDispersion.value = 0; txtDispersion.text = "0"; }
    }

    void Update()
    {
        // Weights are rounded to three decimals before the ×100 scaling, so an allWeight of
        // 0.12345 becomes 0.123 and displays as 12.3.
        txtInvWeight.text = ""
            + System.Math.Round(AM.GetComponent<ActorManager>().allWeight, 3) * 100 + " кг"
            + " <color=#CDBE96>(max "
            + System.Math.Round(AM.GetComponent<ActorManager>().invMaxWeight, 3) * 100 + " кг)"
            + "</color>";

        // Math.Round with no digit count gives a whole number and sends midpoints to the even
        // neighbour: 48.5 shows as 48, 49.5 as 50.
        actorHp.text = "" + System.Math.Round(AM.GetComponent<ActorManager>().hp);
        actorRad.text = "" + System.Math.Round(AM.GetComponent<ActorManager>().rad);
        actorHungry.text ="" + System.Math.Round(AM.GetComponent<ActorManager>().hungry);
        actorStamina.text = "" + System.Math.Round(AM.GetComponent<ActorManager>().stamina);
    }
    // Метод смены ранга
    public void SwitchRank() 
    {
        // Levels fall into five bands of five, so listRankIco needs at least five sprites; level
        // 12 is in 11–15 and picks index 2. A level below 1 matches no band and keeps the current
        // sprite.
        int curLvl = AM.GetComponent<ActorManager>().curLvl;
        // Ранг > 1 - 5
        if (curLvl >= 1 && curLvl <= 5) 
        {
            rank.GetComponent<Image>().sprite = listRankIco[0];
        }
        // Ранг > 6 - 10
        if (curLvl >= 6 && curLvl <= 10) 
        {
            rank.GetComponent<Image>().sprite = listRankIco[1];
        }
        // Ранг > 11 - 15
        if (curLvl >= 11 && curLvl <= 15) 
        {
            rank.GetComponent<Image>().sprite = listRankIco[2];
        }
        // Ранг > 16 - 20
        if (curLvl >= 16 && curLvl <= 20) 
        {
            rank.GetComponent<Image>().sprite = listRankIco[3];
        }
        // Ранг > 21+
        if (curLvl >= 21) 
        {
            rank.GetComponent<Image>().sprite = listRankIco[4];
        }
    }
    // Метод смены иконки
    public void SwitchIco() 
    {
        // PlayerPrefs.GetInt returns 0 for a key never saved, so the first portrait is the
        // fallback; the stored index must lie within listActorIco.
        int nIco = PlayerPrefs.GetInt("nIco");
        ico.GetComponent<Image>().sprite = listActorIco[nIco];
    }
    // Метод смены тайника
    public void SwitchStash(int cellNumber) 
    {
        // Cell numbers 1 to 7 choose which StashToInv method of ItemsManager runs; any other
        // number runs none.
        if(cellNumber == 1) { IM.GetComponent<ItemsManager>().StashToInvOutf(); }
        if(cellNumber == 2) { IM.GetComponent<ItemsManager>().StashToInvWpn(); }
        if(cellNumber == 3) { IM.GetComponent<ItemsManager>().StashToInvDetec(); }
        if(cellNumber == 4) { IM.GetComponent<ItemsManager>().StashToInvArt1(); }
        if(cellNumber == 5) { IM.GetComponent<ItemsManager>().StashToInvArt2(); }
        if(cellNumber == 6) { IM.GetComponent<ItemsManager>().StashToInvArt3(); }
        if(cellNumber == 7) { IM.GetComponent<ItemsManager>().StashToInvArt4(); }
        // This call runs for every cell number, including ones that matched no branch above.
        AM.GetComponent<ActorManager>().UseItem(5);
    }
    // Метод закрытия инвентаря
    public void CloseInv() 
    {
        // The spawn manager is found by name at call time rather than cached like AM and IM.
        GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().SpawnInv();
    }
}
