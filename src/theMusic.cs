/*
 * Toggles background music with a mouse click. The state is shown by making one of two labels
 * visible and the other Color.clear. The choice lives in a static flag, so it carries into later
 * scenes, and Update reapplies it to the music object's mute every frame.
 */
using UnityEngine;

public class theMusic : MonoBehaviour {

	private GameObject BM;

	private GameObject music;
	private GameObject On;
	private GameObject Off;
	private static bool musicOn = true;

	void Start () {

		BM = GameObject.FindWithTag ("music");

		music = GameObject.FindWithTag ("music(txt)");
		On = GameObject.FindWithTag ("musicon(txt)");
		Off = GameObject.FindWithTag ("musicoff(txt)");

		if (musicOn) {
			Off.renderer.material.color = Color.clear;
			On.renderer.material.color = Color.white;

		} else {
			Off.renderer.material.color = Color.white;
			On.renderer.material.color = Color.clear;

		}


	}

	void Update () {

		if (musicOn) {
			BM.audio.mute = false;
		} else {
			BM.audio.mute = true;
		}
	
	}

	void OnMouseEnter(){
		music.renderer.material.color = Color.blue;

		if (musicOn) {
			On.renderer.material.color = Color.blue;
		} else {
			Off.renderer.material.color = Color.blue;
		}
	}
	
	void OnMouseExit(){
		
		music.renderer.material.color = Color.white;

		if (musicOn) {
			On.renderer.material.color = Color.white;
		} else {
			Off.renderer.material.color = Color.white;
		}
	}

	void OnMouseUp(){
	

		// The click happens while hovered, so the newly shown label is set blue to match the hover
		// tint.
		if (musicOn == false) {

			musicOn = true;

			Off.renderer.material.color = Color.clear;
			On.renderer.material.color = Color.blue;

		} else {

			musicOn = false;

			Off.renderer.material.color = Color.blue;
			On.renderer.material.color = Color.clear;

		}
		
		
	}

	
	
}
