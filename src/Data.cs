/*
 * Declares a serializable record of one enemy group's spawn settings and a ScriptableObject asset
 * that holds a list of such records.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct EnemyInfo
{
    public int idEnemy;
    public int count;
    public bool isQueue;
    public float timeDelay;
    public float speedMove;
    public int typePath;
    public int path;

    /// <summary>
    /// Arguments map in order onto the seven fields.
    /// </summary>
    public EnemyInfo(int id, int c, bool isQ, float time, float speed, int type, int p)
    {
        idEnemy = id;
        count = c;
        isQueue = isQ;
        timeDelay = time;
        speedMove = speed;
        typePath = type;
        path = p;
    }
}
[System.Serializable]
public class Data : ScriptableObject
{
    public List<EnemyInfo> list;
}
