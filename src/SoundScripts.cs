/*
 * Sets up the persistent menu audio. On the first start it creates a "music" object that plays
 * track1 and a silent "optionclick" source used by the menu buttons. Both survive scene loads.
 * Later starts reuse the existing music object.
 */
using UnityEngine;

public class SoundScripts : MonoBehaviour
{
	private static GameObject theme;
	private static AudioClip song;
	private static GameObject Eft;
	public bool again;
	
	void Start ()
	{
		theme = GameObject.FindGameObjectWithTag("music");
		if(theme == null) {
            song = (AudioClip) Instantiate(Resources.Load("Audio/Music/track1"));
            theme = new GameObject("BackgroundMusic");
            theme.AddComponent("AudioSource");
            theme.audio.clip = song;
            theme.audio.Play();
            theme.tag = "music";
            DontDestroyOnLoad(theme);
			
			Eft = new GameObject("Option Click");
			Eft.AddComponent("AudioSource");
			Eft.tag = "optionclick";
			DontDestroyOnLoad(Eft);
        }
		else{
			// song is static and is only set when the music object is created, so a clip swapped
			// in by a level differs from it and track1 is put back at full volume.
			if(theme.audio.clip != song)
			{
				theme.audio.Stop();
				theme.audio.volume = 1.0f;
				theme.audio.clip = song;
				theme.audio.Play();
				// Renaming the object away from "main" makes the level music scripts restart their
				// own song on the next level start.
				theme.audio.name = "menu";
			}
		}
	}
	
	void Update ()
	{
		
	}
}
