/*
 * Handles clicks on a quest marker. If the actor is within 0.2 units and the marker has no child
 * named "squad", it opens the quest manager's dialog window, copies character, reward and idDialog
 * into Quests, and starts DialogManager. From farther away it instead opens a log window titled
 * with the task heading and showing nameQuest.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestInfo : MonoBehaviour
{
    public string idDialog, character;
    public int idQuest, reward;
    [TextAreaAttribute]
    public string nameQuest;
    public void ShowQuestInfo()
    {
        var actor = GameObject.Find("actor");
        if(Vector2.Distance(this.transform.position, actor.transform.position) < 0.2f)
        {
            // transform.Find returns null when no "squad" child exists, which counts as false. A
            // marker with such a child opens nothing even when the actor is close.
            if (!this.transform.Find("squad"))
            {
                var questManager = GameObject.Find("QUEST_MANAGER");
                Instantiate(questManager.GetComponent<Quests>().dialogWindow);
                questManager.GetComponent<Quests>().character = this.character;
                questManager.GetComponent<Quests>().reward = this.reward;
                questManager.GetComponent<Quests>().idDialog = this.idDialog;
                // The character, reward and dialog id are copied into Quests before this call, so
                // DialogManager sees this marker's values rather than those of a previous marker.
                questManager.GetComponent<Quests>().DialogManager();
            }
        }
        else
        {
            var spawnManager = GameObject.Find("SPAWN_MANAGER");
            var windowLog = Instantiate(spawnManager.GetComponent<SpawnManager>().logWindow);
            windowLog.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_title").GetComponent<Text>().text = "Задание";
            GameObject.Find("txt_log").GetComponent<Text>().text = this.nameQuest;
        }
    }
}
