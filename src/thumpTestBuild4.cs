/*
 * Moves a player object forward at a speed made of gas plus a countdown that zombie hits extend,
 * with steering computed inline in Update. Each frame reads horizontal input, scales it by frame
 * time (or by the oil-slick factor), picks momentum from the gas or gas-blast mode, and rotates
 * and translates the transform. countDownController then updates playTime from the time and the
 * seconds that zombies have added. Triggers feed countDownAmount or swap the gas mode for
 * gasBlastTime seconds, and OnGUI shows playTime.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class thumpTestBuild4 : MonoBehaviour
{
	public bool alive = true;
	public Vector3 velocity = Vector3.zero;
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
	/// Start time of the countdown; while idle it is moved to the current time each frame.
	/// </summary>
	public float countDownDelay;
	public float countDownAmount;
	public bool timeActive;
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		// Degrees per frame: full input gives 10 * 10 * 0.02 = 2 at a 0.02 s frame.
		float rotation = Input.GetAxis("Horizontal") * steerSpeed;
		
		print(momentum);
		
		// There is no momentum check here, so the object turns even when momentum is zero.
		if (alive && oilSlickToggle == false)
			rotation *= (steerSpeed * Time.deltaTime);
		
		if (alive && oilSlickToggle == true) {
			rotation *= (oilSlickAmount * Time.deltaTime);
			print("oil slick encountered");
		}
		
		// With both toggles equal, neither assignment runs and momentum keeps last frame's value.
		if (gasToggle == true && gasBlastToggle == false)
			momentum = gasAmount + playTime;
			
		if (gasBlastToggle == true && gasToggle == false)
			momentum = playTime + gasBlastAmount;
		
		// Copies the speed into the y component of the public velocity field each frame.
		velocity.y = momentum;
		
		transform.Rotate(0,rotation,0);
		transform.Translate(0,0,momentum * Time.deltaTime);
		
		countDownController ();
	}
	
	public virtual void Steering ()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag == "zombie") {
			print("zombie encountered");
			timeActive = true;
			// Extends the countdown by three seconds; a hit at 10 on an idle timer gives playTime
			// about 3, ending at 13.
			countDownAmount += 3;
		}
		
		if (other.tag == "gasBlast") {
			
			print("the blast of gas!");
			
			gasToggle = false;
			gasBlastToggle = true;
			
			// Unity runs this as a coroutine, so normal gas resumes gasBlastTime seconds after
			// each pickup.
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
		// Starts a clip only when nothing is playing and the cooldown has passed; the soundDelay
		// parameter hides the field.
		if (audio.isPlaying == false && Time.time > soundRate) {
			
			soundRate = Time.time + soundDelay;
			
			audio.clip = (AudioClip) soundName;
			
			audio.Play ();
			
			yield return new WaitForSeconds (audio.clip.length);
		}
	}
	
	public virtual void countDownController ()
	{		
		if (timeActive)
			playTime = countDownDelay - Time.time + countDownAmount;
			
		// On reset, countDownDelay tracks Time.time, so the next hit counts from the moment it
		// happens.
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
