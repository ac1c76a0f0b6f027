/*
 * Runs the hard boss, which starts with 20 health. While battle mode is on and the game is not
 * paused, it moves on x, y and z at once and fires bullets toward negative z from the egun object
 * at least 0.025 seconds apart. Its GUI health text and its death sequence (sound, explosion,
 * self-destroy, then theEnd on hardLevel) follow the same steps as the easy boss.
 */
using UnityEngine;

public class HardBoss : MonoBehaviour
{
	PlayerScript pScript;
	GameObject player;
	GameObject egun;
	GameObject bullet;
	GameObject bossHealth;
	public int health;
	
	//health boss sounds
	private static GameObject soundeffects;
	AudioClip detonation;
	GameObject boss;
	GameObject explosion;
	hardLevel levelScript;
	GameObject level;
	bool direction, direction2, direction3;
	float x2, y2, z2, bossX, bossY, bossZ, now, shootTime;
	
	void Start(){
	player = GameObject.FindWithTag ("Player");
	pScript = (PlayerScript) player.GetComponent("PlayerScript");
	
	direction = false;
	direction2 = false;
	direction3 = false;
	now = Time.time;
	shootTime = Time.time;
		egun = GameObject.FindWithTag("egun");
	bossHealth = GameObject.FindGameObjectWithTag("bosshealth");
	health = 20;
		
		//sound stuffs
	level = GameObject.FindWithTag("scene");
	levelScript = level.GetComponent("hardLevel") as hardLevel;
	player = GameObject.FindWithTag("Player");
	pScript = player.GetComponent("PlayerScript") as PlayerScript;
	boss = GameObject.FindGameObjectWithTag("boss");
	soundeffects = GameObject.FindWithTag("optionclick");
	detonation = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/healthreduce"));
	bossX = boss.transform.position.x;
	bossY = boss.transform.position.y;
	bossZ = boss.transform.position.z;
	boss.rigidbody.isKinematic = true;
	boss.rigidbody.useGravity = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		bossX = boss.transform.position.x;
		bossY = boss.transform.position.y;
		bossZ = boss.transform.position.z;
		
		if(pScript.battleMode){
			bossHealth.guiText.text = "boss:" + health;
		}
		if(health == 0){
			
			soundeffects.audio.clip = detonation;
			soundeffects.audio.Play();
			explosion = (GameObject) Instantiate(Resources.Load("Particles/Resources/Ring Explosion"));
			explosion.transform.position = new Vector3(bossX, bossY, bossZ);
			Destroy (this.gameObject);
			levelScript.theEnd = true;
		}
		if(pScript.battleMode && Time.timeScale != 0){
			x2 = this.gameObject.transform.position.x;
			y2 = this.gameObject.transform.position.y;
			z2 = this.gameObject.transform.position.z;
			// Each axis bounces the same way: the bound is tested before stepping, so it
			// overshoots by one step. For example, x moving right from 3.36 flips but still
			// reaches 3.41.
			if(direction){
				if(x2 > 3.35f){direction = false;}
				x2 += 0.05f;
			}
			else{
				if(x2 < -3.35f){direction = true;}
				x2 -= 0.05f;
			}
			
			
			// z swings between about 395 and 397 around 396 in steps of 0.04. Since direction2
			// starts false, the first drift is toward 395.
			if(direction2){
				if(z2 >= 396 + 1f){direction2 = false;}
				z2+= 0.04f;
			}
			else{
				if(z2 <= 396 - 1f){direction2 = true;}
				z2-= 0.04f;
			}
			
			// y bobs between about -0.45 and -0.25 in steps of 0.02, starting downward.
			if(direction3){
				if(y2 >= -0.25f) {direction3 = false;}
				y2+= 0.02f;
			}
			else{
				if(y2 <= -0.45f){direction3 = true;}
				y2-= 0.02f;
			}
			
			
			// The three axes are combined into one write, so each frame the boss makes a single
			// diagonal move.
			this.gameObject.transform.position = new Vector3(x2, y2, z2);
			now = Time.time;
			// Only one bullet can be made per Update. At 30 frames per second (0.033 s a frame),
			// the 0.025 second gap is always exceeded, so the boss fires every frame.
			if((now - shootTime) > 0.025f){
				//do shoot stuff
				bullet = (GameObject) Instantiate(Resources.Load("Bullet/Bullet"));
				bullet.transform.position = egun.transform.position;
				bullet.rigidbody.velocity = new Vector3(0, 0, -5);
				shootTime = Time.time;
			}
		}
	}
}
