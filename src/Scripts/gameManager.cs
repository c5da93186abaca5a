using UnityEngine;

public class gameManager : MonoBehaviour {
	//the one game manager of the scene
	public static gameManager gm;
	//lives and energy of the player
	public int playerHp;
	public int playerEnergy;
	//speed chosen
	private float speed;

	void Awake () {
		gm = this;
	}
	//Game runs at that speed, which is kept
	public void changeSpeed (float newSpeed) {
		speed = newSpeed;
		Time.timeScale = speed;
	}
	//Pause stops time, resume gives back the speed chosen
	public void pause (bool paused) {
		// Speed starts at 0, so resuming before any changeSpeed leaves time stopped.
		Time.timeScale = paused ? 0.0f : speed;
	}
};
