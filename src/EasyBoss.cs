/*
 * Runs the easy boss, which starts with 10 health. While PlayerScript reports battle mode and the
 * game is not paused, it slides along x, fires bullets toward negative z from the egun object and
 * shows its health in GUI text. When health reaches zero it plays a sound, leaves an explosion,
 * destroys itself and sets theEnd on easyLevel, whose Update then counts down to a scene change.
 */
using UnityEngine;

public class EasyBoss : MonoBehaviour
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
	easyLevel levelScript;
	GameObject level;
	bool direction;
	float x2, y2, z2, bossX, bossY, bossZ, now, shootTime;
	
	void Start(){
		player = GameObject.FindWithTag ("Player");
		pScript = (PlayerScript) player.GetComponent("PlayerScript");
		
		direction = false;
		now = Time.time;
		shootTime = Time.time;
		egun = GameObject.FindWithTag("egun");
		bossHealth = GameObject.FindGameObjectWithTag("bosshealth");
		health = 10;
		
		//sound stuffs
		level = GameObject.FindWithTag("scene");
		levelScript = level.GetComponent("easyLevel") as easyLevel;
		player = GameObject.FindWithTag("Player");
		pScript = player.GetComponent("PlayerScript") as PlayerScript;
		boss = GameObject.FindGameObjectWithTag("boss");
		soundeffects = GameObject.FindWithTag("optionclick");
		detonation = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/healthreduce"));
		bossX = boss.transform.position.x;
		bossY = boss.transform.position.y;
		bossZ = boss.transform.position.z;
		boss.rigidbody.isKinematic = true;
		
	}

	
	// Update is called once per frame
	void Update () {
		// The position is read before the health check so that the explosion spawns where the
		// tagged boss stands this frame.
		bossX = boss.transform.position.x;
		bossY = boss.transform.position.y;
		bossZ = boss.transform.position.z;
		
		if(pScript.battleMode){
			bossHealth.guiText.text = "boss:" + health;
		}
		// Destroy is deferred to the end of the frame, so the movement and shooting below still
		// run once on the frame that health reaches zero.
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
			if(direction){
				// The bound is tested before the step, so the boss overshoots by one step. Moving
				// right from x 3.21, it flips yet still reaches 3.25, then heads left on the next
				// frame.
				if(x2 > 3.2f){direction = false;}
				this.gameObject.transform.position = new Vector3(x2 + 0.04f, y2, z2);
			}
			else{
				if(x2 < -3.2f){direction = true;}
				this.gameObject.transform.position = new Vector3(x2 - 0.04f, y2, z2);
			}
			now = Time.time;
			// Firing is timed on Time.time while movement is per frame. At most one bullet is made
			// per frame, and none within 0.1 seconds of the last.
			if((now - shootTime) > 0.1f){
				//do shoot stuff
				bullet = (GameObject) Instantiate(Resources.Load("Bullet/Bullet"));
				bullet.transform.position = egun.transform.position;
				bullet.rigidbody.velocity = new Vector3(0, 0, -5);
				shootTime = Time.time;
			}
		}
	}
}
