/*
 * Builds a hard level along +z when the scene starts. It lays a patterned start platform, then
 * random stretches of tiles, fire tiles, gapped floor and boxes, and finally a boss arena ending
 * at z 400, with the boss near the end. Each unpaused frame after the player passes
 * battlePosition, the player is frozen and the camera is eased down and forward; once that travel
 * totals 2, battleMode is set. When theEnd is set, a countdown runs and then a scene is loaded
 * depending on whether the player object still exists.
 */
using UnityEngine;

public class hardLevel : MonoBehaviour
{
	private GameObject cam;
	private static float camX;
	private static float camY;
	private static float camZ;
	
	/// <summary>
	/// Approach progress, which grows by 0.01 per frame. It stops the camera move and enables
	/// battleMode at 2, so the approach takes about 200 frames.
	/// </summary>
	private static float camMove;
	
	private GameObject theBoss;
	private Vector3 bossPos;
	
	private GameObject player;
	private PlayerScript p;
	private Vector3 EndPosition;
	/// <summary>
	/// The z the player must pass to start the approach: 400 - 7 = 393.
	/// </summary>
	private static float battlePosition; 
	private bool theSwitch;
	
	private GameObject Tile;
	public bool theEnd;
	private float countDown;

	void Start ()
	{
		cam = GameObject.FindWithTag("MainCamera");
		camX = cam.transform.position.x;
	    camY = cam.transform.position.y;
	    camZ = cam.transform.position.z;
		
		camMove = 0;
		
		// The level's far end. The boss position, battlePosition and the arena rows are all
		// derived from its z.
		EndPosition = new Vector3 (0, 0, 400);
		battlePosition = EndPosition.z - 7;
		
		theBoss = GameObject.FindWithTag("boss");
		// Places the boss at z 397, inside the arena rows 390..399.
		bossPos = new Vector3(0, -0.4f, EndPosition.z - 3);
		theBoss.transform.position = bossPos;
		
		player = GameObject.Find("Player");
		p = player.GetComponent("PlayerScript") as PlayerScript;
		
		// The countdown falls by 0.01 per frame once theEnd is set, giving about 200 frames before
		// the scene changes.
		countDown = 2;
		theEnd = false;
		
		// Start platform on rows z -1..3 and x -3..3. Rows -1 and 3 are full (7 tiles each). Rows
		// 0, 1 and 2 leave out x ±3, ±2 and ±1 respectively, giving a narrowing pattern.
		for(int i = -1; i <= 3; i++){
			for(int j = -3; j <= 3; j++){
				if(i == -1){
					Tile = (GameObject) Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 0 && j != -3 && j != 3){
					Tile = (GameObject) Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 1 && j != -2 && j != 2){
					Tile = (GameObject) Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 2 && j != -1 && j != 1){
					Tile = (GameObject) Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(j, 0, i);
				}
				else if(i == 3){
					Tile = (GameObject) Instantiate(Resources.Load("Prefabs/basetile"));
					Tile.transform.position = new Vector3(j, 0, i);
				}
			}
		}
		// A single tile at z 4 continues the platform past row 3.
		Tile = (GameObject) Instantiate(Resources.Load("Prefabs/basetile"));
		Tile.transform.position = new Vector3(0, 0, 4);
		
		// k runs 7, 12, ..., 92, giving 18 segments. Each segment puts a run of three tile7 on one
		// side (|x| between 0.45 and 1.45) and three fire tiles on the other side. Each run starts
		// at a random z offset of 0..1.
		for(int k = 7; k < 95; k+=5){
			// The integer overload of Random.Range excludes its maximum, so type is 0 or 1,
			// choosing which side gets the fire tiles.
			int type = Random.Range(0, 2);
			if(type == 0){
				float x1 = Random.Range(-1.45f, -0.45f);
				float z1 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile7"));
				Tile.transform.position = new Vector3(x1, 0, k+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile7"));
				Tile.transform.position = new Vector3(x1, 0, k+1+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile7"));
				Tile.transform.position = new Vector3(x1, 0, k+2+z1);
			
				float x2 = Random.Range(0.45f, 1.45f);
				z1 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x2, 0, k+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x2, 0, k+1+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x2, 0, k+2+z1);
			}
			else{
				float x1 = Random.Range(0.45f, 1.45f);
				float z1 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile7"));
				Tile.transform.position = new Vector3(x1, 0, k+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile7"));
				Tile.transform.position = new Vector3(x1, 0, k+1+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile7"));
				Tile.transform.position = new Vector3(x1, 0, k+2+z1);
				
				float x2 = Random.Range(-1.45f, -0.45f);
				z1 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x2, 0, k+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x2, 0, k+1+z1);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x2, 0, k+2+z1);
			}
		}
		
		// Solid 5-wide tile8 floor for z 98..104.
		for(int l = 98; l < 105; l++){
			for(int m = -2; m <= 2; m++){
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile8"));
				Tile.transform.position = new Vector3(m, 0, l);
			}
		}
		
		// Each row holds a gap's start z and its length. The lengths come from Random.Range(3, 7),
		// which gives 3..6.
		int[,] holes = new int[7, 2];
		for(int n = 0; n < 5; n++){
			// Hole n starts in [107 + 20n, 124 + 20n], e.g. n = 2 gives 147..164, so each starts
			// in its own 20-unit band; a long hole near its band's end can run into the next.
			holes[n, 0] = Random.Range(105 + (n*20) + 2, 125 + (n*20));
			holes[n, 1] = Random.Range(3, 7);
		}
		
		// Lays the 5-wide striped floor (tile8 and tile5 alternating across x) for z 105..224.
		// When o falls inside a gap, it jumps to the gap's end, so those rows get no floor. For
		// example, a gap with start 130 and length 4 makes o go from 130 to 134. Gap 0 is matched
		// by equality only, which works because o steps through every value before the first gap.
		for(int o = 105; o < 125 + 100; o++){
			if(o == holes[0, 0]){
				o = o + holes[0, 1];
			}
			if(o >= holes[1, 0] && o < holes[1, 0] + holes[1, 1]){
				o = holes[1, 0] + holes[1, 1];
			}
			if(o >= holes[2, 0] && o < holes[2, 0] + holes[2, 1]){
				o = holes[2, 0] + holes[2, 1];
			}
			if(o >= holes[3, 0] && o < holes[3, 0] + holes[3, 1]){
				o = holes[3, 0] + holes[3, 1];
			}
			if(o >= holes[4, 0] && o < holes[4, 0] + holes[4, 1]){
				o = holes[4, 0] + holes[4, 1];
			}
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile8"));
			Tile.transform.position = new Vector3(-2, 0, o);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile5"));
			Tile.transform.position = new Vector3(-1, 0, o);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile8"));
			Tile.transform.position = new Vector3(0, 0, o);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile5"));
			Tile.transform.position = new Vector3(1, 0, o);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile8"));
			Tile.transform.position = new Vector3(2, 0, o);
		}
		
		// Right half of the box field: every 5 z from 105 to 220, two boxes on the ground and one
		// stacked at y 1, each at a random x in 0..2.5.
		for(int p = 105; p < 225; p+=5){
			float ranX = Random.Range(0f, 2.5f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box7"));
			Tile.transform.position = new Vector3(ranX, 0, p);
			ranX = Random.Range(0f, 2.5f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box7"));
			Tile.transform.position = new Vector3(ranX, 0, p);
			ranX = Random.Range(0f, 2.5f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box7"));
			Tile.transform.position = new Vector3(ranX, 1, p);
		}
		// Left half, offset 2 in z from the right half and with only ground-level boxes at x in
		// -2.5..0.
		for(int q = 107; q < 225; q+=5){
			float ranX = Random.Range(-2.5f, 0f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box7"));
			Tile.transform.position = new Vector3(ranX, 0, q);
			ranX = Random.Range(-2.5f, 0f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box7"));
			Tile.transform.position = new Vector3(ranX, 0, q);
		}
		
		// Rows 228..285 get random box8 and box9 pieces across x -2..2, and no floor tile is laid
		// for these rows.
		for(int r = 228; r < 286; r+=1){
			float ranX = Random.Range(-2f, 2f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box8"));
			Tile.transform.position = new Vector3(ranX, 0, r);
			ranX = Random.Range(-2f, 2f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box8"));
			Tile.transform.position = new Vector3(ranX, 0, r);
		}
		for(int s = 230; s < 286; s+=1){
			float ranX = Random.Range(-2f, 2f);
			Tile = (GameObject) Instantiate(Resources.Load("Prefabs/box9"));
			Tile.transform.position = new Vector3(ranX, 0, s);
		}
		
		// Narrow 3-wide tile9 floor for z 287..294.
		for(int t = 287; t < 295; t++){
			for(int u = -1; u <= 1; u++){
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(u, 0, t);
			}
		}
		// Same side-swapping pattern as the first stretch, using tile9. v runs 296..386 step 5,
		// giving 19 segments; the last run can reach z 389.
		for(int v = 296; v < 389; v+=5){
			int type = Random.Range(0, 2);
			if(type == 0){
				float x3 = Random.Range(-1.45f, -0.45f);
				float z3 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(x3, 0, v+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(x3, 0, v+1+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(x3, 0, v+2+z3);
			
				float x4 = Random.Range(0.45f, 1.45f);
				z3 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x4, 0, v+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x4, 0, v+1+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x4, 0, v+2+z3);
			}
			else{
				float x3 = Random.Range(0.45f, 1.45f);
				float z3 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(x3, 0, v+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(x3, 0, v+1+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/tile9"));
				Tile.transform.position = new Vector3(x3, 0, v+2+z3);
				
				float x4 = Random.Range(-1.45f, -0.45f);
				z3 = Random.Range(0f, 1f);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x4, 0, v+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x4, 0, v+1+z3);
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/firetile"));
				Tile.transform.position = new Vector3(x4, 0, v+2+z3);
			}
		}
		
		// Boss arena: bosstile at z 390..399 across x -3..3, which is 70 tiles.
		for(int d = (int)EndPosition.z - 10; d < (int)EndPosition.z; d++){
			for(int e = -3; e <= 3; e++){
				Tile = (GameObject) Instantiate(Resources.Load("Prefabs/bosstile"));
				Tile.transform.position = new Vector3(e, 0, d);
			}
		}
	}
	
	void Update ()
	{
		// A time scale of zero stops the whole update, including the camera approach and the end
		// countdown.
		if(Time.timeScale != 0){
			if(player == null){
				theEnd = true;
			}
			// The approach runs only while camMove is below 2 and the player has health. Each
			// frame it zeroes the player's speed and locks movement.
			if(p.z > battlePosition && camMove < 2 && p.health > 0){
				p.preBattle = true;
				p.moveLock = true;
				p.speedNumber = 0;
				// Re-reading the position each frame keeps any other change to the camera instead
				// of overwriting it with stale values.
				camX = cam.transform.position.x;
		    	camY = cam.transform.position.y;
		    	camZ = cam.transform.position.z;
				// Over about 200 frames this moves the camera roughly 2 units down and 3.94 units
				// forward.
				camY -= 0.01f;
				camZ += 0.0197f;
				cam.transform.position = new Vector3(camX, camY, camZ);
				camMove += 0.01f;
			}
			// Stays true every frame afterwards, so battleMode is set again on each frame.
			if(camMove >= 2){
				p.battleMode = true;
			}
			if(theEnd){
				countDown -= 0.01f;
			}
			// Scene 5 is the scene selectHard loads; scene 0 is loaded if the player object still
			// exists.
			if(countDown <= 0){
				if(player == null){
					Application.LoadLevel(5);	
				}
				else{
					Application.LoadLevel(0);
				}
			}
		}
	}
}
