/*
 * Plays level music on the object tagged music, switches it once to the battle song when the
 * player enters pre-battle, and lets Escape pause or resume it. The object's name marks which song
 * it holds, so Start leaves an already-playing main song untouched.
 */
using UnityEngine;

public class levelSounds : MonoBehaviour
{
static AudioClip levelSong;
	static AudioClip battleSong;
	static GameObject levelMusic;
	GameObject player;
	PlayerScript pScript;
	bool songSwitched;
	bool paused;

	void Start(){
		levelSong =  (AudioClip) Instantiate(Resources.Load("Audio/Music/easySong"));
		battleSong = (AudioClip) Instantiate(Resources.Load("Audio/Music/battleSong"));
		
		levelMusic = GameObject.FindWithTag("music");
		levelMusic.audio.volume = 1f;
		
		if(levelMusic.audio.isPlaying && levelMusic.name == "main"){
		//do nothing
		}
		else{
		levelMusic.audio.clip = levelSong ;
		levelMusic.name = "main";
		levelMusic.audio.Play();

		}
		player = GameObject.FindWithTag ("Player");
		pScript = (PlayerScript) player.GetComponent("PlayerScript");
		songSwitched = false;
	}
	
	void Update () {
	
	// songSwitched limits the switch to once per instance.
	if(pScript.preBattle && songSwitched == false){ 
		levelMusic.audio.Stop();
		levelMusic.audio.volume = 0.4f;
		levelMusic.audio.clip = battleSong;
		levelMusic.name = "battle";
		levelMusic.audio.Play();
		songSwitched = true;
	}
	
		//  pausing sound
		if(Input.GetKeyDown(KeyCode.Escape)){
			if( levelMusic.audio.isPlaying ){
				levelMusic.audio.Pause();
				paused = true;
			}
			else{
				levelMusic.audio.Play();
				paused = false;
			}
		}
		//  unpause sound when paused, and press n
		if(Input.GetKeyDown(KeyCode.N) && !levelMusic.audio.isPlaying && paused == true){
			levelMusic.audio.Play();
			paused = false;
		}
		
		// Restarts the clip whenever it stops, such as at its end. The paused flag keeps this from
		// undoing a pause made with Escape.
		if(!levelMusic.audio.isPlaying && !paused){
			levelMusic.audio.Play();
		}
	
	}
}
