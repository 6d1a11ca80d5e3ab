/*
 * Spawns enemies from one spawner that works in step with the other GenEnemy spawners under the
 * same root. One second after each enable it picks a mode from the saved Mode setting. Level mode
 * reads per-level settings from data and spawns this spawner's share one at a time. It then waits
 * until every spawner is done and the parent holds no EnemyController, raises level and starts
 * again. Any other mode spawns random freestyle enemies without end. Before each path-following
 * spawn, waypoints are copied into the public listPath, sometimes mirrored or shifted, and the
 * list is cleared after the spawn delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenEnemy : MonoBehaviour
{
    public DataEnemy data;
    public GameObject[] enemy;
    public GameObject[] enemyFreestyle;
    public int level;
    public float speedMove;
    /// <summary>
    /// Spawn slot of the current enemy: even for the spawner left of x = 0, odd otherwise, rising
    /// with each spawn.
    /// </summary>
    public int index;
    public bool isQueue;
    /// <summary>
    /// Enemies this spawner still has to spawn this level; the totals of all spawners decide when
    /// the wave ends.
    /// </summary>
    public int count;
    public Path path;    
    private float height;
    private float width;
    public GenEnemy[] genEnemys;

    /// <summary>
    /// Waypoints for the enemy being spawned: filled just before Spawn and cleared after the spawn
    /// delay.
    /// </summary>
    public List<Vector3> listPath = new List<Vector3>();

    void Awake()
    {
        height = Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
        // World-space width of the screen; half of it bounds the random spawn x in both modes.
        width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
    }

    void OnEnable()
    {
        // Coroutines stop when the object is deactivated, so each enable schedules a fresh setup.
        Invoke("CallSetupEnemy", 1);
    }
    
    public void CallSetupEnemy()
    {
        genEnemys= transform.root.GetComponentsInChildren<GenEnemy>();
        // A missing Mode key reads as 0 and so selects level mode.
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            StartCoroutine(SetupEnemy());
        } else
        {
            StartCoroutine(SetupEnemy2());
        }
    }

    IEnumerator SetupEnemy()
    {
        // Holds this spawner until the first two spawners share a level, so each level starts
        // together. There must be at least two GenEnemy components under the root.
        yield return new WaitUntil(() => genEnemys[0].level == genEnemys[1].level);

        // Going past the last level ends the game with a win; otherwise this spawner loads its
        // count, speed and queue flag for the level.
        if (data.count.Count <= level)
        {
            Manager.Instance.isEndGame = true;

            UIManager.Instance.OnWinGame();
        } else
        {
            count = data.count[level];
            speedMove = data.speedMove[level];
            isQueue = data.isQueue[level];

            UIManager.Instance.OnCompleteLevel();
        }

        yield return new WaitForSeconds(0.5f);

        // Every spawner checks the shared end flag after the pause, so none spawns once a win has
        // been declared.
        if (Manager.Instance.isEndGame == true)
        {
            yield break;
        }

        int sumEnemy = 0;

        foreach (GenEnemy enemy in genEnemys)
        {
            sumEnemy += enemy.count;
        }

        // The total covers all spawners, so a spawner that is finished keeps looping without
        // spawning until the others are done.
        while (sumEnemy > 0)
        {
            if (count > 0)
            {
                GameObject obj;
                // An idEnemy of 0 picks enemy[0] or enemy[1], because the int Random.Range
                // excludes its upper bound.
                if (data.idEnemy[level] == 0)
                {
                    int random = Random.Range(0, 2);
                    obj = enemy[random]; 
                }
                else
                {
                    obj = enemy[data.idEnemy[level]];
                }

                // Example: with data.count[level] = 5 the first spawn has count 5, giving index 0
                // on the left and 1 on the right; the next spawn gives 2 and 3.
                if (transform.position.x < 0)
                {
                    index = (-count + data.count[level]) * 2;
                } else
                {
                    index = (-count + data.count[level]) * 2 + 1;
                }                

                // typePath chooses how waypoints data.path[level] are copied, and each case uses
                // one count.
                switch (data.typePath[level])
                {
                    case 0:
                        float randomX = Random.Range(-width / 2 + 0.5f, width / 2 - 0.5f);
                        // A negative path index means no waypoints, and the enemy appears at a
                        // random x half a unit inside the screen edges.
                        if (data.path[level] < 0)
                        {
                            obj.Spawn(transform, new Vector3(randomX, height / 2 + 0.5f, 0));
                        } else
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y, 0));
                            }
                            obj.Spawn(transform, transform.position);
                        }
                        
                        count--;
                        break;
                    // Each earlier spawn of this level lowers the path by 0.2, so the third enemy
                    // runs 0.4 lower; the left spawner also mirrors x.
                    case 1:
                        if (transform.position.x > 0)
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y - 0.2f * (data.count[level] - count), 0));
                            }
                        } else
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(-path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y - 0.2f * (data.count[level] - count), 0));
                            }
                        }
                        obj.Spawn(transform, transform.position);
                        count--;
                        break;
                    // The left spawner mirrors the path across x = 0, and the right one uses it
                    // unchanged.
                    case 2:
                        if (transform.position.x > 0)
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y, 0));
                            }
                        } else
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(-path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y, 0));
                            }
                        }
                        obj.Spawn(transform, transform.position);
                        count--;
                        break;
                    // Here the left spawner mirrors across y = 0 instead and keeps x.
                    case 3:
                        if (transform.position.x > 0)
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y, 0));
                            }
                        }
                        else
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(path.listPath[data.path[level]][i].x, -path.listPath[data.path[level]][i].y, 0));
                            }
                        }
                        obj.Spawn(transform, transform.position);
                        count--;
                        break;
                    // The left spawner negates both coordinates, turning the path half a turn
                    // about the origin.
                    case 4:
                        if (transform.position.x > 0)
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(path.listPath[data.path[level]][i].x, path.listPath[data.path[level]][i].y, 0));
                            }
                        }
                        else
                        {
                            for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                            {
                                listPath.Add(new Vector3(-path.listPath[data.path[level]][i].x, -path.listPath[data.path[level]][i].y, 0));
                            }
                        }
                        obj.Spawn(transform, transform.position);
                        count--;
                        break;
                    case 5:
                        // Each earlier spawn shifts the path right by x. Example: with width 6, a
                        // first waypoint at x 1 and a count of 4, x = (3 - 1) / 4 = 0.5, so the
                        // third enemy is shifted by 1.0.
                        float x = (width / 2 - path.listPath[data.path[level]][0].x)/data.count[level];
                        for (int i = 0; i < path.listPath[data.path[level]].Length; i++)
                        {
                            listPath.Add(new Vector3(path.listPath[data.path[level]][i].x + x * (data.count[level]-count), path.listPath[data.path[level]][i].y, 0));
                        }
                        obj.Spawn(transform, transform.position);
                        count--;
                        break;
                }

            }

            yield return new WaitForSeconds(data.timeDelay[level]);
            sumEnemy = 0;
            foreach (GenEnemy enemy in genEnemys)
            {
                sumEnemy += enemy.count;
            }

            // This runs after the delay, so the waypoints of a spawn stay in listPath for the
            // whole delay.
            ClearListPath();

        }
        // The next level starts only when no EnemyController is left among the parent's children.
        yield return new WaitUntil(() => this.transform.parent.GetComponentInChildren<EnemyController>() == null);
        level += 1;
        // The new coroutine runs up to its first WaitUntil before the ClearListPath below
        // executes.
        StartCoroutine(SetupEnemy());
        ClearListPath();
    }

    IEnumerator SetupEnemy2()
    {
        // The right spawner starts 1 s later, half the 2 s spawn period, so the two spawners
        // alternate.
        if (transform.position.x > 0)
        {
            yield return new WaitForSeconds(1);
        }
        float startTime = Time.time;
        float deltaTime = 0;
        while (true)
        {
            // The int Random.Range returns 0 to 3, so enemyFreestyle needs at least four entries.
            int random= Random.Range(0, 4);
            GameObject enemyObj = enemyFreestyle[random];
            float randomX;
            // Each spawner drops enemies on the opposite half of the screen.
            if (transform.position.x > 0)
            {
                randomX = Random.Range(-width / 2 + 0.5f, 0);
            }
            else
            {
                randomX = Random.Range(0, width / 2 - 0.5f);
            }

            // Speed falls from 3 by 1 for every 200 s and is held at 1.5. For example, after 100 s
            // deltaTime is 0.5 and speedMove is 2.5, and from 300 s on it stays 1.5.
            deltaTime = (Time.time - startTime)/200;
            if (deltaTime > 1.5)
            {
                speedMove = 1.5f;
            }
            else
            {
                speedMove = 3 - deltaTime;
            }

            // The height offset is 1, 2 or 3, since the int overload excludes 4.
            enemyObj.Spawn(transform, new Vector3(randomX, height / 2 + Random.Range(1, 4), 0));
            if (deltaTime > 0.5f)
            {
                yield return new WaitForSeconds(2);
            }
            else
            {
                yield return new WaitForSeconds(2);
            }
        }
        
        
    }

    public void ClearListPath()
    {
        listPath.Clear();
    }

    /// <summary>
    /// Stops spawning, destroys the spawned children and clears pending waypoints.
    /// </summary>
    public void DestroyAllChildren()
    {
        StopAllCoroutines();
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        ClearListPath();
    }
}
