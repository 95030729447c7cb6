/*
 * Spends one side's money to spawn a unit from enemyPrefab at one of four spawn points, then gives
 * the new unit a waypoint route. SpawnEnemy first charges the cost to the GameControler on the
 * object named Canvas. It then writes that controller's upgrade bonuses into the prefab's damage
 * and HP, and instantiates the prefab at the point chosen by state. The state starts at the middle
 * lane in Start and changes only through getLaneState. getWay builds each route from scene objects
 * found by path, picking one of four variants at random for each lane.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public Knight enemyPrefab;
    public Transform topSpawnPoint;
    public Transform midSpawnPoint;
    public Transform botSpawnPoint;
    public Transform extraSpawnPoint;
    /// <summary>
    /// Compared with BLUE and RED; in SpawnEnemy any value other than BLUE is sent along the red
    /// route sets.
    /// </summary>
    public int Team; //blue = -1, red = -2
    public static int BLUE = -1;
    public static int RED = -2;
    /// <summary>
    /// TOP to EXT are the values that state holds, and the same numbers pick the spawn point cases
    /// in SpawnEnemy.
    /// </summary>
    public static int TOP = 1;
    public static int MID = 2;
    public static int BOT = 3;
    public static int EXT = 4;
    /// <summary>
    /// Lane selector read by SpawnEnemy; Start sets it to MID, and afterwards only getLaneState
    /// changes it.
    /// </summary>
    private int state;
    /// <summary>
    /// Route last built by getWay; it is only read right after SpawnEnemy sets it.
    /// </summary>
    private Transform[] way;

    // Start is called before the first frame update
    void Start()
    {
        // Until a lane message arrives, units spawn at the middle spawn point.
        state = MID;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Accepts a lane only when the message's team matches this spawner's Team and that team is
    /// BLUE or RED, so one call can reach both spawners and only the matching one changes. The
    /// value is stored without a range check: LaneState 3 from BLUE on a BLUE spawner moves later
    /// spawns to the bottom point, while a value outside 1 to 4 makes SpawnEnemy spawn nothing.
    /// </summary>
    public void getLaneState(int LaneState, int team)
    {
        if (Team == BLUE && team == BLUE)
        {
            state = LaneState;
        }
        if (Team == RED && team == RED)
        {
            state = LaneState;
        }
    }

    /// <summary>
    /// Runs in three stages: pay, set stats on the prefab, then instantiate. On a shortfall it
    /// calls noMoney with the paying side and returns before the stats and spawn stages, so nothing
    /// else changes.
    /// </summary>
    public void SpawnEnemy()
    {
        
        // The side to charge comes from the prefab's tag, not from Team. A Team1 prefab pays from
        // money1 and reports a shortfall as BLUE. Any other tag pays from money2 and reports RED.
        if (enemyPrefab.tag == "Team1")
        {
            // The cost is chosen by a substring of the prefab's name: Mouse 30, Shooter 130,
            // Guardian 80. For example, with money1 at 100 a Shooter fails the check because 100 <
            // 130, so noMoney(BLUE) is called and money1 stays at 100. A name containing none of
            // the three words skips payment and still spawns.
            if (enemyPrefab.name.Contains("Mouse"))
            {
                // Each lookup runs GameObject.Find again, so an object named Canvas with a
                // GameControler must exist or the call throws.
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money1 >= 30)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 -= 30;
                }
                else
                {
                    // noMoney receives BLUE because this branch spends money1.
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(BLUE);
                    return;
                }
            }
            if (enemyPrefab.name.Contains("Shooter"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money1 >= 130)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 -= 130;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(BLUE);
                    return;
                }
            }
            if (enemyPrefab.name.Contains("Guardian"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money1 >= 80)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money1 -= 80;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(BLUE);
                    return;
                }
            }
        }
        else
        {
            // Same costs as the branch above, drawn from money2 instead.
            if (enemyPrefab.name.Contains("Mouse"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money2 >= 30)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 -= 30;
                }
                else
                {
                    // noMoney receives RED because this branch spends money2.
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(RED);
                    return;
                }
            }
            if (enemyPrefab.name.Contains("Shooter"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money2 >= 130)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 -= 130;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(RED);
                    return;
                }
            }
            if (enemyPrefab.name.Contains("Guardian"))
            {
                if (GameObject.Find("Canvas").GetComponent<GameControler>().money2 >= 80)
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().money2 -= 80;
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<GameControler>().noMoney(RED);
                    return;
                }
            }
        }
        // Stats are written to the prefab asset rather than the clone, so the clone made by
        // Instantiate below copies them. Each value is recomputed from the Dinit and HPinit base
        // plus the current upgrade count, so repeated spawns don't stack bonuses: Dinit 10 with
        // Dcount[0] at 4 gives Damage 14 on every spawn until Dcount[0] changes. Index 0 is for
        // Mouse, 1 for Shooter and 2 for Guardian.
        if (enemyPrefab.name.Contains("Mouse"))
        {
            enemyPrefab.Damage = enemyPrefab.Dinit + GameObject.Find("Canvas").GetComponent<GameControler>().Dcount[0];
            enemyPrefab.GetComponent<Monster>().HP = enemyPrefab.GetComponent<Monster>().HPinit + GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[0];
            // StartHP gets the same total as HP, so each new unit starts at full health.
            enemyPrefab.GetComponent<Monster>().StartHP = enemyPrefab.GetComponent<Monster>().HPinit + GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[0];
        }
        if (enemyPrefab.name.Contains("Shooter"))
        {
            enemyPrefab.Damage = enemyPrefab.Dinit + GameObject.Find("Canvas").GetComponent<GameControler>().Dcount[1];
            enemyPrefab.GetComponent<Monster>().HP = enemyPrefab.GetComponent<Monster>().HPinit + GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[1];
            enemyPrefab.GetComponent<Monster>().StartHP = enemyPrefab.GetComponent<Monster>().HPinit + GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[1];
        }
        if (enemyPrefab.name.Contains("Guardian"))
        {
            enemyPrefab.Damage = enemyPrefab.Dinit + GameObject.Find("Canvas").GetComponent<GameControler>().Dcount[2];
            enemyPrefab.GetComponent<Monster>().HP = enemyPrefab.GetComponent<Monster>().HPinit + GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[2];
            enemyPrefab.GetComponent<Monster>().StartHP = enemyPrefab.GetComponent<Monster>().HPinit + GameObject.Find("Canvas").GetComponent<GameControler>().Hcount[2];
        }

        // state picks the spawn point, and Team picks the side's route set: BLUE uses sets 1, 2, 3
        // and 7, while any other Team uses 4, 5, 6 and 8. Any state outside 1 to 4 falls through
        // to default and spawns nothing.
        switch (state)
        {
            default:
                break;
            case 1:
                way = Team == BLUE ? getWay(1) : getWay(4);
                // setInitialState is called on the new instance, so the route belongs to that unit
                // and not to the prefab.
                Instantiate(enemyPrefab, topSpawnPoint.position, topSpawnPoint.rotation).setInitialState(way);
                break;
            case 2:
                way = Team == BLUE ? getWay(2) : getWay(5);
                Instantiate(enemyPrefab, midSpawnPoint.position, midSpawnPoint.rotation).setInitialState(way);
                break;
            case 3:
                way = Team == BLUE ? getWay(3) : getWay(6);
                Instantiate(enemyPrefab, botSpawnPoint.position, botSpawnPoint.rotation).setInitialState(way);
                break;
            case 4:
                way = Team == BLUE ? getWay(7) : getWay(8);
                // The extra point uses the fixed two-point route, which has no random variant.
                Instantiate(enemyPrefab, extraSpawnPoint.position, extraSpawnPoint.rotation).setInitialState(way);
                break;
        }
    }
    
    /// <summary>
    /// Maps a route set number to an array of waypoint Transforms looked up by hierarchy path. Sets
    /// 1 to 3 and 7 read under BWayPoints, and sets 4 to 6 and 8 read under RWayPoints. Each call
    /// runs fresh GameObject.Find lookups, so if a named object is missing or inactive, Find
    /// returns null and the .transform access throws.
    /// </summary>
    Transform[] getWay(int routeSet)
    {
        // The integer form of Random.Range excludes its upper bound, so random is 1 to 4, one
        // value for each lane variant.
        int random = Random.Range(1, 5);
        // Every listed route set replaces this array; a routeSet outside 1 to 8 returns it as
        // three null entries.
        Transform[] Way = new Transform[3];
        switch (routeSet) {
            case 1:
                // Top and bottom routes hold three lane waypoints plus LastPoint. The variant
                // digit leads each name: random 2 gives (21), (22), (23), then LastPoint.
                Way = new Transform[4];
                switch (random)
                {
                    case 1:
                        Way[0] = GameObject.Find("BWayPoints/TopWayPoint (11)").transform;
                        Way[1] = GameObject.Find("BWayPoints/TopWayPoint (12)").transform;
                        Way[2] = GameObject.Find("BWayPoints/TopWayPoint (13)").transform;
                        // All four top variants share this LastPoint, so every blue top route ends
                        // at the same object.
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 2:
                        Way[0] = GameObject.Find("BWayPoints/TopWayPoint (21)").transform;
                        Way[1] = GameObject.Find("BWayPoints/TopWayPoint (22)").transform;
                        Way[2] = GameObject.Find("BWayPoints/TopWayPoint (23)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 3:
                        Way[0] = GameObject.Find("BWayPoints/TopWayPoint (31)").transform;
                        Way[1] = GameObject.Find("BWayPoints/TopWayPoint (32)").transform;
                        Way[2] = GameObject.Find("BWayPoints/TopWayPoint (33)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 4:
                        Way[0] = GameObject.Find("BWayPoints/TopWayPoint (41)").transform;
                        Way[1] = GameObject.Find("BWayPoints/TopWayPoint (42)").transform;
                        Way[2] = GameObject.Find("BWayPoints/TopWayPoint (43)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                }
                break;
            case 2:
                // Middle routes are one point shorter: two lane waypoints, then LastPoint.
                Way = new Transform[3];
                switch (random)
                {
                    case 1:
                        Way[0] = GameObject.Find("BWayPoints/MidWayPoint (11)").transform;
                        Way[1] = GameObject.Find("BWayPoints/MidWayPoint (12)").transform;
                        Way[2] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 2:
                        Way[0] = GameObject.Find("BWayPoints/MidWayPoint (21)").transform;
                        Way[1] = GameObject.Find("BWayPoints/MidWayPoint (22)").transform;
                        Way[2] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 3:
                        Way[0] = GameObject.Find("BWayPoints/MidWayPoint (31)").transform;
                        Way[1] = GameObject.Find("BWayPoints/MidWayPoint (32)").transform;
                        Way[2] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 4:
                        Way[0] = GameObject.Find("BWayPoints/MidWayPoint (41)").transform;
                        Way[1] = GameObject.Find("BWayPoints/MidWayPoint (42)").transform;
                        Way[2] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                }
                break;
            case 3:
                Way = new Transform[4];
                switch (random)
                {
                    case 1:
                        Way[0] = GameObject.Find("BWayPoints/BotWayPoint (11)").transform;
                        Way[1] = GameObject.Find("BWayPoints/BotWayPoint (12)").transform;
                        Way[2] = GameObject.Find("BWayPoints/BotWayPoint (13)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 2:
                        Way[0] = GameObject.Find("BWayPoints/BotWayPoint (21)").transform;
                        Way[1] = GameObject.Find("BWayPoints/BotWayPoint (22)").transform;
                        Way[2] = GameObject.Find("BWayPoints/BotWayPoint (23)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 3:
                        Way[0] = GameObject.Find("BWayPoints/BotWayPoint (31)").transform;
                        Way[1] = GameObject.Find("BWayPoints/BotWayPoint (32)").transform;
                        Way[2] = GameObject.Find("BWayPoints/BotWayPoint (33)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                    case 4:
                        Way[0] = GameObject.Find("BWayPoints/BotWayPoint (41)").transform;
                        Way[1] = GameObject.Find("BWayPoints/BotWayPoint (42)").transform;
                        Way[2] = GameObject.Find("BWayPoints/BotWayPoint (43)").transform;
                        Way[3] = GameObject.Find("BWayPoints/LastPoint").transform;
                        break;
                }
                break;
            // Sets 4 to 6 repeat the shapes of sets 1 to 3 but read under RWayPoints.
            case 4:
                Way = new Transform[4];
                switch (random)
                {
                    case 1:
                        Way[0] = GameObject.Find("RWayPoints/TopWayPoint (11)").transform;
                        Way[1] = GameObject.Find("RWayPoints/TopWayPoint (12)").transform;
                        Way[2] = GameObject.Find("RWayPoints/TopWayPoint (13)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 2:
                        Way[0] = GameObject.Find("RWayPoints/TopWayPoint (21)").transform;
                        Way[1] = GameObject.Find("RWayPoints/TopWayPoint (22)").transform;
                        Way[2] = GameObject.Find("RWayPoints/TopWayPoint (23)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 3:
                        Way[0] = GameObject.Find("RWayPoints/TopWayPoint (31)").transform;
                        Way[1] = GameObject.Find("RWayPoints/TopWayPoint (32)").transform;
                        Way[2] = GameObject.Find("RWayPoints/TopWayPoint (33)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 4:
                        Way[0] = GameObject.Find("RWayPoints/TopWayPoint (41)").transform;
                        Way[1] = GameObject.Find("RWayPoints/TopWayPoint (42)").transform;
                        Way[2] = GameObject.Find("RWayPoints/TopWayPoint (43)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                }
                break;
            case 5:
                Way = new Transform[3];
                switch (random)
                {
                    case 1:
                        Way[0] = GameObject.Find("RWayPoints/MidWayPoint (11)").transform;
                        Way[1] = GameObject.Find("RWayPoints/MidWayPoint (12)").transform;
                        Way[2] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 2:
                        Way[0] = GameObject.Find("RWayPoints/MidWayPoint (21)").transform;
                        Way[1] = GameObject.Find("RWayPoints/MidWayPoint (22)").transform;
                        Way[2] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 3:
                        Way[0] = GameObject.Find("RWayPoints/MidWayPoint (31)").transform;
                        Way[1] = GameObject.Find("RWayPoints/MidWayPoint (32)").transform;
                        Way[2] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 4:
                        Way[0] = GameObject.Find("RWayPoints/MidWayPoint (41)").transform;
                        Way[1] = GameObject.Find("RWayPoints/MidWayPoint (42)").transform;
                        Way[2] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                }
                break;
            case 6:
                Way = new Transform[4];
                switch (random)
                {
                    case 1:
                        Way[0] = GameObject.Find("RWayPoints/BotWayPoint (11)").transform;
                        Way[1] = GameObject.Find("RWayPoints/BotWayPoint (12)").transform;
                        Way[2] = GameObject.Find("RWayPoints/BotWayPoint (13)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 2:
                        Way[0] = GameObject.Find("RWayPoints/BotWayPoint (21)").transform;
                        Way[1] = GameObject.Find("RWayPoints/BotWayPoint (22)").transform;
                        Way[2] = GameObject.Find("RWayPoints/BotWayPoint (23)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 3:
                        Way[0] = GameObject.Find("RWayPoints/BotWayPoint (31)").transform;
                        Way[1] = GameObject.Find("RWayPoints/BotWayPoint (32)").transform;
                        Way[2] = GameObject.Find("RWayPoints/BotWayPoint (33)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                    case 4:
                        Way[0] = GameObject.Find("RWayPoints/BotWayPoint (41)").transform;
                        Way[1] = GameObject.Find("RWayPoints/BotWayPoint (42)").transform;
                        Way[2] = GameObject.Find("RWayPoints/BotWayPoint (43)").transform;
                        Way[3] = GameObject.Find("RWayPoints/LastPoint").transform;
                        break;
                }
                break;
            case 7:
                // Route 7 passes the extra waypoint and ends at BDragonSpawn; random is not used
                // here.
                Way = new Transform[2];
                Way[0] = GameObject.Find("BWayPoints/ExtWayPoint").transform;
                Way[1] = GameObject.Find("BDragonSpawn").transform;
                break;
            case 8:
                Way = new Transform[2];
                    Way[0] = GameObject.Find("RWayPoints/ExtWayPoint").transform;
                Way[1] = GameObject.Find("RDragonSpawn").transform;
                break;
        }

        // SpawnEnemy stores the returned array in way and passes it to the new unit.
        return Way;
    }
}
