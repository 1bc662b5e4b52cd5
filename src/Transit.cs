/*
 * Moves the player to another scene when they stand on a transition point, and otherwise shows a
 * hint naming where that point leads. Each public method handles one exit. It measures the actor's
 * 2D distance to one entry of listPerehodPoint and may check quest progress or PlayerPrefs flags.
 * It then saves through ActorManager, shows the loading panel with a preview sprite and caption,
 * writes arrival coordinates under X_pos and Y_pos, and loads the target scene by name. Every
 * method reads the fields Start fills, so Start must run first. UI objects are found by name, so
 * those names must match the scene and prefabs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Holds no state beyond scene references and two Inspector arrays. Every transition method is
/// public and parameterless, so it can be bound directly to a UI Button's OnClick or any other
/// UnityEvent. A Transit in a scene can only serve the methods whose point index and sprite index
/// fall inside the arrays assigned to it; any other call throws IndexOutOfRangeException.
/// </summary>
public class Transit: MonoBehaviour {
    /// <summary>
    /// Found by name in Start and never reassigned. Every successful transition calls Save on its
    /// ActorManager component, which is fetched again on each call rather than cached.
    /// </summary>
    GameObject actorManager;
    /// <summary>
    /// Although public, any value assigned in the Inspector is replaced in Start by the transform
    /// of the object named "actor". Its position is what every method compares against the
    /// transition points.
    /// </summary>
    public Transform actor;
    /// <summary>
    /// Prefab for the loading panel. Unity names each instantiated copy with a "(Clone)" suffix,
    /// which is why the methods look it up as "img_load(Clone)" to reparent it.
    /// </summary>
    public GameObject imgLoad;

    // массив точек перехода
    public Transform[] listPerehodPoint;

    // массив превью локаций
    public Sprite[] listLocSprite;

    /// <summary>
    /// Both lookups run once, and GameObject.Find only returns active objects. If "actor" is
    /// missing or inactive, Find returns null and reading .transform throws NullReferenceException,
    /// which leaves actor at whatever the Inspector held. A missing ACTOR_MANAGER does not fail
    /// here; it only surfaces later, when a successful transition calls GetComponent on null.
    /// </summary>
    void Start () {
        actorManager = GameObject.Find("ACTOR_MANAGER");
        actor = GameObject.Find("actor").transform;
    }

    #region Kordon

    /// <summary>
    /// Loads the "kordon" scene from transition point 0 with preview sprite 3 and arrival (-2.2,
    /// 0.9). In this method Save runs before the loading panel is created. Both still happen before
    /// the arrival coordinates are written and the scene is loaded.
    /// </summary>
    public void MarshKordon1 () {
        // Vector2.Distance receives the Vector3 positions through the implicit conversion that
        // drops z, so only x and y matter. The test is strict. With the actor at (1.0, 2.0) and
        // the point at (1.1, 2.1), the distance is about 0.141 and the transition proceeds. With
        // the point at (1.3, 2.0), the distance is 0.3 and the hint branch runs instead.
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            // Save is called while the current scene is still intact, and before X_pos and Y_pos
            // are written below, so those two keys are set after the save call returns.
            actorManager.GetComponent<ActorManager>().Save();
            // The panel is created at the root of the hierarchy. The next line finds it by its
            // clone name and moves it under Canvas_ui.
            Instantiate(imgLoad);
            // Passing false for worldPositionStays keeps the prefab's local position, rotation and
            // scale relative to the new parent. The RectTransform layout authored in the prefab
            // therefore applies inside the canvas, rather than being adjusted to preserve its
            // world placement.
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            // img_location and txt_load are found by name among all active objects. If either is
            // absent, the chain throws NullReferenceException after Save has already run, and the
            // scene is not loaded. Index 3 of listLocSprite is the preview used by every method in
            // this class that loads "kordon".
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[3];
            // The color tag is Unity UI rich text. The Text component must keep Rich Text enabled
            // for the tag to be hidden and the place name tinted.
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Кордон</color>";
            // PlayerPrefs values survive the scene change, which is how the arrival point reaches
            // the newly loaded scene. Each exit writes its own pair.
            PlayerPrefs.SetFloat("X_pos", -2.2f);
            PlayerPrefs.SetFloat("Y_pos", 0.9f);
            // LoadScene in the default single mode replaces the current scene, destroying this
            // component along with everything else in it. The load completes on the next frame, so
            // the lines above have all run by then.
            SceneManager.LoadScene("kordon");
        } else {
            // Hint path, taken whenever the actor is 0.2 or more from the point. It reads the
            // logWindow prefab from the SpawnManager on SPAWN_MANAGER, instantiates it, and
            // activates the LogWindow's logWindow object. Each call creates a new copy of the
            // window.
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            // GameObject.Find skips inactive objects, so the window is activated first. txt_log
            // has to be active by this point, or Find returns null and setting the text throws.
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Кордон</color>.";
        }
    }

    /// <summary>
    /// Second exit to "kordon", following the same steps as MarshKordon1 but testing point 1 and
    /// storing arrival (-2.7, -3.65). The kordon scene therefore receives a different entry
    /// position for each exit.
    /// </summary>
    public void MarshKordon2 () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            actorManager.GetComponent<ActorManager>().Save();
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[3];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Кордон</color>";
            PlayerPrefs.SetFloat("X_pos", -2.7f);
            PlayerPrefs.SetFloat("Y_pos", -3.65f);
            SceneManager.LoadScene("kordon");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Кордон</color>.";
        }
    }

    /// <summary>
    /// Exit to "agroprom" through point 2, with preview sprite 0 and arrival (-0.4, -4). Here the
    /// loading panel is built first and Save is called after the caption is set. Either order still
    /// saves before the PlayerPrefs writes and LoadScene.
    /// </summary>
    public void MarshAgroprom () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[0];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Агропром</color>";
            // If any panel lookup above throws, this Save is never reached, so a failed panel
            // lookup here means neither a save nor a scene change.
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.4f);
            PlayerPrefs.SetFloat("Y_pos", -4f);
            SceneManager.LoadScene("agroprom");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Агропром</color>.";
        }
    }

    #endregion

    #region Marsh

    /// <summary>
    /// Exit to "marsh" through point 0, gated on main quest progress. The quest check only runs
    /// inside the distance branch, so away from the point the plain hint appears whatever the quest
    /// state.
    /// </summary>
    public void KordonMarsh1 () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            // Blocks while mainQuest is 8 or lower. At 8 the player gets the hint and nothing is
            // saved; at 9 the transition proceeds. QUEST_MANAGER is looked up on each call, and if
            // it is missing this line throws before any message is shown.
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest <= 8)
            {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Нужно узнать больше информации у Сидоровича.";
                // Returning here skips Save, the loading panel, the PlayerPrefs writes and the
                // scene load. A refused attempt therefore changes nothing in this method's saved
                // state or in the current scene.
                return;
            }
            actorManager.GetComponent<ActorManager>().Save();
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[5];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Болота</color>";
            PlayerPrefs.SetFloat("X_pos", 4.1f);
            PlayerPrefs.SetFloat("Y_pos", 1.7f);
            SceneManager.LoadScene("marsh");
        } else {
            // Shown instead of the quest hint when the actor is away from point 0, even if the
            // quest gate would have refused entry.
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Болота</color>.";
        }
    }

    /// <summary>
    /// Same gate and steps as KordonMarsh1, but from point 1 and arriving at (3.5, -2.5) in
    /// "marsh". Both exits use the same threshold, so neither opens earlier than the other.
    /// </summary>
    public void KordonMarsh2 () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest <= 8) {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Нужно узнать больше информации у Сидоровича.";
                return;
            }
            actorManager.GetComponent<ActorManager>().Save();
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[5];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Болота</color>";
            PlayerPrefs.SetFloat("X_pos", 3.5f);
            PlayerPrefs.SetFloat("Y_pos", -2.5f);
            SceneManager.LoadScene("marsh");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Болота</color>.";
        }
    }

    #endregion

    #region Svalka

    /// <summary>
    /// Exit to "svalka" from point 2, with the same mainQuest &lt;= 8 gate, preview sprite 8 and
    /// arrival (0.5, -4). In this method and every one below it, the loading panel is built before
    /// Save is called.
    /// </summary>
    public void KordonSvalka () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest <= 8) {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Нужно узнать больше информации у Сидоровича.";
                return;
            }
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[8];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Свалка</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 0.5f);
            PlayerPrefs.SetFloat("Y_pos", -4f);
            SceneManager.LoadScene("svalka");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Свалку</color>.";
        }
    }

    /// <summary>
    /// Exit to "dolina" from point 3, so this component's listPerehodPoint needs at least four
    /// entries. A shorter array throws IndexOutOfRangeException before any message appears. The
    /// method shares the mainQuest &lt;= 8 gate and uses preview sprite 1 with arrival (-0.7, -4).
    /// </summary>
    public void KordonDolina () {
        if (Vector2.Distance(actor.position, listPerehodPoint[3].position) < 0.2f) {
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest <= 8) {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Нужно узнать больше информации у Сидоровича.";
                return;
            }
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[1];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Темная долина</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.7f);
            PlayerPrefs.SetFloat("Y_pos", -4f);
            SceneManager.LoadScene("dolina");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Темную долину</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "kordon" from point 0, arriving at (-0.2, 5.7). The four methods that load
    /// kordon each store a different arrival pair, and that pair is the only thing distinguishing
    /// where the player lands.
    /// </summary>
    public void SvalkaKordon () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[3];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Кордон</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.2f);
            PlayerPrefs.SetFloat("Y_pos", 5.7f);
            SceneManager.LoadScene("kordon");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Кордон</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "agroprom" from point 1, arriving at (3.9, 1.2). All three methods that load
    /// agroprom show sprite 0.
    /// </summary>
    public void SvalkaAgroprom () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[0];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Агропром</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 3.9f);
            PlayerPrefs.SetFloat("Y_pos", 1.2f);
            SceneManager.LoadScene("agroprom");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Агропром</color>.";
        }
    }

    /// <summary>
    /// Exit to "dolina" from point 2 without the quest gate that KordonDolina applies. The same
    /// scene can therefore be reached from here regardless of mainQuest, arriving at (-2.5, 0.55).
    /// </summary>
    public void SvalkaDolina () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[1];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Темная долина</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -2.5f);
            PlayerPrefs.SetFloat("Y_pos", 0.55f);
            SceneManager.LoadScene("dolina");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Темную долину</color>.";
        }
    }

    /// <summary>
    /// Exit to "bar" from point 3, gated by a strict comparison. This threshold uses &lt; while the
    /// marsh, svalka and dolina gates use &lt;=, so any change to it must account for which
    /// operator is in use.
    /// </summary>
    public void SvalkaBar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[3].position) < 0.2f) {
            // mainQuest 22 is refused with the hint; 23 passes.
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest < 23)
            {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Необходимо помочь Дикому Напру!";
                return;
            }

            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[10];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Бар</color>";
            actorManager.GetComponent<ActorManager>().Save();
            // These are the values the bar scene receives when entered through this exit;
            // YantarBar and MilitaryBar write different pairs.
            PlayerPrefs.SetFloat("X_pos", 3.4f);
            PlayerPrefs.SetFloat("Y_pos", -2.8f);
            SceneManager.LoadScene("bar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Бар</color>.";
        }
    }

    /// <summary>
    /// Exit to "svalka" from point 0 with preview sprite 8, arriving at (-3.8, 0.2). Unlike
    /// KordonSvalka, it has no quest gate.
    /// </summary>
    public void AgropromSvalka () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[8];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Свалка</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -3.8f);
            PlayerPrefs.SetFloat("Y_pos", 0.2f);
            SceneManager.LoadScene("svalka");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Свалку</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "marsh" from point 1, arriving at (0.1, 3.8). Marsh can therefore be entered
    /// through this method even while the mainQuest &lt;= 8 gate still blocks the KordonMarsh
    /// exits.
    /// </summary>
    public void AgropromMarsh () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[5];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Болота</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 0.1f);
            PlayerPrefs.SetFloat("Y_pos", 3.8f);
            SceneManager.LoadScene("marsh");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Болота</color>.";
        }
    }

    /// <summary>
    /// Exit to "yantar" from point 2, with the same mainQuest &lt; 23 gate as the bar exits,
    /// preview sprite 9 and arrival (-1.3, -4). The other two yantar exits, BarYantar and
    /// ForestYantar, have no gate.
    /// </summary>
    public void AgropromYantar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest < 23)
            {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Необходимо помочь Дикому Напру!";
                return;
            }

            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[9];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Янтарь</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -1.3f);
            PlayerPrefs.SetFloat("Y_pos", -4f);
            SceneManager.LoadScene("yantar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Янтарь</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "svalka" from point 0, arriving at (3.8, 2.5). All four methods that load
    /// svalka show sprite 8.
    /// </summary>
    public void DolinaSvalka () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[8];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Свалка</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 3.8f);
            PlayerPrefs.SetFloat("Y_pos", 2.5f);
            SceneManager.LoadScene("svalka");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Свалку</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "kordon" from point 1 with sprite 3, arriving at (2.8, -1.3).
    /// </summary>
    public void DolinaKordon () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[3];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Кордон</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 2.8f);
            PlayerPrefs.SetFloat("Y_pos", -1.3f);
            SceneManager.LoadScene("kordon");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Кордон</color>.";
        }
    }

    /// <summary>
    /// Exit to "bar" from point 0 behind the mainQuest &lt; 23 gate, arriving at (-1.3, -2.4) with
    /// sprite 10. When the actor is in range but the quest value is too low, the quest hint
    /// replaces the destination message and the method returns before Save.
    /// </summary>
    public void YantarBar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest < 23)
            {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Необходимо помочь Дикому Напру!";
                return;
            }

            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[10];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Бар</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -1.3f);
            PlayerPrefs.SetFloat("Y_pos", -2.4f);
            SceneManager.LoadScene("bar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Бар</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "agroprom" from point 1, arriving at (-3.6, 3.7).
    /// </summary>
    public void YantarAgroprom () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[0];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Агропром</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -3.6f);
            PlayerPrefs.SetFloat("Y_pos", 3.7f);
            SceneManager.LoadScene("agroprom");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Агропром</color>.";
        }
    }

    /// <summary>
    /// Exit to "forest" from point 2 with preview sprite 2, arriving at (-0.8, -3.8).
    /// MilitaryForest writes the same x but arrives at y 3.9.
    /// </summary>
    public void YantarForest () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[2];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Рыжий лес</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.8f);
            PlayerPrefs.SetFloat("Y_pos", -3.8f);
            SceneManager.LoadScene("forest");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Рыжий лес</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "svalka" from point 0, arriving at (-0.2, 3.9). Leaving bar in this
    /// direction has no gate, while SvalkaBar, YantarBar and MilitaryBar all gate entry into bar.
    /// </summary>
    public void BarSvalka () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[8];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Свалка</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.2f);
            PlayerPrefs.SetFloat("Y_pos", 3.9f);
            SceneManager.LoadScene("svalka");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Свалку</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "yantar" from point 1 with sprite 9, arriving at (3.8, -2.2).
    /// </summary>
    public void BarYantar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[9];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Янтарь</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 3.8f);
            PlayerPrefs.SetFloat("Y_pos", -2.2f);
            SceneManager.LoadScene("yantar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Янтарь</color>.";
        }
    }

    /// <summary>
    /// Exit to "military" from point 2 with sprite 6, arriving at (-3.8, -3). ForestMilitary writes
    /// the same x with the opposite y, (-3.8, 3).
    /// </summary>
    public void BarMilitary () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[6];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Военные склады</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -3.8f);
            PlayerPrefs.SetFloat("Y_pos", -3f);
            SceneManager.LoadScene("military");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Военные склады</color>.";
        }
    }

    #endregion

    #region Military

    /// <summary>
    /// Exit to "bar" from point 0, gated at mainQuest &lt; 23 like the other bar exits, arriving at
    /// (-0.3, 3.2).
    /// </summary>
    public void MilitaryBar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest < 23)
            {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Необходимо помочь Дикому Напру!";
                return;
            }

            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[10];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Бар</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.3f);
            PlayerPrefs.SetFloat("Y_pos", 3.2f);
            SceneManager.LoadScene("bar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Бар</color>.";
        }
    }

    /// <summary>
    /// Ungated exit to "radar" from point 1 with sprite 7, arriving at (3.2, -3).
    /// </summary>
    public void MilitaryRadar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[7];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Радар</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 3.2f);
            PlayerPrefs.SetFloat("Y_pos", -3f);
            SceneManager.LoadScene("radar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Радар</color>.";
        }
    }

    /// <summary>
    /// Exit to "forest" from point 2, arriving at (-0.8, 3.9).
    /// </summary>
    public void MilitaryForest () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[2];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Рыжий лес</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.8f);
            PlayerPrefs.SetFloat("Y_pos", 3.9f);
            SceneManager.LoadScene("forest");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Рыжий лес</color>.";
        }
    }

    /// <summary>
    /// Exit to "military" from point 0 with sprite 6, arriving at (3.2, 3.3).
    /// </summary>
    public void RadarMilitary () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[6];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Военные склады</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 3.2f);
            PlayerPrefs.SetFloat("Y_pos", 3.3f);
            SceneManager.LoadScene("military");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Военные склады</color>.";
        }
    }

    /// <summary>
    /// Exit to "pripyat" from point 1 using sprite 11, the highest sprite index in the class, so
    /// listLocSprite needs twelve entries for this call. Arrival is (-0.1, -3.7).
    /// </summary>
    public void RadarPripyat () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[11];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Припять</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.1f);
            PlayerPrefs.SetFloat("Y_pos", -3.7f);
            SceneManager.LoadScene("pripyat");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Припять</color>.";
        }
    }

    #endregion

    #region Pripyat

    /// <summary>
    /// Exit to "radar" from point 0, arriving at (1, 4).
    /// </summary>
    public void PripyatRadar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[7];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Радар</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 1f);
            PlayerPrefs.SetFloat("Y_pos", 4f);
            SceneManager.LoadScene("radar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Радар</color>.";
        }
    }

    /// <summary>
    /// Exit to "stancia" from point 1, gated on five PlayerPrefs integers instead of quest
    /// progress. The loading panel uses sprite 10, the same index the bar exits use.
    /// </summary>
    public void PripyatStancia () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            // Every key must hold exactly 1. GetInt returns 0 for a key that was never set, so a
            // fresh profile is refused, and a stored 2 is refused as well. The || chain stops at
            // the first key not equal to 1, so with Depo_a_s at 0 the remaining keys are not read.
            if (PlayerPrefs.GetInt("Army_base_a_as") != 1 || PlayerPrefs.GetInt("Depo_a_s") != 1 ||
                PlayerPrefs.GetInt("Helicopter_a_b") != 1 || PlayerPrefs.GetInt("Zavod_a_y") != 1 ||
                PlayerPrefs.GetInt("Anteni_a") != 1) {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Нужно уничтожить все базы.";
                // As with the quest gates, returning here skips the save and leaves the current
                // scene in place.
                return;
            }
            
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[10];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>ЧАЭС</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -3.5f);
            PlayerPrefs.SetFloat("Y_pos", 0.5f);
            // Scene names are plain strings, so each must match a scene included in the build
            // settings exactly, or LoadScene fails at runtime.
            SceneManager.LoadScene("stancia");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>ЧАЭС</color>.";
        }
    }

    #endregion

    #region Forest

    /// <summary>
    /// Exit to "yantar" from point 0, arriving at (-0.4, 2.25).
    /// </summary>
    public void ForestYantar () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[9];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Янтарь</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -0.4f);
            PlayerPrefs.SetFloat("Y_pos", 2.25f);
            SceneManager.LoadScene("yantar");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Янтарь</color>.";
        }
    }

    /// <summary>
    /// Exit to "military" from point 1, arriving at (-3.8, 3).
    /// </summary>
    public void ForestMilitary () {
        if (Vector2.Distance(actor.position, listPerehodPoint[1].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[6];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Военные склады</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -3.8f);
            PlayerPrefs.SetFloat("Y_pos", 3f);
            SceneManager.LoadScene("military");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Военные склады</color>.";
        }
    }

    /// <summary>
    /// Exit to "limansk" from point 2 with sprite 4, the only method that uses that index. Arrival
    /// is (0.1, -4).
    /// </summary>
    public void ForestLimansk () {
        if (Vector2.Distance(actor.position, listPerehodPoint[2].position) < 0.2f) {
            // Blocks at mainQuest 44 or lower and opens at 45, the highest threshold in the class.
            // While blocked, the hint points the player to a character for more information
            // instead of naming the destination.
            if (GameObject.Find("QUEST_MANAGER").GetComponent<Quests>().mainQuest <= 44)
            {
                Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
                GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Нужно узнать больше информации у Лесника.";
                return;
            }
            
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[4];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Лиманск</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 0.1f);
            PlayerPrefs.SetFloat("Y_pos", -4f);
            SceneManager.LoadScene("limansk");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Лиманск</color>.";
        }
    }

    #endregion

    #region Limansk

    /// <summary>
    /// The only method in the Limansk region. It returns to "forest" from point 0 at (-3.3, -1.7)
    /// and has no gate, so the way back depends only on distance.
    /// </summary>
    public void LimanskForest () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[2];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Рыжий лес</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", -3.3f);
            PlayerPrefs.SetFloat("Y_pos", -1.7f);
            SceneManager.LoadScene("forest");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Рыжий лес</color>.";
        }
    }

    #endregion

    #region Stancia

    /// <summary>
    /// Exit to "pripyat" from point 0 with sprite 11, arriving at (0, 3).
    /// </summary>
    public void StanciaPripyat () {
        if (Vector2.Distance(actor.position, listPerehodPoint[0].position) < 0.2f) {
            Instantiate(imgLoad);
            GameObject.Find("img_load(Clone)").transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            GameObject.Find("img_location").GetComponent<Image>().sprite = listLocSprite[11];
            GameObject.Find("txt_load").GetComponent<Text>().text = "Загрузка: <color=#C3AF41>Припять</color>";
            actorManager.GetComponent<ActorManager>().Save();
            PlayerPrefs.SetFloat("X_pos", 0f);
            PlayerPrefs.SetFloat("Y_pos", 3f);
            SceneManager.LoadScene("pripyat");
        } else {
            Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Переход на <color=#64FF64FF>Припять</color>.";
        }
    }

    #endregion
}
