/*
 * Places each npc prefab at its own jittered spawn point in a single pass.
 */
using System.Collections.Generic;
using UnityEngine;

public class PictureSpawn : MonoBehaviour
{

    public GameObject[] npc;

    public float instantiateAreaHeight;
    public float instantiateAreaWidth;

    public List<Vector3> instantiateAreaCenter;

    void Awake()
    {

        for (int i = 0; i < instantiateAreaCenter.Count; i++)
        {
            // Each center moves by a random offset within the area; for example, a width of 4
            // gives an x offset from -2 to 2.
            Vector3 ranPosition = instantiateAreaCenter[i] + new Vector3(Random.Range(-instantiateAreaWidth / 2, instantiateAreaWidth / 2), Random.Range(-instantiateAreaHeight / 2, instantiateAreaHeight / 2));

            instantiateAreaCenter[i] = ranPosition;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
       InvokeRepeating("Instantiatenpc" , 0 ,0.1f );
        
       
    }

    void Instantiatenpc()
    {
        
        for (int i = 0; i < npc.Length; i++)
        {
            int ran = Random.Range(0, instantiateAreaCenter.Count);

            Instantiate(npc[i], instantiateAreaCenter[ran], Quaternion.identity);
            // Removing the used point keeps positions distinct, so there must be at least as many
            // centers as npc entries.
            instantiateAreaCenter.RemoveAt(ran);
        } 

        // Stops the repeat after the first call, so spawning happens once.
        CancelInvoke();
    }
}
