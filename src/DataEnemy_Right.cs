using UnityEngine;

public class DataEnemy_Right : DataEnemy {
    private void Awake() {
        // The right side takes entries 0–49 and 100–149, interleaved with the left side's blocks.
        // The shared list needs at least 150 entries.
        if (PlayerPrefs.GetInt("mode") == 0) {
            Data item = Resources.Load<Data>("data");
            for (int i = 0; i < 50; i++) {
                idEnemy.Add(item.list[i].idEnemy);
                count.Add(item.list[i].count);
                isQueue.Add(item.list[i].isQueue);
                timeDelay.Add(item.list[i].timeDelay);
                speedMove.Add(item.list[i].speedMove);
                typePath.Add(item.list[i].typePath);
                path.Add(item.list[i].path);
            }
            for (int i = 100; i < 150; i++) {
                idEnemy.Add(item.list[i].idEnemy);
                count.Add(item.list[i].count);
                isQueue.Add(item.list[i].isQueue);
                timeDelay.Add(item.list[i].timeDelay);
                speedMove.Add(item.list[i].speedMove);
                typePath.Add(item.list[i].typePath);
                path.Add(item.list[i].path);
            }
        }
    }
}
