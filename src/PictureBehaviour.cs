/*
 * Once the player touches it, the picture is marked as captured and from then on follows the
 * player's x and y each frame.
 */
using UnityEngine;

public class PictureBehaviour : MonoBehaviour
{

    public bool pictureCaptured;


    // Update is called once per frame
    void Update()
    {
        if (pictureCaptured == true)
        {
            transform.position = Player.picturePosition;
           
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        { 
           print("picture trigger");
           pictureCaptured = true;
        }
    }
}
