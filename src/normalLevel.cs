/*
 * Builds the whole course in Start by instantiating tile and box prefabs in fixed bands along +z,
 * from a pad near z 0 to a boss arena ending before z 400. Several bands use random offsets.
 * Update watches the player's PlayerScript: past battlePosition it freezes the player and slides
 * the camera down and forward over about 200 frames, then sets battleMode. Once the player object
 * is gone, theEnd starts a countdown that loads scene 4, or scene 0 if the player still exists.
 */
using UnityEngine;

public class normalLevel : MonoBehaviour {
	private GameObject cam;
	/// <summary>
	/// These are static, so they are shared by all instances, which is why Start resets them.
	/// </summary>
	private static float camX;
	private static float camY;
	private static float camZ;
	private static float camMove;

	private GameObject theBoss;
	private Vector3 bossPos;

	private GameObject player;
	private PlayerScript p;

	private Vector3 EndPosition;

	private static float battlePosition;

	private GameObject Tile;

	public bool theEnd;
	private float countDown;

	void Start() {
		cam = GameObject.FindWithTag ("MainCamera");
		camX = cam.transform.position.x;
		camY = cam.transform.position.y;
		camZ = cam.transform.position.z;
		camMove = 0.0f;


		// Everything here follows from EndPosition.z = 400: the battle trigger is at 393, the boss
		// at 397 and the arena tiles at 390 to 399.
		EndPosition = new Vector3 (0.0f, 0.0f, 400.0f);
		battlePosition = EndPosition.z - 7;

		theBoss = GameObject.FindWithTag ("boss");
		bossPos = new Vector3 (0.0f, -0.4f, EndPosition.z-3);
		theBoss.transform.position = bossPos;

		player = GameObject.Find ("Player");
		p = player.GetComponent ("PlayerScript") as PlayerScript;
		
		countDown = 2;
		theEnd = false;

		/////////////////START///////////////////

		for (int row = -1; row <= 3; ++row) {
			for(int slot = -3; slot <= 3; ++slot){

				if(row == -1){
					Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(slot, 0, row);
				}else if(row == 0 && slot != -3 && slot != 3){
					Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(slot, 0, row);
				}else if(row == 1 && slot != -2 && slot != 2){
					Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(slot, 0, row);
				}else if(row == 2 && slot != -1 && slot != 1){
					Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(slot, 0, row);
				}else if(row == 3){
					Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(slot, 0, row);
				}
	
			}
		}
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
		Tile.transform.position = new Vector3(0, 0, 4);

		//////////////TILE 3///////////////

		for (int zVal = 7; zVal < 95; zVal += 5) {
			float xVal = Random.Range(-1.45f, 1.45f);
			float jitterVal = Random.Range(0.0f, 1.0f);

			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile3"));
			Tile.transform.position = new Vector3(xVal, 0, zVal + jitterVal);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile3"));
			Tile.transform.position = new Vector3(xVal, 0, zVal + 1 + jitterVal);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile3"));
			Tile.transform.position = new Vector3(xVal, 0, zVal + 2 + jitterVal);
		}

		//////////////TILE 5///////////////

		for (int zVal = 98; zVal < 105; zVal++) {
			for(int xVal = -2; xVal <= 2; xVal++){
				
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile5"));
				Tile.transform.position = new Vector3(xVal, 0, zVal);
			}
		}

		//////////////TILE 2///////////////

		int[,] location = new int[7,2];

		for (int i = 0; i < 5; ++i) {
			location [i, 0] = Random.Range (105 + (i*20) + 2, 125 + (i*20));
			location[i, 1] = Random.Range (3, 7);
		}

		// A gap whose start is passed over by an earlier jump still ends where its own length says.
		for (int z = 105; z < 225; z++) {

			if(z == location[0,0]){z+=location[0,1];}
			if(z >= location[1,0] && z < location[1,0]+location[1,1]){z=location[1,0]+location[1,1];}
			if(z >= location[2,0] && z < location[2,0]+location[2,1]){z=location[2,0]+location[2,1];}
			if(z >= location[3,0] && z < location[3,0]+location[3,1]){z=location[3,0]+location[3,1];}
			if(z >= location[4,0] && z < location[4,0]+location[4,1]){z=location[4,0]+location[4,1];}

			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile5"));
			Tile.transform.position = new Vector3(-2, 0, z);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
			Tile.transform.position = new Vector3(-1, 0, z);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile5"));
			Tile.transform.position = new Vector3(0, 0, z);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
			Tile.transform.position = new Vector3(1, 0, z);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile5"));
			Tile.transform.position = new Vector3(2, 0, z);
			
		}

		//////////////BOX4///////////////

		for (int z = 105; z < 225; z += 5) {
			
			float x = Random.Range(0.0f, 2.5f);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box4"));
			Tile.transform.position = new Vector3(x, 0, z);

			x = Random.Range(0.0f, 2.5f);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box4"));
			Tile.transform.position = new Vector3(x, 0, z);

		}

		for (int z = 107; z < 225; z += 5) {
			
			float x = Random.Range(-2.5f, 0.0f);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box4"));
			Tile.transform.position = new Vector3(x, 0, z);
			
			x = Random.Range(-2.5f, 0.0f);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box4"));
			Tile.transform.position = new Vector3(x, 0, z);
			
		}

		//////////////BOX5///////////////

		for (int z = 228; z < 286; z++) {
			float x = Random.Range(-2.0f, 2.0f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box5"));
			Tile.transform.position = new Vector3(x, 0, z);

			x = Random.Range(-2.0f, 2.0f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box5"));
			Tile.transform.position = new Vector3(x, 0, z);
		}

		//////////////BOX6///////////////

		for (int z = 230; z < 286; z++) {
			float x = Random.Range(-2.0f, 2.0f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box6"));
			Tile.transform.position = new Vector3(x, 0, z);
			
			x = Random.Range(-2.0f, 2.0f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box6"));
			Tile.transform.position = new Vector3(x, .15f, z);
		}

		//////////////TILE 6///////////////

		for (int zVal = 287; zVal < 295; zVal++) {
			for(int xVal = -1; xVal <= 1; xVal++){
				
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile6"));
				Tile.transform.position = new Vector3(xVal, 0, zVal);
			}
		}

		//////////////TILE 6///////////////

		for (int zVal = 296; zVal < 389; zVal += 5) {
			float xVal = Random.Range(-1.4f, 1.4f);
			float jitterVal = Random.Range(0.0f, 1.0f);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile6"));
			Tile.transform.position = new Vector3(xVal, 0, zVal + jitterVal);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile6"));
			Tile.transform.position = new Vector3(xVal, 0, zVal + 1 + jitterVal);
			
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile6"));
			Tile.transform.position = new Vector3(xVal, 0, zVal + 2 + jitterVal);
		}

		//////////////BOSS TILE///////////////

		for (int z = (int)EndPosition.z - 10; z < (int)EndPosition.z; z++) {
			for(int x = -3; x <= 3; x++){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/bosstile"));
				Tile.transform.position = new Vector3(x, 0, z);
			}
		}
		
	}

	void Update() {

		if (Time.timeScale != 0) {

			//if died or won, end level
			if (player == null) {
				theEnd = true;
			}
			
			//Move Camera Start ////
			if (p.z > battlePosition && camMove < 2 && p.health > 0) {
				p.preBattle = true;
				p.moveLock = true;
				p.speedNumber = 0;
				camX = cam.transform.position.x;
				camY = cam.transform.position.y;
				camZ = cam.transform.position.z;
				camY -= .01f;
				camZ += 0.0197f;
				cam.transform.position = new Vector3 (camX, camY, camZ);
				camMove += .01f;
			}
			
			//Move Camera End //////
			
			if (camMove >= 2) {
				p.battleMode = true;
			}
			
			//Count Down to end level, when win//
			if (theEnd) {
				// Starting from 2, this takes about 200 unpaused frames before a scene loads.
				countDown -= .01f;
			}
			
			if (countDown <= 0) {
				if (player == null) {
					Application.LoadLevel (4);
				} else {
					Application.LoadLevel (0);
				} 
			}
		}

	}

}
