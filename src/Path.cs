/*
 * Holds sixteen fixed waypoint paths in world units and publishes them through listPath, where
 * index N is waypointsN. GenEnemy reads listPath[data.path[level]] and copies the points,
 * sometimes mirrored or shifted, into its own list. Awake fills the list, so reordering Awake
 * changes which path each level selects.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path : MonoBehaviour
{
    /// <summary>
    /// Enters upper right at (4, 5), dips to about y = -3 near the centre and leaves upper left at
    /// (-4, 5).
    /// </summary>
    Vector3[] waypoints0 = { new Vector3(4.000f, 5.000f, 0), new Vector3(2.500f, 3.500f, 0), new Vector3(1.250f, 2.288093f, 0), new Vector3(-0.1772872f, 0.4653797f, 0), new Vector3(-1.227839f, -1.287825f, 0), new Vector3(-0.221609f, -3.047079f, 0), new Vector3(1.094873f, -1.401654f, 0), new Vector3(0.1551273f, 0.4210579f, 0), new Vector3(-1.250f, 2.021114f, 0), new Vector3(-2.500f, 3.500f, 0), new Vector3(-4.000f, 5.000f, 0) };
    /// <summary>
    /// Descends from (4, 3) to the origin, then loops up to (0, 4) and stops on screen at (1, 3).
    /// </summary>
    Vector3[] waypoints1 = { new Vector3(4, 3, 0), new Vector3(2.5f, 2, 0), new Vector3(1, 1, 0), new Vector3(0, 0, 0), new Vector3(-1, 1, 0), new Vector3(-1, 2.5f, 0), new Vector3(0, 4, 0), new Vector3(1, 3, 0) };
    /// <summary>
    /// A V shape symmetric about x = 0 that runs from (4, 3) down to y = 1 and back up to (-4, 3);
    /// for path types that mirror x, the left spawner starts it at (-4, 3).
    /// </summary>
    Vector3[] waypoints2 = { new Vector3(4, 3, 0), new Vector3(2.5f, 2, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0), new Vector3(-2.5f, 2, 0), new Vector3(-4, 3, 0) };
    /// <summary>
    /// Seventeen points that begin and end at (4, 5) after winding through the centre down to y =
    /// -4.
    /// </summary>
    Vector3[] waypoints3 = { new Vector3(4.000f, 5.000f, 0), new Vector3(2.500f, 3.500f, 0),  new Vector3(0.000f, 1.500f, 0), new Vector3(-1.500f, -1.000f, 0), new Vector3(-0.500f, -4.000f, 0), new Vector3(0.500f, -4.000f, 0), new Vector3(1.500f, -1.000f, 0), new Vector3(0.000f, 1.500f, 0), new Vector3(-1.500f, 3.500f, 0), new Vector3(0.000f, 4.000f, 0), new Vector3(1.500f, 3.500f, 0), new Vector3(2.000f, 2.000f, 0), new Vector3(1.500f, -1.000f, 0), new Vector3(-1.500f, -1.000f, 0), new Vector3(-2.000f, 2.000f, 0), new Vector3(0.000f, 4.000f, 0), new Vector3(4.000f, 5.000f, 0) };

    /// <summary>
    /// A gentle slope from (3, 3) down to (-3, 1), one unit of x per step.
    /// </summary>
    Vector3[] waypoints4 = { new Vector3(3, 3, 0), new Vector3(2, 3, 0), new Vector3(1, 2.5f, 0), new Vector3(0, 2, 0), new Vector3(-1, 1.5f, 0), new Vector3(-2, 1, 0), new Vector3(-3, 1, 0)};
    /// <summary>
    /// Symmetric about x = 0: enters at (4, 5), reaches y = -4 and leaves at (-4, 5).
    /// </summary>
    Vector3[] waypoints5 = { new Vector3(4.000f, 5.000f, 0), new Vector3(2.500f, 4.000f, 0), new Vector3(1.000f, 2.000f, 0), new Vector3(1.500f, 0.000f, 0), new Vector3(2.000f, -2.000f, 0), new Vector3(1.000f, -4.000f, 0), new Vector3(-1.000f, -4.000f, 0), new Vector3(-2.000f, -2.000f, 0), new Vector3(-1.500f, 0.000f, 0), new Vector3(-1.000f, 2.000f, 0), new Vector3(-2.500f, 4.000f, 0), new Vector3(-4.000f, 5.000f, 0) };

    /// <summary>
    /// Enters from below at (1, -6), loops over the top near y = 4.5 and leaves downward at (-1,
    /// -6).
    /// </summary>
    Vector3[] waypoints6 = { new Vector3(1, -6, 0), new Vector3(2, -4, 0), new Vector3(1.5f, -2, 0), new Vector3(0.5f, 0, 0), new Vector3(-1, 2, 0), new Vector3(-2, 3.5f, 0), new Vector3(-1, 4.5f, 0), new Vector3(0, 4, 0), new Vector3(1, 4.5f, 0), new Vector3(2, 3.5f, 0), new Vector3(1, 2, 0), new Vector3(-0.5f, 0, 0), new Vector3(-1.5f, -2, 0), new Vector3(-2, -4, 0), new Vector3(-1, -6, 0) };
    /// <summary>
    /// Also enters from below at (1, -6), weaves up to (1, 4.5) and returns to (-2, -6).
    /// </summary>
    Vector3[] waypoints7 = { new Vector3(1, -6, 0), new Vector3(2, -5, 0), new Vector3(1.5f, -2, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-1.0f, 0.5f, 0), new Vector3(-2, -2, 0), new Vector3(-1.5f, -4.0f, 0), new Vector3(0.5f, -3, 0), new Vector3(1.5f, -1.0f, 0), new Vector3(1, 0, 0), new Vector3(1.5f, 2.0f, 0), new Vector3(2.0f, 4, 0), new Vector3(1, 4.5f, 0), new Vector3(-1, 3.5f, 0), new Vector3(-0.5f, 1, 0), new Vector3(-1, -1.5f, 0), new Vector3(-1.5f, -4, 0), new Vector3(-2, -6, 0) };
    /// <summary>
    /// Enters at (4, 5), curls down to (1, 1) and ends on screen at (0.5, 4.5).
    /// </summary>
    Vector3[] waypoints8 = { new Vector3(4.000f, 5.000f, 0), new Vector3(2.500f, 4.500f, 0), new Vector3(1.000f, 3.500f, 0), new Vector3(0.500f, 2.500f, 0), new Vector3(1.0f, 1.000f, 0), new Vector3(2.0f, 2.0f, 0), new Vector3(1.5f, 3.5f, 0), new Vector3(0.5f, 4.5f, 0) };
    /// <summary>
    /// A zigzag that runs left from (4, 5) to (-4, 1), then right to (4, -3), dropping one unit in
    /// y per step.
    /// </summary>
    Vector3[] waypoints9 = { new Vector3(4.000f, 5.000f, 0), new Vector3(2.000f, 4.000f, 0), new Vector3(0.000f, 3.000f, 0), new Vector3(-2.000f, 2.000f, 0), new Vector3(-4.000f, 1.000f, 0), new Vector3(-2.000f, 0.000f, 0), new Vector3(0.000f, -1.000f, 0), new Vector3(2.000f, -2.000f, 0), new Vector3(4.000f, -3.000f, 0) };
    /// <summary>
    /// A near-vertical fall on the left, from about y = 8.6 down to -7.4.
    /// </summary>
    Vector3[] waypoints10 = { new Vector3(-1.542058f, 8.62451f, 0), new Vector3(-1.810019f, 6.1344846f, 0), new Vector3(-2.092448f, 3.110723f, 0), new Vector3(-1.171749f, 0.3409861f, 0), new Vector3(-2.158933f, -1.8403034f, 0), new Vector3(-1.493177f, -4.3988566f, 0), new Vector3(-2.906202f, -7.366448f, 0)};
    /// <summary>
    /// Enters low at (4, -4), circles up through (0, 4) and leaves at (-1, -6).
    /// </summary>
    Vector3[] waypoints11 = { new Vector3(4, -4, 0), new Vector3(2.5f, -3, 0), new Vector3(0, -2, 0), new Vector3(-2, 0, 0), new Vector3(-2, 2, 0), new Vector3(0, 4, 0), new Vector3(2, 2, 0), new Vector3(1, -2, 0), new Vector3(-1, -6, 0) };

    /// <summary>
    /// Back and forth along y = 3.5, with x going 2, 0, -2, 0, 2.
    /// </summary>
    Vector3[] waypoints12 = { new Vector3(2, 3.5f, 0), new Vector3(0, 3.5f, 0), new Vector3(-2, 3.5f, 0), new Vector3(0, 3.5f, 0), new Vector3(2, 3.5f, 0) };

    /// <summary>
    /// A circle of radius 2 around (0, 2), thirty degrees per point, that starts and ends at (0, 4)
    /// and goes left first.
    /// </summary>
    Vector3[] waypoints13 = { new Vector3(0, 4, 0), new Vector3(-1, 3.732f, 0), new Vector3(-1.73f, 3, 0), new Vector3(-2, 2, 0),
        new Vector3(-1.73f, 1, 0), new Vector3(-1, 0.268f, 0), new Vector3(0, 0, 0), new Vector3(1, 0.268f, 0), new Vector3(1.73f, 1, 0),
        new Vector3(2, 2, 0), new Vector3(1.73f, 3, 0), new Vector3(1, 3.732f, 0),  new Vector3(0, 4, 0)};

    /// <summary>
    /// Enters near (4.6, 5.5), winds down to about y = -4.4 and ends on the right near (4.8, -1.5).
    /// </summary>
    Vector3[] waypoints14 = { new Vector3(4.6066265f, 5.4623265f, 0), new Vector3(2.4117105f, 4.7915044f, 0), new Vector3(0.583168f, 3.6621158f, 0), new Vector3(-0.64995015f, 2.213881f, 0), new Vector3(-0.53182423f, 0.56012625f, 0), new Vector3(0.64942765f, -0.26675117f, 0), new Vector3(1.7125564f, 0.79637706f, 0), new Vector3(0.12173534f, 2.0318727f, 0), new Vector3(-1.7130784f, 0.91450226f, 0), new Vector3(-2.4584045f, -1.1462999f, 0), new Vector3(-1.763859f, -3.1803262f, 0), new Vector3(0.3197792f, -4.370978f, 0), new Vector3(2.8002977f, -3.378768f, 0), new Vector3(4.7847166f, -1.543183f, 0)};


    /// <summary>
    /// Rises from below near (2.8, -7.0) and ends near the top at (0.04, 5.2).
    /// </summary>
    Vector3[] waypoints15 = { new Vector3(2.830784f, -6.9867992f, 0), new Vector3(2.654043f, -5.2635665f, 0), new Vector3(2.345865f, -2.8479347f, 0), new Vector3(1.5935918f, -4.424043f, 0), new Vector3(-0.74935645f, -4.42068f, 0), new Vector3(-1.5877589f, -3.1040816f, 0), new Vector3(-1.8970577f, -1.5078034f, 0), new Vector3(-1.1017189f, 0.52472764f, 0), new Vector3(0.6215127f, 1.629363f, 0), new Vector3(2.2832584f, 2.7212172f, 0), new Vector3(1.7230642f, 4.4134245f, 0), new Vector3(0.042482378f, 5.1603489f, 0)};

    /// <summary>
    /// A level's path index must be 0 to 15, or negative for the random top-edge spawn of path type
    /// 0.
    /// </summary>
    public List<Vector3[]> listPath = new List<Vector3[]>();

    void Awake()
    {
        listPath.Add(waypoints0);
        listPath.Add(waypoints1);
        listPath.Add(waypoints2);
        listPath.Add(waypoints3);
        listPath.Add(waypoints4);
        listPath.Add(waypoints5);
        listPath.Add(waypoints6);
        listPath.Add(waypoints7);
        listPath.Add(waypoints8);
        listPath.Add(waypoints9);
        listPath.Add(waypoints10);
        listPath.Add(waypoints11);
        listPath.Add(waypoints12);
        listPath.Add(waypoints13);
        listPath.Add(waypoints14);
        listPath.Add(waypoints15);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
