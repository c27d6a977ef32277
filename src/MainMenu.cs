/*
 * Main menu input: holding W shows a loading message and opens the game scene, and holding Q opens
 * the credits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public Text PressToPlay;
    public GameObject loadingpreFab;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector-assigned Text with the one on this object, so the script must sit
        // on it.
        PressToPlay = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.W))
        {
            Debug.Log("Heu");
            PressToPlay.text = "Loading...";
            SceneManager.LoadScene("SampleScene", LoadSceneMode.Single);
            
        }

        if (Input.GetKey(KeyCode.Q))
        {
            Debug.Log("Heu");
            SceneManager.LoadScene("Credits", LoadSceneMode.Single);

        }
    }

    public void loadingCall()
    {
       
    }
}
