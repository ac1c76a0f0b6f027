/*
 * Acts as a back button: hovering tints the tagged text blue and leaving restores white. Releasing
 * the mouse on it plays the menu click and loads scene 0.
 */
using UnityEngine;

public class theBack : MonoBehaviour {

	private static AudioClip optionClick;
	private static GameObject sound;

	private GameObject back;

	void Start () {

		optionClick = (AudioClip)Instantiate (Resources.Load ("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag ("optionclick");

		back = GameObject.FindWithTag ("back(txt)");
		
	}
	
	void Update () {
	
		
	}
	
	void OnMouseEnter(){
		back.renderer.material.color = Color.blue;
	}

	void OnMouseExit(){

		back.renderer.material.color = Color.white;
	}



	void OnMouseUp(){
	
		sound.audio.PlayOneShot (optionClick);

		Application.LoadLevel (0);

	}



}
