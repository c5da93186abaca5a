using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//If the player has won and wants to return to the main menu, its possible to, just press enter, which will start the basic main menu scene.
public class VictoryScreenScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Loads the scene at build index 0 when Enter is pressed.
            SceneManager.LoadScene(0);
        }
    }
}
