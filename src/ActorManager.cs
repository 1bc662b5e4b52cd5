/*
 * Holds the player's stats, gear values, inventory weights and counters. It loads them from a
 * binary file in the persistent data folder on Start and writes them back in Save, which then
 * triggers the position, quest, item, save-game and spawn-time saves of other managers. Each
 * physics tick it applies regeneration, hunger, stamina and radiation, sets movement speed through
 * ActorMove, clamps the stats and runs a one-time death sequence. It also plays player and
 * inventory sounds, applies consumables and artifact buffs, and opens and hides a trader window
 * whose stock depends on the scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ActorManager : MonoBehaviour
{
    /// <summary>
    /// Both are found by name in Start, and FixedUpdate uses actor on every tick, so the scene
    /// needs objects named "actor" and "Main Camera".
    /// </summary>
    private GameObject cam, actor;
    /// <summary>
    /// Start overwrites this, so any inspector value is replaced before Save can use it.
    /// </summary>
    public string filePath;

    [Header("Trader")]
    public GameObject traderPoint, trader;

    [Header("Outfit")]
    public float armor;
    public float radResist;
    public float comfort;

    [Header("Weapon")]
    public float damage;
    public float rpm;
    public float dispersion;
    /// <summary>
    /// Counts down by rpm each tick in FixedUpdate while positive. It is not part of the save file,
    /// so each scene starts from its inspector value.
    /// </summary>
    public float strikeDelay;

    [Header("Actor stats")]
    public float hp;
    public float rad;
    public float hungry;
    public float stamina;
    public float hpBuff;
    public float radBuff;
    public float staminaBuff;

    [Header("Inv weight")]
    public float allWeight;
    public float invWeight;
    public float invMaxWeight;
    public float stashOutfWeight;
    public float stashWpnWeight;
    public float stashDetecWeigth;
    public float stashArt1Weight;
    public float stashArt2Weight;
    public float stashArt3Weight;
    public float stashArt4Weight;

    [Header("Actor exp")]
    public int money;
    public int exp;
    public int curLvl;

    [Header("Achives")]
    public int actorFaction;
    public int humanCount;
    public int monsterCount;
    public int artsCount;
    public int moneyAch;
    public int detecAch;
    public int dutyBase;
    public int freeBase;

    [Header("Other")]
    public bool sprint, campTime;
    public string[] listLocName;
    public int enemyCount, idImgFight;
    public Text hpCamp, radCamp;

    [Header("Trader lists")]
    public List<GameObject> listItemsHolod;
    public List<GameObject> listItemsSidor, listItemsNapr, listItemsMityay, listItemsAshot, listItemsBarman, listItemsSahar, listItemsLesnik;
    public List<Sprite> listSpriteTrader;

    [Header("Audio")]
    public AudioClip[] listSoundInv;
    public AudioClip[] listSoundActor;
    public AudioSource sPlayerInv, sPlayerActor, sPlayerMove, sPlayerSprint;

    void Start()
    {
        actor = GameObject.Find("actor");
        cam = GameObject.Find("Main Camera");

        // PlayerPrefs.GetFloat returns 0 for a missing key, so these sources are muted until the
        // volumes have been stored.
        sPlayerInv.volume = PlayerPrefs.GetFloat("sPlayerInv");
        sPlayerActor.volume = PlayerPrefs.GetFloat("sPlayerNPC");

        PlayerPrefs.SetInt("id_lvl", SceneManager.GetActiveScene().buildIndex);

        filePath = Application.persistentDataPath + "/actor.save";
        // Without a save file every field keeps its inspector value, and the faction checks below
        // use the inspector faction.
        if (File.Exists(filePath))
        {
            using FileStream file = File.Open(filePath, FileMode.Open);
            // Reads must follow Save's write order exactly: 21 floats, then 12 ints, then
            // invWeight, which is 34 four-byte values or 136 bytes. A shorter file makes
            // ReadSingle or ReadInt32 throw EndOfStreamException, and the fields read before that
            // point keep their new values.
            BinaryReader br = new BinaryReader(file);
            armor = br.ReadSingle();
            radResist = br.ReadSingle();
            comfort = br.ReadSingle();

            damage = br.ReadSingle();
            rpm = br.ReadSingle();
            dispersion = br.ReadSingle();

            hp = br.ReadSingle();
            hpBuff = br.ReadSingle();
            rad = br.ReadSingle();
            radBuff = br.ReadSingle();
            hungry = br.ReadSingle();
            stamina = br.ReadSingle();
            staminaBuff = br.ReadSingle();

            invMaxWeight = br.ReadSingle();
            stashOutfWeight = br.ReadSingle();
            stashWpnWeight = br.ReadSingle();
            stashDetecWeigth = br.ReadSingle();
            stashArt1Weight = br.ReadSingle();
            stashArt2Weight = br.ReadSingle();
            stashArt3Weight = br.ReadSingle();
            stashArt4Weight = br.ReadSingle();

            exp = br.ReadInt32();
            money = br.ReadInt32();
            curLvl = br.ReadInt32();
            idImgFight = br.ReadInt32();

            actorFaction = br.ReadInt32();
            humanCount = br.ReadInt32();
            monsterCount = br.ReadInt32();
            artsCount = br.ReadInt32();
            moneyAch = br.ReadInt32();
            detecAch = br.ReadInt32();
            dutyBase = br.ReadInt32();
            freeBase = br.ReadInt32();

            invWeight = br.ReadSingle();

            file.Close();
        }
        // At load, faction 1 in scene "dolina" or faction 2 in scene "agroprom" destroys one named
        // trader object. Every other combination leaves both.
        if (actorFaction == 1)
        {
            if (SceneManager.GetActiveScene().name == ("dolina"))
            {
                Destroy(GameObject.Find("p.free_trader"));
            }
        }
        if (actorFaction == 2)
        {
            if (SceneManager.GetActiveScene().name == ("agroprom"))
            {
                Destroy(GameObject.Find("p.duty_trader"));
            }
        }
    }

    /// <summary>
    /// FileMode.Create creates the file or truncates it, so each save fully replaces the last one.
    /// filePath is set in Start, so Save has to run after it. Once the stats are flushed, five
    /// other managers save in a fixed order, each found by object name.
    /// </summary>
    public void Save()
    {
        FileStream file = File.Open(filePath, FileMode.Create);
        BinaryWriter bw = new BinaryWriter(file);

        // This write order is the file format. Adding, removing or reordering a field here needs
        // the same change to the reads in Start.
        bw.Write(armor);
        bw.Write(radResist);
        bw.Write(comfort);

        bw.Write(damage);
        bw.Write(rpm);
        bw.Write(dispersion);

        bw.Write(hp);
        bw.Write(hpBuff);
        bw.Write(rad);
        bw.Write(radBuff);
        bw.Write(hungry);
        bw.Write(stamina);
        bw.Write(staminaBuff);

        bw.Write(invMaxWeight);
        bw.Write(stashOutfWeight);
        bw.Write(stashWpnWeight);
        bw.Write(stashDetecWeigth);
        bw.Write(stashArt1Weight);
        bw.Write(stashArt2Weight);
        bw.Write(stashArt3Weight);
        bw.Write(stashArt4Weight);

        bw.Write(exp);
        bw.Write(money);
        bw.Write(curLvl);
        bw.Write(idImgFight);

        bw.Write(actorFaction);
        bw.Write(humanCount);
        bw.Write(monsterCount);
        bw.Write(artsCount);
        bw.Write(moneyAch);
        bw.Write(detecAch);
        bw.Write(dutyBase);
        bw.Write(freeBase);

        bw.Write(invWeight);

        bw.Flush();
        file.Close();

        GameObject.Find("actor").GetComponent<ActorMove>().SaveActor();
        GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().SaveQuest();
        GameObject.Find("ITEMS_MANAGER").GetComponent<ItemsManager>().SaveItems();
        GameObject.Find("SAVE_LOAD_MANAGER").GetComponent<SaveLoad>().SaveGame();
        GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().SaveTime();
    }

    /// <summary>
    /// All rates below are amounts per physics tick, not per second.
    /// </summary>
    void FixedUpdate()
    {
        // Death is detected as hp between -5000 and 0. Setting hp to -6000 moves it out of that
        // range, so the teardown runs once, and CloseAll still sees hp <= 0 and runs its death
        // branch. Example: hp drops to -0.3, this block runs and sets -6000, and on the next tick
        // the test fails.
        if (hp < 0 && hp > -5000)
        {
            hp = -6000;
            CloseAll();
            // Each window is looked up by its clone name and destroyed only when found.
            if (GameObject.Find("pda(Clone)"))
            {
                Destroy(GameObject.Find("pda(Clone)"));
            }
            if (GameObject.Find("inv(Clone)"))
            {
                Destroy(GameObject.Find("inv(Clone)"));
            }
            if (GameObject.Find("trader(Clone)"))
            {
                Destroy(GameObject.Find("trader(Clone)"));
            }
            if (GameObject.Find("point_window(Clone)"))
            {
                Destroy(GameObject.Find("point_window(Clone)"));
            }
            if (GameObject.Find("dialog_window(Clone)"))
            {
                Destroy(GameObject.Find("dialog_window(Clone)"));
            }
            // The log window comes from SpawnManager's prefab. Its text object is found by name
            // after instantiation, so the prefab must contain "txt_log".
            GameObject log = Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow);
            log.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").GetComponent<Text>().text = "Игра окончена.";
        }

        allWeight = invWeight + stashOutfWeight + stashWpnWeight + stashDetecWeigth + stashArt1Weight + stashArt2Weight + stashArt3Weight + stashArt4Weight;

        // With radBuff 0.3, rad rises 0.1 per tick, and with hpBuff 0.4, hp rises 0.1. Stamina
        // gains 0.04 plus twice staminaBuff. Hunger drops 0.001 per tick, so going from 100 to the
        // slow threshold of 10 takes 90,000 ticks.
        rad += radBuff / 3;
        hp += hpBuff / 4;
        stamina += 0.04f + (staminaBuff * 2);
        hungry -= 0.001f;

        if (sprint)
        {
            // The drain scales with 1 - comfort. With comfort 0.4 it costs 0.2 per tick, so with
            // no stamina buff the net change is 0.04 - 0.2 = -0.16. The sprint clip starts only
            // when its source is idle, so calling this every tick never stacks it.
            stamina -= (1 - comfort) / 3;
            actor.GetComponent<ActorMove>().ActorWalk(1);
            if (!sPlayerSprint.isPlaying)
            {
                sPlayerSprint.PlayOneShot(listSoundActor[12]);
            }
        }

        if (!sprint)
        {
            actor.GetComponent<ActorMove>().ActorWalk(0);
        }

        // This call comes after the sprint or walk call, so a hungry actor ends the tick at the
        // slow speed whether sprinting or not.
        if (hungry <= 10)
        {
            actor.GetComponent<ActorMove>().ActorWalk(2);
        }

        // Example: 0.5 with rpm 0.2 goes 0.3, 0.1, -0.1 and then stops changing, because only
        // positive values count down.
        if (strikeDelay > 0)
        {
            strikeDelay -= rpm;
        }

        // hp has no lower clamp, so a negative value reaches the death check on the next tick.
        // rad, hungry and stamina stay within 0 to 100, and running out of stamina also ends the
        // sprint.
        if (hp > 100) { hp = 100; }
        if (rad > 100) { rad = 100; }
        if (rad < 0) { rad = 0; }
        if (hungry < 0) { hungry = 0; }
        if (hungry > 100) { hungry = 100; }
        if (stamina < 0)
        {
            stamina = 0;
            sprint = false;
        }
        if (stamina > 100) { stamina = 100; }

        // Camp regeneration runs after the clamps, so rad can sit just below 0 until the next tick
        // clamps it. The int casts truncate toward zero, so the labels show 0 in that case.
        if (campTime)
        {
            hp += 0.01f;
            rad -= 0.01f;
            hpCamp.text = "" + (int)hp;
            radCamp.text = "" + (int)rad;
        }

        // At 35 or more, radiation drains rad/1000 hp per tick: rad 50 costs 0.05 and rad 100
        // costs 0.1.
        if (rad >= 35)
        {
            hp -= (rad * 0.001f);
        }
    }

    /// <summary>
    /// Destroys every object tagged "none", ends camp time and stops the fight music. The player
    /// and trader windows use this before opening, and the death sequence uses it too.
    /// </summary>
    public void CloseAll()
    {
        GameObject[] frames = GameObject.FindGameObjectsWithTag("none");
        foreach (GameObject frame in frames)
        {
            Destroy(frame);
        }
        campTime = false;
        GameObject.Find("SOUND_MANAGER").GetComponent<SoundManager>().aPlayerFight.Stop();
        // This runs on death only. It calls ShowInter on the camera's AdsCoZ component and plays
        // an actor clip from indices 0 to 2 (the integer Range maximum is exclusive). It then
        // moves the camera to the origin, turns following off and destroys the fight field.
        if (hp <= 0) {
            cam.GetComponent<AdsCoZ>().ShowInter();
            sPlayerActor.PlayOneShot(listSoundActor[UnityEngine.Random.Range(0, 3)]);
            GameObject.Find("Main Camera").transform.position = new Vector2(0, 0);
            GameObject.Find("Main Camera").GetComponent<CameraScroller>().Follow = false;
            Destroy(GameObject.Find("fight_field(Clone)"));
        }
    }

    public void ActorPain()
    {
        // Integer Random.Range excludes its maximum, so the pain clip comes from indices 4 to 9.
        int pain = UnityEngine.Random.Range(4, 10);
        sPlayerActor.PlayOneShot(listSoundActor[pain]);
    }

    /// <summary>
    /// ActorMove calls this every tick while the stick is pushed. The isPlaying check keeps the
    /// footstep clip from restarting or stacking.
    /// </summary>
    public void ActorMoveOn()
    {
        if (!sPlayerMove.isPlaying)
        {
            sPlayerMove.PlayOneShot(listSoundActor[11]);
        }
    }

    /// <summary>
    /// The same idle check keeps repeated calls from overlapping the Geiger clip.
    /// </summary>
    public void GeigerSound()
    {
        if (!sPlayerInv.isPlaying)
        {
            sPlayerInv.PlayOneShot(listSoundInv[0]);
        }
    }

    /// <summary>
    /// n indexes listSoundInv directly. InvOpen and UseItem differ only in name.
    /// </summary>
    public void InvOpen(int n)
    {
        sPlayerInv.PlayOneShot(listSoundInv[n]);
    }

    public void UseItem(int n)
    {
        sPlayerInv.PlayOneShot(listSoundInv[n]);
    }

    /// <summary>
    /// Clamps only at the 101 and -1 thresholds. hp 95 + 10 = 105 becomes 100, but 100.5 stays
    /// until FixedUpdate clamps it on the next tick, and rad behaves the same way near 0. hungry
    /// and stamina are left for FixedUpdate to clamp.
    /// </summary>
    public void UseEquip(int nHP, int nRad, int nHungry, int nStamina, int nSound)
    {
        sPlayerInv.PlayOneShot(listSoundInv[nSound]);
        hp += nHP;
        rad -= nRad;
        hungry += nHungry;
        stamina += nStamina;
        if (hp >= 101)
        {
            hp = 100;
        }
        if (rad <= -1)
        {
            rad = 0;
        }
    }

    /// <summary>
    /// Buffs add up: applying the same values twice doubles each buff, and negative arguments lower
    /// them. FixedUpdate applies radBuff, hpBuff and staminaBuff every tick, and invMaxWeight
    /// raises the overload limit ActorMove checks.
    /// </summary>
    public void UseArt(float nRadBuff, float nBuffHp, float nBuffStamina, float nBuffInv)
    {
        radBuff += nRadBuff;
        hpBuff += nBuffHp;
        staminaBuff += nBuffStamina;
        invMaxWeight += nBuffInv;
    }

    public void TraderMeet()
    {
        // Acts only when the actor is within 0.2 units of traderPoint. Otherwise the call does
        // nothing.
        if (Vector2.Distance(actor.transform.position, traderPoint.transform.position) < 0.2f)
        {
            CloseAll();
            Destroy(GameObject.Find("point_window(Clone)"));

            GameObject ITEMS = GameObject.Find("ITEMS_MANAGER");
            GameObject SPAWN = GameObject.Find("SPAWN_MANAGER");
            GameObject SOUND = GameObject.Find("SOUND_MANAGER");
            List<GameObject> listTrader = new List<GameObject>();
            // Opens the player inventory beside the trader if it is not already open.
            if (GameObject.Find("inv(Clone)") == null)
            {
                SPAWN.GetComponent<SpawnManager>().SpawnInv();
            }
            // At first the field holds the prefab named "trader". The first meeting swaps in the
            // instance, which is named "trader(Clone)", so later meetings take the else branch and
            // just show it again with its stock as it was left.
            if (trader.name == "trader")
            {
                GameObject tr = Instantiate(trader);
                trader = tr;
                tr.transform.SetParent(GameObject.Find("Canvas_ui").transform, false);

                GameObject window = GameObject.Find("trader_inventory");

                Image icoTrader = GameObject.Find("ico_trader").GetComponent<Image>();
                Text nameTrader = GameObject.Find("txt_name_trader").GetComponent<Text>();

                // The active scene name picks the name text, meet sound, icon and stock list. In
                // any other scene listTrader stays empty, no stock is created, and the name and
                // icon keep their prefab values.
                if (SceneManager.GetActiveScene().name == "marsh")
                {
                    nameTrader.text = "Холод";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(3);
                    icoTrader.sprite = listSpriteTrader[2];
                    listTrader = listItemsHolod;
                }
                if (SceneManager.GetActiveScene().name == "kordon")
                {
                    nameTrader.text = "Сидорович";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(8);
                    icoTrader.sprite = listSpriteTrader[7];
                    listTrader = listItemsSidor;
                }
                if (SceneManager.GetActiveScene().name == "svalka")
                {
                    nameTrader.text = "Дикий Напр";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(6);
                    icoTrader.sprite = listSpriteTrader[5];
                    listTrader = listItemsNapr;
                }
                if (SceneManager.GetActiveScene().name == "agroprom")
                {
                    nameTrader.text = "Митяй";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(5);
                    icoTrader.sprite = listSpriteTrader[4];
                    listTrader = listItemsMityay;
                }
                if (SceneManager.GetActiveScene().name == "dolina")
                {
                    nameTrader.text = "Ашот";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(1);
                    icoTrader.sprite = listSpriteTrader[1];
                    listTrader = listItemsAshot;
                }
                if (SceneManager.GetActiveScene().name == "bar")
                {
                    nameTrader.text = "Бармен";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(2);
                    icoTrader.sprite = listSpriteTrader[0];
                    listTrader = listItemsBarman;
                }
                if (SceneManager.GetActiveScene().name == "yantar")
                {
                    nameTrader.text = "Сахаров";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(7);
                    icoTrader.sprite = listSpriteTrader[6];
                    listTrader = listItemsSahar;
                }
                if (SceneManager.GetActiveScene().name == "forest")
                {
                    nameTrader.text = "Лесник";
                    SOUND.GetComponent<SoundManager>().CharacterMeet(4);
                    icoTrader.sprite = listSpriteTrader[3];
                    listTrader = listItemsLesnik;
                }

                // Integer Random.Range excludes its maximum, so equip gets 2 to 5, ammo gets 60 ×
                // 2..7 = 120 to 420, and detec, wpn, outf and art always get 1. Each stock item's
                // name then gets a leading underscore.
                for (int i = 0; i < listTrader.Count; i++)
                {
                    GameObject obj = Instantiate(listTrader[i]);
                    obj.transform.SetParent(window.transform, false);
                    if (obj.tag == ("equip"))
                    {
                        obj.GetComponent<ItemEquip>().count = UnityEngine.Random.Range(2, 6);
                    }
                    if (obj.tag == ("detec"))
                    {
                        obj.GetComponent<ItemEquip>().count = UnityEngine.Random.Range(1, 2);
                    }
                    if (obj.tag == ("ammo"))
                    {
                        obj.GetComponent<ItemEquip>().count = 60 * (UnityEngine.Random.Range(2, 8));
                    }
                    if (obj.tag == ("wpn"))
                    {
                        obj.GetComponent<ItemWpn>().count = UnityEngine.Random.Range(1, 2);
                    }
                    if (obj.tag == ("outf"))
                    {
                        obj.GetComponent<ItemOutf>().count = UnityEngine.Random.Range(1, 2);
                    }
                    if (obj.tag == ("art"))
                    {
                        obj.GetComponent<ItemArt>().count = UnityEngine.Random.Range(1, 2);
                    }
                    obj.name = "_" + obj.name;
                }
            }
            else
            {
                // Re-showing keeps the stock generated at the first meeting, so counts are not
                // rolled again.
                trader.SetActive(true);

                if (SceneManager.GetActiveScene().name == "marsh")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(3);
                }
                if (SceneManager.GetActiveScene().name == "kordon")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(8);
                }
                if (SceneManager.GetActiveScene().name == "svalka")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(6);
                }
                if (SceneManager.GetActiveScene().name == "agroprom")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(5);
                }
                if (SceneManager.GetActiveScene().name == "dolina")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(1);
                }
                if (SceneManager.GetActiveScene().name == "bar")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(2);
                }
                if (SceneManager.GetActiveScene().name == "yantar")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(7);
                }
                if (SceneManager.GetActiveScene().name == "forest")
                {
                    SOUND.GetComponent<SoundManager>().CharacterMeet(4);
                }
            }
            // On every successful meeting, TraderLeave is added as another listener on the
            // inventory close button.
            GameObject.Find("btn_inv_close").GetComponent<Button>().onClick.AddListener(TraderLeave);
        }
    }

    /// <summary>
    /// Plays the leave sound for the scene, using the same scene-to-index mapping as TraderMeet,
    /// then hides the trader instance kept in the trader field.
    /// </summary>
    public void TraderLeave()
    {
        GameObject SOUND = GameObject.Find("SOUND_MANAGER");
        if (SceneManager.GetActiveScene().name == "marsh")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(3);
        }
        if (SceneManager.GetActiveScene().name == "kordon")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(8);
        }
        if (SceneManager.GetActiveScene().name == "svalka")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(6);
        }
        if (SceneManager.GetActiveScene().name == "agroprom")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(5);
        }
        if (SceneManager.GetActiveScene().name == "dolina")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(1);
        }
        if (SceneManager.GetActiveScene().name == "bar")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(2);
        }
        if (SceneManager.GetActiveScene().name == "yantar")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(7);
        }
        if (SceneManager.GetActiveScene().name == "forest")
        {
            SOUND.GetComponent<SoundManager>().CharacterLeave(4);
        }
        trader.SetActive(false);
    }
}
