/*
 * Spawns a single enemy 8 units above itself each time a shared static flag is raised, then lowers
 * the flag.
 */
using UnityEngine;

public class EnemySpawn2 : MonoBehaviour
{



    private GameObject enemy2Prefab;

    public static bool spawnIsActive;
    void Awake()
    {
        enemy2Prefab = Resources.Load("Prefabs/Enemy2") as GameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if(spawnIsActive == true)
        {
            SpawnEnemy();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
    void SpawnEnemy()
    {


        Instantiate(enemy2Prefab, new Vector3(transform.position.x, transform.position.y + 8), transform.rotation);
        // Cleared here, so one raise gives one spawn even with several spawners.
        spawnIsActive = false;

    }
}
