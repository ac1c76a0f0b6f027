/*
 * Plays the normal-level song on the persistent "music" object, then swaps to the battle song at
 * 0.4 volume once the player's preBattle flag is up. Escape or N control pausing, and any clip
 * that ends unpaused is restarted.
 */
using UnityEngine;

public class levelSoundsNormal : MonoBehaviour
{
	private static AudioClip levelSong;
	private static AudioClip battleSong;
	private static GameObject levelMusic;
	private GameObject player;
	private PlayerScript pScript;
	private bool songSwitched;
	
	private bool paused;
	
	void Start ()
	{
		levelSong = (AudioClip) Instantiate(Resources.Load("Audio/Music/normalSong"));
		battleSong = (AudioClip) Instantiate(Resources.Load("Audio/Music/battleSong"));
		levelMusic = GameObject.FindWithTag("music");
		levelMusic.audio.volume = 1.0f;
		// Leaves the song running only when it is playing and named "main"; otherwise the normal
		// song is started at full volume.
		if(levelMusic.audio.isPlaying && levelMusic.name == "main")
		{
            
        }
        else
        {
            levelMusic.audio.clip = levelSong;
			levelMusic.name = "main";
            levelMusic.audio.Play();
        }
		player = GameObject.FindWithTag("Player");
		pScript = (PlayerScript) player.GetComponent("PlayerScript");
		songSwitched = false;
	}
	
	void Update ()
	{
		// Switches only once because of songSwitched; the object is renamed "battle" so the check
		// above would restart the level song later.
		if(pScript.preBattle && !songSwitched){
			levelMusic.audio.Stop();
			levelMusic.audio.volume = 0.4f;
            levelMusic.audio.clip = battleSong;
			levelMusic.name = "battle";
            levelMusic.audio.Play();
			songSwitched = true;
		}
		// Escape pauses the music if it is playing and resumes it otherwise, recording a user
		// pause in paused.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(levelMusic.audio.isPlaying){
				levelMusic.audio.Pause();
				paused = true;
			}
			else{
				levelMusic.audio.Play();
				paused = false;
			}
		}
		if(Input.GetKeyDown(KeyCode.N) && !levelMusic.audio.isPlaying && paused){
			levelMusic.audio.Play();
			paused = false;
		}
		// Any clip that ended without a user pause is played again, which loops it.
		if(!levelMusic.audio.isPlaying && !paused){
			levelMusic.audio.Play();
		}
	}
}
