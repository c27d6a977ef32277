using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public Text PressToReturn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey keeps firing while held, so the load can be requested several times.
        if (Input.GetKey(KeyCode.Q))
        {
            Debug.Log("Heu");
            // Set before LoadScene so the text shows while the main menu loads.
            PressToReturn.text = "Loading...";
            // Loads by name, so a scene with this exact name must be in the build.
            SceneManager.LoadScene("Main Menu", LoadSceneMode.Single);

        }
    }

    
}
