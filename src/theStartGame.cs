/*
 * Menu item for starting the game. It turns the "startgame(txt)"-tagged object blue on hover and
 * white on exit. On click it plays the menu sound through the persistent optionclick source and
 * loads scene 2.
 */
using UnityEngine;

public class theStartGame : MonoBehaviour
{
	private static AudioClip optionClick;
	private static GameObject sound;
	private GameObject startGame;
	
	void Start ()
	{
		optionClick = (AudioClip) Instantiate(Resources.Load("Audio/Sound Effects/menu"));
		sound = GameObject.FindWithTag("optionclick");
		startGame = GameObject.FindWithTag("startgame(txt)");
	}
	
	void Update ()
	{
		
	}
	
	void OnMouseEnter()
	{    
		startGame.renderer.material.color = Color.blue;
	}

	void OnMouseExit()
	{
		startGame.renderer.material.color = Color.white;
	}

	void OnMouseUp()
	{
		sound.audio.PlayOneShot(optionClick);
		Application.LoadLevel(2);
	}
}
