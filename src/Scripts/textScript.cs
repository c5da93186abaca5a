using UnityEngine;
using UnityEngine.UI;

public class textScript : MonoBehaviour {
	// text lives and energy
	public Text hp;
	public Text energy;
	//collection of towers
	public GameObject[] tower; 
	//Towers caracteristics
	public Text[] Cooldown;
	public Text[] Damage;
	public Text[] Range;
	public Text[] Cost;

	// Use this for initialization
	void Start () 
	{
		//Sets text for towers caracteristics
		for(int i = 0; i < tower.Length; i++) {
			// Cooldown, Damage, Range and Cost must each have at least as many entries as tower,
			// in the same order. Every tower needs a towerScript.
			Cooldown [i].text = tower [i].GetComponent<towerScript> ().fireRate.ToString ();
			Damage [i].text = tower [i].GetComponent<towerScript> ().damage.ToString ();
			Range [i].text = tower [i].GetComponent<towerScript> ().range.ToString ();
			Cost[i].text = tower [i].GetComponent<towerScript> ().energy.ToString ();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Sets text energy and HP player
		hp.text = gameManager.gm.playerHp.ToString();
		// Refreshed every frame, so the display follows any change to energy or HP.
		energy.text = gameManager.gm.playerEnergy.ToString();
	}
};
