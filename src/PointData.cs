/*
 * Opens an info window for a map point. ShowPointData instantiates SpawnManager.pointWindow under
 * the canvas and fills in the name, description, controller and image. If the actor stands within
 * 0.2 units, it also enables camp, dialog, trade and artifact buttons according to this point's
 * fields. For artifact points it picks the artifact id into SpawnManager.idArtFind ahead of time,
 * with the pool of candidates widened by the detector level in ItemsManager.idDetec, and records
 * this point as SpawnManager.anomalyPoint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class PointData : MonoBehaviour
{
    public string namePoint, whoControl, nameChar;
    public bool trade, art;
    [TextAreaAttribute(5, 10)]
    public string descPoint;
    public Sprite imagePoint;
    public int[] idArts;
    public void ShowPointData()
    {
        var QM = GameObject.Find("QUEST_MANAGER");
        var AM = GameObject.Find("ACTOR_MANAGER");
        var SM = GameObject.Find("SPAWN_MANAGER");
        var IM = GameObject.Find("ITEMS_MANAGER");
        var window = Instantiate(SM.GetComponent<SpawnManager>().pointWindow);
        window.transform.SetParent(GameObject.Find("Canvas_ui").transform,false);
        // These name lookups run right after Instantiate, so they reach the labels and image of
        // the newly created window.
        GameObject.Find("txt_loc_name").GetComponent<Text>().text = namePoint;
        GameObject.Find("txt_loc_desc").GetComponent<Text>().text = descPoint;
        GameObject.Find("txt_loc_control").GetComponent<Text>().text = whoControl;
        GameObject.Find("img_loc").GetComponent<Image>().sprite = imagePoint;
        // The action buttons appear only when the actor stands on the point. From farther away the
        // window shows information only.
        if (Vector2.Distance(GameObject.Find("actor").transform.position, this.transform.position) < 0.2f)
        {
            // проверка на наличие локального лагеря
            if (whoControl != "")
            {
                window.GetComponent<PointWindow>().btnCamp.SetActive(true);
                window.GetComponent<PointWindow>().btnCamp.GetComponent<Button>().onClick.AddListener(SM.GetComponent<SpawnManager>().CampStory);
            }
            // проверка на наличие диалоговых квестов и их инициализация
            if (nameChar != "")
            {
                window.GetComponent<PointWindow>().btnChar.SetActive(true);
                GameObject.Find("txt_char").GetComponent<Text>().text = nameChar;
                // The anonymous delegate captures this component, so the dialog later started by
                // the button uses this point's nameChar.
                window.GetComponent<PointWindow>().btnChar.GetComponent<Button>().onClick.AddListener(delegate { QM.GetComponent<Quests>().CharacterDialog(nameChar); });
            }
            // проверка на вшстроенный торговый терминал
            if (trade)
            {                
                window.GetComponent<PointWindow>().btnTrade.SetActive(true);
                window.GetComponent<PointWindow>().btnTrade.GetComponent<Button>().onClick.AddListener(AM.GetComponent<ActorManager>().TraderMeet);
            }
            // проверка на возможность добычи артефактов
            if (art)
            {
                window.GetComponent<PointWindow>().btnArt.SetActive(true);
                window.GetComponent<PointWindow>().btnArt.GetComponent<Button>().onClick.AddListener(SM.GetComponent<SpawnManager>().SpawnArt);
                // создание бегунка с выбором случайного предмета для хабара
                idArts = new int[12];
                // The table is rebuilt on every call and replaces any value set in the inspector.
                // Its order matters because the detector level selects only a leading run of it.
                idArts[0] = 7;
                idArts[1] = 10;
                idArts[2] = 11;
                idArts[3] = 0;
                idArts[4] = 12;
                idArts[5] = 5;
                idArts[6] = 6;
                idArts[7] = 8;
                idArts[8] = 1;
                idArts[9] = 3;
                idArts[10] = 4;
                idArts[11] = 9;
                // detecStatus is the exclusive upper bound of the random index. idDetec 1, 2, 3
                // and 4 give 2, 5, 8 and 11 entries. Any other idDetec keeps 0, and
                // Random.Range(0,0) returns 0, so idArts[0] is chosen.
                int detecStatus = 0;
                if (IM.GetComponent<ItemsManager>().idDetec == 1)
                {
                    detecStatus = 2;
                }
                if (IM.GetComponent<ItemsManager>().idDetec == 2)
                {
                    detecStatus = 5;
                }
                if (IM.GetComponent<ItemsManager>().idDetec == 3)
                {
                    detecStatus = 8;
                }
                if (IM.GetComponent<ItemsManager>().idDetec == 4)
                {
                    detecStatus = 11;
                }
                // Example: with idDetec 2, Random.Range(0,5) gives an index from 0 to 4, so the
                // artifact comes from the first five table entries.
                SM.GetComponent<SpawnManager>().idArtFind = idArts[UnityEngine.Random.Range(0,detecStatus)];
                SM.GetComponent<SpawnManager>().anomalyPoint = this.gameObject;
            }
        }
    }
}
