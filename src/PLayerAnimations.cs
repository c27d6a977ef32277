/*
 * Keeps one of four animation objects active for the player. It picks run or idle by whether there
 * is any input, and up or down by the last nonzero vertical input, both read from Player's static
 * fields.
 */
using UnityEngine;

public class PLayerAnimations : MonoBehaviour
{

    /// <summary>
    /// Latched: zero vertical input leaves it unchanged, so the facing survives sideways moves and
    /// stops; because it starts false, the first pose is idle down.
    /// </summary>
    bool goingUp;

    public GameObject runUp;
    public GameObject runDown;
    public GameObject iddleDown;
    public GameObject iddleUp;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        if (Player.verticalInput > 0)
        {
            goingUp = true;
        }
        if (Player.verticalInput < 0)
        {
            goingUp = false;
        }


        SwitchAnimations();
        
    }

    /// <summary>
    /// Later blocks overwrite earlier ones; the idle/run branch always leaves exactly one object
    /// on, and the final block only repeats that choice because goingUp already matches the
    /// vertical sign.
    /// </summary>
    void SwitchAnimations()
    {
        if(goingUp == true && Player.verticalInput > 0)
        {
            runUp.SetActive(true);
            iddleUp.SetActive(false);
            runDown.SetActive(false);
            iddleDown.SetActive(false);
        }
        if (goingUp == false && Player.verticalInput < 0)
        {
            runDown.SetActive(true);
            runUp.SetActive(false);
            iddleUp.SetActive(false);
            iddleDown.SetActive(false);
        }
        // No input at all shows the idle pose of the latched direction.
        if(Player.horizontalInput == 0 && Player.verticalInput == 0)
        {
            if (goingUp == true)
            {
                runUp.SetActive(false);
                iddleUp.SetActive(true);
                runDown.SetActive(false);
                iddleDown.SetActive(false);
            }
            if (goingUp == false)
            {
                runDown.SetActive(false);
                iddleUp.SetActive(false);
                runUp.SetActive(false);
                iddleDown.SetActive(true);
            }
            
        }
        else
        {
            // Any movement, even purely sideways, runs in the latched direction: moving right
            // after going up shows runUp.
            if (goingUp == true)
            {
                runDown.SetActive(false);
                iddleUp.SetActive(false);
                runUp.SetActive(true);
                iddleDown.SetActive(false);
            }
            if (goingUp == false)
            {
                runDown.SetActive(true);
                iddleUp.SetActive(false);
                runUp.SetActive(false);
                iddleDown.SetActive(false);
            }

        }

        if (Player.horizontalInput == 0)
        {
            if (Player.verticalInput > 0)
            {
                runDown.SetActive(false);
                iddleUp.SetActive(false);
                runUp.SetActive(true);
                iddleDown.SetActive(false);
            }
            if (Player.verticalInput < 0)
            {
                runDown.SetActive(true);
                iddleUp.SetActive(false);
                runUp.SetActive(false);
                iddleDown.SetActive(false);
            }
        }
    }
}
