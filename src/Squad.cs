using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Map squad that either holds a capture point or roams between free points. It fights other squads
/// on contact and can start a battle with the player. Ids below 100 are human factions and ids
/// above 100 are mutants, so an id of exactly 100 gets no rank label.
/// </summary>
public class Squad : MonoBehaviour
{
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
    public float distance; //расстояние между рандом точкой.

    public bool onPoint;
    public Vector2 newPos; // рандом точки около этого отряда.
    public GameObject targetPoint; // к куда должен идти отряд.
    public GameObject controlPoint; // захваченая точка.

    public GameObject targetSquad; //цель для пули.
    public Sprite[] listFlag;

    public GameObject[] points; // список точек.
    void Start()
    {
        // Managers are looked up by scene object name, so they must exist under these exact names
        // before Start runs.
        AM = GameObject.Find ("ACTOR_MANAGER");
        QM = GameObject.Find ("QUEST_MANAGER");
        SM = GameObject.Find ("SPAWN_MANAGER");

        // The point list is fetched once, so capture points created later are never considered by
        // FindFreePoint.
        points = GameObject.FindGameObjectsWithTag ("point");
        // FindFreePoint only picks points closer than the current distance. If distance starts at
        // zero or below, or every point is already held by this faction, targetPoint stays null
        // and the code below and FixedUpdate will dereference null.
        if (targetPoint == null)
        {
            FindFreePoint (); //поиск свободных точек.
        }
        if (onPoint)
        { //движение мелких точек.
            // The wander target lies within ±0.35 on each axis of the point centre, so a squad on
            // a point drifts inside a 0.7 by 0.7 square.
            newPos = new Vector2 (targetPoint.transform.position.x + UnityEngine.Random.Range (-0.35f, 0.35f), targetPoint.transform.position.y + UnityEngine.Random.Range (-0.35f, 0.35f));
        }

        // Runs after LoadData has had a chance to set id and rank, so the name, flag and relation
        // follow the loaded values.
        SetSquadData ();
    }
    void FixedUpdate()
    {
        // While travelling, a squad only claims the point once it is within 0.01 of its centre.
        if (!onPoint)
        { //если не на точке: движение на точку до того как придет туда.
            transform.position = Vector2.MoveTowards (transform.position, targetPoint.transform.position, Time.deltaTime * speed);
            if (Vector2.Distance (transform.position, targetPoint.transform.position) < 0.01f)
            {
                // The point is matched by faction name, not by squad, so a second squad of the
                // same faction will not stack on a point its faction already holds.
                if (targetPoint.GetComponent<PointData>().whoControl != nameSquad)
                {
                    targetPoint.GetComponent<PointData>().whoControl = nameSquad;
                    newPos = targetPoint.transform.position;
                    onPoint = true;
                    controlPoint = targetPoint;
                }
                else
                {
                    // The search radius is reset to 100 before searching again. Otherwise the
                    // shrinking distance from the previous search would block every point farther
                    // than the one just rejected.
                    distance = 100;
                    FindFreePoint ();//ищем новую точку для мува.
                }
            }
        }
        else
        { // если на точке мелкие перемещения по точке.
            // The 0.2 arrival threshold is far wider than the 0.01 used for travel, so wandering
            // picks a new target before fully stopping and keeps moving.
            if (Vector2.Distance (transform.position, newPos) < 0.2f)//если подошел к рандом точке, ищем новую точку.
            {
                newPos = new Vector2 (targetPoint.transform.position.x + UnityEngine.Random.Range (-0.35f, 0.35f), targetPoint.transform.position.y + UnityEngine.Random.Range (-0.35f, 0.35f));
            }

            transform.position = Vector2.MoveTowards (transform.position, newPos, Time.deltaTime * speed); //перемещение по точкам.
        }
    }
    /// <summary>
    /// Restores a squad from a save. The target point is looked up by its object name, so renaming
    /// points breaks loading. Name, flag and relation are not stored; SetSquadData rebuilds them
    /// from id in Start.
    /// </summary>
    public void LoadData(Save.EnemySaveData save)
    {
        id = save.enemyId;
        count = save.enemyCount;
        rank = save.enemyRank;

        transform.position = new Vector2 (save.enemyVec2.posX, save.enemyVec2.posY);

        targetPoint = GameObject.Find (save.targetPoint);
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.GetComponent<Squad>() != null)
        { // либо отступить либо сражаться.
            // A quest squad wipes out any ordinary squad that touches it. Quest squads themselves
            // are excluded from squad fights below.
            if (obj.tag == "quest")
            {
                Destroy (this.gameObject);
            }
            // A squad beaten earlier in this same contact is disabled and takes no part: the
            // engine still calls its handler, and it would otherwise beat the winner back.
            if ((tag != "quest") && (obj.tag != "quest") && (obj.GetComponent<Squad>().nameSquad != nameSquad) && enabled)
            {
                // Only ids 1 to 9 fire bullets at other squads. Higher human ids and mutants fight
                // without the visual.
                if (id < 10)
                {
                    targetSquad = obj.gameObject;
                    StartCoroutine(BulletInstance());
                }
                if (obj.GetComponent<Squad>().rank == rank)
                {
                    // With equal rank the larger or equal squad survives and loses the other's
                    // head count. For example 8 versus 5 leaves 3, and 5 versus 5 leaves 0 with
                    // the survivor still alive.
                    if (obj.GetComponent<Squad>().count <= count)
                    {
                        count -= obj.GetComponent<Squad>().count;
                        // The loser's Squad is disabled at once, so it neither fights back nor
                        // walks on to take a point, and its collider is removed. Its object
                        // lingers for 1.7 s while the bullets play.
                        obj.GetComponent<Squad>().enabled = false;
                        Destroy (obj);
                        Destroy (obj.gameObject, 1.7f);
                    }
                }
                // A higher rank takes losses divided by its rank, with integer division. For
                // example rank 3 against 7 loses 2, and against 2 loses nothing. Nothing happens
                // here when the other squad outranks this one; its own trigger handles that.
                if (obj.GetComponent<Squad>().rank < rank)
                {
                    // The loser's collider is removed right away so it cannot trigger more fights
                    // during the 1.7 s before it is destroyed.
                    Destroy (obj.GetComponent<CircleCollider2D>());
                    count -= obj.GetComponent<Squad>().count / rank;
                    obj.GetComponent<Squad>().enabled = false;
                    Destroy (obj);
                    Destroy (obj.gameObject, 1.7f);
                    if (count <= 0)
                    {
                        Destroy (gameObject, 1.7f);
                    }
                }
            }
        }// *** бой между отрядами ***

