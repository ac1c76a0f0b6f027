/*
 * Damages the boss or the player when a bullet's trigger touches it, then removes the bullet.
 * Start caches the shared sound-effect object, two clips, the player's PlayerScript and, for
 * scenes 3, 4 or 5 only, that scene's boss component. OnTriggerEnter lowers the matching health by
 * one and plays a hit clip only when that hit leaves health above zero.
 */
using UnityEngine;


public class BulletScript : MonoBehaviour {

	private static GameObject soundeffects;
	private AudioClip bossHit;
	private AudioClip playerHit;

	private EasyBoss ebossScript;
	private NormalBoss nbossScript;
	private HardBoss hbossScript;
	private GameObject boss;
	private PlayerScript pScript;
	private GameObject player;

	void Start () {

		try {
			soundeffects = GameObject.FindWithTag ("optionclick");
			bossHit = (AudioClip)Resources.Load ("Audio/Sound Effects/powerup");
			playerHit = (AudioClip)Resources.Load ("Audio/Sound Effects/hitfloor");

			// Setting the collider as a trigger makes contacts arrive through OnTriggerEnter.
			this.gameObject.collider.isTrigger = true;

			boss = GameObject.Find("boss");


			if(Application.loadedLevel == 3){
			ebossScript = boss.GetComponent("EasyBoss") as EasyBoss;
			}
			if(Application.loadedLevel == 4){
				nbossScript = boss.GetComponent("NormalBoss") as NormalBoss;
			}
			if(Application.loadedLevel == 5){
				hbossScript = boss.GetComponent("HardBoss") as HardBoss;
			}

			player = GameObject.Find("Player");
			pScript = player.GetComponent("PlayerScript") as PlayerScript;
		} catch (System.Exception) {
		
		}
	
	}
	
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		try {
	
			// A collider without a rigidbody makes this line throw; the catch swallows it and the
			// bullet is still destroyed.
			GameObject collided = col.attachedRigidbody.gameObject;
			if(collided.name == "boss"){
				// The health > 0 test stops an already beaten boss from dropping further. Example:
				// health 2 becomes 1 and plays the clip, while 1 becomes 0 silently.
				if(Application.loadedLevel == 3 && ebossScript.health > 0){
					ebossScript.health--;
					if(ebossScript.health > 0){
					soundeffects.audio.clip = bossHit;
					soundeffects.audio.Play();
					}
				}
				if(Application.loadedLevel == 4 && nbossScript.health > 0){
					nbossScript.health--;
					if(nbossScript.health > 0){
						soundeffects.audio.clip = bossHit;
						soundeffects.audio.Play();
					}
				}
				if(Application.loadedLevel == 5 && hbossScript.health > 0){
					hbossScript.health--;
					if(hbossScript.health > 0){
						soundeffects.audio.clip = bossHit;
						soundeffects.audio.Play();
					}
				}
			}
			if(collided.name == "Player" && pScript.health > 0){
				pScript.health--;
				if(pScript.health > 0){
				soundeffects.audio.clip = playerHit;
				soundeffects.audio.Play();
				}
			}
		} catch (System.Exception) {
		
		}

		// This line sits outside the try, so the bullet is removed even when the code above
		// throws.
		Destroy (this.gameObject);
	}

	void OnCollisionEnter(){
	
		Destroy (this.gameObject);
	
	}

}
