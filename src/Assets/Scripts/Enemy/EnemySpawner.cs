/*
 * Debug spawner: Start looks up spawn points and the player by scene object name. While the menu
 * is closed, the player is alive and dev mode is on, Update turns function and letter keys into
 * instant spawns of loot and enemies. Loot appears at the player's loot point, near this spawner
 * or near the mother-ship point. Enemies appear at this object's position or at spawner points 2
 * and 4. Most enemy keys only spawn while the matching @global count is below its maximum, and
 * this class reads those counts but never changes them.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject Enemy0Prefab;
    public GameObject Enemy1Prefab;
    public GameObject Enemy2Prefab;
    public GameObject Enemy3Prefab;
    public GameObject Enemy4Prefab;
    public GameObject Enemy5Prefab;
    public GameObject Enemy6Prefab;
    public GameObject Enemy7Prefab;
    public GameObject Enemy8Prefab;
    public GameObject Enemy9Prefab;
    public GameObject Enemy10Prefab;
    public GameObject Enemy11Prefab;
    
    public GameObject AirBombSpawnPoint;
    public GameObject AirBombPrefab;
    public GameObject DestructorPrefab;
    public GameObject MotherShipSpawnPoint;
    public GameObject EnemySpawnerPoint5;
    public GameObject EnemySpawnerPoint1;
    public GameObject EnemySpawnerPoint2;
    public GameObject EnemySpawnerPoint3;
    public GameObject EnemySpawnerPoint4;
    /// <summary>
    /// Holds only the most recent instance, so its position can be adjusted right after
    /// Instantiate.
    /// </summary>
    GameObject temp;
    /// <summary>
    /// Private, so it is set only by the name lookup in Start; the F5, F6 and F8 keys read it.
    /// </summary>
    GameObject PlayerSpawnLootPoint;
    public GameObject BarrelPrefab;
    public GameObject BoxPrefab;
    public GameObject ArtifactPrefab;
    public GameObject CoinPrefab;
    public GameObject HealthPrefab;
    public GameObject GobletPrefab;

    public GameObject Player;
    public GameObject FlyEnemyDispenser;

    // Use this for initialization
    void Start()
    {
        // Each lookup replaces any inspector value. GameObject.Find returns null when no active
        // object has that name, and a key that then uses the missing object throws.
        FlyEnemyDispenser = GameObject.Find("FlyEnemyDispenser");

        AirBombSpawnPoint = GameObject.Find("AirBombSpawnPoint");
        MotherShipSpawnPoint = GameObject.Find("MotherShipSpawnPoint");
        // This field is filled from the mother-ship spawner object, not from an object named after
        // Point5 alone.
        EnemySpawnerPoint5 = GameObject.Find("EnemySpawnerPoint5MotherShip");
        EnemySpawnerPoint1 = GameObject.Find("EnemySpawnerPoint1");
        EnemySpawnerPoint2 = GameObject.Find("EnemySpawnerPoint2");
        EnemySpawnerPoint3 = GameObject.Find("EnemySpawnerPoint3");
        EnemySpawnerPoint4 = GameObject.Find("EnemySpawnerPoint4");
        PlayerSpawnLootPoint = GameObject.Find("PlayerSpawnLootPoint");        
        Player = GameObject.Find("Player");
    }


    // Update is called once per frame
    void Update()
    {
        // All spawning is gated here, so no key does anything while a menu is open, while health
        // is zero or below, or while dev mode is off.
        if (@global.Menu == false && @global.Health > 0 && @global.DevMode == true)
        {

            if (Input.GetKeyDown(KeyCode.F5))
            {
                temp = Instantiate(BarrelPrefab, PlayerSpawnLootPoint.transform.position, PlayerSpawnLootPoint.transform.rotation);          
            }

            if (Input.GetKeyDown(KeyCode.F6))
            {
                temp = Instantiate(BoxPrefab, PlayerSpawnLootPoint.transform.position, PlayerSpawnLootPoint.transform.rotation);                
            }

            // GetKey, unlike the other keys' GetKeyDown, is true on every frame the key is held,
            // so F7 spawns one coin per frame.
            if (Input.GetKey(KeyCode.F7))
            {
                temp = Instantiate(CoinPrefab, transform.position, Quaternion.identity);
                // Scatters the coin around the spawner: for a spawner at (0, 0, 0), the coin lands
                // between -1 and 1 on x and z and between 1 and 5 on y.
                temp.transform.position = new Vector3(transform.position.x + Random.Range(-1.0f, 1.0f), transform.position.y + Random.Range(1.0f, 5.0f), transform.position.z + Random.Range(-1.0f, 1.0f));
            }

            if (Input.GetKeyDown(KeyCode.F8))
            {
                temp = Instantiate(ArtifactPrefab, PlayerSpawnLootPoint.transform.position, PlayerSpawnLootPoint.transform.rotation);
                // The artifact is created at the loot point, then moved to within one unit of the
                // mother-ship point on x and z, at that point's height.
                temp.transform.position = new Vector3(MotherShipSpawnPoint.transform.position.x + Random.Range(-1.0f, 1.0f), MotherShipSpawnPoint.transform.position.y, MotherShipSpawnPoint.transform.position.z + Random.Range(-1.0f, 1.0f));
            }

            // N and M have no count check, so they spawn on every press.
            if (Input.GetKeyDown(KeyCode.N))
            {
                temp = Instantiate(Enemy10Prefab, transform.position, Quaternion.identity);
            }

            if (Input.GetKeyDown(KeyCode.M))
            {
                temp = Instantiate(Enemy11Prefab, transform.position, Quaternion.identity);
            }


            if (Input.GetKeyDown(KeyCode.C))
            {
                if(@global.CountEnemy0 < @global.MaxCountEnemy0)
                {
                    temp = Instantiate(Enemy0Prefab, transform.position, Quaternion.identity);
                    temp.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                }
                
            }

            if(Input.GetKeyDown(KeyCode.X))
            {
                if (@global.CountEnemy1 < @global.MaxCountEnemy1)
                {
                    temp = Instantiate(Enemy1Prefab, transform.position, Quaternion.identity);
                    // Spreads enemy 1 up to five units from the spawner on x and z while keeping
                    // its height.
                    temp.transform.position = new Vector3(transform.position.x + Random.Range(-5.0f, 5.0f), transform.position.y, transform.position.z + Random.Range(-5.0f, 5.0f));
                }
            }

            if (Input.GetKeyDown(KeyCode.Z))
            {
                if (@global.CountEnemy2 < @global.MaxCountEnemy2)
                {
                    Instantiate(Enemy2Prefab, transform.position, Quaternion.identity);
                }
            }

            if (Input.GetKeyDown(KeyCode.V))
            {
                if (@global.CountEnemy6 < @global.MaxCountEnemy6)
                {
                    Instantiate(Enemy6Prefab, transform.position, Quaternion.identity);
                }
            }

            if (Input.GetKeyDown(KeyCode.H))
            {
                if (@global.CountEnemy4 < @global.MaxCountEnemy4)
                {
                    // Enemy 4 uses spawner point 2, while enemies 5 and 8 use point 4.
                    Instantiate(Enemy4Prefab, EnemySpawnerPoint2.transform.position, Quaternion.identity);
                }
            }

            if (Input.GetKeyDown(KeyCode.J))
            {
                if (@global.CountEnemy5 < @global.MaxCountEnemy5)
                {
                    Instantiate(Enemy5Prefab, EnemySpawnerPoint4.transform.position, Quaternion.identity);
                }
            }

            if (Input.GetKeyDown(KeyCode.K))
            {
                if (@global.CountEnemy3 < @global.MaxCountEnemy3)
                {
                    Instantiate(Enemy3Prefab, transform.position, Quaternion.identity);
                }
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
                if (@global.CountEnemy7 < @global.MaxCountEnemy7)
                {
                    Instantiate(Enemy7Prefab, transform.position, Quaternion.identity);
                }
            }

            if (Input.GetKeyDown(KeyCode.Y))
            {
                if (@global.CountEnemy8 < @global.MaxCountEnemy8)
                {
                    Instantiate(Enemy8Prefab, EnemySpawnerPoint4.transform.position, Quaternion.identity);
                }
            }
        }    
    }
}
