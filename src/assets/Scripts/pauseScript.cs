using UnityEngine;
using UnityEngine.UI;

public class pauseScript : MonoBehaviour
{
    public GameObject child;
    public GameObject childConfirmation;
    private Image image;

	void Start()
    {
        image = GetComponent<Image>();
        // The image only shows as a backdrop while the pause menu is open.
        image.enabled = false;
    }


    // Update is called once per frame
    void Update()
    {
        // Escape only opens the menu. Closing it goes through Resume.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameManager.gm.pause(true);
            image.enabled = true;
            child.SetActive(true);
        }
    }
	//Paused is set to false, image is disabled, menu is closed, go back to the game.
    public void Resume()
    {
        image.enabled = false;
        child.SetActive(false);
        childConfirmation.SetActive(false);
        // The game is unpaused only after both menus are hidden.
        gameManager.gm.pause(false);
    }
	//In case the player wants to return to the main menu, player gets asked the question if he wants to abandon the partie, yes for abandoning.
    public void Confirmation()
    {
        child.SetActive(false);
        childConfirmation.SetActive(true);
    }

    public void mainMenu()
    {
        // Loads the scene named "ex00" by name, so it must be included in the build.
        Application.LoadLevel("ex00");
    }
}
