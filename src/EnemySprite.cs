using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only marks the object it sits on.
/// </summary>
public class EnemySprite : MonoBehaviour
{
    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
