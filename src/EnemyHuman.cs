/*
 * Drives a human enemy in a fight: it takes a place on the field, picks a look and weapon sound,
 * and scales its stats by rank. Each fixed step it turns to the fighter, wanders between random
 * points, sidesteps near cover and fires bursts on a timer. The fighter's bullets call HitActor,
 * which cuts hp, jolts the enemy and checks for death. EnemyDeath updates kill counts, offers the
 * exit button once no enemies remain and leaves loot chosen by rank.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class EnemyHuman : MonoBehaviour
{
    Vector2 newPos;

    GameObject fightField;
    GameObject AM;
    GameObject QM;
    GameObject SM;
    GameObject SOM;
    GameObject actor;
    public GameObject cover;

    int nSound;
    int strafeMin;
    int strafeMax;

    float shootDelayCount;

    float factorDamage;

    [Header("Human textures")]
    public Sprite texture1;
    public Sprite texture2;

    [Header("Human stats")]
    public int rank;
    public float hp;
    public float armor;
    public float damage;
    public float speed;
    public float dispersion;
    public float shootDelay;

    [Header("Human fight borders")]
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    [Header("Human objects")]
    public GameObject hpSlider;
    public GameObject prefBullet;
    public Transform bullPoint;
    public GameObject aim;

    [Header("Human sound")]
    public AudioSource sPlayerWpn;
    public AudioClip[] listWpnSound;

    [Header("Loot")]
    public List<GameObject> listLoot1;
    public List<GameObject> listLoot2;
    public List<GameObject> listLoot3;

    void Start()
    {
        AM = GameObject.Find("ACTOR_MANAGER");
        QM = GameObject.Find("QUEST_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        SOM = GameObject.Find("SOUND_MANAGER");
        fightField = GameObject.Find("fight_field(Clone)");
        actor = GameObject.Find("actor_fight");
        cover = GameObject.FindGameObjectWithTag("cover");

        transform.SetParent(fightField.transform, false);
        transform.SetSiblingIndex(2);
        transform.localPosition = new Vector2(Random.Range(0, 300),Random.Range(-130,160));

        factorDamage = PlayerPrefs.GetFloat("factorDamage");

        strafeMin = PlayerPrefs.GetInt("strafe_min");
        strafeMax = PlayerPrefs.GetInt("strafe_max");

        // Integer Random.Range gives 0 to 8, so texture1 is picked 5 times in 9 and texture2 4
        // times in 9.
        int rTexture = Random.Range(0, 9);

        if (rTexture <= 4)
        {
            GetComponent<Image>().sprite = texture1;
        }

        if (rTexture >= 5)
        {
            GetComponent<Image>().sprite = texture2;
        }

        newPos = new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY));

        shootDelayCount = Random.Range(0, shootDelay);

        // Rolls 1 to 11 and folds each roll onto a sound index 0 to 5 through the checks below,
        // e.g. 8 becomes 1; listWpnSound needs at least six clips.
        nSound = Random.Range(1, 12);

        if(nSound == 1 || nSound == 7)
        {
            nSound = 0;
        }
        if (nSound == 2 || nSound == 8)
        {
            nSound = 1;
        }
        if (nSound == 3 || nSound == 9)
        {
            nSound = 2;
        }
        if (nSound == 4 || nSound == 10)
        {
            nSound = 3;
        }
        if (nSound == 5 || nSound == 11)
        {
            nSound = 4;
        }
        if (nSound == 6 || nSound == 12)
        {
            nSound = 5;
        }

        sPlayerWpn.volume = PlayerPrefs.GetFloat("sPlayerWpn") * 0.6f;

        float damageF = 1;
        float armorF = 1;
        // Any rank other than 2 or 3 keeps base stats; rank 3 with base damage 10 and armor 2 ends
        // at 30 damage and 4.4 armor.
        if(rank == 2)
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

        // Each rank point also narrows spread and shortens the fire timer by one; the first delay
        // was drawn from the unreduced shootDelay.
        dispersion -= rank;
        shootDelay -= rank;
    }
    void FixedUpdate()
    {
        Vector2 direction = actor.transform.position - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // The sprite faces along its up axis, so 90 degrees come off the atan2 angle to point it
        // at the fighter.
        transform.rotation = Quaternion.Euler(0, 0, angle - 90);

        // Near cover it also slides along its own right axis, sideways to the fighter, on top of
        // the wandering step.
        if(Vector2.Distance (transform.position, cover.transform.position) < 0.6f)
        {
            transform.localPosition += transform.right * Time.deltaTime * speed;
        }

        if (Vector2.Distance(transform.localPosition, newPos) < 1)
        {
            newPos = new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY));
        }
        transform.localPosition = Vector2.MoveTowards(transform.localPosition, newPos, Time.deltaTime * speed);

        // The timer falls 0.01 per fixed step, not by elapsed time; after a burst it restarts
        // between 1 and shootDelay.
        shootDelayCount -= 0.01f;
        if (shootDelayCount <= 0)
        {
            StartCoroutine(Shooting());
            shootDelayCount = Random.Range(1, shootDelay);
        }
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

    IEnumerator Shooting()
    {
        if (Random.Range(0, 9) == 3)
        {
            SM.GetComponent<SpawnManager>().EnemyAttackVoice();
        }
        // The bound is redrawn each pass from 3 to 5, so three shots always fire, a fourth follows
        // with chance 2 in 3 and a fifth after it with chance 1 in 3, 0.1 s apart.
        for (int i = 0; i < Random.Range(3,6); i++)
        {
            sPlayerWpn.PlayOneShot(listWpnSound[nSound]);
            SpawnBullet();
            SpawnMuzzle();
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void SpawnBullet()
    {
        GameObject templateBullet;
        templateBullet = Instantiate(prefBullet);
        templateBullet.GetComponent<BulletEnemy>().damage = damage * factorDamage;
        templateBullet.GetComponent<BulletEnemy>().dispersion = dispersion;
        // Parenting with false keeps the prefab's local position and rotation relative to
        // bullPoint, so the shot starts at the muzzle facing its way.
        templateBullet.transform.SetParent(bullPoint, false);
    }

    public void SpawnMuzzle()
    {
        // Rolls 1 to 8: 1–3 pick flash 0, 4–6 flash 1, 7–8 flash 2; each flash lives 0.05 s.
        int rMuzzle = Random.Range(1, 9);

        if (rMuzzle >= 1 && rMuzzle <= 3)
        {
            rMuzzle = 0;
        }
        if (rMuzzle >= 4 && rMuzzle <= 6)
        {
            rMuzzle = 1;
        }
        if (rMuzzle >= 7 && rMuzzle <= 9)
        {
            rMuzzle = 2;
        }

        GameObject templateMuzzle = Instantiate(SM.GetComponent<SpawnManager>().listMuzzle[rMuzzle]);
        templateMuzzle.transform.SetParent(bullPoint, false);
        templateMuzzle.transform.position = bullPoint.transform.position;
        templateMuzzle.transform.rotation = bullPoint.transform.rotation;
        Destroy(templateMuzzle, 0.05f);
    }

    public void SpawnBlood()
    {
        int bRand = Random.Range(0, 12);

        // Rolls 0 to 11, so blood appears on 3 hits in 12, the roll itself picking listBlood entry
        // 0, 1 or 2; sibling index 0 draws it beneath the field's other children.
        if (bRand >= 0 && bRand <= 2)
        {
            GameObject blood = Instantiate(SM.GetComponent<SpawnManager>().listBlood[bRand]);
            blood.transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
            blood.transform.position = transform.position;
            blood.transform.SetSiblingIndex(0);
        }
    }

    public void HitActor()
    {
        // Armor divides the fighter's damage: 30 on armor 1.5 removes 20 hp, and the bar shows hp
        // over 100, so 60 hp fills it 60%.
        hp -= AM.GetComponent<ActorManager>().damage / armor;

        // The hit jolts the enemy by an integer step per axis from strafe_min up to but not
        // including strafe_max.
        transform.localPosition = new Vector2(transform.localPosition.x + Random.Range(strafeMin,strafeMax), transform.localPosition.y + Random.Range(strafeMin, strafeMax));

        hpSlider.GetComponent<Image>().fillAmount = hp / 100;

        SpawnBlood();

        EnemyDeath();

        int rVoice = Random.Range(0, 4);

        if (rVoice == 3)
        {
            SM.GetComponent<SpawnManager>().EnemyGetHitVoice();
        }
    }

    public void EnemyDeath()
    {
        // The object goes only at the end of the frame, so a second bullet in the same frame
        // still hits; the script is disabled at the first death so that it dies once.
        if (hp <= 0 && enabled)
        {
            enabled = false;
            SM.GetComponent<SpawnManager>().EnemyDeathVoice();

            AM.GetComponent<ActorManager>().humanCount++;
            SM.GetComponent<SpawnManager>().countEnemy--;
            // The exit button appears only when this death brings countEnemy to exactly 0, and its
            // click runs the spawn manager's EndFight.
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

            // A rank outside 1 to 3 assigns no list, so the loot keeps whatever its prefab holds.
            if (rank == 1)
            {
                templateLoot.GetComponent<Loot>().listLoot = listLoot1;
            }
            if (rank == 2)
            {
                templateLoot.GetComponent<Loot>().listLoot = listLoot2;
            }
            if (rank == 3)
            {
                templateLoot.GetComponent<Loot>().listLoot = listLoot3;
            }

            Destroy(gameObject);
        }
    }
}
