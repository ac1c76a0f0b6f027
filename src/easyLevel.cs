/*
 * Builds the easy level in Start and runs its ending in Update. Start places the boss at z 397 and
 * lays tiles and boxes from z -1 to 399, with random offsets, random gaps and a boss floor at the
 * end. Once the player passes z 393, Update locks the player and eases the camera in, then sets
 * battleMode, which the boss scripts wait on. When theEnd is set, a countdown loads scene 3 if the
 * player object is gone and scene 0 otherwise.
 */
using UnityEngine;

public class easyLevel : MonoBehaviour {
	GameObject cam;
	GameObject player;
	PlayerScript p;
	Vector3 EndPosition;
	/// <summary>
	/// These fields are static, so they outlive a scene load. Start resets them, including camMove
	/// to 0, so the camera transition can run again.
	/// </summary>
	static float camX, camY, camZ, camMove, battlePosition;
	GameObject Tile;
	GameObject theBoss;
	Vector3 bossPos;
	public bool theEnd;
	float countDown;
	
	void Start () {
		//camera
		cam = GameObject.FindWithTag("MainCamera");
		Vector3 pos = cam.transform.position;
		camX = pos.x;
		camY = pos.y;
		camZ = cam.transform.position.z;
		camMove = 0.0f;

		//BOSS STUFF
		EndPosition = new Vector3(0, 0, 400);
		// The battle trigger is 7 units before the end (z 393), and the boss sits 3 units before
		// it (z 397), on the floor laid from z 390 to 399.
		battlePosition = EndPosition.z - 7;
		theBoss = GameObject.FindWithTag("boss");
		bossPos = new Vector3(0, -0.4f, EndPosition.z - 3);
		theBoss.transform.position = bossPos;
		
		
		//sound switch stuff
		player = GameObject.Find ("Player");
		p = player.GetComponent("PlayerScript") as PlayerScript;
		
		countDown = 2;
		theEnd = false;	
		
		//spawn platforms
		for(int i = -1; i < 4;i++){
			for(int j = -3; j < 4; j++){
				if(i == -1){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
				Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 0 && j != -3 && j != 3){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
				Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 1 && j != -2 && j != 2){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
				Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 2 && j != -1 && j != 1){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
				Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 3){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
				Tile.transform.position = new Vector3(j, 0, i);
				}
			}
		}
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/basetile"));
		Tile.transform.position = new Vector3(0, 0, 4);
		
		
		// Strips of three tile1s share one random x, at z 7 to 9, 12 to 14 and so on up to 92 to
		// 94, each followed by a two-unit gap.
		for(int i = 7; i < 95; i+=5){
		float x = Random.Range(-1.4f, 1.4f);
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile1"));
		Tile.transform.position = new Vector3(x, 0, i);
		
		 Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile1"));
		Tile.transform.position = new Vector3(x, 0, i+1);
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile1"));
		Tile.transform.position = new Vector3(x, 0, i+2);
		}
		for(int i = 0; i < 7; i++){
			for(int j = -2; j <= 2; j++){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
				Tile.transform.position = new Vector3(j, 0, 98 + i);
			}
		}
		
		  // Hole k starts at a random z from 107 + 20k to 124 + 20k and is 3 to 5 units long,
		  // because the int Random.Range excludes its upper bound. For example, hole 2 starts
		  // between 147 and 164.
		  int[,] holes = new int[5,2];
		for( int i = 0; i < 5; i++){
			holes[i, 0] = Random.Range(105 +(i * 20) + 2, 105 + ((i+1) * 20)); 
			holes[i, 1] = Random.Range(3, 6);	
		}
		for(int i = 105; i < 105 +(5*20); i++){
				if( i == holes[0, 0]){
					// Skipping i leaves a hole across all five lanes. Each test uses its own row's
					// length, and a gap that starts inside an earlier one still ends at its start
					// plus length.
					i += (holes[0, 1]);
				}
				if( i >= holes[1, 0] && i < holes[1, 0] + holes[1, 1]){
					i = holes[1, 0] + holes[1, 1];
				}
				if( i >= holes[2, 0] && i < holes[2, 0] + holes[2, 1]){
					i = holes[2, 0] + holes[2, 1];
				}
				if( i >= holes[3, 0] && i < holes[3, 0] + holes[3, 1]){
					i = holes[3, 0] + holes[3, 1];
				}
				if( i >= holes[4, 0] && i < holes[4, 0] + holes[4, 1]){
					i = holes[4, 0] + holes[4, 1];
				}
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
		Tile.transform.position = new Vector3(-2, 0, i);
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
		Tile.transform.position = new Vector3(-1, 0, i);
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
		Tile.transform.position = new Vector3(0, 0, i);
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
		Tile.transform.position = new Vector3(1, 0, i);
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile2"));
		Tile.transform.position = new Vector3(2, 0, i);
		}
		
		// box1s alternate sides. Every 5 units from z 105 they go on the right half (x 0 to 2),
		// and offset by 2 units they go on the left half (x -2 to 0).
		for(int i = 105; i < 225; i +=5){
			float x = Random.Range(0f, 2f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box1"));
			Tile.transform.position = new Vector3(x, 0, i);
			
		}
		for(int i = 105 + 2; i < 225; i +=5){
			float x = Random.Range(-2f, 0f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box1"));
			Tile.transform.position = new Vector3(x, 0, i);
			
		}
		
		
		for(int i = 228; i < 286; i++){
			float x = Random.Range(-2f, 2f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box2"));
			Tile.transform.position = new Vector3(x, 0.0f, i);
			x = Random.Range(-2f, 2f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box2"));
			Tile.transform.position = new Vector3(x, 0.0f, i);
			x = Random.Range(-2f, 2f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box2"));
			Tile.transform.position = new Vector3(x, 0.0f, i);
		}

		// Each row from z 230 gets two box3s, with the second raised to y 0.15.
		for(int i = 230; i < 286; i++){
			float x = Random.Range(-2f, 2f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box3"));
			Tile.transform.position = new Vector3(x, 0.0f, i);
			x = Random.Range(-2f, 2f);
			Tile = (GameObject)Instantiate(Resources.Load("Prefabs/box3"));
			Tile.transform.position = new Vector3(x, 0.15f, i);
		}
		
			for(int i = 287; i < 295; i++){
			for(int j = -1; j <= 1; j++){
				Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile4"));
				Tile.transform.position = new Vector3(j, 0, i);
			}
			}
		// These are the same three-tile strips as the first section, at z 296 to 388 with two-unit
		// gaps.
		for(int i = 296; i < 389; i +=5){
		float x = Random.Range(-1.4f, 1.4f);
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile4"));
		Tile.transform.position = new Vector3(x, 0, i);
		
		 Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile4"));
		Tile.transform.position = new Vector3(x, 0, i+1);
		
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/tile4"));
		Tile.transform.position = new Vector3(x, 0, i+2);
		}
	for(int i = (int)EndPosition.z - 10; i < (int)EndPosition.z; i++){
		for(int j = -3; j <= 3; j++){
		Tile = (GameObject)Instantiate(Resources.Load("Prefabs/bosstile"));
		Tile.transform.position = new Vector3(j, 0, i);
		}
	}
		
	}
	
	void Update () {
		// Nothing here runs while timeScale is 0, so pausing freezes both the camera move and the
		// end countdown.
		if(Time.timeScale != 0){
			if(player == null){theEnd = true;}
			// Each frame this lowers the camera 0.010 and moves it forward 0.0197 while camMove
			// grows by 0.010. After about 200 frames the camera has dropped about 2 units and
			// moved about 3.94, and the branch stops.
			if(p.z > battlePosition && camMove < 2 && p.health > 0){
				p.preBattle = true;
				p.moveLock = true;
				p.speedNumber = 0;
				//camera transition
				Vector3 pos = cam.transform.position;
				camX = pos.x;
				camY = pos.y;
				camZ = cam.transform.position.z;
				camY -= 0.010f;
				camZ += 0.0197f;
				cam.transform.position = new Vector3(camX, camY, camZ);
				camMove += 0.010f;
				}
			if(camMove >= 2){
				p.battleMode = true;
			}
			// countDown starts at 2 and drops 0.010 a frame, so the scene changes about 200 frames
			// after theEnd is set.
			if(theEnd){
				countDown -= 0.010f;
			}
			if(countDown <= 0){
				if(player == null){
				Application.LoadLevel(3);
				}
				else{
				Application.LoadLevel(0);
				}
			}
			
		}
	}
}
