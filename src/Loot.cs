/*
 * Handles a loot container. ShowLoot opens the loot window when the actor is close, and the first
 * time it rolls which of the listed prefabs are dropped and in what number. GetAll moves every
 * dropped item into the ItemsManager bag counts and weight, then asks the ItemsManager to rebuild
 * the bag entries. Items are matched between the two by their 1-based id.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loot : MonoBehaviour
{
    GameObject SM;
    public GameObject lootWindow;
    public List<GameObject> listLoot = new List<GameObject>();
    public bool lootTrue;

    public void ShowLoot()
    {
        // 0.4 is the maximum distance, in world units, between the container and "actor_fight" for
        // the window to open.
        if (Vector2.Distance(transform.position, GameObject.Find("actor_fight").transform.position) < 0.4f)
        {
            GameObject SM = GameObject.Find("SPAWN_MANAGER");

            // Creates the inventory first if it is not shown, because GetAll and the bag entries
            // need its objects.
            if (GameObject.Find("inv(Clone)") == null)
                SM.GetComponent<SpawnManager>().SpawnInv();

            lootWindow.SetActive(true);

            lootWindow.transform.SetParent(GameObject.Find("Canvas_ui").transform, false);
            
            // lootTrue makes the roll happen once per container; reopening shows whatever items
            // are still in loot_inventory.
            if(!lootTrue)
            {
                lootTrue = true;

                for (int i = 0; i < listLoot.Count; i++)
                {
                    GameObject _loot = Instantiate(listLoot[i]);
                    _loot.transform.SetParent(GameObject.Find("loot_inventory").transform, false);

                    // Each kind has its own chance to be dropped: equipment 0.35, detector 0.2,
                    // ammo 0.6, weapon 0.18 and artifact 0.1; a failed roll leaves the count the
                    // prefab already had.
                    if (_loot.tag == "equip" && Random.value <= 0.35)
                    {
                        _loot.GetComponent<ItemEquip>().count = Random.Range(1, 2);
                    }

                    if (_loot.tag == "detec" && Random.value <= 0.2)
                    {
                        _loot.GetComponent<ItemEquip>().count = 1;
                    }

                    if (_loot.tag == "ammo" && Random.value <= 0.6)
                    {
                        // The integer overload of Random.Range excludes the upper bound, so ammo
                        // gets 5 to 29 rounds.
                        _loot.GetComponent<ItemEquip>().count = Random.Range(5, 30);
                    }

                    if (_loot.tag == "wpn" && Random.value <= 0.18)
                    {
                        _loot.GetComponent<ItemWpn>().count = 1;
                    }
                    
                    if (_loot.tag == "art" && Random.value <= 0.1)
                    {
                        _loot.GetComponent<ItemArt>().count = 1;
                    }

                    // The leading underscore keeps these clones from matching the names
                    // ItemsManager's Spawn methods search for.
                    _loot.name = "_" +_loot.name;

                    // Items whose count is still 0 after the roll are removed, so only dropped
                    // items stay in the window.
                    if (_loot.GetComponent<ItemEquip>() && _loot.GetComponent<ItemEquip>().count == 0)
                        Destroy(_loot);

                    if (_loot.GetComponent<ItemWpn>() && _loot.GetComponent<ItemWpn>().count == 0)
                        Destroy(_loot);

                    if (_loot.GetComponent<ItemArt>() && _loot.GetComponent<ItemArt>().count == 0)
                        Destroy(_loot);
                        
                }
            }
        }
    }

    /// <summary>
    /// Adds every item in the box to the bag counts and weight. Example: 20 rounds of weight 0.05
    /// add 1.0. Only kinds the bag already holds are weighed here: a kind it lacks gets a new bag
    /// entry from the Spawn calls below, and that entry's Start adds its weight.
    /// </summary>
    public void GetAll()
    {
        GameObject _li = GameObject.Find("loot_inventory");
        GameObject IM = GameObject.Find("ITEMS_MANAGER");
        GameObject AM = GameObject.Find("ACTOR_MANAGER");

        // Destroy takes effect after the frame's update, so childCount and the child indexes stay
        // stable while this loop runs.
        for (int i = 0; i < _li.transform.childCount; i++)
        {
            Transform _item = _li.transform.GetChild(i);

            if (_item.GetComponent<ItemEquip>())
            {
                // This test has to come before the addition below; otherwise every kind would
                // already look held.
                if (IM.GetComponent<ItemsManager>().listEquipCount[_item.GetComponent<ItemEquip>().id - 1] > 0)
                    AM.GetComponent<ActorManager>().invWeight += _item.GetComponent<ItemEquip>().count * _item.GetComponent<ItemEquip>().weight;
                IM.GetComponent<ItemsManager>().listEquipCount[_item.GetComponent<ItemEquip>().id - 1] += _item.GetComponent<ItemEquip>().count;
            }

            if (_item.GetComponent<ItemWpn>())
            {
                if (IM.GetComponent<ItemsManager>().listWpnCount[_item.GetComponent<ItemWpn>().id - 1] > 0)
                    AM.GetComponent<ActorManager>().invWeight += _item.GetComponent<ItemWpn>().count * _item.GetComponent<ItemWpn>().weight;
                IM.GetComponent<ItemsManager>().listWpnCount[_item.GetComponent<ItemWpn>().id - 1] += _item.GetComponent<ItemWpn>().count;
            }
            
            if (_item.GetComponent<ItemArt>())
            {
                if (IM.GetComponent<ItemsManager>().listArtCount[_item.GetComponent<ItemArt>().id - 1] > 0)
                    AM.GetComponent<ActorManager>().invWeight += _item.GetComponent<ItemArt>().count * _item.GetComponent<ItemArt>().weight;
                IM.GetComponent<ItemsManager>().listArtCount[_item.GetComponent<ItemArt>().id - 1] += _item.GetComponent<ItemArt>().count;
            }

            Destroy(_item.gameObject);
        }

        // Refreshes or creates the bag entries for all three kinds, now that the counts include
        // the looted items.
        IM.GetComponent<ItemsManager>().SpawnEquip();
        IM.GetComponent<ItemsManager>().SpawnWpn();
        IM.GetComponent<ItemsManager>().SpawnArts();
    }
}
