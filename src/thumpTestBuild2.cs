/*
 * Moves a player object forward at a speed made of a base gas value plus a countdown that zombie
 * hits feed, and turns it with the horizontal input axis. Each Update runs Steering first, then
 * scales the turn by frame time and picks momentum from the gas or gas-blast mode. It then rotates
 * and translates the transform and finishes with countDownController. Trigger entries change the
 * shared state: zombies extend the countdown, and gas-blast pickups swap modes for a timed period.
 * playTime is both the speed bonus and the number OnGUI shows.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class thumpTestBuild2 : MonoBehaviour
{
	public bool alive = true;
	public float rotation;
	public bool canSteer = true;
	public float steerSpeed = 10;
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
	/// <summary>
	/// Time the countdown is measured from; while the countdown is idle, countDownController moves
	/// it to the current time every frame.
	/// </summary>
	public float countDownDelay;
	public float countDownAmount;
	public bool timeActive;
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		Steering();
		
		print(momentum);
		
		// Steering has already set rotation to input times steerSpeed, so this second multiply
		// gives full input 10 * 10 * 0.02 = 2 degrees at a 0.02 s frame.
		if (alive && oilSlickToggle == false)
			rotation *= (steerSpeed * Time.deltaTime);
		
		if (alive && oilSlickToggle == true) {
			rotation *= (oilSlickAmount * Time.deltaTime);
			print("oil slick encountered");
		}
		
		// Steering ran before this line, so it always sees last frame's momentum. If both toggles
		// are equal, neither line runs and momentum keeps its previous value.
		if (gasToggle == true && gasBlastToggle == false)
			momentum = gasAmount + playTime;
			
		if (gasBlastToggle == true && gasToggle == false)
			momentum = playTime + gasBlastAmount;
	
		transform.Rotate(0,rotation,0);
		transform.Translate(0,0,momentum * Time.deltaTime);
		
		countDownController ();
	}
	
	public virtual void Steering ()
	{
		if (momentum >= 0)
			canSteer = true;
			
		// At exactly zero both checks run and this one wins, so steering needs momentum above
		// zero.
		if (momentum <= 0)
			canSteer = false;
			
		if (canSteer == true)
			rotation = Input.GetAxis("Horizontal") * steerSpeed;
			
		if (canSteer == false)
			rotation = 0;
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag == "zombie") {
			print("zombie encountered");
			timeActive = true;
			countDownAmount += 3;
		}
		
		if (other.tag == "gasBlast") {
			
			print("the blast of gas!");
			
			gasToggle = false;
			gasBlastToggle = true;
			
			// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so normal gas returns
			// gasBlastTime seconds later; each pickup starts its own timer.
			yield return new WaitForSeconds (gasBlastTime);
			
			gasToggle = true;
			gasBlastToggle = false;
		}
	}
	
	public virtual void HitTheGas ()
	{
		
	}
	
	public virtual IEnumerator playSound (object soundName, float soundDelay)
	{
		// A clip starts only when nothing is playing and the cooldown has passed; the soundDelay
		// parameter hides the field of the same name.
		if (audio.isPlaying == false && Time.time > soundRate) {
			
			soundRate = Time.time + soundDelay;
			
			audio.clip = (AudioClip) soundName;
			
			audio.Play ();
			
			yield return new WaitForSeconds (audio.clip.length);
		}
	}
	
	public virtual void countDownController ()
	{		
		// Example: idle with countDownDelay 10, a hit at 10 sets the amount to 3, so playTime
		// falls from about 3 to 0 at 13; a second hit at 11 gives 10 - 11 + 6 = 5.
		if (timeActive)
			playTime = countDownDelay - Time.time + countDownAmount;
			
		if (playTime <= 0) {
			
			countDownDelay = Time.time;
			
			countDownAmount = 0;
			
			timeActive = false;
			
			playTime = 0;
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
