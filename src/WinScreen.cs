using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinScreen : MonoBehaviour
{
    public Text PressToReturn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires every frame Q is held, so the load can repeat.
        if (Input.GetKey(KeyCode.Q))
        {
            Debug.Log("Heu");
            PressToReturn.text = "Loading...";
            SceneManager.LoadScene("Main Menu", LoadSceneMode.Single);

        }
    }
}
