/*
 * Menu item for the "hard" choice. It highlights the hard-tagged object blue on hover and, on
 * click, plays the menu sound through the persistent optionclick source and loads scene 5, the
 * scene that hardLevel's end countdown also reloads.
 */
using UnityEngine;

public class selectHard : MonoBehaviour
{
	private static AudioClip optionClick;
	private static GameObject sound;
	private GameObject hard;
	
	void Start ()
	{
		optionClick = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag("optionclick");
		hard = GameObject.FindWithTag("hard");
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseEnter()
	{    
		hard.renderer.material.color = Color.blue;
	}

	void OnMouseExit()
	{
		hard.renderer.material.color = Color.white;
	}

	void OnMouseUp()
	{
		sound.audio.PlayOneShot(optionClick);
		Application.LoadLevel(5);
	}
}
