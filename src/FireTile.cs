/*
 * Sets the player's health to zero on any collision, which PlayerScript.Update treats as death.
 */
using UnityEngine;

public class FireTile : MonoBehaviour {

	private PlayerScript pScript;
	private GameObject player;

	void Start () {

		player = GameObject.Find ("Player");
		pScript = player.GetComponent ("PlayerScript") as PlayerScript;

	}
	
	void Update () {
	
	}

	void OnCollisionEnter(){
		pScript.health = 0;
	}

}