        // Only a living hostile squad can start a player battle, and canFight makes it a single
        // battle at a time until SpawnManager re-enables it.
        if (obj.name == "actor" && SM.GetComponent<SpawnManager>().canFight && count > 0 && relation == "Враги")
        {
            targetSquad = obj.gameObject; // если отряд враг, данный сражается с игроком.
            if (id < 100)
            {
                SM.GetComponent<SpawnManager>().idHuman = id;
                StartCoroutine(BulletInstance());
            }
            if (id > 100)
            {
                // Mutant ids are passed to the spawn manager shifted down by 100, so 101 becomes
                // 1.
                SM.GetComponent<SpawnManager>().idMonster = id - 100;
                onPoint = false;
                // Mutants abandon their point and chase the player at triple speed. Targeting the
                // actor as targetPoint reuses the travel branch of FixedUpdate.
                targetPoint = obj.gameObject;
                speed = speed * 3;
            }
            StartCoroutine(Fight());

        } // *** сражение с игроком ***
    }
    /// <summary>
    /// Starts the player battle: shows the detection cue, waits 1.5 s, settles quest progress, then
    /// removes this squad, awards experience and hands the remaining count to the battle spawn.
    /// </summary>
    IEnumerator Fight()
    {
        if (GameObject.Find ("point_window(Clone)"))
        {
            Destroy (GameObject.Find ("point_window(Clone)"));
        }
        SM.GetComponent<SpawnManager>().canFight = false;
        SM.GetComponent<SpawnManager>().EnemyDetecVoice();
        SM.GetComponent<SpawnManager>().enemyRank = rank;
        yield return new WaitForSeconds (1.5f);

        // This assumes the squad always has a parent; a root-level squad throws here.
        if (transform.parent.GetComponent<QuestInfo>() != null)
        { // если был квест.
            if (transform.parent.GetComponent<QuestInfo>().idDialog == "")
            {
                transform.parent.gameObject.SetActive (false);
                QM.GetComponent<Quests>().mainQuest++; // переключение квеста без диалога после боя.
            }
            else
            {
                QM.GetComponent<Quests>().character = transform.parent.GetComponent<QuestInfo>().character;
                QM.GetComponent<Quests>().reward = transform.parent.GetComponent<QuestInfo>().reward;
                QM.GetComponent<Quests>().idQuest = transform.parent.GetComponent<QuestInfo>().idQuest;
                QM.GetComponent<Quests>().idDialog = transform.parent.GetComponent<QuestInfo>().idDialog;
                // Destroying the quest parent also destroys this squad, which is its child. The
                // code after this still runs in the current frame, because Destroy is deferred.
                Destroy (transform.parent.gameObject);
            }
        }
        // Beating faction 3 or 4 while it holds its home point marks that base as free on the
        // actor; beating the holder of one of the five bases opens that flag for the ЧАЭС exit.
        // A roaming squad holds no point, so it takes no base.
        if (id == 3 && controlPoint != null && controlPoint == GameObject.Find ("p.nii")) { AM.GetComponent<ActorManager> ().dutyBase = 1; } //если побежден отряд долга то его точка становится свободной и доступной для тех. манипуляций.
        if (id == 4 && controlPoint != null && controlPoint == GameObject.Find ("p.fabrika")) { AM.GetComponent<ActorManager> ().freeBase = 1; } //если побежден отряд свободы то его точка становится свободной и доступной для тех. манипуляций.
        if (SceneManager.GetActiveScene ().name == "military" && controlPoint != null && controlPoint == GameObject.Find ("p.army_base")) { PlayerPrefs.SetInt ("Army_base_a_as", 1); }
        if (SceneManager.GetActiveScene ().name == "svalka" && controlPoint != null && controlPoint == GameObject.Find ("p.depo")) { PlayerPrefs.SetInt ("Depo_a_s", 1); }
        if (SceneManager.GetActiveScene ().name == "bar" && controlPoint != null && controlPoint == GameObject.Find ("p.helicopter")) { PlayerPrefs.SetInt ("Helicopter_a_b", 1); }
        if (SceneManager.GetActiveScene ().name == "yantar" && controlPoint != null && controlPoint == GameObject.Find ("p.zavod")) { PlayerPrefs.SetInt ("Zavod_a_y", 1); }
        if (SceneManager.GetActiveScene ().name == "radar" && controlPoint != null && controlPoint == GameObject.Find ("p.anteni")) { PlayerPrefs.SetInt ("Anteni_a", 1); }
        Destroy (gameObject);
        // Experience is 100 to 149 per rank, since the upper bound of the integer Random.Range is
        // excluded. For example rank 3 gives 300 to 447.
        AM.GetComponent<ActorManager>().exp += UnityEngine.Random.Range (100, 150) * rank; //награда игрока за бой.
        SM.GetComponent<SpawnManager>().countEnemy = count;
        SM.GetComponent<SpawnManager>().SpawnFight();
    }
    IEnumerator BulletInstance()
    { // спавн пули из нового отряда.
        for (int i = 0; i < 7; i++)
        {
            GameObject bullet = Instantiate (SM.GetComponent<SpawnManager>().squadBullet);
            bullet.GetComponent<BulletSquad>().targetSquad = targetSquad;
            // The false argument keeps the local transform on parenting. The world position is
            // then set to this squad's position on the next line.
            bullet.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
            bullet.transform.position = transform.position;
            yield return new WaitForSeconds (0.2f);
        }
    }
    /// <summary>
    /// Nearest-point search that only accepts points closer than the current distance. The caller
    /// must set distance as the search radius, and it ends as the distance to the chosen point.
    /// </summary>
    public void FindFreePoint()
    { //поиск новой точки.
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i].GetComponent<PointData>().whoControl != nameSquad && Vector2.Distance (transform.position, points[i].transform.position) < distance)
            {
                distance = Vector2.Distance (transform.position, points[i].transform.position);
                targetPoint = points[i];
            }
        }
    }
    public void ShowSquadInfo()
    { //информация по отряду при нажатии на него.
        // The window is instantiated first so its text and image children exist for the name
        // lookups that follow.
        Instantiate (SM.GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().squadWindow.SetActive (true);
        GameObject.Find ("img_flag").GetComponent<Image>().sprite = listFlag[idFlag];
        GameObject.Find ("txt_squad_title").GetComponent<Text>().text = nameSquad;
        GameObject.Find ("txt_squad_log").GetComponent<Text>().text = "Количество: <color=#C3AF41>" + count + "</color>\nРанг: <color=#C3AF41>" + exp + "</color>\nОтношение: <color=#C3AF41>" + relation + "</color>";
    }
    /// <summary>
    /// Fills display data from id and, for factions 3 and 4, from the actor's faction. Ids 9 to 11
    /// set neither colour nor relation, so they keep the inspector values and are never treated as
    /// hostile unless relation is set there.
    /// </summary>
    public void SetSquadData()
    {
        //squad.id -
        //1-Военные, 2-Бандиты, 3-Долг, 4-Свобода, 5-Наемники, 6-Монолит, 7-Ренегаты, 8-Зомби.
        if (id == 1) { nameSquad = "Военные"; idFlag = 0;
            // Color takes 0 to 1 components, so 255 is clamped by the UI and reads as pure red.
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 2) { nameSquad = "Бандиты"; idFlag = 1;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 3) { nameSquad = "Долг"; idFlag = 2; if (AM.GetComponent<ActorManager>().actorFaction == 1)
            { GetComponent<Image>().color = new Color(0, 255, 0); relation = "Друзья"; } if (AM.GetComponent<ActorManager>().actorFaction == 2)
            { GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; } }

        // Faction 4 only turns friendly when it is not already marked hostile, so a relation of
        // enemies set before this call survives. Faction 3 has no such guard.
        if (id == 4) { nameSquad = "Свобода"; idFlag = 3; if (AM.GetComponent<ActorManager>().actorFaction == 2 && relation != "Враги")
            { GetComponent<Image>().color = new Color(0, 255, 0); relation = "Друзья"; }
            if (AM.GetComponent<ActorManager>().actorFaction == 1)
            { GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; } }

        if (id == 5) { nameSquad = "Наемники"; idFlag = 4;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 6) { nameSquad = "Монолит"; idFlag = 5;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 7) { nameSquad = "Ренегаты"; idFlag = 6;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 8) { nameSquad = "Зомбированные"; idFlag = 7;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 9) { nameSquad = "Чистое небо"; idFlag = 8; }

        if (id == 10) { nameSquad = "Ученые"; idFlag = 9; }

        if (id == 11) { nameSquad = "Сталкеры"; idFlag = 10; }

        if (id == 101) { nameSquad = "Кровососы"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 102) { nameSquad = "Кабаны"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 103) { nameSquad = "Слепые псы"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 104) { nameSquad = "Контролеры"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 105) { nameSquad = "Псевдособаки"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 106) { nameSquad = "Псевдогиганты"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 107) { nameSquad = "Плоти"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 108) { nameSquad = "Снорки"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 109) { nameSquad = "Тушканы"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id == 110) { nameSquad = "Стронглавы"; idFlag = 11;
            GetComponent<Image>().color = new Color(255, 0, 0); relation = "Враги"; }

        if (id < 100) { if (rank == 1) { exp = "Новички"; } if (rank == 2) { exp = "Опытные"; } if (rank == 3) { exp = "Ветераны"; } }
        if (id > 100) { if (rank == 1) { exp = "Слабые"; } if (rank == 2) { exp = "Средние"; } if (rank == 3) { exp = "Сильные"; } }
    }
    /// <summary>
    /// Frees the captured point so other squads can take it. The point is freed however the squad
    /// dies, including battle, quest removal and scene unload.
    /// </summary>
    void OnDestroy()
    {
        if (controlPoint != null) { controlPoint.GetComponent<PointData>().whoControl = ""; }
    }
}
