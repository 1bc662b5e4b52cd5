/*
 * Runs a collectible artefact on the fight field. It wanders between random points inside a box. A
 * detector fill charges while the fighter stays near it and drains otherwise, and coming too close
 * makes it jump away. At full fill it credits the actor and item managers, puts the spawn manager
 * on cooldown and removes itself; the managers and the fighter are looked up by name once in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Artefact : MonoBehaviour
{
    Vector2 newPos;

    GameObject AM;
    GameObject SM;
    GameObject IM;
    GameObject actor;

    [Header("Fill")]
    public GameObject artFill;

    [Header("Art stats")]
    public int id;
    public float speed;
    public int minStrafe;
    public int maxStrafe;
    public float radDamage;
    public float factorRadDamage;

    [Header("Detector")]
    public float speedFill;
    public float distFill;
    public float distBreak;

    [Header("Art border")]
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    void Start()
    {
        // Passing false keeps local values, so the random localPosition below is in the fight
        // field's own space, the space minX..maxY describe.
        transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
        AM = GameObject.Find("ACTOR_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");
        actor = GameObject.Find("actor_fight");

        factorRadDamage = PlayerPrefs.GetFloat("factorRadDamage");

        minStrafe = PlayerPrefs.GetInt("art_strafe_min");
        maxStrafe = PlayerPrefs.GetInt("art_strafe_max");

        transform.localPosition = new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY));

        // id indexes both the item manager's sprite list and its count list, so it must be valid
        // in both.
        GetComponent<Image>().sprite = IM.GetComponent<ItemsManager>().listArtSprite[id];

        if (id == 2)
        {
            Destroy(gameObject);
        }

        newPos = new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY));

        GameObject.Find("Main Camera").GetComponent<CameraScroller>().Speedfollow = PlayerPrefs.GetFloat("Cam2_sens");
    }

    void FixedUpdate()
    {
        if (Vector2.Distance(transform.localPosition, newPos) < 1)
        {
            newPos = new Vector2(Random.Range(minX, maxX), Random.Range(minY, maxY));
        }

        transform.localPosition = Vector2.MoveTowards(transform.localPosition, newPos, Time.deltaTime * speed);

        // Image.fillAmount stays within 0 to 1, so the fill stops at full and the drain at empty;
        // with speedFill 0.02 the fighter must stay in range 50 fixed steps to collect.
        if (Vector2.Distance(actor.transform.position, transform.position) <= distFill)
        {
            artFill.GetComponent<Image>().fillAmount += speedFill;
            artFill.GetComponent<Image>().color = new Color(0, 255, 0);
        }
        else
        {
            artFill.GetComponent<Image>().fillAmount -= 0.001f;
            artFill.GetComponent<Image>().color = new Color(255, 255, 255);
        }

        if (Vector2.Distance(actor.transform.position, transform.position) < distBreak)
        {
            ArtStrafe();
        }

        // Collection happens only once: the object is destroyed at the end of the frame, and the
        // script is disabled at once so that the frame's further fixed steps skip it.
        if (artFill.GetComponent<Image>().fillAmount >= 1f)
        {
            enabled = false;
            AM.GetComponent<ActorManager>().CloseAll();
            AM.GetComponent<ActorManager>().artsCount++;
            IM.GetComponent<ItemsManager>().listArtCount[id] += 1;
            SM.GetComponent<SpawnManager>().canFindArt = false;
            // The cooldown coroutine runs on the spawn manager, not here, so it keeps going after
            // this object is destroyed below.
            SM.GetComponent<SpawnManager>().StartCoroutine(SM.GetComponent<SpawnManager>().CoolDownArt());

            Destroy(gameObject);
        }
    }

    public void ArtStrafe()
    {
        // Integer Random.Range excludes the max, so with minStrafe -20 and maxStrafe 20 each axis
        // shifts by -20 to 19; the checks below pin the result back onto the border box.
        transform.localPosition = new Vector2(transform.localPosition.x + Random.Range(minStrafe, maxStrafe), transform.localPosition.y + Random.Range(minStrafe, maxStrafe));

        if (transform.localPosition.x < minX)
        {
            transform.localPosition = new Vector2(minX, transform.localPosition.y);
        }
        if (transform.localPosition.x > maxX)
        {
            transform.localPosition = new Vector2(maxX, transform.localPosition.y);
        }
        if (transform.localPosition.y < minY)
        {
            transform.localPosition = new Vector2(transform.localPosition.x, minY);
        }
        if (transform.localPosition.y > maxY)
        {
            transform.localPosition = new Vector2(transform.localPosition.x, maxY);
        }
    }
}
