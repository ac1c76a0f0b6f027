/*
 * Drives the player each frame. Keys move it sideways, step a speed level up or down, fire bullets
 * and jump, and the resulting position is written straight to the transform. Level scripts set the
 * public moveLock, preBattle, speedNumber and battleMode fields, which gate speeding and shooting
 * and change how the camera follows. Zero health or a fast frontal hit destroys the player with an
 * explosion. Falling below -40 reloads the scene, and Escape pauses by setting Time.timeScale to
 * 0.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	private static GameObject soundeffects;
	private static AudioClip detonation;
	private static AudioClip hittingFloor;
	private static AudioClip powerup;

	private float[] speed;

	/// <summary>
	/// These are Time.time stamps compared against fixed gaps to rate-limit held keys.
	/// </summary>
	private float speedingTime;
	private float breakingTime;
	private float directionTime;
	private float shootTime;

	private GameObject player;
	private GameObject camera;
	private float camX;
	private float camY;
	private float camZ;
	private GameObject pauseMenu;

	private GameObject speedIndicator;
	private GameObject healthIndicator;
	private GameObject gun;

	private GameObject bullet;

	private GameObject explosion;

	public int speedNumber;
	private int saveSpeedNumber;
	/// <summary>
	/// x and z hold the horizontal position. Update rebuilds the transform from them each frame and
	/// takes y from physics.
	/// </summary>
	public float x;
	public float y;
	public float z;

	public bool moveLock;
	public bool sidesLock;

	public bool preBattle;

	public bool battleMode;
	private bool alive;
	private bool dead;

	private bool jump;
	private float jumpTime;
	
	private float countDown;

	private Ray front;
	public bool frontHit;

	public int health;

	void Start() {

		soundeffects = GameObject.FindWithTag ("optionclick");
		detonation = (AudioClip)Instantiate (Resources.Load ("Audio/Sound Effects/explosion"));
		hittingFloor = (AudioClip)Instantiate (Resources.Load ("Audio/Sound Effects/hitfloor"));
		powerup = (AudioClip)Instantiate (Resources.Load ("Audio/Sound Effects/powerup"));

		speed = new float[10];
		
		speed [0] = 0.00f;
		speed [1] = 0.02f;
		speed [2] = 0.04f;
		speed [3] = 0.06f;
		speed [4] = 0.08f;
		speed [5] = 0.10f;
		speed [6] = 0.12f;
		speed [7] = 0.14f;
		speed [8] = 0.16f;
		speed [9] = 0.18f;
		
		speedingTime = Time.time;
		breakingTime = Time.time;
		directionTime = Time.time;
		shootTime = Time.time;


		//FINDERS
		player = GameObject.FindGameObjectWithTag ("Player");
		camera = GameObject.FindGameObjectWithTag ("MainCamera");

		speedIndicator = GameObject.FindGameObjectWithTag ("speed");
		pauseMenu = GameObject.FindGameObjectWithTag ("pause");
		healthIndicator = GameObject.FindGameObjectWithTag ("playerhealth");

		gun = GameObject.FindGameObjectWithTag ("gun"); 
		//FINDERS

		x = 0.0f;
		y = 1f;
		z = 0.0f;
		jump = false;

		//set gravity
		Physics.gravity = new Vector3(0, -20.0f,0);


		speedNumber = 0;

		speedIndicator.guiText.text = "Speed: " + speedNumber;

		moveLock = false;

		battleMode = false;
		alive = true;
		dead = false;
		health = 5;
		
		countDown = 2.0f;

		preBattle = false;

		sidesLock = false;

	}
	
	void Update() {

		////Death & Life Start/////
		//destroy player
		if (health <= 0) {
			// The y and timeScale guards keep this from firing while paused or after falling far.
			// The destroyed player is what normalLevel watches to end the level.
			if(player.transform.position.y > -5 && Time.timeScale != 0){
				explosion = (GameObject)Instantiate(Resources.Load("Particles/Resources/Destruction"));
				explosion.transform.position = new Vector3 (x, y, z);
				
				dead = true;
				
				soundeffects.audio.clip = detonation;
				soundeffects.audio.Play();

				Destroy(player);
			}
		}
		////Death & Life End/////


		float time = Time.time;

		////Health Start////
		if (battleMode) {

			healthIndicator.guiText.text = "You:" + health;
			
		}
		////Health End////

		////Collision Start////

		float X = player.transform.position.x;
		// The ray starts 0.16 above the pivot and reaches 0.4 units along +z, so only obstacles
		// straight ahead count.
		float Y = player.transform.position.y + 0.16f;
		float Z = player.transform.position.z;

		RaycastHit hit;
		front = new Ray(new Vector3(X, Y, Z), new Vector3(0,0,1));
		frontHit = Physics.Raycast(front.origin, front.direction, out hit, 0.4f);

		if (frontHit && Time.timeScale != 0) {

			//killing
			if(speedNumber > 3){
				explosion = (GameObject)Instantiate(Resources.Load("Particles/Resources/Destruction"));
			explosion.transform.position = new Vector3 (x, y, z);
				dead = true;
				soundeffects.audio.clip = detonation;
				soundeffects.audio.Play();
				Destroy(player);
			}

			speedNumber=0;
				
			}

		////Collision End////

		if (Input.GetKey("a") && time - directionTime > .1f && !sidesLock) {
			//left
			x -= .06f;

		}else if(Input.GetKey("d") && time - directionTime > .1f && !sidesLock){
			//right
			x += .06f;
			
		}
		
		// Speed rises one level per 0.15 s while w is held, capped at 9. It is blocked by a wall
		// ahead, battle mode or moveLock. s lowers it with the same gap, down to 0.
		if (Input.GetKey("w") && time - speedingTime > .15f && !battleMode && !moveLock && Time.timeScale != 0) {
			//speeding
			if(speedNumber < 9 && !frontHit && !dead){
				speedingTime = Time.time;
				speedNumber++;
			}
				
		}else if(Input.GetKey("s") && time - breakingTime > .15f && Time.timeScale != 0 && speedNumber > 0){	
			//breaking
			breakingTime = Time.time;
			speedNumber--;			
		}
		
		time = Time.time;

		if (Input.GetKey (KeyCode.UpArrow) && time - shootTime > .25f && battleMode && Time.timeScale != 0) {
			bullet = (GameObject)Instantiate(Resources.Load("Bullet/Bullet"));
			bullet.transform.position = gun.transform.position;
			bullet.rigidbody.velocity = new Vector3(0,0,10);
			shootTime = Time.time;
		}
		
		
		time = Time.time;
		
		// jump clears only in OnCollisionEnter, giving one jump per landing. For 0.1 s after the
		// press, vertical velocity is forced to 5 every frame.
		if (Input.GetKey("space") && !jump && Time.timeScale != 0) {
			jump = true;
			jumpTime = Time.time;
			
		}
		
		if (time - jumpTime < .1f) {
			player.rigidbody.velocity = new Vector3(0,5,0);
		}

		
		//pause start///

		if (Input.GetKeyDown ("escape")) {
			// Pausing saves speedNumber, zeroes it and locks sideways moves. Every resume path
			// restores the saved value.
			if(Time.timeScale == 0){
				Time.timeScale = 1;
				sidesLock = false;
				speedNumber = saveSpeedNumber;

				pauseMenu.guiText.text = string.Empty;
			}else{
				Time.timeScale = 0;
				sidesLock = true;
				saveSpeedNumber = speedNumber;
				speedNumber = 0;
				pauseMenu.guiText.text = "Back to Menu? (press Y or N)";
			}
		}

		if (Input.GetKeyDown ("y") && Time.timeScale == 0) {
			Time.timeScale = 1;
			sidesLock = false;
			speedNumber = saveSpeedNumber;
			
			pauseMenu.guiText.text = string.Empty;

			Application.LoadLevel(0);
		}
		
		if (Input.GetKeyDown ("n") && Time.timeScale == 0) {
			Time.timeScale = 1;
			sidesLock = false;
			speedNumber = saveSpeedNumber;
			
			pauseMenu.guiText.text = string.Empty;

		}

		//pause end///
		
		z += speed[speedNumber];		
		y = player.transform.position.y;
		player.transform.position = new Vector3 (x, y, z);

		// Outside battle the camera only moves forward by the same step, keeping its offset. In
		// battle it sits 0.35 above and 0.30 behind the player.
		if (!battleMode) {
			camX = camera.transform.position.x;
			camY = camera.transform.position.y;
			camZ = camera.transform.position.z;
			camZ += speed[speedNumber];
			camera.transform.position = new Vector3 (camX, camY, camZ);

		} else {
			camX = player.transform.position.x;
			camY = player.transform.position.y + .35f;
			camZ = player.transform.position.z - 0.30f;
			
			camera.transform.position = new Vector3 (camX, camY, camZ);
		}

		speedIndicator.guiText.text = "Speed: " + speedNumber;

		
		if (y < -40) {
			alive = false;
		}
		
		if (alive == false) {
			
			Application.LoadLevel(Application.loadedLevel);
			
		}
	}

	/// <summary>
	/// Any collision, ground or wall, allows another jump.
	/// </summary>
	void OnCollisionEnter() {
	
		jump = false;
		
	}


}
