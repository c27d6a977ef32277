using UnityEngine;

public class PictureShow : MonoBehaviour
{

    /// <summary>
    /// Starts at zero and grows 0.01 per frame on x and y, while z stays 0.
    /// </summary>
    private Vector3 scaleUp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        scaleUp.x = scaleUp.x + 0.01f;
        scaleUp.y = scaleUp.y + 0.01f;

        transform.localScale = scaleUp;

        // Lives only as long as the player is showing a picture.
        if(Player.showingPicture == false)
        {
            Destroy(gameObject);
        }
    }
}
