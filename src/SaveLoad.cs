/*
 * Saves the scene's squads to a JSON file for that scene and rebuilds them at startup. Start sets
 * the path and then loads. SaveGame gathers the objects tagged "squad" through Save. LoadGame
 * instantiates squadPref under the "map" object and passes each record to Squad.LoadData.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveLoad : MonoBehaviour
{
    [Header("Squads pref")]
    public GameObject squadPref;
    [Header("Save file path")]
    public string filePath;

    public void Start()
    {
        // Each scene gets its own file, so a scene named Level1 reads and writes Level1.save in
        // the persistent data folder.
        filePath=Application.persistentDataPath + "/" + SceneManager.GetActiveScene().name + ".save";
        LoadGame();
    }

    [Header("List of current squads")]
    public List<GameObject> listSquadScene = new List<GameObject>();

    public void SaveGame()
    {
        listSquadScene.Clear();

        GameObject[] squads=GameObject.FindGameObjectsWithTag("squad");
        for(int i=0;i<squads.Length;i++)
        {
            listSquadScene.Add(squads[i]);
        }

        Save save = new Save();
        save.SaveEnemies(listSquadScene);

        File.WriteAllText(filePath, JsonUtility.ToJson(save));
    }

    public void LoadGame()
    {
        // With no save file nothing is loaded and the list keeps its current contents.
        if (!File.Exists(filePath)) return;

        listSquadScene.Clear();

        Save save=JsonUtility.FromJson<Save>(File.ReadAllText(filePath));

        int index = 0;

        foreach (Save.EnemySaveData enemyData in save.listEnemySaveData)
        {
            GameObject squad = Instantiate(squadPref);
            // Passing false keeps the prefab's local transform instead of preserving its world
            // position.
            squad.transform.SetParent(GameObject.FindGameObjectWithTag("map").transform, false);
            listSquadScene.Add(squad);
            listSquadScene[index].GetComponent<Squad>().LoadData(enemyData);
            index++;
        }
    }
}
