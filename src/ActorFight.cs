/*
 * Drives the player's actor in a fight scene: each frame it moves the actor from the joystick
 * axes, turns it toward its movement or a chosen target, and clamps it inside X_min..X_max and
 * Y_min..Y_max in local space. Start looks up the manager objects and the camera by name, so they
 * must exist before this component starts, and sets the spawn spot, camera bounds, sprite and
 * drag-to-scroll. While shooting is true, Shooting runs every frame and hands camera focus to the
 * target. It fires through SpawnBullet and SpawnMuzzle when ammo, reload flag and strike delay
 * allow, or starts a reload or a no-ammo sound when the magazine is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CnControls;

public class ActorFight : MonoBehaviour
{
    Vector3 position;
    GameObject AM;
    GameObject SM;
    GameObject IM;
    GameObject mainCam;
    GameObject mainUI;

    public Sprite[] listActorImg;

    public GameObject bullet;
    public GameObject actorArrow;
    public GameObject bullPoint;
    public GameObject aim;
    public GameObject target;
    public GameObject camPos;

    public bool shooting;
    public float actorSpeed;

    public float X_min;
    public float X_max;
    public float Y_min;
    public float Y_max;
    public float bulletDispersion;

    // Start is called before the first frame update
    void Start()
    {
        AM = GameObject.Find("ACTOR_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");
        IM = GameObject.Find("ITEMS_MANAGER");
        mainCam = GameObject.Find("Main Camera");
        mainUI = GameObject.Find("main_ui(Clone)");
        // The dispersion float is copied once here, so later changes to ActorManager.dispersion
        // don't reach this actor.
        bulletDispersion = AM.GetComponent<ActorManager>().dispersion;

        // Integer Random.Range excludes its upper bound, so x here is -100..-1. If both ids are
        // nonzero, the human block runs second and its position wins; if both are zero, the prefab
        // position stays.
        if (SM.GetComponent<SpawnManager>().idMonster !=0) 
        {
            transform.localPosition = new Vector2(Random.Range(-100, 0), Random.Range(-100, 100));
        }
        if(SM.GetComponent<SpawnManager>().idHuman != 0) 
        {
            transform.localPosition = new Vector2(Random.Range(-320, -200), Random.Range(-200, 200));
        }

        // The camera is snapped to a fixed start and bounded to this box; its follow speed comes
        // from the saved Cam2_sens setting, which reads as 0 if it was never saved.
        mainCam.transform.position = new Vector2(-1.3f,0);
        mainCam.GetComponent<CameraScroller>().ObjectLook = transform;
        mainCam.GetComponent<CameraScroller>().MinX = -1.36f;
        mainCam.GetComponent<CameraScroller>().MaxX = 1.37f;
        mainCam.GetComponent<CameraScroller>().MinY = -1.43f;
        mainCam.GetComponent<CameraScroller>().MaxY = 1.70f;
        mainCam.GetComponent<CameraScroller>().Speedfollow = PlayerPrefs.GetFloat("Cam2_sens");
        mainUI.GetComponent<UI>().jSprint.SetActive(false);
        
        // Sibling order sets UI draw order: the actor is drawn over the first two siblings and
        // under any later ones.
        transform.SetSiblingIndex(2);

        // idImgFight must be a valid index into listActorImg.
        GetComponent<Image>().sprite = listActorImg[AM.GetComponent<ActorManager>().idImgFight];

        // Dragging anywhere on the parent field scrolls the camera; the parent must already carry
        // an EventTrigger.
        EventTrigger.Entry entryField = new EventTrigger.Entry();
        entryField.eventID = EventTriggerType.Drag;
        entryField.callback.AddListener((eventData) => { mainCam.GetComponent<CameraScroller>().Drag(); });
        transform.parent.GetComponent<EventTrigger>().triggers.Add(entryField);
    }

    // Update is called once per frame
    void Update()
    {
        // Movement applies only while an axis is off zero, so with no input the actor keeps its
        // last facing.
        if(CnInputManager.GetAxis("Horizontal") != 0 || CnInputManager.GetAxis("Vertical") != 0) 
        {
            position = new Vector3(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"), 0);
            transform.position += position * Time.deltaTime * actorSpeed;

            if (!shooting)
            {
                //вращение если нету прицельной стрельбы
                float angle = Mathf.Atan2(-CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical")) * Mathf.Rad2Deg;
                // With the sprite's front on its local up axis, Atan2(-h, v) turns it toward the
                // stick: right (1, 0) gives -90 degrees, up (0, 1) gives 0.
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            }
        }

        if (shooting)
        {
            //вращение если выбралли цель
            Vector2 dir = target.transform.position - transform.position;
            // Atan2(dir.y, dir.x) is measured from the x axis, so 90 is subtracted to aim the
            // up-facing sprite; a target straight above gives 90 - 90 = 0. target must be set
            // while shooting.
            float angle1 = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, angle1 - 90);

            Shooting();
        }
        else 
        {
            // When not shooting, the camera stops following and looks at the actor again, undoing
            // what Shooting sets.
            mainCam.GetComponent<CameraScroller>().Follow = false;
            mainCam.GetComponent<CameraScroller>().ObjectLook = transform;
        }
        
        // Clamping runs after movement, so the actor never ends a frame outside the local box;
        // assigning a Vector2 also sets local z to 0.
        if (transform.localPosition.x < X_min)
        {
            transform.localPosition = new Vector2(X_min, transform.localPosition.y);
        }
        if (transform.localPosition.x > X_max)
        {
            transform.localPosition = new Vector2(X_max, transform.localPosition.y);
        }
        if (transform.localPosition.y < Y_min)
        {
            transform.localPosition = new Vector2(transform.localPosition.x, Y_min);
        }
        if (transform.localPosition.y > Y_max)
        {
            transform.localPosition = new Vector2(transform.localPosition.x, Y_max);
        }
    }
    /// <summary>
    /// A shot needs rounds in the magazine, canReload true and strikeDelay at or below zero; firing
    /// resets strikeDelay to 3.65, which blocks further shots until it is at or below zero again.
    /// </summary>
    public void Shooting()
    {
        mainCam.GetComponent<CameraScroller>().ObjectLook = target.transform;
        mainCam.GetComponent<CameraScroller>().Follow = true;

        if (IM.GetComponent<ItemsManager>().magazineCount > 0 && IM.GetComponent<ItemsManager>().canReload && AM.GetComponent<ActorManager>().strikeDelay <= 0)
        {
            SpawnBullet();
            SpawnMuzzle();
            AM.GetComponent<ActorManager>().strikeDelay = 3.65f;
            SM.GetComponent<SpawnManager>().ShootSound();
            IM.GetComponent<ItemsManager>().magazineCount-=1;
            // idWpn is one-based, so weapon 1 uses listMagazineCount[0]; both counters drop by one
            // per shot.
            IM.GetComponent<ItemsManager>().listMagazineCount[IM.GetComponent<ItemsManager>().idWpn - 1] -= 1;
        }
        // With an empty magazine, a reload starts only if reserve ammo of type idAmmo remains and
        // canReload is true; with no reserve, the no-ammo sound plays on each call.
        if (IM.GetComponent<ItemsManager>().magazineCount == 0)
        {
            if (IM.GetComponent<ItemsManager>().listEquipCount[IM.GetComponent<ItemsManager>().idAmmo] >0)
            {
                if (IM.GetComponent<ItemsManager>().canReload==true)
                {
                    // The Reload coroutine is started on this component, so it runs only while
                    // this object is active.
                    StartCoroutine(IM.GetComponent<ItemsManager>().Reload());
                }
            }
            else 
            {
                SM.GetComponent<SpawnManager>().NoAmmoSound();
            }
        }
    }
    public void SpawnBullet()
    {
        GameObject iB = Instantiate(bullet);
        // Parenting with worldPositionStays false and then setting world position and rotation
        // puts the bullet exactly at bullPoint, whatever the field's transform.
        iB.transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
        iB.transform.position = bullPoint.transform.position;
        iB.transform.rotation = bullPoint.transform.rotation;
    }
    public void SpawnMuzzle()
    {
        // This yields 1 to 8: 1-3 pick flash 0, 4-6 flash 1, 7-8 flash 2, giving odds 3/8, 3/8 and
        // 2/8. A remapped value (0, 1, 2) never matches a later range; for example, 5 becomes 1
        // and stays 1.
        int rndIdMuzzle = Random.Range(1, 9); //выбираем случайное число
        if (rndIdMuzzle >= 1 && rndIdMuzzle <= 3) //если цифра 1, 2 или 3, то спавним первую вспышку
        {
            rndIdMuzzle = 0;
        }
        if (rndIdMuzzle >= 4 && rndIdMuzzle <= 6) //если цифра 4, 5, 6, то спавним вторую вспышку
        {
            rndIdMuzzle = 1;
        }
        if (rndIdMuzzle >= 7 && rndIdMuzzle <= 9) //если цифра 7 или 8, то спавним третью вспышку
        {
            rndIdMuzzle = 2;
        }

        GameObject spw = Instantiate(SM.GetComponent<SpawnManager>().listMuzzle[rndIdMuzzle]);
        spw.transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
        spw.transform.position = bullPoint.transform.position;
        spw.transform.rotation = bullPoint.transform.rotation;
        // The flash lives 0.05 seconds before Unity destroys it.
        Destroy(spw, 0.05f);
    }
}
