/*
 * Attaches the spawned log window to the UI canvas; closing it returns to the menu scene once the
 * actor has no health left.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogWindow : MonoBehaviour
{
    Transform Canv;
    public GameObject logWindow;
    public GameObject squadWindow;

    void Start()
    {
        Canv = GameObject.Find("Canvas_ui").transform;
        gameObject.transform.SetParent(Canv, false);
    }

    public void CloseWindow()
    {
        // Destroys the window found by its clone name, which need not be this object.
        Destroy(GameObject.Find("log_window(Clone)"));

        if (GameObject.Find("ACTOR_MANAGER").GetComponent<ActorManager>().hp <= 0)
            SceneManager.LoadScene("menu");
    }
}
