using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour
{
    public Text PressToReturn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires every frame the key is held, so LoadScene can be requested more than once.
        if (Input.GetKey(KeyCode.E))
        {
            Debug.Log("Heu");
            // Set before LoadScene so the label changes while the menu scene loads.
            PressToReturn.text = "Loading...";
            SceneManager.LoadScene("Main Menu", LoadSceneMode.Single);

        }
    }

}
