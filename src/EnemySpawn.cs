using UnityEngine;

public class EnemySpawn : MonoBehaviour
{

    private GameObject enemyPrefab;
    public GameObject rotationPoint;

    private GameObject enemySpritesPrefab;



    public float spawnRate;


    /// <summary>
    /// Static, so every spawner shares the flag; the player turns it off while inside a "hello"
    /// zone.
    /// </summary>
    public static bool spawnisActive;


    void Awake()
    {
        enemyPrefab = Resources.Load("Prefabs/Chaser") as GameObject; //gets the prefab GO from resources folder
        // spawnRate is read once here, so changing it later has no effect; InvokeRepeating also
        // needs it above zero to repeat.
        InvokeRepeating("SpawnEnemy", 0.0f, spawnRate);
        
    }

    


    // Update is called once per frame
    void Update()
    {
        // Rotates at 50 degrees per second, independent of frame rate.
        rotationPoint.transform.Rotate(0, 0, 50 * Time.deltaTime, Space.Self);

    }

    void SpawnEnemy()

    { // this spawns an enemy every time it is called
        if (spawnisActive)
        {
            Instantiate(enemyPrefab, transform.position, transform.rotation);
            
        }
    }
}
