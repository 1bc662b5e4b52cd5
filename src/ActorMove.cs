/*
 * Moves the player object each physics tick from virtual joystick input, keeps it inside a
 * rectangle chosen by scene name, and stores its position in PlayerPrefs. ActorManager drives it:
 * its FixedUpdate calls ActorWalk every tick to set speed, and its Save calls SaveActor. Movement
 * stops here once ActorManager's carried weight reaches the maximum, and each moving tick asks
 * ActorManager for the footstep sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CnControls;

public class ActorMove : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start and used every tick, so "ACTOR_MANAGER" and "SPAWN_MANAGER" must
    /// exist in the scene.
    /// </summary>
    private GameObject AM, SM, cam;
    private Vector3 pos;
    public float speed, minX, maxX, minY, maxY, posX, posY;
    public GameObject actorArrow;

    void Start()
    {
        AM = GameObject.Find("ACTOR_MANAGER");
        SM = GameObject.Find("SPAWN_MANAGER");

        transform.localScale = (new Vector3(0.8f, 0.8f, 0.8f));
        cam = GameObject.Find("Main Camera");

        // Restores the position from the last SaveActor. GetFloat returns 0 for a missing key, so
        // a first run starts at the origin.
        posX = PlayerPrefs.GetFloat("X_pos");
        posY = PlayerPrefs.GetFloat("Y_pos");

        transform.position = new Vector2(posX, posY);

        // Each block sets the bounds for one scene. Any scene not listed keeps the inspector
        // bounds.
        if(SceneManager.GetActiveScene().name == "kordon")
        {
            minX = -375;
            maxX = 375;
            minY = -630;
            maxY = 700;
        }
        if (SceneManager.GetActiveScene().name == "svalka")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "agroprom")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "dolina")
        {
            minX = -340;
            maxX = 450;
            minY = -480;
            maxY = 480;
        }
        if (SceneManager.GetActiveScene().name == "bar")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "yantar")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }

        if (SceneManager.GetActiveScene().name == "military")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "radar")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "pripyat")
        {
            minX = -600;
            maxX = 630;
            minY = -430;
            maxY = 400;
        }
        if (SceneManager.GetActiveScene().name == "stancia")
        {
            minX = -500;
            maxX = 500;
            minY = -250;
            maxY = 250;
        }
        if (SceneManager.GetActiveScene().name == "marsh")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "forest")
        {
            minX = -500;
            maxX = 500;
            minY = -500;
            maxY = 500;
        }
        if (SceneManager.GetActiveScene().name == "limansk")
        {
            minX = -270;
            maxX = 270;
            minY = -545;
            maxY = 545;
        }
    }

    private void FixedUpdate()
    {
        if (CnInputManager.GetAxis("Horizontal") != 0 || CnInputManager.GetAxis("Vertical") != 0)
        {
            // Moving needs allWeight strictly below invMaxWeight, so equal weights already count
            // as overloaded.
            if (AM.GetComponent<ActorManager>().allWeight < AM.GetComponent<ActorManager>().invMaxWeight)
            {
                pos = new Vector2(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));
                // The step is axis × deltaTime × speed, and in FixedUpdate deltaTime is the fixed
                // step. A full right push at walking speed 0.11 with a 0.02 s step moves 0.0022
                // units per tick.
                transform.position += pos * Time.deltaTime * speed;
                // Atan2(-h, v) gives 0° for straight up and -90° for straight right. That turns
                // the arrow about z so its up direction follows the stick.
                float angle = Mathf.Atan2(-CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical")) * Mathf.Rad2Deg;
                actorArrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
                AM.GetComponent<ActorManager>().ActorMoveOn();
                cam.GetComponent<CameraScroller>().Follow = true;
            }
            else if (GameObject.Find("log_window(Clone)") == null)
            {
                GameObject log = Instantiate(SM.GetComponent<SpawnManager>().logWindow);
                log.GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").GetComponent<Text>().text = "Вы перегружены.";
            }
        }
        else
        {
            // Releasing the stick stops the footstep clip and ends the sprint.
            AM.GetComponent<ActorManager>().sPlayerMove.Stop();
            AM.GetComponent<ActorManager>().sprint = false;
        }

        // Each axis is clamped on its own, in local coordinates, after the move.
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

    public void SaveActor()
    {
        posX = transform.position.x;
        posY = transform.position.y;
        PlayerPrefs.SetFloat("X_pos", posX);
        PlayerPrefs.SetFloat("Y_pos", posY);
    }

    /// <summary>
    /// 0 walks at 0.11 while SpawnManager.canFight is true and stands still otherwise. 1 sprints at
    /// 0.16 and 2 moves at the hungry pace of 0.04. Any other value leaves speed unchanged.
    /// </summary>
    public void ActorWalk(int walk)
    {
        if(walk == 0)
        {
            if (SM.GetComponent<SpawnManager>().canFight)
            {
                speed = 0.11f;
            }
            if (!SM.GetComponent<SpawnManager>().canFight)
            {
                speed = 0f;
            }
        }
        if (walk == 1)
        {
            speed = 0.16f;
        }
        if (walk == 2)
        {
            speed = 0.04f;
        }
    }
}
