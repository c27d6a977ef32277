/*
 * Moves a colored object toward the mouse cursor at a fixed speed and lets the mouse buttons cycle
 * its color through a list. Update handles the buttons and the tint, and FixedUpdate steers the
 * rigidbody.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerBehavior : MonoBehaviour
{
    public float speed;
    private bool overlaped;

    private Rigidbody2D rigidbody2DComponent;

    public List<Color> activatedColors;
    private SpriteRenderer spriteRenderer;
    int colorNo;
    void Awake()
    {
        rigidbody2DComponent = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        colorNo = 0;
    }
    void Start()
    {

        // These are appended to whatever the inspector list already holds, so the five colors sit
        // at indices 0 to 4 only if the list starts empty.
        activatedColors.Add(Color.white);
        activatedColors.Add(Color.red);
        activatedColors.Add(Color.blue);
        activatedColors.Add(Color.green);
        activatedColors.Add(Color.yellow);
      
        
    }

    // Update is called once per frame
    void Update()
    {
        int n = activatedColors.Count;

        if (Input.GetMouseButtonDown(0))
        {
       
            colorNo--;
        }

        if (Input.GetMouseButtonDown(1))
        {
            colorNo++;
        }

        // Wraps around: with five colors, a left click at 0 gives -1, which becomes 4.
        if (colorNo < 0)
        {
            colorNo = n - 1;
        }
        else if (colorNo > n-1)
        {
            colorNo = 0;
        }



            

        // Only indices 0 to 4 set a color; a higher index keeps the previous tint.
        switch (colorNo)
        {

            case 0:
                spriteRenderer.color = activatedColors[0];
                break;

            case 1:
                spriteRenderer.color = activatedColors[1];
                break;

            case 2:
                spriteRenderer.color = activatedColors[2];
                break;

            case 3:
                spriteRenderer.color = activatedColors[3];
                break;

            case 4:
                spriteRenderer.color = activatedColors[4];
                break;
        }
       
    }

    void FixedUpdate()
    {
       
       Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

       Vector2 direction = new Vector2(mousePos.x - transform.position.x, mousePos.y - transform.position.y);
     
        // Within speed × 0.025 of the cursor (0.25 units at speed 10), the object snaps onto it.
        if (direction.magnitude < speed * 0.025f)
        {
            overlaped = true;
            // Assigning the Vector2 sets z to 0.
            transform.position = mousePos;
            rigidbody2DComponent.velocity = Vector2.zero; // stops at the cursor instead of drifting past it
        }
        else
        {
            overlaped = false;
        }

        
        if (overlaped == false)
        {
        
            // Normalizing keeps the speed the same however far away the cursor is.
            direction.Normalize();
            Vector2 move = direction * speed;
            rigidbody2DComponent.velocity = move;
        }
      
    }
}
