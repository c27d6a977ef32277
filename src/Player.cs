using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Publishes its input, position and picture state as statics so other scripts read them without a
/// reference.
/// </summary>
public class Player : MonoBehaviour
{
    public static float horizontalInput;
    public static float verticalInput;
    public float movementSpeed; //the speed that the player moves
    public static Vector3 playerPosition; //position of the player to be used in other scripts
    public GameObject body;

    
    public static bool isHoldingPicture;

    public static Vector3 picturePosition; // position of the picure to be used in the other scripts

    private float displayTime;


    private GameObject picture1;
    private GameObject picture2;
    private GameObject picture3;
    private GameObject picture4;

    public static bool showingPicture;
    bool facingRight = true;
    /// <summary>
    /// Starts at 4 to match the five heart sprites shown for values 4 down to 0.
    /// </summary>
    int health = 4;

    public GameObject heartSprite0;
    public GameObject heartSprite1;
    public GameObject heartSprite2;
    public GameObject heartSprite3;
    public GameObject heartSprite4;

    private Rigidbody2D rigidbody2DComponent;



    // Awake is called when the game starts and before Start function
    void Awake()
    {
        
        picture1 = Resources.Load("Prefabs/BigPicture1") as GameObject;
        picture2 = Resources.Load("Prefabs/BigPicture2") as GameObject;
        picture3 = Resources.Load("Prefabs/BigPicture3") as GameObject;
        picture4 = Resources.Load("Prefabs/BigPicture4") as GameObject;
        rigidbody2DComponent = GetComponent<Rigidbody2D>();
        SafeZoneDestroy.score = 0; // a new game starts with no pictures scored
    }

    // Update is called once per frame
    void Update()
    {

        // Hearts are refreshed before the checks, so health 0 shows the empty sprite as the scene
        // loads.
        ManageHeartUI();

        if (health <= 0)
        {
            GameOver();
        }
        // Score is static; Awake resets it, so a reloaded game scene starts from 0.
        if (SafeZoneDestroy.score >= 4)
        {
            Win();

        }





   
        
        print(showingPicture);
        FlipInput();



        playerPosition = this.transform.position; // taking player position on each frame

        //conditions to show a picture
        if (showingPicture == false)
        {
            displayTime = 0;

            horizontalInput = Input.GetAxis("Horizontal"); //The project Input manager

            verticalInput = Input.GetAxis("Vertical");
        }
        else if (showingPicture == true)
        {
            // Zeroing input freezes the player while a picture is shown, which also idles the
            // animations.
            horizontalInput = 0;
            verticalInput = 0;
            ShowingPicture();
        }

        // Built from x and y only, so z is 0 and pictures carried at this position render on the
        // z=0 plane.
        picturePosition = new Vector3(transform.position.x, transform.position.y); //each frame getting X and Y of the position
    }



    private void FixedUpdate() // this funct repeats multiple times every second
    {
        // The two writes together set both axes from input, so physics never keeps leftover
        // velocity.
        rigidbody2DComponent.velocity = new Vector2(horizontalInput * movementSpeed, rigidbody2DComponent.velocity.y); // makes a movement

        rigidbody2DComponent.velocity = new Vector2(rigidbody2DComponent.velocity.x, verticalInput * movementSpeed); // makes a movement
    }



    // functions varify if the player interacts with other GO
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Puddle") //player touches puddle GO
        {
            EnemySpawn2.spawnIsActive = true;

        }


        // The enemy spawner is paused while the player stands in a "hello" zone and resumed on
        // exit.
        if (other.gameObject.tag == "hello") //player touches something GO
        {
            EnemySpawn.spawnisActive = false;
        }



        if (other.gameObject.tag == "Picture") 
        {
            // Matched by instance name, so only spawned clones with these exact names trigger a
            // big picture.
            if (other.gameObject.name == "PictureRed(Clone)")
            {
                Instantiate(picture3, transform.position, Quaternion.identity); // this instantiates the picture in the middle of the screen
                showingPicture = true;
                
            }

            if (other.gameObject.name == "PictureGreen(Clone)")
            {
                Instantiate(picture2, transform.position, Quaternion.identity); // this instantiates the picture in the middle of the screen and switches the state of the showin fucntion (line around 90)
                showingPicture = true;

            }

            if (other.gameObject.name == "PictureBlue(Clone)")
            {
                Instantiate(picture1, transform.position, Quaternion.identity); // this instantiates the picture in the middle of the screen and switches the state of the showin fucntion (line around 90)
                showingPicture = true;

            }

            if (other.gameObject.name == "PictureYellow(Clone)")
            {
                Instantiate(picture4, transform.position, Quaternion.identity); // this instantiates the picture in the middle of the screen and switches the state of the showin fucntion (line around 90)
                showingPicture = true;

            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "hello")
        {
            EnemySpawn.spawnisActive = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {


        if (collision.gameObject.tag == "Enemy")
        {
            // Every enemy collision costs one heart; there is no invulnerability window.
            health--;
            
        }

    }


    void FlipInput() //flip player heart (head) away from player
    {
        // Zero input keeps the current facing.
        if (horizontalInput > 0f)
        {
            if (facingRight == false)
            {
                FLip();

            }
        }
        else if (horizontalInput < 0f)
        { 
            if (facingRight == true)
            {
                FLip();
            }

        }
    }
    void FLip()
    {
        facingRight = !facingRight;
        Vector3 Scaler = body.transform.localScale;
        // Negating x scale mirrors the body without touching the player's own transform or
        // collider.
        Scaler.x *= -1;
        body.transform.localScale = Scaler;
    }


    void ShowingPicture() // stops showing the picture after a while
    {
        // Counts frames: 20 / 0.1 shows the picture for about 200 frames.
        displayTime = displayTime + 0.1f;

        if (displayTime > 20f)
        {
            showingPicture = false;
        }
    }

   void GameOver()
    {
        SceneManager.LoadScene("GameOver", LoadSceneMode.Single);
    }

    void Win()
    {
        print("success");
        SceneManager.LoadScene("Win", LoadSceneMode.Single);
    }

    void ManageHeartUI()
    {
        // Only 0 to 4 are handled; other values leave the hearts as they were.
        switch (health)
        {

            case 0:
                heartSprite4.SetActive(true);
                heartSprite0.SetActive(false);
                heartSprite1.SetActive(false);
                heartSprite2.SetActive(false);
                heartSprite3.SetActive(false);

                break;
            case 1:
                heartSprite3.SetActive(true);
                heartSprite0.SetActive(false);
                heartSprite1.SetActive(false);
                heartSprite2.SetActive(false);
                heartSprite4.SetActive(false);
                break;
            case 2:
                heartSprite2.SetActive(true);
                heartSprite0.SetActive(false);
                heartSprite1.SetActive(false);
                heartSprite3.SetActive(false);
                heartSprite4.SetActive(false);
                break;
            case 3:
                heartSprite1.SetActive(true);
                heartSprite0.SetActive(false);
                heartSprite2.SetActive(false);
                heartSprite3.SetActive(false);
                heartSprite4.SetActive(false);
                break;
            case 4:
                heartSprite0.SetActive(true);
                heartSprite1.SetActive(false);
                heartSprite2.SetActive(false);
                heartSprite3.SetActive(false);
                heartSprite4.SetActive(false);
                break;
        }
    }
}
