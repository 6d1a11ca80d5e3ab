/*
 * Holds one spawn table as parallel lists, where index i of every list describes the same entry.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DataEnemy : MonoBehaviour {
    public List<int> idEnemy;
    public List<int> count;
    public List<bool> isQueue;
    public List<float> timeDelay;
    public List<float> speedMove;
    public List<int> typePath;
    public List<int> path;
}
