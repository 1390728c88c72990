/*
 * Drives a player object whose speed is gas plus a timer that zombie hits fill, capped at
 * topSpeed. Each Update first runs countDown to clamp and drain playTime, then runs Steering. It
 * then scales the turn, sets momentum from the gas or gas-blast mode, and calls Drive to rotate
 * and move the transform. Trigger entries add timer seconds or switch to the gas-blast mode for
 * gasBlastTime seconds, and OnGUI shows the timer.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class thumpTestBuild3 : MonoBehaviour
{
	public bool alive = true;
	public float steeringAmount;
	public bool canSteer = true;
	public float steerSpeed = 10;
	public float topSpeed = 7;
	public float momentum;
	public bool gasToggle = true;
	public float gasAmount = 1;
	public bool gasBlastToggle;
	public float gasBlastAmount = 2;
	public float gasBlastTime = 3;
	public bool brake;
	public float brakeAmount = 2;
	public bool oilSlickToggle;
	public float oilSlickTime = 2;
	public float oilSlickAmount = 2;
	public float bumpPenalty = 1;
	public float maxDistance;
	public Transform splatterParticle;
	public Transform splatterStain;
	public AudioClip soundThump;
	public AudioClip soundGas;
	public AudioClip soundBrake;
	/// <summary>
	/// Earliest Time.time at which playSound may start another clip.
	/// </summary>
	float soundRate;
	float soundDelay;
	public float playTime;
	public bool timeActive;
	
	public virtual void Update () 
	{		
		countDown();
		
		// Steering reads momentum before it is recomputed below, so turning follows the previous
		// frame's speed.
		Steering();
		
		if (alive && oilSlickToggle == false)
			steeringAmount *= (steerSpeed * Time.deltaTime);
			
		if (alive && oilSlickToggle == true) {
			steeringAmount *= (oilSlickAmount * Time.deltaTime);
			print("oil slick encountered");
		}
		
		// With both toggles equal, neither line runs and momentum stays unchanged.
		if (gasToggle == true && gasBlastToggle == false)
			momentum = gasAmount + playTime;
			
		if (gasBlastToggle == true && gasToggle == false)
			momentum = playTime + gasBlastAmount;
	
		Drive();
	}
	
	public virtual void Steering ()
	{
		if (momentum >= 0)
			canSteer = true;
			
		if (momentum <= 0)
			canSteer = false;
			
		// Above 1 momentum, steering is full strength; below 1 it is scaled by momentum, so 0.5
		// gives input * 5. At exactly 1 both lines run and give the same value.
		if (canSteer == true && momentum >= 1)
			steeringAmount = Input.GetAxis("Horizontal") * steerSpeed;
		
		if (canSteer == true && momentum <= 1)
			steeringAmount = Input.GetAxis("Horizontal") * (steerSpeed * momentum);
			
		if (canSteer == false)
			steeringAmount = 0;
	}
	
	public virtual void Drive ()
	{
		// steeringAmount is already scaled by frame time in Update, so it is applied here as
		// degrees for this frame.
		transform.Rotate(0,steeringAmount,0);
		transform.Translate(0,0,momentum * Time.deltaTime);
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag == "zombie") {
			print("zombie encountered");
			timeActive = true;
			// The clamp in countDown caps this on the next frame, so three quick hits give 9 but
			// leave 7 with the default topSpeed.
			playTime += 3;
		}
		
		if (other.tag == "gasBlast") {
			
			print("the blast of gas!");
			
			gasToggle = false;
			gasBlastToggle = true;
			
			// Unity runs this as a coroutine, so normal gas returns after gasBlastTime seconds;
			// each pickup waits on its own timer.
			yield return new WaitForSeconds (gasBlastTime);
			
			gasToggle = true;
			gasBlastToggle = false;
		}
	}

	public virtual void countDown ()
	{
		// The clamp runs before the decrement, so playTime can dip just below topSpeed after a hit
		// and drains at one unit per second.
		playTime = Mathf.Clamp(playTime,0,topSpeed);
		
		if (timeActive)
			playTime -= Time.deltaTime;
			
		if (playTime <= 0) {
			timeActive = false;
			playTime = 0;
		}
	}
	
	
	public virtual IEnumerator playSound (object soundName, float soundDelay)
	{
		// Plays only when idle and past the cooldown; the soundDelay parameter hides the field of
		// the same name.
		if (audio.isPlaying == false && Time.time > soundRate) {
			
			soundRate = Time.time + soundDelay;
			
			audio.clip = (AudioClip) soundName;
			
			audio.Play ();
			
			yield return new WaitForSeconds (audio.clip.length);
		}
	}
	
	public virtual void OnGUI ()
	{
		GUILayout.Label("Play time " + playTime.ToString("f0"));
	}
	
	public virtual void Main ()
	{
				
	}
}
