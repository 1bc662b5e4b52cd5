/*
 * Keeps the player's item state (bag counts per item kind, the ids equipped in the stash slots,
 * and the active weapon's magazine) and mirrors it into UI objects found by name. Start loads that
 * state from a binary file in a fixed field order, and SaveItems writes it back in the same order.
 * The Spawn methods rebuild bag entries from the count lists. The StashToInv methods move an
 * equipped item back into the bag, adjust actor weight and stats on the ActorManager, reset the
 * slot's UI and then respawn the bag entries. Slot ids are 1-based indexes into the parallel
 * prefab, sprite and count arrays, and 0 means an empty slot.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class ItemsManager : MonoBehaviour
{
    
    /// <summary>
    /// These cell references are not set in Start; SetStashImage and each StashToInv method look
    /// them up with GameObject.Find just before use, so a cell must exist in the scene at that
    /// moment.
    /// </summary>
    GameObject cellOutf;
    GameObject cellWpn;
    GameObject cellDetec;
    GameObject cellArt1;
    GameObject cellArt2;
    GameObject cellArt3;
    GameObject cellArt4;

    /// <summary>
    /// Set in Start; SaveItems writes to this path, so Start must have run before any save.
    /// </summary>
    public string filePath;
    public Sprite noneTexture;

    [Header("Active weapon")]
    public int idAmmo;
    /// <summary>
    /// Rounds currently loaded; Reload fills it up to magazineSize from the ammo count.
    /// </summary>
    public int magazineCount;
    public int magazineSize;

    public int idReload;
    /// <summary>
    /// False while a Reload coroutine is waiting, and true again once the wait ends.
    /// </summary>
    public bool canReload;

    [Header("Stash items id")]
    public int idOutf;
    public int idWpn;
    public int idEquip;
    public int idDetec;
    public int idArt1;
    public int idArt2;
    public int idArt3;
    public int idArt4;

    /// <summary>
    /// Each StashToInvArt method sets its flag to true after clearing the slot, whether or not the
    /// slot held an artifact.
    /// </summary>
    public bool activeCellArt1;
    public bool activeCellArt2;
    public bool activeCellArt3;
    public bool activeCellArt4;

    [Header("Items count")]
    public List<int> listOutfCount = new List<int>();
    public List<int> listWpnCount = new List<int>();
    public List<int> listEquipCount = new List<int>();
    public List<int> listArtCount = new List<int>();
    /// <summary>
    /// Loaded rounds kept per weapon, indexed by weapon id minus one; Reload writes the active
    /// weapon's entry.
    /// </summary>
    public List<int> listMagazineCount = new List<int>();

    [Header("Items prefabs")]
    public GameObject[] listOutfPref;
    public GameObject[] listWpnPref;
    public GameObject[] listEquipPref;
    public GameObject[] listArtPref;

    [Header("Items stash sprites")]
    public Sprite[] listOutfSprite;
    public Sprite[] listWpnSprite;
    public Sprite[] listEquipSprite;
    public Sprite[] listArtSprite;

    /// <summary>
    /// Limits what the deserializer in Start may bind: only the int, bool and List&lt;int&gt;
    /// values that SaveItems writes.
    /// </summary>
    class SaveBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Returning null lets BinaryFormatter resolve the type in its default way; any other
            // type name aborts loading with a SerializationException.
            if (typeName == "System.Int32" || typeName == "System.Boolean" || typeName.StartsWith("System.Collections.Generic.List`1[[System.Int32,"))
                return null;
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    /// <summary>
    /// Runs once when the component starts; canReload is reset to true even when no save file
    /// exists.
    /// </summary>
    public void Start()
    {
        canReload = true;

        filePath = Application.persistentDataPath + "/items.save";
        // Without a file, every field keeps the values set in the inspector.
        if (File.Exists(filePath))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder must be set before the first Deserialize call to take effect for the
            // whole stream.
            bf.Binder = new SaveBinder();
            using FileStream file = File.Open(filePath, FileMode.Open);

            // Values are read back in exactly the order SaveItems writes them; adding, removing or
            // moving a field on one side only shifts every later read and breaks the casts.
            idAmmo = (int)bf.Deserialize(file);
            magazineCount = (int)bf.Deserialize(file);
            magazineSize = (int)bf.Deserialize(file);
            idReload = (int)bf.Deserialize(file);

            idOutf = (int)bf.Deserialize(file);
            idWpn = (int)bf.Deserialize(file);
            idEquip = (int)bf.Deserialize(file);
            idDetec = (int)bf.Deserialize(file);
            idArt1 = (int)bf.Deserialize(file);
            idArt2 = (int)bf.Deserialize(file);
            idArt3 = (int)bf.Deserialize(file);
            idArt4 = (int)bf.Deserialize(file);

            activeCellArt1 = (bool)bf.Deserialize(file);
            activeCellArt2 = (bool)bf.Deserialize(file);
            activeCellArt3 = (bool)bf.Deserialize(file);
            activeCellArt4 = (bool)bf.Deserialize(file);

            // Each list is replaced by the saved one, so its length after loading is the saved
            // length, not the inspector length.
            listOutfCount = (List<int>)bf.Deserialize(file);
            listWpnCount = (List<int>)bf.Deserialize(file);
            listEquipCount = (List<int>)bf.Deserialize(file);
            listArtCount = (List<int>)bf.Deserialize(file);

            listMagazineCount = (List<int>)bf.Deserialize(file);
            
            file.Close();

        }
    }

    
    /// <summary>
    /// File.Create overwrites any earlier save in full; the write order here is the read order in
    /// Start.
    /// </summary>
    public void SaveItems()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(filePath);

        bf.Serialize(file, idAmmo);
        bf.Serialize(file, magazineCount);
        bf.Serialize(file, magazineSize);
        bf.Serialize(file, idReload);

        bf.Serialize(file, idOutf);
        bf.Serialize(file, idWpn);
        bf.Serialize(file, idEquip);
        bf.Serialize(file, idDetec);
        bf.Serialize(file, idArt1);
        bf.Serialize(file, idArt2);
        bf.Serialize(file, idArt3);
        bf.Serialize(file, idArt4);

        bf.Serialize(file, activeCellArt1);
        bf.Serialize(file, activeCellArt2);
        bf.Serialize(file, activeCellArt3);
        bf.Serialize(file, activeCellArt4);

        bf.Serialize(file, listOutfCount);
        bf.Serialize(file, listWpnCount);
        bf.Serialize(file, listEquipCount);
        bf.Serialize(file, listArtCount);

        bf.Serialize(file, listMagazineCount);
        
        file.Close();
    }

    /// <summary>
    /// Run as a coroutine: it plays the reload sound, blocks further reloads for 2.2 seconds, then
    /// moves ammo from the bag into the magazine.
    /// </summary>
    public IEnumerator Reload()
    {
        // Cleared before the wait so that a caller checking canReload does not start a second
        // reload during it.
        canReload = false;

        // idReload is passed through to the SpawnManager to choose the sound.
        GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().ReloadSound(idReload);

        yield return new WaitForSeconds(2.2f);
        canReload = true;
        // Rounds needed to fill the magazine, e.g. size 30 with 12 loaded gives 18.
        int magCount = magazineSize - magazineCount;

        // With 50 rounds in the bag, 50 > 18, so 32 stay and the magazine reaches 30; with 10
        // rounds the else branch loads all 10 (magazine 22) and leaves 0; exactly 18 also takes
        // the else branch, with the same result.
        if(listEquipCount[idAmmo] > magCount)
        {
            listEquipCount[idAmmo] -= magCount;
            magazineCount += magCount;
        }
        else
        {
            magazineCount += listEquipCount[idAmmo];
            listEquipCount[idAmmo] = 0;
        }

        // Stores the new magazine count under the active weapon's 1-based id.
        listMagazineCount[idWpn - 1] = magazineCount;
    }

    /// <summary>
    /// For each outfit kind with a positive count, updates the bag entry that is already shown, or
    /// creates one under the "inventory" object.
    /// </summary>
    public void SpawnOutf()
    {
        GameObject inventory = GameObject.Find("inventory");

        for (int i = 0; i < listOutfCount.Count; i++)
        {
            if (listOutfCount[i] > 0)
            {
                // Instantiate names clones as prefab name plus "(Clone)", so this finds an
                // existing bag entry; the loot clones in Loot get a leading underscore and so
                // never match.
                GameObject _namePref = GameObject.Find(listOutfPref[i].transform.name + "(Clone)");
                if (_namePref != null)
                {
                    _namePref.GetComponent<ItemOutf>().count = listOutfCount[i];
                    _namePref.GetComponent<ItemOutf>().txtCount.text = "" + listOutfCount[i];
                }
                else
                {
                    // Parenting with worldPositionStays false keeps the prefab's local layout
                    // inside the inventory container.
                    GameObject _item = Instantiate(listOutfPref[i]);
                    _item.transform.SetParent(inventory.transform, false);
                    _item.GetComponent<ItemOutf>().count = listOutfCount[i];
                }

            }
        }
    }

    /// <summary>
    /// Same steps as SpawnOutf for weapons, using listWpnPref and the ItemWpn component.
    /// </summary>
    public void SpawnWpn()
    {
        GameObject inventory = GameObject.Find("inventory");

        for (int i = 0; i < listWpnCount.Count; i++)
        {
            if (listWpnCount[i] > 0)
            {
                GameObject _namePref = GameObject.Find(listWpnPref[i].transform.name + "(Clone)");
                if (_namePref != null)
                {
                    _namePref.GetComponent<ItemWpn>().count = listWpnCount[i];
                    _namePref.GetComponent<ItemWpn>().countTxt.text = "" + listWpnCount[i];
                }
                else
                {
                    GameObject _item = Instantiate(listWpnPref[i]);
                    _item.transform.SetParent(inventory.transform, false);
                    _item.GetComponent<ItemWpn>().count = listWpnCount[i];
                }

            }
        }
    }

    /// <summary>
    /// Same steps as SpawnOutf for equipment, including ammo and detectors, using ItemEquip.
    /// </summary>
    public void SpawnEquip()
    {
        GameObject inventory = GameObject.Find("inventory");

        for (int i = 0; i < listEquipCount.Count; i++)
        {
            if (listEquipCount[i] > 0)
            {
                GameObject _namePref = GameObject.Find(listEquipPref[i].transform.name + "(Clone)");
                if (_namePref != null)
                {
                    _namePref.GetComponent<ItemEquip>().count = listEquipCount[i];
                    _namePref.GetComponent<ItemEquip>().countTxt.text = "" + listEquipCount[i];
                }
                else
                {
                    GameObject _item = Instantiate(listEquipPref[i]);
                    _item.transform.SetParent(inventory.transform, false);
                    _item.GetComponent<ItemEquip>().count = listEquipCount[i];
                }

            }
        }
    }

    /// <summary>
    /// Same steps as SpawnOutf for artifacts, using ItemArt.
    /// </summary>
    public void SpawnArts()
    {
        GameObject inventory = GameObject.Find("inventory");

        for (int i = 0; i < listArtCount.Count; i++)
        {
            if (listArtCount[i] > 0)
            {
                GameObject _namePref = GameObject.Find(listArtPref[i].transform.name + "(Clone)");
                if (_namePref != null)
                {
                    _namePref.GetComponent<ItemArt>().count = listArtCount[i];
                    _namePref.GetComponent<ItemArt>().countTxt.text = "" + listArtCount[i];
                }
                else
                {
                    GameObject _item = Instantiate(listArtPref[i]);
                    _item.transform.SetParent(inventory.transform, false);
                    _item.GetComponent<ItemArt>().count = listArtCount[i];
                }

            }
        }
    }

    /// <summary>
    /// Shows the sprite of each equipped item in its stash cell; slots with id 0 keep whatever
    /// sprite the cell already has.
    /// </summary>
    public void SetStashImage()
    {
        cellOutf = GameObject.Find("cell_outf");
        cellWpn = GameObject.Find("cell_wpn");
        cellDetec = GameObject.Find("cell_detec");
        cellArt1 = GameObject.Find("cell_art1");
        cellArt2 = GameObject.Find("cell_art2");
        cellArt3 = GameObject.Find("cell_art3");
        cellArt4 = GameObject.Find("cell_art4");

        // Id 3 shows listOutfSprite[2].
        if (idOutf != 0)
            cellOutf.GetComponent<Image>().sprite = listOutfSprite[idOutf - 1];

        if (idWpn != 0)
            cellWpn.GetComponent<Image>().sprite = listWpnSprite[idWpn - 1];

        if (idDetec != 0)
            cellDetec.GetComponent<Image>().sprite = listEquipSprite[idDetec - 1];

        if (idArt1 != 0)
            cellArt1.GetComponent<Image>().sprite = listArtSprite[idArt1 - 1];

        if (idArt2 != 0)
            cellArt2.GetComponent<Image>().sprite = listArtSprite[idArt2 - 1];

        if (idArt3 != 0)
            cellArt3.GetComponent<Image>().sprite = listArtSprite[idArt3 - 1];

        if (idArt4 != 0)
            cellArt4.GetComponent<Image>().sprite = listArtSprite[idArt4 - 1];
    }

    /// <summary>
    /// Unequips the outfit into the bag and resets the actor's outfit stats to the no-outfit
    /// values. While the main quest is from 45 to 48 inclusive, it only shows a message in a log
    /// window and changes nothing.
    /// </summary>
    public void StashToInvOutf()
    {
        GameObject _qm = GameObject.Find("QUEST_MANAGER");

        // GetComponent is called twice here, but both calls read the same mainQuest value.
        if (_qm.GetComponent<Quests>().mainQuest >= 45 && _qm.GetComponent<Quests>().mainQuest <= 48)
        {
            GameObject _log = Instantiate(GameObject.Find("SPAWN_MANAGER").GetComponent<SpawnManager>().logWindow);
            _log.GetComponent<LogWindow>().logWindow.SetActive(true);
            GameObject.Find("txt_log").transform.GetComponent<Text>().text = "Эта броня нужна для прикрытия от «Монолита».";
            return;
        }

        // Artifact slots are emptied first, one StashToInvArt call per filled slot, so their buffs
        // are removed before the base stats below are written.
        if (idArt1 != 0)
            StashToInvArt1();
        if (idArt2 != 0)
            StashToInvArt2();
        if (idArt3 != 0)
            StashToInvArt3();
        if (idArt4 != 0)
            StashToInvArt4();

        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idOutf != 0)
        {
            // The outfit goes back into its bag count before the weight check below.
            listOutfCount[idOutf - 1]++;
            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashOutfWeight;

            // A count of exactly 1 means this kind was not in the bag before, so the weight just
            // added is taken back out; the weight only rises when the kind was already held.
            if (listOutfCount[idOutf - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashOutfWeight;
            }
        }

        // The equipped outfit no longer adds weight once it is in the bag.
        ams.GetComponent<ActorManager>().stashOutfWeight = 0;

        // These are the fixed values for having no outfit; the invMaxWeight assignment replaces
        // whatever the artifact removals above left in it.
        ams.GetComponent<ActorManager>().armor = 0.01f;
        ams.GetComponent<ActorManager>().radResist = 0.01f;
        ams.GetComponent<ActorManager>().comfort = 0.8f;

        ams.GetComponent<ActorManager>().invMaxWeight = 0.6f;

        // The sliders and labels show the stats times 100: 0.01 shows as 1 and 0.8 as 80.
        GameObject.Find("slider_outf_armor").GetComponent<Slider>().value = 1;
        GameObject.Find("slider_outf_rad").GetComponent<Slider>().value = 1;
        GameObject.Find("slider_outf_comfort").GetComponent<Slider>().value = 80f;

        GameObject.Find("txt_outf_armor").GetComponent<Text>().text = "1";
        GameObject.Find("txt_outf_rad").GetComponent<Text>().text = "1";
        GameObject.Find("txt_outf_comfort").GetComponent<Text>().text = "80";

        cellOutf = GameObject.Find("cell_outf");
        cellOutf.GetComponent<Image>().sprite = noneTexture;

        // Rebuilds or refreshes the outfit entries in the bag so the returned item appears there.
        SpawnOutf();

        idOutf = 0;
    }

    /// <summary>
    /// Unequips the weapon into the bag, zeroes the actor's weapon stats and clears the active
    /// magazine fields; the per-weapon entry in listMagazineCount is left as it is.
    /// </summary>
    public void StashToInvWpn()
    {
        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idWpn != 0)
        {
            listWpnCount[idWpn - 1]++;

            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashWpnWeight;


            // As with outfits, weight is added only when the weapon kind was already in the bag.
            if (listWpnCount[idWpn - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashWpnWeight;
            }
        }
        
        ams.GetComponent<ActorManager>().stashWpnWeight = 0;

        ams.GetComponent<ActorManager>().damage = 0f;
        ams.GetComponent<ActorManager>().rpm = 0f;
        ams.GetComponent<ActorManager>().dispersion = 0f;

        // With these zeroed, a later Reload needs 0 rounds and loads none.
        idAmmo = 0;
        magazineCount = 0;
        magazineSize = 0;
        idReload = 0;

        GameObject.Find("slider_wpn_damage").GetComponent<Slider>().value = 0f;
        GameObject.Find("slider_wpn_rpm").GetComponent<Slider>().value = 0f;
        GameObject.Find("slider_wpn_dispersion").GetComponent<Slider>().value = 0f;

        GameObject.Find("txt_wpn_damage").GetComponent<Text>().text = "0";
        GameObject.Find("txt_wpn_rpm").GetComponent<Text>().text = "0";
        GameObject.Find("txt_wpn_dispersion").GetComponent<Text>().text = "0";
        
        cellWpn = GameObject.Find("cell_wpn");
        cellWpn.GetComponent<Image>().sprite = noneTexture;

        GameObject.Find("img_ammo").GetComponent<Image>().sprite = noneTexture;

        SpawnWpn();

        idWpn = 0;
    }

    /// <summary>
    /// Unequips the detector into listEquipCount under its 1-based id, with the same weight rule as
    /// the outfit.
    /// </summary>
    public void StashToInvDetec()
    {
        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idDetec != 0)
        {
            listEquipCount[idDetec - 1]++;

            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashDetecWeigth;

            // A count of 1 means the detector kind is new to the bag, so the added weight is taken
            // back out.
            if (listEquipCount[idDetec - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashDetecWeigth;
            }
        }        

        ams.GetComponent<ActorManager>().stashDetecWeigth = 0;

        cellDetec = GameObject.Find("cell_detec");
        cellDetec.GetComponent<Image>().sprite = noneTexture;

        SpawnEquip();

        // Cleared only after SpawnEquip has run.
        idDetec = 0;
    }

    /// <summary>
    /// Returns artifact slot 1 to the bag and subtracts that prefab's buffs from the actor. idArt1
    /// indexes listArtPref as a 1-based id; an empty slot (0) only clears the cell.
    /// </summary>
    public void StashToInvArt1()
    {
        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idArt1 != 0)
        {
            // The count rises first, so the check below can tell a new kind from one already held.
            listArtCount[idArt1 - 1]++;

            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashArt1Weight;

            if (listArtCount[idArt1 - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashArt1Weight;
            }

            // buffs
            ams.GetComponent<ActorManager>().radBuff -= listArtPref[idArt1 - 1].GetComponent<ItemArt>().buffRad;
            // Each amount is read from the prefab at the same 1-based id, so the slot id must
            // still name the artifact whose buffs were applied.
            ams.GetComponent<ActorManager>().staminaBuff -= listArtPref[idArt1 - 1].GetComponent<ItemArt>().buffStamina;
            ams.GetComponent<ActorManager>().hpBuff -= listArtPref[idArt1 - 1].GetComponent<ItemArt>().buffHp;
            ams.GetComponent<ActorManager>().invMaxWeight -= listArtPref[idArt1 - 1].GetComponent<ItemArt>().buffWeight;
        }
        
        // The slot's weight is cleared even for an empty slot.
        ams.GetComponent<ActorManager>().stashArt1Weight = 0;

        cellArt1 = GameObject.Find("cell_art1");
        cellArt1.GetComponent<Image>().sprite = noneTexture;

        idArt1 = 0;

        activeCellArt1 = true;

        // Runs after the id is cleared; SpawnArts reads only listArtCount, so the order does not
        // change the result.
        SpawnArts();
    }

    /// <summary>
    /// Same steps as StashToInvArt1 for slot 2 and its own weight, flag and cell.
    /// </summary>
    public void StashToInvArt2()
    {
        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idArt2 != 0)
        {
            listArtCount[idArt2 - 1]++;

            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashArt2Weight;

            if (listArtCount[idArt2 - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashArt2Weight;
            }

            // buffs
            ams.GetComponent<ActorManager>().radBuff -= listArtPref[idArt2 - 1].GetComponent<ItemArt>().buffRad;
            ams.GetComponent<ActorManager>().staminaBuff -= listArtPref[idArt2 - 1].GetComponent<ItemArt>().buffStamina;
            ams.GetComponent<ActorManager>().hpBuff -= listArtPref[idArt2 - 1].GetComponent<ItemArt>().buffHp;
            ams.GetComponent<ActorManager>().invMaxWeight -= listArtPref[idArt2 - 1].GetComponent<ItemArt>().buffWeight;
        }
        
        ams.GetComponent<ActorManager>().stashArt2Weight = 0;

        cellArt2 = GameObject.Find("cell_art2");
        cellArt2.GetComponent<Image>().sprite = noneTexture;

        idArt2 = 0;

        activeCellArt2 = true;

        SpawnArts();
    }

    /// <summary>
    /// Same steps as StashToInvArt1 for slot 3.
    /// </summary>
    public void StashToInvArt3()
    {
        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idArt3 != 0)
        {
            listArtCount[idArt3 - 1]++;

            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashArt3Weight;

            if (listArtCount[idArt3 - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashArt3Weight;
            }

            // buffs
            ams.GetComponent<ActorManager>().radBuff -= listArtPref[idArt3 - 1].GetComponent<ItemArt>().buffRad;
            ams.GetComponent<ActorManager>().staminaBuff -= listArtPref[idArt3 - 1].GetComponent<ItemArt>().buffStamina;
            ams.GetComponent<ActorManager>().hpBuff -= listArtPref[idArt3 - 1].GetComponent<ItemArt>().buffHp;
            ams.GetComponent<ActorManager>().invMaxWeight -= listArtPref[idArt3 - 1].GetComponent<ItemArt>().buffWeight;
        }
        
        ams.GetComponent<ActorManager>().stashArt3Weight = 0;

        cellArt3 = GameObject.Find("cell_art3");
        cellArt3.GetComponent<Image>().sprite = noneTexture;

        idArt3 = 0;

        activeCellArt3 = true;

        SpawnArts();
    }

    /// <summary>
    /// Same steps as StashToInvArt1 for slot 4.
    /// </summary>
    public void StashToInvArt4()
    {
        GameObject ams = GameObject.Find("ACTOR_MANAGER");

        if (idArt4 != 0)
        {
            listArtCount[idArt4 - 1]++;

            ams.GetComponent<ActorManager>().invWeight += ams.GetComponent<ActorManager>().stashArt4Weight;

            if (listArtCount[idArt4 - 1] == 1)
            {
                ams.GetComponent<ActorManager>().invWeight -= ams.GetComponent<ActorManager>().stashArt4Weight;
            }

            // buffs
            ams.GetComponent<ActorManager>().radBuff -= listArtPref[idArt4 - 1].GetComponent<ItemArt>().buffRad;
            ams.GetComponent<ActorManager>().staminaBuff -= listArtPref[idArt4 - 1].GetComponent<ItemArt>().buffStamina;
            ams.GetComponent<ActorManager>().hpBuff -= listArtPref[idArt4 - 1].GetComponent<ItemArt>().buffHp;
            ams.GetComponent<ActorManager>().invMaxWeight -= listArtPref[idArt4 - 1].GetComponent<ItemArt>().buffWeight;
        }
        
        ams.GetComponent<ActorManager>().stashArt4Weight = 0;

        cellArt4 = GameObject.Find("cell_art4");
        cellArt4.GetComponent<Image>().sprite = noneTexture;

        idArt4 = 0;

        activeCellArt4 = true;

        SpawnArts();
    }

    /// <summary>
    /// Takes one of the equipped outfit's kind off its bag count; an empty slot (0) changes
    /// nothing.
    /// </summary>
    public void DelOutfList()
    {
        if (idOutf != 0)
            listOutfCount[idOutf - 1] -= 1;
    }

    /// <summary>
    /// Has no zero check, so it may only be called while idWpn is 1 or more.
    /// </summary>
    public void DelWpnList()
    {
        listWpnCount[idWpn - 1] -= 1;
    }

    public void DelDetecList()
    {
        if (idDetec != 0)
            listEquipCount[idDetec - 1] -= 1;
    }

    /// <summary>
    /// Takes the artifact id as a parameter instead of reading a slot field, so any of the four
    /// slots can use it.
    /// </summary>
    public void DelArtList(int idArt)
    {
        if (idArt != 0)
            listArtCount[idArt - 1] -= 1;
    }
}
