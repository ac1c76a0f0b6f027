/*
 * Toggles sound effects by muting the AudioSource on the shared optionclick object, which
 * BulletScript and PlayerScript also play their clips through. The static SEOn flag keeps the
 * choice across scenes, and Start redraws the labels from it. The mute itself is changed only in
 * OnMouseUp.
 */
using UnityEngine;

public class theSoundEffect : MonoBehaviour {

	private static AudioClip optionClick;
	private static GameObject sound;
	
	private GameObject SE;
	private GameObject On;
	private GameObject Off;
	private static bool SEOn = true;

	void Start () {
		
		optionClick = (AudioClip)Instantiate (Resources.Load ("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag ("optionclick");
		
		SE = GameObject.FindWithTag ("soundeffect(txt)");
		On = GameObject.FindWithTag ("effecton(txt)");
		Off = GameObject.FindWithTag ("effectoff(txt)");

		if (SEOn) {
			Off.renderer.material.color = Color.clear;
			On.renderer.material.color = Color.white;
				
		} else {
			Off.renderer.material.color = Color.white;
			On.renderer.material.color = Color.clear;
				
		}
		
	}

	void Update () {

	}
	
	void OnMouseEnter(){
		SE.renderer.material.color = Color.blue;
		
		if (SEOn) {
			On.renderer.material.color = Color.blue;
		} else {
			Off.renderer.material.color = Color.blue;
		}
	}
	
	void OnMouseExit(){
		
		SE.renderer.material.color = Color.white;
		
		if (SEOn) {
			On.renderer.material.color = Color.white;
		} else {
			Off.renderer.material.color = Color.white;
		}
	}
	
	void OnMouseUp(){
		
		
		if (SEOn == false) {
			
			SEOn = true;
			
			Off.renderer.material.color = Color.clear;
			On.renderer.material.color = Color.blue;
			// Unmuting before PlayOneShot lets the confirming click be heard, while switching off
			// mutes without a sound.
			sound.audio.mute = false;

			sound.audio.PlayOneShot (optionClick);
			
		} else {
			
			SEOn = false;
			
			Off.renderer.material.color = Color.blue;
			On.renderer.material.color = Color.clear;
			sound.audio.mute = true;
			
		}
		
		
	}

}
