/*
 * In mode 0 it fills the inherited lists with entries 0–49 and then 100–149 of the "data" asset,
 * the halves that DataEnemy_Left skips.
 */
using UnityEngine;

public class DataEnemy_Right : DataEnemy {
    private void Awake() {
        // GetInt returns 0 for a missing key, so this branch is also taken when "mode" was never
        // saved.
        if (PlayerPrefs.GetInt("mode") == 0) {
            Data data = Resources.Load<Data>("data");
            for (int i = 0; i < 50; i++) {
                idEnemy.Add(data.list[i].idEnemy);
                count.Add(data.list[i].count);
                isQueue.Add(data.list[i].isQueue);
                timeDelay.Add(data.list[i].timeDelay);
                speedMove.Add(data.list[i].speedMove);
                typePath.Add(data.list[i].typePath);
                path.Add(data.list[i].path);
            }
            // Appended after the first block, so asset entry 100 lands at list index 50 when the
            // lists start empty.
            for (int i = 100; i < 150; i++) {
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
