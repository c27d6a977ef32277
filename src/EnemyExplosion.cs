using UnityEngine;

public class EnemyExplosion : MonoBehaviour
{
    /// <summary>
    /// Counts frames: 4 / 0.1 means the explosion lasts about 40 frames, so duration depends on
    /// frame rate.
    /// </summary>
    private float timeToDie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeToDie = timeToDie + 0.1f;

        if(timeToDie > 4)
        {
            Destroy(gameObject);
        }
        
    }
}
