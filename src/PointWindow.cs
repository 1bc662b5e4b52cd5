/*
 * Handles the shared popup used for point windows and dialogs. Start reparents it under the canvas
 * and caches the actor and quest managers. Its buttons toggle the location image, advance the
 * dialog through Quests.DialogManager, or exit. Exiting resets the dialog counter, calls
 * ActorManager.CloseAll and destroys the popup. When the destroyed instance is a dialog window
 * copy, OnDestroy clears the dialog state and allows fighting again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointWindow : MonoBehaviour
{
    private Transform Canv;
    private GameObject AM,QM;
    public GameObject imgLoc;
    public GameObject btnCamp, btnChar, btnTrade, btnArt;
    private void Start()
    {
        Canv = GameObject.Find("Canvas_ui").transform;
        this.transform.SetParent(Canv, false);
        AM = GameObject.Find("ACTOR_MANAGER");
        QM = GameObject.Find("QUEST_MANAGER");
    }
    public void LocInfoImg()
    {
        if (imgLoc.activeSelf)
        {
            imgLoc.SetActive(false);
        }
        else
        {
            imgLoc.SetActive(true);
        }
    }
    public void DialogContinue()
    {
        QM.GetComponent<Quests>().DialogManager();
    }
    public void ExitBg()
    {
        QM.GetComponent<Quests>().numDialog = 0;
        AM.GetComponent<ActorManager>().CloseAll();
        Destroy(this.gameObject);
    }
    private void OnDestroy()
    {
        // Unity names instantiated copies with a "(Clone)" suffix, so only copies of the
        // dialog_window prefab clear idDialog and link and set canFight back to true.
        if(this.name == "dialog_window(Clone)")
        {
            QM.GetComponent<Quests>().idDialog = "";
            QM.GetComponent<Quests>().link = false;
            GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().canFight = true;
        }
    }
}
