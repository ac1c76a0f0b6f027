/*
 * Menu item for options. It highlights the "options(txt)"-tagged object blue on hover and, on
 * click, plays the menu sound on the persistent optionclick source and loads scene 1.
 */
using UnityEngine;

public class theOptions : MonoBehaviour
{
	private static AudioClip optionClick;
	private static GameObject sound;
	private GameObject options;
	
	void Start ()
	{
		optionClick = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag("optionclick");
		options = GameObject.FindWithTag("options(txt)");
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseEnter()
	{    
		options.renderer.material.color = Color.blue;
	}

	void OnMouseExit()
	{
		options.renderer.material.color = Color.white;
	}

	void OnMouseUp()
	{
		sound.audio.PlayOneShot(optionClick);
		Application.LoadLevel(1);
	}
}
