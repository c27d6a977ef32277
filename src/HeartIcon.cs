/*
 * Turns the object so its up axis points away from the mouse, measured from the player's position.
 */
using UnityEngine;

public class HeartIcon : MonoBehaviour
{

   
    void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);

        Vector2 direction = new Vector2(mousePos.x - Player.playerPosition.x, mousePos.y - Player.playerPosition.y);
        transform.up = -direction;
    }
}
