using UnityEngine;
using UnityEngine.UI;

public class speedScript : MonoBehaviour {
	//enum for speed of the moment
	private enum e_speed {
		/// <summary>
		/// NONE is the field's default, so the game stays at speed 0 until a button is pressed.
		/// </summary>
		NONE,
		PAUSED,
		NORMAL,
		DOUBLE,
		AWESOME
	};
	//string that print text on screen
	public Text message;
	//speed active
	private e_speed speed;

	// Use this for initialization
	void Start () {
		//Sets speed to x0
		gameManager.gm.changeSpeed (0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		//Speed setup
		if (speed == e_speed.NONE) {
			// Speed 0 is reapplied every frame while no button has been pressed.
			gameManager.gm.changeSpeed (0.0f);
			message.text = "Click Play To Start";
		} else if (speed == e_speed.PAUSED) {
			message.text = "Paused";
		} else if (speed == e_speed.NORMAL) {
			message.text = "Speed x1";
		} else if (speed == e_speed.DOUBLE) {
			message.text = "Speed x2";
		} else {
			// AWESOME is the only value that reaches this branch.
			message.text = "Speed x4";
		}
	}
	//Pause buttton sets speed to x0
	public void pause() {
		gameManager.gm.changeSpeed (0.0f);
		speed = e_speed.PAUSED;
	}
	//Play button set speed to x1
	public void play() {
		gameManager.gm.changeSpeed (1.0f);
		speed = e_speed.NORMAL;
	}
	//Double button sets speed to x2
	public void speedDouble() {
		gameManager.gm.changeSpeed (2.0f);
		speed = e_speed.DOUBLE;
	}
	//Awesome button sets speed to x4
	public void speedAwesome() {
		gameManager.gm.changeSpeed (4.0f);
		speed = e_speed.AWESOME;
	}
};
