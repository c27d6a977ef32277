using UnityEngine;

public class CameraScript : MonoBehaviour
{

     public GameObject player;

    // Update is called once per frame
    void Update()
    {
        // Z is pinned at -10 so the camera stays in front of the 2D scene while following the
        // player.
        this.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
    }
}
