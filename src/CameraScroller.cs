/*
 * Moves the camera either after the actor or toward a point the player drags, easing part of the
 * gap each frame and then pinning the result inside a box. Drag feeds the dragged point and turns
 * following off; CamBorder picks the box from the active scene name. Start reads the easing speed
 * from saved settings, and an artefact's Start replaces it with another saved value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraScroller : MonoBehaviour
{
    public Vector3 PositionFollow;

    public float MinX;
    public float MaxX;
    public float MinY;
    public float MaxY;
    public float Speedfollow;
    public Transform ObjectLook;
    public bool Follow;

    public float orthoZoomSpeed;

    void Start()
    {
        // A missing key reads as 0, and a speed of 0 leaves the camera still.
        Speedfollow = PlayerPrefs.GetFloat("Cam_sens");

        ObjectLook = GameObject.Find("actor").transform;
    }

    void Update()
    {
        if (Follow)
        {
            PositionFollow = ObjectLook.position;
            PositionFollow.x = Mathf.Clamp(PositionFollow.x, MinX, MaxX);
            PositionFollow.y = Mathf.Clamp(PositionFollow.y, MinY, MaxY);

            PositionFollow.z = -10;

            // t is Speedfollow times the frame time: with 5 and 0.02 the camera covers 10% of the
            // remaining gap this frame.
            transform.position = Vector3.LerpUnclamped(transform.position, PositionFollow, Speedfollow * Time.deltaTime);
        }

        else
        {
            // z is reset here too, since Drag only edits x and y of PositionFollow.
            PositionFollow.z = -10;
            transform.position = Vector3.LerpUnclamped(transform.position, PositionFollow, Speedfollow * Time.deltaTime);
        }

        // The final clamp also catches the drag path and any lerp overshoot, and keeps z.
        if (transform.position.x < MinX)
        {
            transform.position = new Vector3(MinX, transform.position.y, transform.position.z);
        }
        if (transform.position.y < MinY)
        {
            transform.position = new Vector3(transform.position.x, MinY, transform.position.z);
        }
        if (transform.position.x > MaxX)
        {
            transform.position = new Vector3(MaxX, transform.position.y, transform.position.z);
        }
        if (transform.position.y > MaxY)
        {
            transform.position = new Vector3(transform.position.x, MaxY, transform.position.z);
        }
    }

    public void Drag()
    {

        // Only fewer than two touches move the point; the "Mouse X"/"Mouse Y" axes give the
        // pointer's movement since the last frame.
        if(Input.touchCount < 2) 
        {
            PositionFollow.y += Input.GetAxis("Mouse Y");
            PositionFollow.x += Input.GetAxis("Mouse X");

            PositionFollow.x = Mathf.Clamp(PositionFollow.x, MinX, MaxX);
            PositionFollow.y = Mathf.Clamp(PositionFollow.y, MinY, MaxY);

            // This class never sets Follow back to true, so following resumes only if other code
            // does.
            Follow = false;
        }
    }

    public void CamBorder()
    {
        // Scene names not listed leave the box unchanged, and Start doesn't call this, so the box
        // keeps its inspector values until it runs; kordon and limansk use narrower x limits,
        // limansk allowing only 0.6 units of side travel.
        if (SceneManager.GetActiveScene().name == "marsh")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "kordon")
        {
            MinX = -1.2f;
            MaxX = 1.2f;
            MinY = -4.6f;
            MaxY = 5.4f;
        }

        if (SceneManager.GetActiveScene().name == "svalka")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "agroprom")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "dolina")
        {
            MinX = -2f;
            MaxX = 2f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "bar")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "yantar")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "forest")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "limansk")
        {
            MinX = -0.3f;
            MaxX = 0.3f;
            MinY = -3.7f;
            MaxY = 3.7f;
        }

        if (SceneManager.GetActiveScene().name == "military")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "radar")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }

        if (SceneManager.GetActiveScene().name == "pripyat")
        {
            MinX = -2.3f;
            MaxX = 2.3f;
            MinY = -3.2f;
            MaxY = 3.2f;
        }
    }
}
