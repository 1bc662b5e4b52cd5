/*
 * Drives a melee monster in a fight. After taking a random place on the field and scaling damage
 * and armor by rank, it chases the fighter each fixed step and, within half a unit, strikes on a
 * countdown, always turning to face the fighter. The fighter's bullets call HitActor, which cuts
 * hp, jolts the monster and checks for death. EnemyDeath updates the kill and enemy counts, may
 * offer the exit button and leaves loot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class EnemyMonster : MonoBehaviour
{
    Vector2 newPos;

    GameObject fightField;
    GameObject AM;
    GameObject QM;
    GameObject SM;
    GameObject SOM;
    GameObject actor;
    GameObject cover;

    int nSound;
    int strafeMin;
    int strafeMax;

    float strikeDelayCount;

    float factorDamage;

    [Header("Monster stats")]
    public int rank;
    public float hp;
    public float armor;
    public float damage;
    public float speed;
    public float strikeDelay;

    [Header("Monster fight borders")]
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    [Header("Monster objects")]
    public GameObject hpSlider;
    public GameObject aim;
   

    [Header("Loot")]
    public List<GameObject> listLoot;

    void Start()
    {
        QM = GameObject.Find("QUEST_MANAGER");
        AM = GameObject.Find("ACTOR_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        SOM = GameObject.Find("SOUND_MANAGER");
        fightField = GameObject.Find("fight_field(Clone)");
        actor = GameObject.Find("actor_fight");
        cover = GameObject.FindGameObjectWithTag("cover");

        transform.SetParent(fightField.transform, false);
        transform.SetSiblingIndex(2);
        transform.localPosition = new Vector2(Random.Range(0, 200), Random.Range(-130, 160));

        factorDamage = PlayerPrefs.GetFloat("factorDamage");

        strafeMin = PlayerPrefs.GetInt("strafe_min");
        strafeMax = PlayerPrefs.GetInt("strafe_max");

        newPos = new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY));

        // Any start value below strikeDelay is used up after one fixed step, so the first strike
        // lands as soon as the monster reaches the fighter.
        strikeDelayCount = Random.Range(0, strikeDelay);

        float damageF = 1;
        float armorF = 1;
        if (rank == 2)
        {
            damageF = 2;
            armorF = 1.5f;
        }
        if (rank == 3)
        {
            damageF = 3;
            armorF = 2.2f;
        }

        damage *= damageF;
        armor *= armorF;
    }
    void FixedUpdate()
    {
        // The countdown falls by strikeDelay per fixed step and restarts at 1 after a strike, so
        // strikeDelay 0.05 spaces strikes 20 steps apart; a larger strikeDelay strikes more often.
        strikeDelayCount -= strikeDelay;

        if (Vector2.Distance(transform.position, actor.transform.position) < 0.5)
        {
            if(strikeDelayCount <= 0)
            {
                strikeDelayCount = 1;
                HitMonster();
            }
        }
        else
        {
            // Out of striking range it closes in by speed times the frame time, aiming at the
            // fighter's local position.
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, actor.transform.localPosition, Time.deltaTime * speed);
        }
        Vector2 direction = actor.transform.position - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle - 90);
    }
    public void ActorShooting(bool shooting)
    {
        actor.GetComponent<ActorFight>().shooting = shooting;
        actor.GetComponent<ActorFight>().target = gameObject;

        if (shooting == true)
        {
            aim.SetActive(true);
        }
        else
        {
            aim.SetActive(false);
        }
    }

    public void HitActor()
    {
        hp -= AM.GetComponent<ActorManager>().damage / armor;

        transform.localPosition = new Vector2(transform.localPosition.x + Random.Range(strafeMin, strafeMax), transform.localPosition.y + Random.Range(strafeMin, strafeMax));

        // The bar shows hp over 100: hp 40 fills it 40%, and at or below 0 it stays empty.
        hpSlider.GetComponent<Image>().fillAmount = hp / 100;

        SpawnBlood();

        EnemyDeath();
    }
    public void HitMonster()
    {
        // Damage is scaled by the saved factor, then divided by the actor's armor: 10 × 1.5 / 3
        // takes 5 hp; the monster then jumps by -10 to 9 per axis.
        AM.GetComponent<ActorManager>().hp -= (damage * factorDamage) / AM.GetComponent<ActorManager>().armor;
        transform.localPosition = new Vector2(transform.localPosition.x + Random.Range(-10, 10), transform.localPosition.y + Random.Range(-10, 10));

        SM.GetComponent<SpawnManager>().EnemyAttackVoice();

        SpawnBlood();
    }

    public void SpawnBlood()
    {
        // Rolls 0 to 9 and spawns blood only on 1 or 2, which also index listBlood, so blood shows
        // on 1 hit in 5 and listBlood needs at least three entries.
        int bRand = Random.Range(0, 10);

        if (bRand >= 1 && bRand <= 2)
        {
            GameObject blood = Instantiate(SM.GetComponent<SpawnManager>().listBlood[bRand]);
            blood.transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
            blood.transform.position = transform.position;
            blood.transform.SetSiblingIndex(0);
        }
    }

    public void EnemyDeath()
    {
        if (hp <= 0 && enabled)
        {
            // The kill is counted and countEnemy is decremented only once: the object goes only at
            // the end of the frame, so the script is disabled here against a second bullet.
            enabled = false;
            AM.GetComponent<ActorManager>().monsterCount++;
            SM.GetComponent<SpawnManager>().countEnemy--;
            SM.GetComponent<SpawnManager>().EnemyDeathVoice();

            // The exit button appears when this death leaves countEnemy at exactly 0; its click
            // runs the spawn manager's EndFight.
            if (SM.GetComponent<SpawnManager>().countEnemy == 0)
            {
                GameObject templateBtnExit = Instantiate(SM.GetComponent<SpawnManager>().btnFightExit);
                templateBtnExit.transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
                templateBtnExit.GetComponent<Button>().onClick.AddListener(SM.GetComponent<SpawnManager>().EndFight);
            }

            actor.GetComponent<ActorFight>().shooting = false;
            GameObject templateLoot;
            templateLoot = Instantiate(SM.GetComponent<SpawnManager>().loot);
            templateLoot.transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
            templateLoot.transform.position = transform.position;
            // Every rank of monster drops from the same listLoot.
            templateLoot.GetComponent<Loot>().listLoot = listLoot;

            Destroy(gameObject);
        }
    }
}
