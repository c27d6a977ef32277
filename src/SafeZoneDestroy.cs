using UnityEngine;

public class SafeZoneDestroy : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene loads until the application restarts.
    /// </summary>
    public static int score = 0;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Picture")
        {
            score++;
            // Destroying the picture after scoring counts each one only once.
            Destroy (collision.gameObject);
           

        }
    }
}
