/*
 * Runs a map scene's world simulation and its fight, artifact, inventory and sound hooks. Start
 * finds the manager objects by name, loads a per-scene timer list from a binary file, and starts a
 * set of self-restarting spawner coroutines chosen by the active scene's name. Those coroutines
 * only start when the current scene's timer is below 250 at load. Each spawner waits random
 * delays, instantiates the squad prefab under the map object at a named point, and fills its
 * faction id, rank, head count and target point. The fight flow shares canFight, idHuman,
 * idMonster, countEnemy and enemyRank: callers set them before SpawnFight or SpawnArt, and
 * EndFight clears them. The voice methods read idHuman and idMonster to pick clip ranges.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System;

public class SpawnManager : MonoBehaviour
{
	/// <summary>
	/// AM, IM, SOM and QM are resolved by object name in Start; every method that reads them relies
	/// on Start having run first, or it will dereference null.
	/// </summary>
	GameObject AM;
	GameObject IM;
	GameObject SOM;
	GameObject QM;
	/// <summary>
	/// Parent transform for the main UI instance created in Start, found by the canvas object's
	/// name.
	/// </summary>
	Transform Canv;
	/// <summary>
	/// SpawnArt measures the actor's distance to this object and opens the artifact field only when
	/// it is under 0.2 world units.
	/// </summary>
	public GameObject anomalyPoint;
	/// <summary>
	/// Id given to the first artifact SpawnArt creates; any extra artifact from the same search
	/// gets a random id instead.
	/// </summary>
	public int idArtFind;

	/// <summary>
	/// Template texts. CampStory clones both into each new dialog window and passes the clones to
	/// ActorManager, so these originals are never shown directly.
	/// </summary>
	public Text hpCamp;
	public Text radCamp;

	/// <summary>
	/// Prefab instantiated once per artifact in SpawnArt; its Artefact component receives the id.
	/// </summary>
	public GameObject artFind;
	public GameObject squadBullet;
	/// <summary>
	/// Prefab every spawner coroutine instantiates; the Squad component's id, rank, count and
	/// targetPoint are filled in after creation, and targetPoint stays unset for garrison squads.
	/// </summary>
	public GameObject squad;

	[Header("UI")]
	public GameObject ui;
	public GameObject inv;
	public GameObject pda;
	public GameObject sellDropWindow;
	public GameObject logWindow;
	public GameObject pointWindow;
	public GameObject dialogWindow;
	public GameObject fightField;
	public GameObject loot;
	public GameObject[] listDescWindow;

	[Header("NPC")]
	public GameObject[] listHuman;
	public GameObject[] listMonster;

	[Header("Fight field component")]
	public GameObject btnFightExit;
	/// <summary>
	/// SpawnCover picks one entry uniformly at random, so every entry must be a valid prefab.
	/// </summary>
	public GameObject[] listCover;
	/// <summary>
	/// SpawnBlood uses its random roll (0, 1 or 2) directly as the index, so this array needs at
	/// least three entries.
	/// </summary>
	public GameObject[] listBlood;
	public GameObject[] listMuzzle;

	[Header("Stats")]
    public bool InvOpen;
	/// <summary>
	/// Set true in Start, by CoolDownFight and by EndFight; SpawnArt clears it when the artifact
	/// field opens.
	/// </summary>
	public bool canFight;
	/// <summary>
	/// Starts false and is set true by CoolDownArt after its random delay; SpawnArt shows the "no
	/// artifacts" log while it is false.
	/// </summary>
	public bool canFindArt;
	public int idSoundWpn;
	/// <summary>
	/// idHuman and idMonster are 1-based selectors with 0 meaning none. SpawnFight uses the value
	/// minus one as a prefab index, the voice methods map each value to a clip range, and EndFight
	/// resets both to 0.
	/// </summary>
	public int idHuman;
	public int idMonster;
	/// <summary>
	/// countEnemy and enemyRank are set by the caller before SpawnFight; each spawned enemy gets
	/// enemyRank, and a countEnemy of zero or less makes SpawnFight add the exit button at once.
	/// </summary>
	public int countEnemy;
	public int enemyRank;

	[Header("Sound")]
	public AudioSource sPlayerNPC;
	public AudioSource sPlayerWpn;
	public AudioClip[] listSoundHuman;
	public AudioClip[] listSoundMonster;
	public AudioClip[] listSoundWpn;
	/// <summary>
	/// Per-scene timers in seconds, indexed by build index, advanced in FixedUpdate and persisted
	/// as time.save. It needs an entry for every build index of a scene using this component, or
	/// the indexing in Start and FixedUpdate throws.
	/// </summary>
	public List<float> listTime;

	/// <summary>
	/// Set in Start; SaveTime relies on it, so SaveTime must not be called before Start.
	/// </summary>
	string filePath;

    /// <summary>
    /// Order matters: manager lookups come first because the spawners and UI read them, and the
    /// timer file must load before the scene checks read listTime.
    /// </summary>
    void Start()
    {
		// Names must match the scene's objects exactly; GameObject.Find only returns active
		// objects, so an inactive or renamed manager leaves the field null.
		AM = GameObject.Find ("ACTOR_MANAGER");
		IM = GameObject.Find ("ITEMS_MANAGER");
		SOM = GameObject.Find ("SOUND_MANAGER");
		QM = GameObject.Find ("QUEST_MANAGER");
		Canv = GameObject.Find ("Canvas_ui").transform;

		// PlayerPrefs.GetFloat returns 0 for a missing key, so before any volume setting is saved
		// both sources play at volume 0.
		sPlayerNPC.volume = PlayerPrefs.GetFloat ("sPlayerNPC");
		sPlayerWpn.volume = PlayerPrefs.GetFloat ("sPlayerWpn");

		// Passing false keeps the prefab's local layout under the canvas instead of preserving its
		// world position.
		Instantiate (ui).transform.SetParent (Canv ,false);
		// Started once here, so canFindArt stays false for the first 80 to 159 seconds of the
		// scene.
		StartCoroutine (CoolDownArt());
		canFight = true;

		// File layout: a 32-bit count followed by that many 32-bit floats, written by SaveTime in
		// the same order.
		filePath = Application.persistentDataPath + "/time.save";
		if (File.Exists (filePath)) 
		{
			try {
				// Values go into a temporary list and replace listTime only after the full read. A
				// truncated file raises EndOfStreamException, which derives from IOException and
				// is swallowed, so listTime keeps its inspector values.
				using (BinaryReader br = new BinaryReader (new FileStream (filePath, FileMode.Open))) {
					int count = br.ReadInt32 ();
					List<float> loaded = new List<float> ();
					for (int i = 0; i < count; i++) {
						loaded.Add (br.ReadSingle ());
					}
					listTime = loaded;
				}
			} catch (IOException) {
			}
		}
		// Every scene block below follows one rule: its spawners start only if this scene's timer
		// is under 250. For example, a timer of 120 starts them, while 300 starts none until the
		// scene is loaded again in a later window.
		if (SceneManager.GetActiveScene().name == "kordon")
		{
			// Because FixedUpdate wraps the timer past 450, entering a scene in the first 250
			// seconds of a 450-second cycle turns its spawners on, and entering in the last 200
			// seconds leaves them off.
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (KordonStk ());
				StartCoroutine (KordonArm ());
				StartCoroutine (KordonMutant ());
			}
		}
		if (SceneManager.GetActiveScene().name == "marsh")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (MarshSky ());
				StartCoroutine (MarshRen ());
				StartCoroutine (MarshMutant ());
			}
		}
		if (SceneManager.GetActiveScene().name == "svalka")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (SvalkaStk ());
				StartCoroutine (SvalkaBan ());
				StartCoroutine (SvalkaMutant ());
			}
		}
        // This scene starts four spawners; AgroFree only spawns anything when the player's faction
        // value is 2.
        if (SceneManager.GetActiveScene().name == "agroprom")
        {
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (AgroDuty ());
				StartCoroutine (AgroStk ());
				StartCoroutine (AgroMutant ());
				StartCoroutine (AgroFree ());
			}
        }
		// DolinaDuty only spawns when the player's faction value is 1, checked five seconds after
		// start.
		if (SceneManager.GetActiveScene().name == "dolina")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (DolinaFree ());
				StartCoroutine (DolinaMutant ());
				StartCoroutine (DolinaDuty ());
			}
		}
        if (SceneManager.GetActiveScene().name == "bar")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (BarMerc ());
				StartCoroutine (BarDuty ());
				StartCoroutine (BarStk ());
				StartCoroutine (BarMutant ());
			}
		}
        if (SceneManager.GetActiveScene().name == "yantar")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (YanZom ());
				StartCoroutine (YanScience ());
				StartCoroutine (YanMutant ());
			}
		}
        if (SceneManager.GetActiveScene().name == "forest")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (ForestDuty ());
				StartCoroutine (ForestRen ());
				StartCoroutine (ForestMutant ());
			}
		}
        // Only one spawner runs here, and it can also disable colliders of squads depending on the
        // main quest stage.
        if (SceneManager.GetActiveScene().name == "limansk")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (LimMon ());
			}
		}
        if (SceneManager.GetActiveScene().name == "military")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (MilArmy ());
				StartCoroutine (MilMon ());
				StartCoroutine (MilMutant ());
			}
		}
        if (SceneManager.GetActiveScene().name == "radar")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (RadarMon ());
				StartCoroutine (RadarMutant ());
			}
		}
        if (SceneManager.GetActiveScene().name == "pripyat")
		{
			if (listTime[SceneManager.GetActiveScene().buildIndex] < 250) {
				StartCoroutine (PripyatArmy ());
				StartCoroutine (PripyatMon ());
				StartCoroutine (PripyatMutant ());
			}
		}
    }

	/// <summary>
	/// Writes count then floats in the same layout Start reads. FileMode.Create truncates any
	/// existing file, so the saved list always replaces the old one entirely.
	/// </summary>
	public void SaveTime(){
		using (BinaryWriter bw = new BinaryWriter (new FileStream (filePath, FileMode.Create))) {
			bw.Write (listTime.Count);
			foreach (float t in listTime) {
				bw.Write (t);
			}
		}
	}

	/// <summary>
	/// Advances only the active scene's timer; timers for other scenes stay frozen until those
	/// scenes run.
	/// </summary>
	void FixedUpdate ()
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so with a 0.02 step this adds 0.02
		// per call and about one per real second.
		listTime [SceneManager.GetActiveScene().buildIndex] = listTime [SceneManager.GetActiveScene().buildIndex] + 1 * Time.deltaTime;
		// Wraps the timer to 0 past 450 seconds, so it cycles through 0 to 450 forever; Start
		// compares it against 250.
		if (listTime [SceneManager.GetActiveScene().buildIndex] > 450) {
			listTime [SceneManager.GetActiveScene().buildIndex] = 0;
		}
	}
		
	/// <summary>
	/// Spawns up to points.Length / 4 squads, one per random wait, all at the novice village point,
	/// then waits 450 seconds and restarts itself.
	/// </summary>
	IEnumerator KordonStk()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		// Integer division: 9 points give 2 iterations and fewer than 4 points give none, though
		// the 450-second wait and restart still happen.
		for(int i = 0; i < points.Length/4; i++)
		{
			// The integer overload of Random.Range excludes the upper bound, so the wait is 40 to
			// 89 whole seconds.
			yield return new WaitForSeconds(UnityEngine.Random.Range(40,90));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.novice_village").transform.position;
			_squad.GetComponent<Squad> ().id = 11;
			_squad.GetComponent<Squad> ().rank = 1;
			// Head count 3 to 5, since the upper bound is exclusive.
			_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (3, 6);
			int _targetPoint = UnityEngine.Random.Range(0,2);
			// A random target from all points is assigned only when the home point has a
			// controller. With an empty controller string the squad gets no target.
			if (GameObject.Find ("p.novice_village").GetComponent<PointData> ().whoControl != "") {
				_squad.GetComponent<Squad> ().targetPoint = points [UnityEngine.Random.Range (0, points.Length)];
			}
		}
		// After the spawn pass this waits 450 seconds and starts a fresh copy of itself, which
		// re-reads the point list; the current coroutine then ends, so copies never stack up.
		yield return new WaitForSeconds(450);
		StartCoroutine (KordonStk());
	}

	/// <summary>
	/// Walks every point once per cycle; each iteration spawns at the south post only if the home
	/// gate and the per-point check both pass at that moment.
	/// </summary>
	IEnumerator KordonArm()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			// Home gate: spawns only while the south post is held by the faction named in this
			// string, or by nobody.
			if (GameObject.Find ("p.south_post").GetComponent<PointData> ().whoControl == "Военные" || GameObject.Find ("p.south_post").GetComponent<PointData> ().whoControl == "") {
				// Points already held by that faction are skipped, so one cycle spawns one squad
				// for each point not held by it when its turn comes.
				if (points [i].GetComponent<PointData> ().whoControl != "Военные") {
					GameObject _squad = Instantiate (squad);
					_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
					_squad.transform.position = GameObject.Find ("p.south_post").transform.position;
					// An uncontrolled home point gets a garrison of 10 at rank 3 with no target
					// point.
					if (GameObject.Find ("p.south_post").GetComponent<PointData> ().whoControl == "") {
						_squad.GetComponent<Squad> ().id = 1;
						_squad.GetComponent<Squad> ().rank = 3;
						_squad.GetComponent<Squad> ().count = 10;
					} else {
						_squad.GetComponent<Squad> ().id = 1;
						_squad.GetComponent<Squad> ().rank = 1;
						_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (3, 6);
						// Otherwise a small rank-1 squad of 3 to 5 is sent to one of three named
						// points with equal chance.
						int _targetPoint = UnityEngine.Random.Range (0, 3);
						if (_targetPoint == 0) {
							_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.bridge_post");
						}
						if (_targetPoint == 1) {
							_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.atp");
						}
						if (_targetPoint == 2) {
							_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.broken_hutor");
						}
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (KordonArm());
	}

	/// <summary>
	/// Spawns one mutant squad per point per cycle, 35 to 89 seconds apart, from the first mutant
	/// spawn point.
	/// </summary>
	IEnumerator KordonMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			// The target can be any point, including one the squad spawned near.
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			// Index 0 to 3 picks one of four ids with equal chance.
			int _id = UnityEngine.Random.Range(0,4);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 102;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (2, 5);
			// Index 3 overrides the 2-to-4 head count with 7 to 9, since the override runs after
			// the default.
			if (_id == 3) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (7, 10);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (KordonMutant());
	}

	/// <summary>
	/// Spawns up to points.Length / 4 squads at the base point; targets are assigned only while
	/// that base has a controller.
	/// </summary>
	IEnumerator MarshSky()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length/4; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(40,90));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.cs_base").transform.position;
			_squad.GetComponent<Squad> ().id = 9;
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 6);
			if (GameObject.Find ("p.cs_base").GetComponent<PointData> ().whoControl != "") {
				// Uniform choice among three named points; with an uncontrolled base this block is
				// skipped and the squad has no target.
				int _targetPoint = UnityEngine.Random.Range(0,3);
				if(_targetPoint == 0)
				{
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.nasos_station");
				}
				if(_targetPoint == 1)
				{
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.chorch");
				}
				if(_targetPoint == 2)
				{
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.tower");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (MarshSky());
	}

	/// <summary>
	/// Spawns at the yard point unless it is held by the rival faction in the first string, and
	/// skips points already held by the faction in the second string.
	/// </summary>
	IEnumerator MarshRen()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (GameObject.Find ("p.meh_dvor").GetComponent<PointData>().whoControl != "Чистое небо" && points [i].GetComponent<PointData> ().whoControl != "Ренегаты") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.meh_dvor").transform.position;
				// An uncontrolled home point gets a garrison of 10 at rank 2 and no target;
				// otherwise a rank-1 squad of 4 to 5 is sent to one of three named points.
				if (GameObject.Find ("p.meh_dvor").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().id = 7;
					_squad.GetComponent<Squad> ().rank = 2;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().id = 7;
					_squad.GetComponent<Squad> ().rank = 1;
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 6);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.north_hutor");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.boat_station");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.south_hutor");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (MarshRen ());
	}

	/// <summary>
	/// Like the other mutant spawners, but the start position is one of three mutant points chosen
	/// with equal chance.
	/// </summary>
	IEnumerator MarshMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,4);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 102;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			// Default head count is 4 to 5; index 3 overrides it with 8 to 11.
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (4, 6);
			if (_id == 3) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (8, 12);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (MarshMutant ());
	}

	/// <summary>
	/// The 5-second head start runs before the point list is read, and it is repeated on every
	/// restart.
	/// </summary>
	IEnumerator SvalkaStk()
	{
		yield return new WaitForSeconds(5);
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		// Up to a quarter of the points get a squad from the flea-market point; a target is set
		// only while that point has a controller.
		for(int i = 0; i < points.Length/4; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(40,90));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.baraholka").transform.position;
			_squad.GetComponent<Squad> ().id = 11;
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 6);
			int _targetPoint = UnityEngine.Random.Range(0,3);
			if (GameObject.Find ("p.baraholka").GetComponent<PointData> ().whoControl != "") {
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.camp_zadvorki");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.ukritie_les");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.wolf_kut");
				}
			}
		}
		// After the main pass, one extra squad is placed on this post with the post itself as its
		// target, unless the post is already held by the faction in this string.
		if (GameObject.Find ("p.post_priemnik").GetComponent<PointData> ().whoControl != "Сталкеры") {
			GameObject _squad = Instantiate (squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.post_priemnik").transform.position;
			_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.post_priemnik");
			_squad.GetComponent<Squad> ().id = 11;
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 6);
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (SvalkaStk());
	}

	/// <summary>
	/// Spawns at the depot unless the depot is held by the faction in the first string, skipping
	/// points already held by the faction in the second string.
	/// </summary>
	IEnumerator SvalkaBan()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (GameObject.Find ("p.depo").GetComponent<PointData> ().whoControl != "Сталкеры" && points [i].GetComponent<PointData> ().whoControl != "Бандиты") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.depo").transform.position;
				_squad.GetComponent<Squad> ().id = 2;
				// The id is set before this branch, so the garrison and the raiding squad share
				// it; an uncontrolled depot gets 10 at rank 3 and no target.
				if (GameObject.Find ("p.depo").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().rank = 1;
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 6);
					int _targetPoint = UnityEngine.Random.Range(0,3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.u_tropi");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.oblomki_krana");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.kladbishe");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (SvalkaBan());
	}

	/// <summary>
	/// Five ids with equal chance; only index 4 gets the larger 8-to-11 head count, others get 4 to
	/// 5.
	/// </summary>
	IEnumerator SvalkaMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 102;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (4, 6);
			if (_id == 4) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (8, 12);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (SvalkaMutant());
	}

	/// <summary>
	/// Spawns at the institute point unless it is held by the rival faction in the first string,
	/// skipping points already held by the faction in the second string.
	/// </summary>
	IEnumerator AgroDuty()
    {
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (GameObject.Find ("p.nii").GetComponent<PointData> ().whoControl != "Свобода" && points [i].GetComponent<PointData> ().whoControl != "Долг") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.nii").transform.position;
				if (GameObject.Find ("p.nii").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().id = 3;
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().id = 3;
					_squad.GetComponent<Squad> ().rank = 1;
					// Rank follows player level, with later checks overriding earlier ones: curLvl
					// 7 keeps rank 1, 8 to 15 give rank 2, and 16 or more give rank 3.
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					// Head count 4 to 6; the target is one of three named points with equal
					// chance.
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 7);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.anomaly");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.vremen_camp");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.holm_camp");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (AgroDuty());
    }

	/// <summary>
	/// Tops up the squads carrying this faction name to three, and only when the player's faction
	/// value is 2.
	/// </summary>
	IEnumerator AgroFree()
	{
		yield return new WaitForSeconds(5);
		if (AM.GetComponent<ActorManager> ().actorFaction == 2) {
			GameObject[] squads = GameObject.FindGameObjectsWithTag ("squad");
			// Counts tagged squads whose nameSquad matches the faction string. The count is taken
			// once, so squads that die or arrive during the later waits do not change how many are
			// spawned.
			int Sv = 0;
			for (int i = 0; i < squads.Length; i++) {
				if (squads [i].GetComponent<Squad> ().nameSquad == "Свобода") {
					Sv++;
				}
			}
			// For example, one existing squad gives two spawns, each after a 25-to-59-second wait;
			// three or more existing squads give none.
			if (Sv < 3) {
				for (int i = 0; i < 3 - Sv; i++) {
					yield return new WaitForSeconds (UnityEngine.Random.Range (25, 60));
					GameObject _squad = Instantiate (squad);
					_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
					// Spawns at the object named exactly "svalka", without the "p." prefix the
					// other spawn points use, and always targets the institute point.
					_squad.transform.position = GameObject.Find ("svalka").transform.position;
					_squad.GetComponent<Squad> ().id = 4;
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (2, 5);
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.nii");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (AgroFree ());
	}

	/// <summary>
	/// Tops up squads carrying this faction name to two, five seconds after each start, with a
	/// fixed 15-second gap between spawns.
	/// </summary>
	IEnumerator AgroStk()
	{
		yield return new WaitForSeconds(5);
		GameObject[] squads = GameObject.FindGameObjectsWithTag("squad");
		int St = 0;
		for (int i = 0; i < squads.Length; i++) {
			if (squads [i].GetComponent<Squad> ().nameSquad == "Сталкеры") {
				St++;
			}
		}
		if (St < 2) {
			for (int i = 0; i < 2 - St; i++) {
				yield return new WaitForSeconds (15);
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.zavod").transform.position;
				_squad.GetComponent<Squad> ().id = 11;
				_squad.GetComponent<Squad> ().rank = 2;
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 7);
				// The squad goes to the stone ring only while the factory point has a controller;
				// otherwise it gets no target.
				if (GameObject.Find ("p.zavod").GetComponent<PointData> ().whoControl != "") {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.stone_ring");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (AgroStk());
	}

	/// <summary>
	/// Five ids with equal chance, default head count 4 to 6, and index 4 gets 8 to 11.
	/// </summary>
	IEnumerator AgroMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 102;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (4, 7);
			if (_id == 4) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (8, 12);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (AgroMutant ());
	}
    
	/// <summary>
	/// Spawns at the factory unless it is held by the faction in the first string, skipping points
	/// held by the faction in the second string; rank scales with player level as in AgroDuty.
	/// </summary>
	IEnumerator DolinaFree()
    {
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (GameObject.Find ("p.fabrika").GetComponent<PointData> ().whoControl != "Долг" && points [i].GetComponent<PointData> ().whoControl != "Свобода") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.fabrika").transform.position;
				// An uncontrolled factory gets a garrison of 10 at rank 3 and no target.
				if (GameObject.Find ("p.fabrika").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().id = 4;
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().id = 4;
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 7);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.ferma");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.stoyanka_sklon");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.zavod");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (DolinaFree());
    }

	/// <summary>
	/// Mirror of AgroFree for the other faction: runs only when the player's faction value is 1,
	/// tops up to three squads from the "svalka" object, and sends them to the factory.
	/// </summary>
	IEnumerator DolinaDuty()
	{
		yield return new WaitForSeconds(5);
		if (AM.GetComponent<ActorManager> ().actorFaction == 1) {
			GameObject[] squads = GameObject.FindGameObjectsWithTag ("squad");
			int Dg = 0;
			for (int i = 0; i < squads.Length; i++) {
				if (squads [i].GetComponent<Squad> ().nameSquad == "Долг") {
					Dg++;
				}
			}
			// For example, zero existing squads of this name give three spawns, each after 25 to
			// 59 seconds.
			if (Dg < 3) {
				for (int i = 0; i < 3 - Dg; i++) {
					yield return new WaitForSeconds (UnityEngine.Random.Range (25, 60));
					GameObject _squad = Instantiate (squad);
					_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
					_squad.transform.position = GameObject.Find ("svalka").transform.position;
					_squad.GetComponent<Squad> ().id = 3;
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (2, 5);
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.fabrika");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (DolinaDuty());
	}

	/// <summary>
	/// Same shape as AgroMutant: three possible start points, five ids, and index 4 raised to 8 to
	/// 11.
	/// </summary>
	IEnumerator DolinaMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 102;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (4, 7);
			if (_id == 4) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (8, 12);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (DolinaMutant());
	}

	/// <summary>
	/// Walks only the first half of the point list, for example 3 points out of 7. It has no
	/// home-point gate and skips points already held by the faction in this string.
	/// </summary>
	IEnumerator BarMerc()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length/2; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Наемники") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.helicopter").transform.position;
				_squad.GetComponent<Squad> ().id = 5;
				// An uncontrolled helicopter point gets a garrison of 10 at rank 3 and no target;
				// otherwise rank scales with player level.
				if (GameObject.Find ("p.helicopter").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 7);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.tonel_jarki");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.road_yantar");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.depo");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (BarMerc());
	}

	/// <summary>
	/// Walks the first third of the point list, for example 3 of 10, spawning at the base for
	/// points not held by the faction in this string.
	/// </summary>
	IEnumerator BarDuty()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length/3; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(40,90));
			if (points [i].GetComponent<PointData> ().whoControl != "Долг") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.duty_base").transform.position;
				_squad.GetComponent<Squad> ().id = 3;
				// Rank starts at 2 here, so the level check above 7 leaves it unchanged and only
				// curLvl 16 or more raises it to 3.
				_squad.GetComponent<Squad> ().rank = 2;
				if (AM.GetComponent<ActorManager> ().curLvl > 7) {
					_squad.GetComponent<Squad> ().rank = 2;
				}
				if (AM.GetComponent<ActorManager> ().curLvl > 15) {
					_squad.GetComponent<Squad> ().rank = 3;
				}
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (4, 7);
				int _targetPoint = UnityEngine.Random.Range (0, 3);
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.n_post");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.duty_base");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.s_post");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (BarDuty());
	}

	/// <summary>
	/// Same shape as the other five-id mutant spawners, but every squad here is rank 2.
	/// </summary>
	IEnumerator BarMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 102;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 2;
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (4, 7);
			if (_id == 4) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (8, 12);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (BarMutant ());
	}

	/// <summary>
	/// After a 5-second delay, one large squad of 14 to 24 holds its own point, created only if
	/// that point is not already held by the faction in this string.
	/// </summary>
	IEnumerator BarStk()
	{
		yield return new WaitForSeconds(5);
		if (GameObject.Find ("p.sto_rentgen").GetComponent<PointData> ().whoControl != "Сталкеры") {
			GameObject _squad = Instantiate (squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.sto_rentgen").transform.position;
			_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.sto_rentgen");
			_squad.GetComponent<Squad> ().id = 11;
			_squad.GetComponent<Squad> ().rank = 2;
			_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (14, 25);
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (BarStk());
	}

	/// <summary>
	/// Spawns at the factory point for every point not held by the faction in this string; an
	/// uncontrolled factory gets 10 at rank 3, otherwise 5 to 7 with level-scaled rank.
	/// </summary>
	IEnumerator YanZom()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Зомбированные") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.zavod").transform.position;
				_squad.GetComponent<Squad> ().id = 8;
				if (GameObject.Find ("p.zavod").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 8);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.stoyanka_after");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.prohodnaya");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.nizina_artov");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (YanZom());
	}

	/// <summary>
	/// After a 5-second delay, one rank-2 squad of 5 to 7 is placed on the bunker and targets it,
	/// unless the bunker is already held by the faction in this string.
	/// </summary>
	IEnumerator YanScience()
	{
		yield return new WaitForSeconds(5);
		if (GameObject.Find ("p.bunker").GetComponent<PointData> ().whoControl != "Ученые") {
			GameObject _squad = Instantiate (squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			_squad.transform.position = GameObject.Find ("p.bunker").transform.position;
			_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.bunker");
			_squad.GetComponent<Squad> ().id = 10;
			_squad.GetComponent<Squad> ().rank = 2;
			_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 8);
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (YanScience());
	}

	/// <summary>
	/// Five ids with equal chance, rank 2, head count 5 to 7, and index 4 raised to 8 to 11.
	/// </summary>
	IEnumerator YanMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 108;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 107;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 109;
			}
			_squad.GetComponent<Squad> ().rank = 2;
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (5, 8);
			if (_id == 4) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (8, 12);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (YanMutant());
	}

	/// <summary>
	/// Rank scales with player level. The default head count of 5 to 7 is overridden for two ids:
	/// index 0 gives 1 to 3 and index 3 gives 1 to 2.
	/// </summary>
	IEnumerator ForestMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 101;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 103;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 106;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 108;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			if (AM.GetComponent<ActorManager> ().curLvl > 7) {
				_squad.GetComponent<Squad> ().rank = 2;
			}
			if (AM.GetComponent<ActorManager> ().curLvl > 15) {
				_squad.GetComponent<Squad> ().rank = 3;
			}
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (5, 8);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 4);
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (ForestMutant());
	}

	/// <summary>
	/// Walks a quarter of the points, with 20 to 59 seconds between attempts, spawning at the road
	/// camp for points not held by the faction in this string.
	/// </summary>
	IEnumerator ForestDuty()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length/4; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(20,60));
			if (points [i].GetComponent<PointData> ().whoControl != "Долг") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.camp_road").transform.position;
				_squad.GetComponent<Squad> ().id = 3;
				_squad.GetComponent<Squad> ().rank = 1;
				if (AM.GetComponent<ActorManager> ().curLvl > 7) {
					_squad.GetComponent<Squad> ().rank = 2;
				}
				if (AM.GetComponent<ActorManager> ().curLvl > 15) {
					_squad.GetComponent<Squad> ().rank = 3;
				}
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 8);
				// Index 0 and index 2 both pick the same camp, so that camp is chosen two times in
				// three.
				int _targetPoint = UnityEngine.Random.Range (0, 3);
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.camp_caper");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.camp_road");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.camp_caper");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (ForestDuty());
	}

	/// <summary>
	/// Same quarter-of-points pattern from the bridge point. The first camp is chosen for index 0
	/// and index 2, so it gets two of the three outcomes.
	/// </summary>
	IEnumerator ForestRen()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length/4; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Ренегаты") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.bridge_lim").transform.position;
				_squad.GetComponent<Squad> ().id = 7;
				_squad.GetComponent<Squad> ().rank = 1;
				if (AM.GetComponent<ActorManager> ().curLvl > 7) {
					_squad.GetComponent<Squad> ().rank = 2;
				}
				if (AM.GetComponent<ActorManager> ().curLvl > 15) {
					_squad.GetComponent<Squad> ().rank = 3;
				}
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 8);
				int _targetPoint = UnityEngine.Random.Range (0, 3);
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.kazarmi");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.bridge_lim");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.kazarmi");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (ForestRen());
	}

	/// <summary>
	/// Spawns squads for points not held by the faction in this string; during main quest stages 46
	/// to 48 it disables their colliders.
	/// </summary>
	IEnumerator LimMon()
	{
		// The 2-second delay lets squads already present in the scene exist before the collider
		// pass below runs.
		yield return new WaitForSeconds (2);
		// The range is inclusive on both ends: stages 46, 47 and 48 disable the Collider2D on
		// every tagged squad present at this moment.
		if (QM.GetComponent<Quests> ().mainQuest >= 46 && QM.GetComponent<Quests> ().mainQuest <= 48) {
			GameObject[] squads = GameObject.FindGameObjectsWithTag ("squad");
			foreach (GameObject _squad in squads) {
				_squad.GetComponent<Collider2D> ().enabled = false;
			}
		}
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Монолит") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.camp_building").transform.position;
				_squad.GetComponent<Squad> ().id = 6;
				_squad.GetComponent<Squad> ().rank = 1;
				if (AM.GetComponent<ActorManager> ().curLvl > 7) {
					_squad.GetComponent<Squad> ().rank = 2;
				}
				if (AM.GetComponent<ActorManager> ().curLvl > 15) {
					_squad.GetComponent<Squad> ().rank = 3;
				}
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 8);
				int _targetPoint = UnityEngine.Random.Range (0, 3);
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.home_razvilka");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.skver");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.road_fire");
				}
				// Squads spawned during the same quest stages get the same treatment, so all
				// squads stay collider-free while the stage is in range.
				if (QM.GetComponent<Quests> ().mainQuest >= 46 && QM.GetComponent<Quests> ().mainQuest <= 48) {
					_squad.GetComponent<Collider2D> ().enabled = false;
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (LimMon());
	}

	/// <summary>
	/// Waits 25 to 59 seconds per point and spawns at the army base for points not held by the
	/// faction in this string; head count is 5 to 8.
	/// </summary>
	IEnumerator MilArmy()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(25,60));
			if (points [i].GetComponent<PointData> ().whoControl != "Военные") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.army_base").transform.position;
				_squad.GetComponent<Squad> ().id = 1;
				_squad.GetComponent<Squad> ().rank = 1;
				if (AM.GetComponent<ActorManager> ().curLvl > 7) {
					_squad.GetComponent<Squad> ().rank = 2;
				}
				if (AM.GetComponent<ActorManager> ().curLvl > 15) {
					_squad.GetComponent<Squad> ().rank = 3;
				}
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 9);
				int _targetPoint = UnityEngine.Random.Range (0, 3);
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.boloto");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.perekrestok");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.army_base");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (MilArmy());
	}

	/// <summary>
	/// Spawns at the object named "radar" rather than a "p." point, with level-scaled rank and 5 to
	/// 8 members.
	/// </summary>
	IEnumerator MilMon()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Монолит") {
				GameObject _squad = Instantiate (squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("radar").transform.position;
				_squad.GetComponent<Squad> ().id = 6;
				_squad.GetComponent<Squad> ().rank = 1;
				if (AM.GetComponent<ActorManager> ().curLvl > 7) {
					_squad.GetComponent<Squad> ().rank = 2;
				}
				if (AM.GetComponent<ActorManager> ().curLvl > 15) {
					_squad.GetComponent<Squad> ().rank = 3;
				}
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 9);
				int _targetPoint = UnityEngine.Random.Range (0, 3);
				if (_targetPoint == 0) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.dalniy_hutor");
				}
				if (_targetPoint == 1) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.border");
				}
				if (_targetPoint == 2) {
					_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.storojka");
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (MilMon());
	}

	/// <summary>
	/// Start position is chosen first; index 0 later moves the squad again, so its final position
	/// is the village point, not the one chosen here.
	/// </summary>
	IEnumerator MilMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 101;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 104;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 106;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 108;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			if (AM.GetComponent<ActorManager> ().curLvl > 7) {
				_squad.GetComponent<Squad> ().rank = 2;
			}
			if (AM.GetComponent<ActorManager> ().curLvl > 15) {
				_squad.GetComponent<Squad> ().rank = 3;
			}
			// Default head count 5 to 8; indexes 0, 1 and 3 override it with 1 to 2.
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (5, 9);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
				_squad.transform.position = GameObject.Find ("p.derevnya_krovo").transform.position;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (MilMutant ());
	}

	/// <summary>
	/// An uncontrolled antenna point gets the largest garrison in this file, 15 at rank 3, with no
	/// target.
	/// </summary>
	IEnumerator RadarMon()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Монолит") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.anteni").transform.position;
				if (GameObject.Find ("p.anteni").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().id = 6;
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 15;
				} else {
					_squad.GetComponent<Squad> ().id = 6;
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 9);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.dalniy_post");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.west_post");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.south_post");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (RadarMon());
	}

	/// <summary>
	/// Five ids with equal chance; index 0 overrides the head count to 1 to 3, indexes 1 and 3 to 1
	/// to 2, and the rest keep 5 to 8.
	/// </summary>
	IEnumerator RadarMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 101;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 104;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 106;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 108;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			if (AM.GetComponent<ActorManager> ().curLvl > 7) {
				_squad.GetComponent<Squad> ().rank = 2;
			}
			if (AM.GetComponent<ActorManager> ().curLvl > 15) {
				_squad.GetComponent<Squad> ().rank = 3;
			}
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (5, 9);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 4);
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (RadarMutant());
	}

	/// <summary>
	/// Spawns at the named point for every point not held by the faction in this string; an
	/// uncontrolled home gives 10 at rank 3, otherwise 5 to 8 with level-scaled rank.
	/// </summary>
	IEnumerator PripyatMon()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Монолит") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.prometei").transform.position;
				if (GameObject.Find ("p.prometei").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().id = 6;
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().id = 6;
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 9);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.avangard");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.polesie");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.energetik");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (PripyatMon());
	}

	/// <summary>
	/// Same structure as PripyatMon for the other faction, from the laundry point, with three named
	/// targets.
	/// </summary>
	IEnumerator PripyatArmy()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(15,50));
			if (points [i].GetComponent<PointData> ().whoControl != "Военные") {
				GameObject _squad = Instantiate(squad);
				_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
				_squad.transform.position = GameObject.Find ("p.prachechnaya").transform.position;
				if (GameObject.Find ("p.prachechnaya").GetComponent<PointData> ().whoControl == "") {
					_squad.GetComponent<Squad> ().id = 1;
					_squad.GetComponent<Squad> ().rank = 3;
					_squad.GetComponent<Squad> ().count = 10;
				} else {
					_squad.GetComponent<Squad> ().id = 1;
					_squad.GetComponent<Squad> ().rank = 1;
					if (AM.GetComponent<ActorManager> ().curLvl > 7) {
						_squad.GetComponent<Squad> ().rank = 2;
					}
					if (AM.GetComponent<ActorManager> ().curLvl > 15) {
						_squad.GetComponent<Squad> ().rank = 3;
					}
					_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (5, 9);
					int _targetPoint = UnityEngine.Random.Range (0, 3);
					if (_targetPoint == 0) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.knigi");
					}
					if (_targetPoint == 1) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.det_sad");
					}
					if (_targetPoint == 2) {
						_squad.GetComponent<Squad> ().targetPoint = GameObject.Find ("p.hospital");
					}
				}
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (PripyatArmy());
	}

	/// <summary>
	/// Three start points, five ids, level-scaled rank, and the same head-count overrides as
	/// RadarMutant.
	/// </summary>
	IEnumerator PripyatMutant()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("point");
		for(int i = 0; i < points.Length; i++)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(35,80));
			GameObject _squad = Instantiate(squad);
			_squad.transform.SetParent (GameObject.FindGameObjectWithTag ("map").transform, false);
			int _pos = UnityEngine.Random.Range (0, 3);
			if (_pos == 0) {
				_squad.transform.position = GameObject.Find ("p.mutant1").transform.position;
			}
			if (_pos == 1) {
				_squad.transform.position = GameObject.Find ("p.mutant2").transform.position;
			}
			if (_pos == 2) {
				_squad.transform.position = GameObject.Find ("p.mutant3").transform.position;
			}
			_squad.GetComponent<Squad> ().targetPoint = points[UnityEngine.Random.Range(0,points.Length)];
			int _id = UnityEngine.Random.Range(0,5);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().id = 101;
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().id = 104;
			}
			if (_id == 2) {
				_squad.GetComponent<Squad> ().id = 105;
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().id = 106;
			}
			if (_id == 4) {
				_squad.GetComponent<Squad> ().id = 108;
			}
			_squad.GetComponent<Squad> ().rank = 1;
			if (AM.GetComponent<ActorManager> ().curLvl > 7) {
				_squad.GetComponent<Squad> ().rank = 2;
			}
			if (AM.GetComponent<ActorManager> ().curLvl > 15) {
				_squad.GetComponent<Squad> ().rank = 3;
			}
			_squad.GetComponent<Squad>().count = UnityEngine.Random.Range (5, 9);
			if (_id == 0) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 4);
			}
			if (_id == 1) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
			if (_id == 3) {
				_squad.GetComponent<Squad> ().count = UnityEngine.Random.Range (1, 3);
			}
		}
		yield return new WaitForSeconds(450);
		StartCoroutine (PripyatMutant ());
	}

	/// <summary>
	/// Started by callers elsewhere; it restores canFight after a fixed 2-second delay.
	/// </summary>
	public IEnumerator CoolDownFight()
	{
		yield return new WaitForSeconds (2);
		canFight = true;
	}

	/// <summary>
	/// Sets canFindArt after 80 to 159 whole seconds. It runs once per start; in this file only
	/// Start launches it.
	/// </summary>
	public IEnumerator CoolDownArt()
	{
		yield return new WaitForSeconds (UnityEngine.Random.Range (80, 160));
		canFindArt = true;
	}

	/// <summary>
	/// Opens a camp story dialog: it creates the window, clones the camp texts into it, picks a
	/// story id, then asks Quests to show it.
	/// </summary>
	public void CampStory ()
	{
		// The cloned texts are parented under the dialog window, so destroying the window also
		// destroys them.
		GameObject _dW = Instantiate (QM.GetComponent<Quests> ().dialogWindow);
		Text _hpCamp = Instantiate (this.hpCamp);
		Text _radCamp = Instantiate (this.radCamp);
		_hpCamp.transform.SetParent (_dW.transform, false);
		_radCamp.transform.SetParent (_dW.transform, false);
		// ActorManager receives the clones, not the templates, so it writes to the texts visible
		// in this window.
		AM.GetComponent<ActorManager> ().hpCamp = _hpCamp;
		AM.GetComponent<ActorManager> ().radCamp = _radCamp;
		// Integer Random.Range gives 1 to 36; each value n and n + 18 maps to the same story, so
		// every story is twice as likely as a single value.
		int _dId = UnityEngine.Random.Range (1, 37);
		if (_dId == 1 || _dId == 19) {
			QM.GetComponent<Quests>().idDialog = "DialogStory1";
		}
		if (_dId == 2 || _dId == 20) {
			QM.GetComponent<Quests>().idDialog = "DialogStory2";
		}
		if (_dId == 3 || _dId == 21) {
			QM.GetComponent<Quests>().idDialog = "DialogStory3";
		}
		if (_dId == 4 || _dId == 22) {
			QM.GetComponent<Quests>().idDialog = "DialogStory4";
		}
		if (_dId == 5 || _dId == 23) {
			QM.GetComponent<Quests>().idDialog = "DialogStory5";
		}
		if (_dId == 6 || _dId == 24) {
			QM.GetComponent<Quests>().idDialog = "DialogStory6";
		}
		if (_dId == 7 || _dId == 25) {
			QM.GetComponent<Quests>().idDialog = "DialogStory7";
		}
		if (_dId == 8 || _dId == 26) {
			QM.GetComponent<Quests>().idDialog = "DialogStory8";
		}
		if (_dId == 9 || _dId == 27) {
			QM.GetComponent<Quests>().idDialog = "DialogStory9";
		}
		if (_dId == 10 || _dId == 28) {
			QM.GetComponent<Quests>().idDialog = "DialogStory10";
		}
		if (_dId == 11 || _dId == 29) {
			QM.GetComponent<Quests>().idDialog = "DialogStory11";
		}
		if (_dId == 12 || _dId == 30) {
			QM.GetComponent<Quests>().idDialog = "DialogStory12";
		}
		if (_dId == 13 || _dId == 31) {
			QM.GetComponent<Quests>().idDialog = "DialogStory13";
		}
		if (_dId == 14 || _dId == 32) {
			QM.GetComponent<Quests>().idDialog = "DialogStory14";
		}
		if (_dId == 15 || _dId == 33) {
			QM.GetComponent<Quests>().idDialog = "DialogStory15";
		}
		if (_dId == 16 || _dId == 34) {
			QM.GetComponent<Quests>().idDialog = "DialogStory16";
		}
		if (_dId == 17 || _dId == 35) {
			QM.GetComponent<Quests>().idDialog = "DialogStory17";
		}
		if (_dId == 18 || _dId == 36) {
			QM.GetComponent<Quests>().idDialog = "DialogStory18";
		}
		// DialogManager runs after idDialog is set so it opens the chosen story; campTime is set
		// only after the dialog is built.
		QM.GetComponent<Quests> ().DialogManager ();
		AM.GetComponent<ActorManager> ().campTime = true;
	}

	//INTERACTION
	public void SellDropWindow()
    {
        // Looks the canvas up by name on each call instead of using Canv; the window keeps its
        // prefab layout because worldPositionStays is false.
        Instantiate(sellDropWindow).transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
    }

    /// <summary>
    /// Requires the fight field clone to exist, so it only works after a fight field has been
    /// instantiated, as SpawnFight does before calling it.
    /// </summary>
    public void SpawnCover()
    {
        int r = UnityEngine.Random.Range(0, listCover.Length);
        GameObject cover = Instantiate(listCover[r]);
        cover.transform.SetParent(GameObject.Find("fight_field(Clone)").transform, false);
		// Integer ranges give x from -130 to -1 and y from -70 to 69 in the field's local space.
		cover.transform.localPosition = new Vector2 (UnityEngine.Random.Range(-130,0), UnityEngine.Random.Range(-70,70));
		// Adds a z rotation of -120 to -61 degrees.
		cover.transform.Rotate (0, 0, UnityEngine.Random.Range(-120, -60));
		// Moving it to sibling index 0 makes the UI draw it before the field's other children, so
		// it sits behind them.
		cover.transform.SetSiblingIndex (0);
	}

	public void SpawnBlood()
	{
		// A roll of 0 to 9 with three hits gives a 30 percent chance; the roll doubles as the
		// blood prefab index.
		int r = UnityEngine.Random.Range (0, 10);
		if (r == 0 || r == 1 || r == 2) {
			GameObject bl = Instantiate (listBlood [r]);
			bl.transform.SetParent (GameObject.Find ("fight_field(Clone)").transform, false);
			// Copies the fight actor's position and rotation, so the fight actor object must exist
			// when this runs.
			GameObject targ = GameObject.Find ("actor_fight");
			bl.transform.position = targ.transform.position;
			bl.transform.rotation = targ.transform.rotation;
			bl.transform.SetSiblingIndex (0);
		}
	}
        
    public void SpawnPda()
    {
        // Created without a parent, so the prefab must carry its own canvas or placement.
        Instantiate(pda);
    }

    /// <summary>
    /// Alternates between creating and destroying the inventory, driven by InvOpen.
    /// </summary>
    public void SpawnInv()
    {
        if (InvOpen == false)
        {
			// Weight is cleared before the inventory instance is created and before
			// ActorManager.InvOpen runs.
			AM.GetComponent<ActorManager> ().invWeight = 0;
            InvOpen = true;
            Instantiate(inv);
            AM.GetComponent<ActorManager>().InvOpen(5);
        }
        else
        {
            InvOpen = false;
            // Found by the default clone name, so the prefab must be named "inv" for the close to
            // find it.
            Destroy(GameObject.Find ("inv(Clone)"));
            AM.GetComponent<ActorManager>().InvOpen(1);
            // GameObject.Find returns null for an absent or inactive object, hence the check
            // before hiding the loot window.
            GameObject _loot = GameObject.Find("loot_window");
            if (_loot)
            {
                _loot.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Artifact search at an anomaly: it needs a detector, then the art cooldown, then actor
    /// proximity, and opens a fight field with artifacts.
    /// </summary>
    public void SpawnArt()
    {
		// A detector id of 0 shows a log window and returns before any cooldown or distance check.
		if (IM.GetComponent<ItemsManager> ().idDetec == 0)
		{
			Instantiate(logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
			GameObject.Find("txt_title").transform.GetComponent<Text>().text = "Аномалия";
			GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Для поиска артефактов необходим детектор!";
			return;
		}
        if (canFindArt)
        {
			// The point window is destroyed before the distance test, so an actor too far away
			// just sees the window close with nothing else happening.
			Destroy (GameObject.Find ("point_window(Clone)"));
            if (Vector2.Distance(GameObject.Find("actor").transform.position, anomalyPoint.transform.position) < 0.2)
            {
                Instantiate(fightField).transform.SetParent(GameObject.Find("Canvas_map").transform, false);
				// Only detector id 4 has the 25 percent chance of a second artifact; every other
				// detector finds exactly one.
				int artCount = 1;
				if (IM.GetComponent<ItemsManager> ().idDetec == 4) {
					if (UnityEngine.Random.value < 0.25f) {
						artCount = 2;
					}
				}
				for (int i = 0; i < artCount; i++) {
					GameObject art = Instantiate (artFind);
					// Each artifact gets a random id from 0 to 10 first, and the first one is then
					// overwritten with idArtFind. For two artifacts, i = 0 gets idArtFind and i =
					// 1 keeps its random id.
					art.GetComponent<Artefact> ().id = UnityEngine.Random.Range (0, 11);
					if (i == 0) {
						art.GetComponent<Artefact> ().id = idArtFind;
					}
				}               
                // Blocks new fights while the field is open; the exit button's listener calls
                // EndFight, which restores canFight.
                canFight = false;
                GameObject btn = Instantiate(btnFightExit);
                btn.transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
                btn.GetComponent<Button>().onClick.AddListener(EndFight);
            }
        }
		else
        {
            Destroy(GameObject.Find("point_window(Clone)"));
            Instantiate(logWindow).GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_title").transform.GetComponent<Text>().text = "Аномалия";
			GameObject.Find("txt_log").transform.GetComponent<Text>().text = "В данный момент нет артефактов, попробуйте позже.";	
        }
    }

    /// <summary>
    /// Callers must set idHuman or idMonster, countEnemy and enemyRank beforehand; the method
    /// builds the field, switches to fight music and spawns enemies.
    /// </summary>
    public void SpawnFight()
	{
		Instantiate(fightField).transform.SetParent(GameObject.Find("Canvas_map").transform, false);
		Destroy(GameObject.Find ("art_halo"));
		AM.GetComponent<ActorManager> ().CloseAll ();
		SOM.GetComponent<SoundManager> ().MusicFight ();
		// The attack voice plays before any enemy exists, using the ids already set by the caller.
		EnemyAttackVoice ();
		// Humans get one cover object first. The id is 1-based, so idHuman 3 uses listHuman[2].
		if (idHuman != 0) {
			SpawnCover ();
			for (int i = 0; i < countEnemy; i++) {
				GameObject _e = Instantiate (listHuman [idHuman - 1]);
				_e.GetComponent<EnemyHuman> ().rank = enemyRank;
			}
		}
		// This check is separate from the human one, so if both ids are set, twice countEnemy
		// enemies appear.
		if (idMonster != 0) {
			for (int i = 0; i < countEnemy; i++) {
				GameObject _e = Instantiate (listMonster [idMonster - 1]);
				_e.GetComponent<EnemyMonster> ().rank = enemyRank;
			}
		}
		// With no enemies to fight, the exit button is added immediately so the player can leave.
		if (countEnemy <= 0) {
			GameObject btn = Instantiate(btnFightExit);
			btn.transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
			btn.GetComponent<Button>().onClick.AddListener(EndFight);
		}
    }

    /// <summary>
    /// Tears down a fight or artifact field: it shows any pending dialog, resets fight state,
    /// destroys the field and button, and restores the camera to follow the actor.
    /// </summary>
    public void EndFight()
    {
        // A dialog opens if one is queued or a reward is pending; a pending reward replaces the
        // queued dialog id with the reward dialog.
        if (QM.GetComponent<Quests>().idDialog != "" || QM.GetComponent<Quests>().reward != 0)
        {
            Instantiate(QM.GetComponent<Quests>().dialogWindow);
            if (QM.GetComponent<Quests>().reward != 0)
            {
                QM.GetComponent<Quests>().idDialog = "DialogReward";
            }
            QM.GetComponent<Quests>().DialogManager();
        }
		AM.GetComponent<ActorManager> ().CloseAll ();
		SOM.GetComponent<SoundManager> ().EndFight ();
        // Clearing idHuman and idMonster silences the voice methods until the next fight sets them
        // again.
        canFight = true;
        idHuman = 0;
        idMonster = 0;
		// Both objects are found by their clone names, so the prefabs must keep the names
		// "btn_exit_fight" and "fight_field".
		Destroy(GameObject.Find ("btn_exit_fight(Clone)"));
		Destroy (GameObject.Find ("fight_field(Clone)"));
		// Re-enables the sprint control on the main UI instance created in Start.
		GameObject.Find ("main_ui(Clone)").GetComponent<UI> ().jSprint.SetActive(true);
		GameObject _cam = GameObject.Find ("Main Camera");
		// Camera speed is reloaded from PlayerPrefs; then the borders are applied, the position is
		// reset to the origin, and the camera follows the actor again.
		_cam.GetComponent<CameraScroller>().Speedfollow = PlayerPrefs.GetFloat("Cam_sens");
		_cam.GetComponent<CameraScroller>().CamBorder ();
		_cam.transform.position = new Vector2(0f, 0f);
		_cam.GetComponent<CameraScroller>().ObjectLook = GameObject.Find("actor").transform;
    }

	//SOUND
	public void ShootSound()
	{
		// The weapon id is 1-based, so weapon 1 plays clip 0; an id of 0 would index -1.
		sPlayerWpn.PlayOneShot (listSoundWpn [IM.GetComponent<ItemsManager> ().idWpn-1]);
	}

	public void NoAmmoSound()
	{
		// Plays only while the weapon source is idle, so repeated empty clicks do not stack; the
		// clip index 35 is fixed.
		if (sPlayerWpn.isPlaying == false) {
			sPlayerWpn.PlayOneShot (listSoundWpn[35]);
		}
	}

	public void ReloadSound(int i)
	{
		// The caller passes the clip index directly; no offset is applied here.
		sPlayerWpn.PlayOneShot (listSoundWpn[i]);
	}

	/// <summary>
	/// Skipped entirely while the NPC source is playing; otherwise one random clip is played from a
	/// range chosen by idHuman and, independently, one by idMonster.
	/// </summary>
	public void EnemyAttackVoice()
	{
		if (sPlayerNPC.isPlaying == false) {
			if (idHuman == 1) {
				// The upper bound is exclusive, so idHuman 1 picks a clip from 0 to 13.
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (0, 14)]);
			}
			if (idHuman == 2) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (31, 45)]);
			}
			if (idHuman == 3) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (72, 77)]);
			}
			if (idHuman == 4) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (98, 104)]);
			}
			if (idHuman == 5) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (128, 137)]);
			}
			if (idHuman == 6) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (163, 170)]);
			}
			// idHuman 7 reuses the same clip range as idHuman 2.
			if (idHuman == 7) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (31, 45)]);
			}
			if (idHuman == 8) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (191, 198)]);
			}
			// Monster checks do not depend on the human ones, so if both ids are set, two clips
			// play at once.
			if (idMonster == 1) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (0, 5)]);
			}
			if (idMonster == 2) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (16, 18)]);
			}
			if (idMonster == 3) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (31, 33)]);
			}
			if (idMonster == 4) {
				// This monster id always plays the single clip at index 45.
				sPlayerNPC.PlayOneShot (listSoundMonster [45]);
			}
			if (idMonster == 5) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (53, 55)]);
			}
			if (idMonster == 6) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (63, 66)]);
			}
			if (idMonster == 7) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (76, 78)]);
			}
			if (idMonster == 8) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (90, 93)]);
			}
			if (idMonster == 9) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (97, 100)]);
			}
		}
	}

	/// <summary>
	/// Unlike the attack and hit voices, this has no isPlaying guard, so detection lines can
	/// overlap whatever is already playing.
	/// </summary>
	public void EnemyDetecVoice()
	{
		if (idHuman == 1) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (15, 19)]);
		}
		if (idHuman == 2) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (46, 57)]);
		}
		if (idHuman == 3) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (78, 82)]);
		}
		if (idHuman == 4) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (105, 109)]);
		}
		if (idHuman == 5) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (138, 147)]);
		}
		if (idHuman == 6) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (171, 177)]);
		}
		// idHuman 7 again shares idHuman 2's range.
		if (idHuman == 7) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (46, 57)]);
		}
		if (idHuman == 8) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (199, 203)]);
		}
		if (idMonster == 1) {
			// Range(6, 7) can only return 6, so this id always plays one clip.
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (6, 7)]);
		}
		if (idMonster == 2) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (19, 22)]);
		}
		if (idMonster == 3) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (34, 37)]);
		}
		if (idMonster == 4) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (46, 47)]);
		}
		if (idMonster == 5) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (56, 58)]);
		}
		if (idMonster == 6) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (67, 70)]);
		}
		if (idMonster == 7) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (79, 81)]);
		}
		if (idMonster == 8) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (90, 96)]);
		}
		if (idMonster == 9) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (101, 104)]);
		}
	}

	/// <summary>
	/// Death lines have no isPlaying guard, so a death is always voiced even over another clip.
	/// </summary>
	public void EnemyDeathVoice()
	{
		if (idHuman == 1) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (20, 24)]);
		}
		if (idHuman == 2) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (58, 64)]);
		}
		if (idHuman == 3) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (83, 87)]);
		}
		if (idHuman == 4) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (110, 117)]);
		}
		if (idHuman == 5) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (148, 154)]);
		}
		if (idHuman == 6) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (178, 184)]);
		}
		if (idHuman == 7) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (58, 64)]);
		}
		if (idHuman == 8) {
			sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (204, 209)]);
		}
		if (idMonster == 1) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (8, 11)]);
		}
		if (idMonster == 2) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (23, 26)]);
		}
		if (idMonster == 3) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (38, 40)]);
		}
		if (idMonster == 4) {
			// Several single-value ranges here, such as 48 to 49, can only return their lower
			// bound.
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (48, 49)]);
		}
		if (idMonster == 5) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (59, 60)]);
		}
		if (idMonster == 6) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (71, 72)]);
		}
		if (idMonster == 7) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (82, 85)]);
		}
		if (idMonster == 8) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (94, 96)]);
		}
		if (idMonster == 9) {
			sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (105, 107)]);
		}
	}

	/// <summary>
	/// Guarded like the attack voice: nothing plays while the NPC source is busy, which keeps rapid
	/// hits from stacking clips.
	/// </summary>
	public void EnemyGetHitVoice()
	{
		if (sPlayerNPC.isPlaying == false) {
			if (idHuman == 1) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (25, 30)]);
			}
			if (idHuman == 2) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (65, 71)]);
			}
			if (idHuman == 3) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (88, 97)]);
			}
			if (idHuman == 4) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (118, 127)]);
			}
			if (idHuman == 5) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (155, 162)]);
			}
			if (idHuman == 6) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (185, 190)]);
			}
			if (idHuman == 7) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (65, 71)]);
			}
			if (idHuman == 8) {
				sPlayerNPC.PlayOneShot (listSoundHuman [UnityEngine.Random.Range (210, 213)]);
			}
			if (idMonster == 1) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (12, 14)]);
			}
			if (idMonster == 2) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (27, 30)]);
			}
			if (idMonster == 3) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (41, 44)]);
			}
			if (idMonster == 4) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (50, 52)]);
			}
			if (idMonster == 5) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (61, 62)]);
			}
			if (idMonster == 6) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (73, 75)]);
			}
			if (idMonster == 7) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (86, 89)]);
			}
			// Reuses idMonster 8's attack range of 90 to 92.
			if (idMonster == 8) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (90, 93)]);
			}
			if (idMonster == 9) {
				sPlayerNPC.PlayOneShot (listSoundMonster [UnityEngine.Random.Range (108, 113)]);
			}
		}
	}

	public void Marsh_kontr()
	{
		// Plays the first human clip once; this ignores both the isPlaying guard and the fight
		// ids.
		sPlayerNPC.PlayOneShot (listSoundHuman [0]);
	}
}
