using UnityEngine;

public class towerScript : MonoBehaviour {
	//cost of the tower
	public int energy;
	//Tower caracteristics
	public float fireRate;
	public int damage;
	public float range;
	//next and previous stage of the tower
	public GameObject upgrade;
	public GameObject downgrade;
};
