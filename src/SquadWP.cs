/*
 * Moves a squad marker along a fixed route of waypoint objects, either looping or stopping at the
 * last one. It also resolves fights on trigger contact. Against a Squad it fires bullets and
 * settles the outcome by comparing rank and count. Against the hostile player "actor" it waits,
 * then hands the fight to SpawnManager and removes itself. Start must run before anything else,
 * because it resolves the manager objects and fills the name, flag, tint, relation and rank label
 * that ShowSquadInfo and the fight checks read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SquadWP : MonoBehaviour
{
    /// <summary>
    /// Resolved by name in Start; every method that uses them depends on Start having run first.
    /// </summary>
    GameObject AM, QM, SM;

    [Header ("Squad desc")]
    public int id; // если > 100 это мутанты.
    public int rank; // 1 - новички, 2 - опытные, 3 - ветераны.
    public int count; // количество в отряде.

    public string nameSquad;
    public string exp;
    public string relation;

    public int idFlag; // id флага в зависимости от фракции.

    public float speed;

    [Header ("Other")]
    public bool cycle;
    /// <summary>
    /// Index into waypoints of the current target; it has to stay within the array's bounds.
    /// </summary>
    public int numWP;

    public Sprite[] listFlag;
    public GameObject targetSquad; //цель для пули.

    /// <summary>
    /// Indexed on every FixedUpdate, so it needs at least one element.
    /// </summary>
    public GameObject[] waypoints;

    public void Start()
    {
        AM = GameObject.Find ("ACTOR_MANAGER");
        QM = GameObject.Find ("QUEST_MANAGER");
        SM = GameObject.Find ("SPAWN_MANAGER");

        // Runs after the lookups because factions 3 and 4 read actorFaction through AM.
        SetSquadData ();
    }

    public void FixedUpdate()
    {
        // Steps of Time.deltaTime * speed; for example, speed 2 with a 0.02 s fixed step moves
        // 0.04 units per step until it is within 0.01 units.
        if (Vector2.Distance (transform.position, waypoints[numWP].transform.position) > 0.01f)
        {
            transform.position = Vector2.MoveTowards (transform.position, waypoints[numWP].transform.position, Time.deltaTime * speed);
        }
        else
        {
            // With 4 waypoints, arriving at index 3 ends the route.
            if ((numWP + 1) == waypoints.Length)
            {
                if (!cycle)
                {
                    // Destroys only this component, not the object, so the marker stays where it
                    // stopped and its trigger handling ends with it.
                    Destroy (this);
                }
                if (cycle)
                {
                    numWP = 0;
                }
            }
            else
            { numWP++; } 
        }
    }
    void OnTriggerEnter2D(Collider2D obj)
    {
        // Reacts only to Squad components; two SquadWP markers that touch do nothing here.
        if (obj.GetComponent<Squad>() != null)
        { // либо отступить либо сражаться.
            // Destroy is deferred to the end of the frame, so the rest of this handler still runs
            // during this call.
            if (obj.tag == "quest")
            {
                Destroy (this.gameObject);
            }
            if ((tag != "quest") && (obj.GetComponent<Squad>().nameSquad != nameSquad))
            {
                // Bullets are fired on every contact with another faction, whatever the outcome.
                targetSquad = obj.gameObject;
                StartCoroutine(BulletInstance());
                // At equal rank this squad wins only if the other count is no larger, and it loses
                // that many: 6 against 4 leaves 2. The other's Squad component goes at once; its
                // object goes after 1.7 s.
                if (obj.GetComponent<Squad>().rank == rank)
                {
                    if (obj.GetComponent<Squad>().count <= count)
                    {
                        count -= obj.GetComponent<Squad>().count;
                        Destroy (obj);
                        Destroy (obj.gameObject, 1.7f);
                    }
                }
                // At a higher rank the loss is the other count divided by this rank, using integer
                // division: rank 3 against 5 costs 5/3 = 1. The collider is removed so no further
                // contact fires.
                if (obj.GetComponent<Squad>().rank < rank)
                {
                    Destroy (obj.GetComponent<CircleCollider2D>());
                    count -= obj.GetComponent<Squad>().count / rank;
                    Destroy (obj);
                    Destroy (obj.gameObject, 1.7f);
                    // Only this branch removes this squad when its count runs out.
                    if (count <= 0)
                    {
                        Destroy (gameObject, 1.7f);
                    }
                }
            }
        }// *** бой между отрядами ***

        // canFight is cleared at the start of Fight, so later contacts cannot start a second
        // fight.
        if (obj.name == "actor" && SM.GetComponent<SpawnManager>().canFight && relation == "Враги")
        {
            targetSquad = obj.gameObject; // если отряд враг, данный сражается с игроком.
            if (id < 100)
            {
                SM.GetComponent<SpawnManager>().idHuman = id;
                StartCoroutine(BulletInstance());
            }
            // Mutants (id > 100) fire no bullets and only move faster; an id of exactly 100 takes
            // neither branch.
            if (id > 100)
            {
                speed = speed * 2;
            }
            StartCoroutine(Fight());
        } // *** сражение с игроком ***
    }
    IEnumerator Fight()
    {
        SM.GetComponent<SpawnManager>().canFight = false;
        SM.GetComponent<SpawnManager>().EnemyDetecVoice();
        SM.GetComponent<SpawnManager>().enemyRank = rank;
        // The last of the seven shots is spawned at 1.2 s, before this wait ends.
        yield return new WaitForSeconds (1.5f);

        // For a quest parent with no dialog, the parent is hidden and the main quest advances.
        // Otherwise only the dialog id is passed on to Quests.
        if (transform.parent.GetComponent<QuestInfo>() != null)
        { // если был квест.
            if (transform.parent.GetComponent<QuestInfo>().idDialog == "")
            {
                transform.parent.gameObject.SetActive (false);
                QM.GetComponent<Quests>().mainQuest++; // переключение квеста без диалога после боя.
            }
            else
            {
                QM.GetComponent<Quests>().idDialog = transform.parent.GetComponent<QuestInfo>().idDialog;
            }
        }
        // Destroy is deferred, so the reward and hand-off below still run. Range(100, 250) for
        // ints excludes 250, so rank 2 yields 200 to 498.
        Destroy (gameObject);
        AM.GetComponent<ActorManager>().exp += UnityEngine.Random.Range (100, 250) * rank; //награда игрока за бой.
        // The remaining count is handed over before SpawnFight is called.
        SM.GetComponent<SpawnManager>().countEnemy = count;
        SM.GetComponent<SpawnManager>().SpawnFight();
    }
    IEnumerator BulletInstance()
    { // спавн пули из нового отряда.
        // Seven shots 0.2 s apart, each from the current position, parented under the "map"
        // object. Each shot takes whatever targetSquad holds when it spawns.
        for (int i = 0; i < 7; i++)
        {
            GameObject bullet = Instantiate (SM.GetComponent<SpawnManager>().squadBullet);
            bullet.GetComponent<BulletSquad>().targetSquad = targetSquad;
            bullet.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
            bullet.transform.position = transform.position;
            yield return new WaitForSeconds (0.2f);
        }
    }

    public void ShowSquadInfo()
    { //информация по отряду при нажатии на него.
        // The window is instantiated first so the named UI objects found next exist.
        Instantiate (SM.GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().squadWindow.SetActive (true);
        // idFlag indexes listFlag; all mutants share index 11, so the array needs at least 12
        // sprites.
        GameObject.Find ("img_flag").GetComponent<Image>().sprite = listFlag[idFlag];
        GameObject.Find ("txt_squad_title").GetComponent<Text>().text = nameSquad;
        GameObject.Find ("txt_squad_log").GetComponent<Text>().text = "Количество: <color=#C3AF41>" + count + "</color>\nРанг: <color=#C3AF41>" + exp + "</color>\nОтношение: <color=#C3AF41>" + relation + "</color>";
    }
    /// <summary>
    /// Ids 9 to 11 set only the name and flag, leaving relation and tint as they were, so they
    /// fight the player only if relation is already "Враги".
    /// </summary>
    public void SetSquadData()
    {
        //squad.id -
        //1-Военные, 2-Бандиты, 3-Долг, 4-Свобода, 5-Наемники, 6-Монолит, 7-Ренегаты, 8-Зомби.
        if (id == 1)
        {
            nameSquad = "Военные";
            idFlag = 0;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 2)
        {
            nameSquad = "Бандиты";
            idFlag = 1;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 3)
        {
            nameSquad = "Долг";
            idFlag = 2;
            // actorFaction 1 makes 3 friendly and 4 hostile, 2 does the reverse, and any other
            // value leaves both unchanged.
            if (AM.GetComponent<ActorManager>().actorFaction == 1)
            {
                GetComponent<Image>().color = new Color (0, 255, 0); relation = "Друзья";
            }
            if (AM.GetComponent<ActorManager>().actorFaction == 2)
            {
                GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
            }
        }
        if (id == 4)
        {
            nameSquad = "Свобода";
            idFlag = 3;
            if (AM.GetComponent<ActorManager>().actorFaction == 2)
            {
                GetComponent<Image>().color = new Color (0, 255, 0); relation = "Друзья";
            }
            if (AM.GetComponent<ActorManager>().actorFaction == 1)
            {
                GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
            }
        }
        if (id == 5)
        {
            nameSquad = "Наемники";
            idFlag = 4;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 6)
        {
            nameSquad = "Монолит";
            idFlag = 5;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 7)
        {
            nameSquad = "Ренегаты";
            idFlag = 6;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 8)
        {
            nameSquad = "Зомбированные";
            idFlag = 7;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 9)
        {
            nameSquad = "Чистое небо";
            idFlag = 8;
        }
        if (id == 10)
        {
            nameSquad = "Ученые";
            idFlag = 9;
        }
        if (id == 11)
        {
            nameSquad = "Сталкеры";
            idFlag = 10;
        }
        if (id == 101)
        {
            nameSquad = "Кровососы";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 102)
        {
            nameSquad = "Кабаны";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 103)
        {
            nameSquad = "Слепые псы";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 104)
        {
            nameSquad = "Контролеры";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 105)
        {
            nameSquad = "Псевдособаки";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 106)
        {
            nameSquad = "Псевдогиганты";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 107)
        {
            nameSquad = "Плоти";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 108)
        {
            nameSquad = "Снорки";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 109)
        {
            nameSquad = "Тушканы";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        if (id == 110)
        {
            nameSquad = "Стронглавы";
            idFlag = 11;
            GetComponent<Image>().color = new Color (255, 0, 0); relation = "Враги";
        }
        // Ranks outside 1 to 3, and id 100, leave exp unchanged.
        if (id < 100) { if (rank == 1) { exp = "Новички"; } if (rank == 2) { exp = "Опытные"; } if (rank == 3) { exp = "Ветераны"; } }
        if (id > 100) { if (rank == 1) { exp = "Слабые"; } if (rank == 2) { exp = "Средние"; } if (rank == 3) { exp = "Сильные"; } }
    }
}
