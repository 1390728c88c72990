/*
 * Makes its own object follow a target on x and y with smoothing, and can zoom the attached camera
 * by the player's speed. Each Update reads momentum, alive and timeActive from the player's
 * thumpTestBuild component. It uses them to set the field of view and to drive an engine loop on
 * audio2 and a death clip on audio4 through killCar. The running flag passes the end-of-game state
 * from Update to killCar.
 */
using System;
using UnityEngine;

[Serializable]
public class thumpTestCameraFollow : MonoBehaviour
{
	public GameObject cameraTarget;
	public GameObject player;
	public float adjuster;
	public float smoothTime = 1;
	public bool cameraFollowX = true;
	public bool cameraFollowY = true;
	public bool cameraFollowHeight;
	public float cameraHeight = 2.5f;
	public bool cameraZoom;
	public float cameraZoomMin = 2.5f;
	public float cameraZoomMax = 4;
	public float cameraZoomTime = 0.03f;
	/// <summary>
	/// Holds the SmoothDamp speeds between frames, x for the x axis and y for the y axis.
	/// </summary>
	public Vector2 velocity;
	public bool running = true;
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audio3;
	public AudioSource audio4;
	public AudioClip carstart;
	public AudioClip carDead;
	Transform thisTransform;
	
	float curPos;
	
	float gasBlastZoomAmount;
	
	public virtual void Start ()
	{
		thisTransform = transform;
	}
	
	public virtual void Update ()
	{
		if (cameraFollowX) {
			// Each axis is damped separately, so turning one off leaves that coordinate alone.
			float NewPosX = Mathf.SmoothDamp (thisTransform.position.x, cameraTarget.transform.position.x, ref velocity.x, smoothTime);
			thisTransform.position = new Vector3 (NewPosX, thisTransform.position.y, thisTransform.position.z);
		}
		
		if (cameraFollowY) {
			float NewPosY = Mathf.SmoothDamp (thisTransform.position.y, cameraTarget.transform.position.y + adjuster, ref velocity.y, smoothTime);
			thisTransform.position = new Vector3 (thisTransform.position.x, NewPosY, thisTransform.position.z);
		}
		
		// Pins the camera at cameraHeight when vertical follow is off.
		if (cameraFollowY == false && cameraFollowHeight == true)
			camera.transform.position = new Vector3 (camera.transform.position.x, cameraHeight, camera.transform.position.z);
		
		thumpTestBuild playerScript = player.GetComponent<thumpTestBuild>();
		
		if (cameraZoom == true) {
			
			curPos = player.transform.position.y;
			
			//depends on speed
			gasBlastZoomAmount = playerScript.momentum * 2;
			
			
			if (gasBlastZoomAmount < 0)
				gasBlastZoomAmount *= -1;
			
			if (gasBlastZoomAmount > cameraZoomMax)
				gasBlastZoomAmount = cameraZoomMax;			
			
			// The Lerp factor grows with Time.time, and Mathf.Lerp clamps it at 1; after about 33
			// s at 0.03, the field of view snaps to the target.
			camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, gasBlastZoomAmount + cameraZoomMin, Time.time * cameraZoomTime);
		}
		
		var alive = playerScript.alive;
		var endGame = playerScript.timeActive;
		
		if (alive == true){
			
			// This return skips the end-of-game check below on every frame where the loop is
			// already playing.
			if (audio2.isPlaying)
				return;
			
			//play the sound
			audio2.loop = true;
			audio2.clip = carstart;
			audio2.Play();
		}
		
		if (endGame == false) {
			
			if (audio2.isPlaying)
				audio2.Stop();
			
			// While timeActive stays false, running is cleared each frame, so killCar starts the
			// death clip again whenever audio4 finishes.
			running = false;
			
			killCar();
		}
	}
	
	public virtual void killCar ()
	{		
		if (running == false) {
			
			if (audio4.isPlaying)
				return;
			
			//play the sound
			audio4.loop = false;
			audio4.clip = carDead;
			audio4.Play();
			
			running = true;
		}
	}
	
	public virtual void Main ()
	{
				
	}
}
