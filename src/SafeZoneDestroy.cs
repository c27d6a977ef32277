using UnityEngine;

public class SafeZoneDestroy : MonoBehaviour
{
    /// <summary>
    /// Static, so the player reads it without a reference; the player resets it when a game starts.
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
