/*
 * Turns squad GameObjects into serializable records for saving as JSON. SaveEnemies reads each
 * object's position and Squad fields into an EnemySaveData, which nests an EnemyVec2 position and
 * keeps the target point only by its name.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Save
{
    public List<EnemySaveData> listEnemySaveData = new List<EnemySaveData>();
    /// <summary>
    /// Appends one record per object in list order and does not clear earlier records; every object
    /// needs a Squad with a non-null targetPoint.
    /// </summary>
    public void SaveEnemies(List<GameObject> enemies)
    {
        for (int i = 0; i < enemies.Count; i++)
        {
            // Only x and y are kept; z is dropped.
            EnemyVec2 vec2 = new EnemyVec2(enemies[i].transform.position.x, enemies[i].transform.position.y);
            
            int enemyId = enemies[i].GetComponent<Squad>().id;
            int enemyCount = enemies[i].GetComponent<Squad>().count;
            int enemyRank = enemies[i].GetComponent<Squad>().rank;
            string targetPoint = enemies[i].GetComponent<Squad>().targetPoint.name;

            listEnemySaveData.Add(new EnemySaveData(vec2, enemyId, enemyCount, enemyRank, targetPoint));
        }
    }
    [System.Serializable]
    public struct EnemyVec2
    {
        public float posX;
        public float posY;

        public EnemyVec2(float x, float y)
        {
            posX = x;
            posY = y;
        }
    }
    [System.Serializable]
    public struct EnemySaveData
    {
        public EnemyVec2 enemyVec2;
        public int enemyId;
        public int enemyCount;
        public int enemyRank;
        public string targetPoint;

        public EnemySaveData(EnemyVec2 pos, int id, int count, int rank, string point)
        {
            enemyVec2 = pos;
            enemyId = id;
            enemyCount = count;
            enemyRank = rank;
            targetPoint = point;
        }
    }
}
