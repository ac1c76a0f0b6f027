/*
 * Menu item for quitting. It highlights the "quit(txt)"-tagged object blue on hover and, on click,
 * plays the menu sound and calls Application.Quit, which has no effect in the editor.
 */
using UnityEngine;

public class theQuit : MonoBehaviour
{
	private static AudioClip optionClick;
	private static GameObject sound;
	private GameObject quit;
	
	void Start ()
	{
		optionClick = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag("optionclick");
		quit = GameObject.FindWithTag("quit(txt)");
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseEnter()
	{    
		quit.renderer.material.color = Color.blue;
	}

	void OnMouseExit()
	{
		quit.renderer.material.color = Color.white;
	}

	void OnMouseUp()
	{
		sound.audio.PlayOneShot(optionClick);
		Application.Quit();
	}
}
