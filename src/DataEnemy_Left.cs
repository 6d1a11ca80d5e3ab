using UnityEngine;

public class DataEnemy_Left : DataEnemy {
    private void Awake() {
        // Only "mode" 0 fills the tables. The key is lowercase, so it is read separately from
        // "Mode" used in PlaneController. Otherwise the lists keep their inspector contents.
        if (PlayerPrefs.GetInt("mode") == 0) {
            Data item = Resources.Load<Data>("data");
            // The left side takes entries 50–99 and 150–199, giving 100 waves. The shared list
            // needs at least 200 entries.
            for (int i = 50; i < 100; i++) {
                idEnemy.Add(item.list[i].idEnemy);
                count.Add(item.list[i].count);
                isQueue.Add(item.list[i].isQueue);
                timeDelay.Add(item.list[i].timeDelay);
                speedMove.Add(item.list[i].speedMove);
                typePath.Add(item.list[i].typePath);
                path.Add(item.list[i].path);
            }
            for (int i = 150; i < 200; i++) {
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
