/*
 * Menu item for the "normal" choice. It turns the normal-tagged object blue on hover and white on
 * exit. On click it plays the menu sound through the persistent optionclick source and loads scene
 * 4.
 */
using UnityEngine;

public class selectNormal : MonoBehaviour
{
	private static AudioClip optionClick;
	private static GameObject sound;
	private GameObject normal;
	
	void Start ()
	{
		optionClick = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag("optionclick");
		normal = GameObject.FindWithTag("normal");
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseEnter()
	{    
		normal.renderer.material.color = Color.blue;
	}

	void OnMouseExit()
	{
		normal.renderer.material.color = Color.white;
	}

	void OnMouseUp()
	{
		sound.audio.PlayOneShot(optionClick);
		Application.LoadLevel(4);
	}
}
