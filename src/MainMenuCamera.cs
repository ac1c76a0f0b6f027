/*
 * Slowly spins the camera tagged MainCamera by adding fixed amounts to its three Euler angles
 * every frame, so the speed depends on frame rate.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour
{
	private float rot;
	private float rot2;
	private float rot3;
	private GameObject cam;
	
	void Start ()
	{
		cam = GameObject.FindWithTag("MainCamera");
		rot = 0f;
		rot2 = 50f;
		rot3 = 0f;
	}
	
	void Update ()
	{
		rot += 0.002f;
		rot2 += 0.004f;
		rot3 += 0.02f;
		cam.transform.eulerAngles = new Vector3(rot3, rot, rot2);
	}
}
