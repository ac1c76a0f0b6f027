/*
 * Menu item for the "easy" choice. It turns the easy-tagged object blue while the mouse is over it
 * and white when the mouse leaves. On click it plays the menu sound through the persistent
 * optionclick source, stops the music and loads scene 3.
 */
using UnityEngine;

public class selectEasy : MonoBehaviour
{
	private GameObject levelMusic;
	private static AudioClip optionClick;
	private static GameObject sound;
	private GameObject easy;
	
	void Start ()
	{
		levelMusic = GameObject.FindWithTag("music");
		optionClick = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag("optionclick");
		easy = GameObject.FindWithTag("easy");
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseEnter()
	{    
		easy.renderer.material.color = Color.blue;
	}

	void OnMouseExit()
	{
		easy.renderer.material.color = Color.white;
	}

	void OnMouseUp()
	{
		// The optionclick object is kept across loads by SoundScripts, so the click can keep
		// sounding after the scene changes.
		sound.audio.PlayOneShot(optionClick);
		levelMusic.audio.Stop();
		Application.LoadLevel(3);
	}
}
