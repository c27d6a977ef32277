/*
 * Drives one chasing enemy through a state machine: 0 steers toward the player, 1 backs away while
 * speeding up, 2 backs away while fading back to opaque, 3 backs away for a timed spell. Triggers
 * and the static Player.showingPicture flag pick the state, Update reads shared positions and
 * checks for death, and FixedUpdate applies the current state's motion.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

    private Rigidbody2D rigidbody2DComponent;

    Vector3 target;
    Transform targetTransform;

    public float speed;
    public float rotateSpeed;
    private SpriteRenderer spriteRendererComponent;
    

    
    private Color spriteColor;
   
    

    // variables used for behaviors
    int state;
    float timer;
    int health = 10;


    /// <summary>
    /// Static, so every enemy writes the same value and it holds the position of whichever enemy
    /// updated last.
    /// </summary>
    public static Vector3 enemyPosition;
    private GameObject enemyDeath;

  
    
    void Awake()
    {
         enemyDeath = Resources.Load("Prefabs/EnemyExplosion") as GameObject;
         rigidbody2DComponent = GetComponent<Rigidbody2D>();
         spriteRendererComponent = GetComponentInChildren<SpriteRenderer>();
         spriteColor = Color.white;
    }
    // Update is called once per frame
    void Update()
    {
        spriteRendererComponent.color = spriteColor;
        enemyPosition = this.transform.position;
        target = Player.playerPosition;

        // Speed grows only in state 1, by 0.1 per physics step, so an enemy kept there dies once
        // speed passes 10; health starts at 10 and must drop below 0, so the eleventh hit kills.
        if(speed > 10 || health < 0)
        {
            Die();
        }
        

        if(Player.showingPicture == true)
        {
            // Set again every frame while a picture shows, so the enemy keeps retreating until the
            // picture ends.
            state = 3;
        }

    }

    private void FixedUpdate()
    {
        if (state == 0)
        {
            timer = 0f;
            FollowPlayer();
        }
        
        if (state == 1)
        {
            rigidbody2DComponent.velocity = transform.up * -speed;
            speed = speed + 0.1f;
       
        }

        if (state == 2)
        {   
            State2();
        }

        if (state == 3)
        {
            State3();
        }
      
    }

    

     void FollowPlayer()
    {
     
       Vector2 direction = (Vector2)target - rigidbody2DComponent.position;
       direction.Normalize();


       // The sign of the cross product's z picks the turn: facing up with the player to the right
       // gives z = 1, so the angular velocity is -rotateSpeed, a clockwise turn toward the player.
       float rotateAmount = Vector3.Cross(direction, transform.up).z;
       rigidbody2DComponent.angularVelocity = -rotateAmount * rotateSpeed;
       rigidbody2DComponent.velocity = transform.up * speed;

    }


     void State2()
    {
         rigidbody2DComponent.velocity = transform.up * -speed;

                    // Starting from the 0.4 set on a hit, alpha reaches 1 after 60 steps and the
                    // enemy goes back to chasing.
                    spriteColor.a = spriteColor.a + 0.01f;

                    if(spriteColor.a >= 1)
                    {
                        spriteColor.a = 1f;
                        state = 0;

                       
                    }
    }
     void State3()
    {
        rigidbody2DComponent.velocity = transform.up * -speed;
        // The timer is reset only in state 0, so at 0.1 per step, 80 steps pass before chasing
        // resumes.
        timer = timer + 0.1f;

        if(timer >= 8)
        {
            state = 0;

        }
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "hello")
        {
            
            state = 1;
        }

        if (other.gameObject.tag == "ThePower")
        {
            state = 2;
            health--;
            
            spriteColor.a = 0.4f;
        }

       

    }

    private void Die()
    {
        Instantiate(enemyDeath, transform.position, transform.rotation);
        Destroy(gameObject);
    }

}
