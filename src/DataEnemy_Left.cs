/*
 * In mode 0 it fills the inherited lists with entries 50–99 and then 150–199 of the "data" asset,
 * so list index 0–49 maps to asset 50–99 and index 50–99 maps to asset 150–199.
 */
using UnityEngine;

public class DataEnemy_Left : DataEnemy {
    private void Awake() {
        // GetInt returns 0 for a missing key, so mode 0 is also the default. Any other mode leaves
        // the lists as serialized.
        if (PlayerPrefs.GetInt("mode") == 0) {
            Data data = Resources.Load<Data>("data");
            // Add appends, so any entries already set in the inspector stay in front and shift
            // these indexes.
            for (int i = 50; i < 100; i++) {
                idEnemy.Add(data.list[i].idEnemy);
                count.Add(data.list[i].count);
                isQueue.Add(data.list[i].isQueue);
                timeDelay.Add(data.list[i].timeDelay);
                speedMove.Add(data.list[i].speedMove);
                typePath.Add(data.list[i].typePath);
                path.Add(data.list[i].path);
            }
            for (int i = 150; i < 200; i++) {
                idEnemy.Add(data.list[i].idEnemy);
                count.Add(data.list[i].count);
                isQueue.Add(data.list[i].isQueue);
                timeDelay.Add(data.list[i].timeDelay);
                speedMove.Add(data.list[i].speedMove);
                typePath.Add(data.list[i].typePath);
                path.Add(data.list[i].path);
            }
        }
    }
}
