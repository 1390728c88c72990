/*
 * Drives the player car each frame: countDown keeps and drains playTime, Steering reads device
 * tilt, momentum is playTime plus the gas or gas-blast bonus, and Drive turns and moves the car.
 * Trigger hits change playTime (zombies add, vehicles and walls subtract), start a timed gas blast
 * or spawn road pieces. When momentum falls to zero or a truck is hit, alive turns false and
 * gameOver stores distances in PlayerPrefs before loading the death scene. Sounds are drawn at
 * random from clip arrays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class thumpTestBuild : MonoBehaviour
{
	public  bool alive = true;
	public  float steeringAmount;
	public  float steeringAngle;
	public  bool canSteer = true;
	public  float steerSpeed = 10f;
	public  float topSpeed = 7f;
	public  float momentum;
	public  bool gasToggle = true;
	public  float gasAmount = 1f;
	public  bool gasBlastToggle;
	public  float gasBlastAmount = 1;
	public  float gasBlastTime = 3f;
	public  bool brake;
	public  float brakeAmount = 2f;
	public  bool oilSlickToggle;
	public  float oilSlickTime = 2f;
	public  float oilSlickAmount = 2f;
	public  float bumpPenalty = 1f;
	public  float maxDistance;
	public  float curDistance;
	public  float startPos;
	public  float bucks = 1f;
	public GameObject chunk1;
	public GameObject chunk2;
	public GameObject chunk3;
	public GameObject chunk4;
	public GameObject chunk5;
	public GameObject chunk6;
	public GameObject chunk7;
	public GameObject chunk8;
	public GameObject chunk9;
	public GameObject chunk10;
	public GameObject chunk11;
	public GameObject newRoad;
	public GameObject sparkParticle;
	public GameObject dustParticle;
	/// <summary>
	/// Bounds that the car's x position is clamped into every frame, 3.05 units wide.
	/// </summary>
	float horMin = -1.525f;
	float horMax = 1.525f;
	public  Transform splatterParticle;
	public  Transform splatterStain;
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audio3;
	public AudioSource audio4;
	public AudioSource audio5;
	public AudioClip[] revSounds;
	public AudioClip[] deathSounds;
	public AudioClip[] splatSounds;
	public AudioClip[] crashBigSounds;
	public AudioClip[] crashSounds;
	public AudioClip[] randomImpact;
	public AudioClip nitroSound;
	float soundRate;
	float soundDelay;
	public  float playTime;
	public  bool timeActive;
	
	public thumpTestBuild()
	{
	}
	
	public virtual void Start()
	{
		// NeverSleep keeps the screen on while the car is steered by tilt with no touches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public virtual void Update()
	{
		countDown();
		// Steering runs before momentum is recomputed below, so it reads the previous frame's
		// momentum.
		Steering();
		float clampedX = Mathf.Clamp(transform.position.x, horMin, horMax);
		var position = transform.position;
		position.x = clampedX;
		transform.position = position;
		if (alive && !oilSlickToggle)
		{
			// Scales the per-frame angle a second time; tilt 0.5 gives -5 in Steering, then times
			// 10 times 0.016 s gives -0.8 degrees this frame.
			steeringAmount *= steerSpeed * Time.deltaTime;
		}
		if (alive && oilSlickToggle)
		{
			steeringAmount *= oilSlickAmount * Time.deltaTime;
			print("oil slick encountered");
		}
		if (gasToggle && !gasBlastToggle)
		{
			// With playTime 3 and gasAmount 1, momentum is 4; during a blast countDown pins
			// playTime to topSpeed, giving 7 plus 1.
			momentum = gasAmount + playTime;
		}
		if (gasBlastToggle && !gasToggle)
		{
			momentum = playTime + gasBlastAmount;
		}
		// Since countDown never leaves playTime below zero, this fires only when the added gas
		// amount is zero or less.
		if (!(momentum > 0))
		{
			alive = false;
		}
		if (!alive)
		{
			// Runs every frame while alive is false, each call starting a separate gameOver
			// coroutine.
			StartCoroutine(gameOver());
		}
		Drive();
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("thumpTest3");
		}
	}
	
	/// <summary>
	/// canSteer ends true only for positive momentum; at 1 or more the full steerSpeed applies,
	/// below 1 it is scaled down, so momentum 0.5 halves the turn rate.
	/// </summary>
	public virtual void Steering()
	{
		if (!(momentum < 0))
		{
			canSteer = true;
		}
		if (!(momentum > 0))
		{
			canSteer = false;
		}
		if (canSteer && !(momentum < 1))
		{
			steeringAmount = Input.acceleration.y * -1 * steerSpeed;
		}
		if (canSteer && !(momentum > 1))
		{
			steeringAmount = Input.acceleration.y * -1 * (steerSpeed * momentum);
		}
		if (!canSteer)
		{
			steeringAmount = 0;
		}
	}
	
	public virtual void Drive()
	{
		if (alive)
		{
			// Turns by steeringAmount degrees about y, then moves along local z at momentum units
			// per second.
			transform.Rotate(0, steeringAmount, 0);
			transform.Translate(0, 0, momentum * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine, so the gas-blast branch can wait
	/// gasBlastTime before restoring normal gas; a second blast entered meanwhile does not extend
	/// the first one's timer.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (alive)
		{
			if (other.tag == "zombie")
			{
				RevEngine();
				PlayRandomDeath();
				PlayRandomSplat();
				timeActive = true;
				// Adds one to the "Player Cash" total kept in PlayerPrefs across sessions.
				PlayerPrefs.SetInt("Player Cash", PlayerPrefs.GetInt("Player Cash") + 1);
				// Three seconds of time, which countDown caps at topSpeed on the next frame.
				playTime = playTime + 3;
			}
			if (other.tag == "gasBlast")
			{
				PlayNitro();
				print("the blast of gas!");
				gasToggle = false;
				gasBlastToggle = true;
				yield return new WaitForSeconds(gasBlastTime);
				gasToggle = true;
				gasBlastToggle = false;
			}
			if (other.tag == "concrete")
			{
				print("you smacked the wall");
				iPhoneUtils.Vibrate();
				playTime = playTime - 3;
			}
			if (other.tag == "bus")
			{
				print("you hit a freakin bus");
				iPhoneUtils.Vibrate();
				PlayRandomBigCrash();
				playTime = playTime - 5;
			}
			if (other.tag == "abcar")
			{
				PlayRandomCrash();
				print("you hit a freakin car");
				iPhoneUtils.Vibrate();
				playTime = playTime - 2;
			}
			if (other.tag == "humvee")
			{
				PlayRandomCrash();
				print("you hit a freakin hummer");
				iPhoneUtils.Vibrate();
				playTime = playTime - 4;
			}
			if (other.tag == "truck")
			{
				print("you hit a freakin truck");
				iPhoneUtils.Vibrate();
				PlayRandomBigCrash();
				playTime = playTime - 8;
				// A truck ends the run whatever playTime remains.
				alive = false;
			}
			if (other.tag == "chunk1")
			{
				// No position is passed, so each copy appears at the prefab's own stored
				// transform.
				Instantiate(chunk1);
			}
			if (other.tag == "chunk2")
			{
				Instantiate(chunk2);
			}
			if (other.tag == "chunk3")
			{
				Instantiate(chunk3);
			}
			if (other.tag == "chunk4")
			{
				Instantiate(chunk4);
			}
			if (other.tag == "chunk5")
			{
				Instantiate(chunk5);
			}
			if (other.tag == "chunk6")
			{
				Instantiate(chunk6);
			}
			if (other.tag == "chunk7")
			{
				Instantiate(chunk7);
			}
			if (other.tag == "chunk8")
			{
				Instantiate(chunk8);
			}
			if (other.tag == "chunk9")
			{
				Instantiate(chunk9);
			}
			if (other.tag == "chunk10")
			{
				Instantiate(chunk10);
			}
			if (other.tag == "chunk11")
			{
				Instantiate(chunk11);
			}
			if (other.tag == "roadKill")
			{
				// Places the next road piece 80 units ahead of the car on y, at fixed x and z.
				float newRoadY = transform.position.y + 80;
				print("zzzzzzzzzzzzzzzzzzz");
				Instantiate(newRoad, new Vector3(-1.11015f, newRoadY, 0.5488281f), Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// In gas mode playTime is kept within 0..topSpeed; in blast mode it is pinned to topSpeed, so
	/// after a blast the timer resumes near 7. While timeActive it drains one unit per second, and
	/// at zero or below it stops and resets.
	/// </summary>
	public virtual void countDown()
	{
		if (gasToggle)
		{
			playTime = Mathf.Clamp(playTime, 0, topSpeed);
		}
		if (gasBlastToggle)
		{
			playTime = Mathf.Clamp(playTime, topSpeed, topSpeed);
		}
		if (timeActive)
		{
			playTime = playTime - Time.deltaTime;
		}
		if (!(playTime > 0))
		{
			timeActive = false;
			playTime = 0;
		}
	}
	
	public virtual IEnumerator gameOver()
	{
		// The car's y position serves as the distance; the best is replaced when equal or greater,
		// and the recent value is always written before the two-second wait.
		maxDistance = transform.position.y;
		if (!(maxDistance < PlayerPrefs.GetFloat("Maximum Distance")))
		{
			PlayerPrefs.SetFloat("Maximum Distance", maxDistance);
		}
		PlayerPrefs.SetFloat("Recent Distance", maxDistance);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("thump_dead");
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Tests this car's own tag rather than the other object's, so the impact sound plays on
		// every collision unless the car itself is tagged "zombie".
		if (gameObject.tag != "zombie")
		{
			RandomImpact();
			print("whoop");
		}
		// One particle is spawned per contact point: sparks for the named vehicles, dust for the
		// barrier.
		foreach (var c in collision.contacts)
		{
			if (collision.transform.name == "BUS" || collision.transform.name == "BigRig" || collision.transform.name == "humvee")
			{
				Instantiate(sparkParticle, c.point, Quaternion.identity);
			}
			else if (collision.transform.name == "concreteBarrierStriped")
			{
				Instantiate(dustParticle, c.point, Quaternion.identity);
			}
		}
	}
	
	public virtual void PlayRandomDeath()
	{
		// Random.Range with int bounds excludes the maximum, so any index can be picked; an empty
		// array makes the indexing throw.
		audio.PlayOneShot(deathSounds[Random.Range(0, deathSounds.Length)]);
	}
	
	public virtual void PlayRandomSplat()
	{
		audio.PlayOneShot(splatSounds[Random.Range(0, splatSounds.Length)]);
	}
	
	public virtual void PlayRandomBigCrash()
	{
		// Assigning a clip and calling Play cuts off a crash already sounding on audio3, unlike
		// PlayOneShot, which layers.
		audio3.clip = crashBigSounds[Random.Range(0, crashBigSounds.Length)];
		audio3.Play();
	}
	
	public virtual void PlayRandomCrash()
	{
		audio3.clip = crashSounds[Random.Range(0, crashSounds.Length)];
		audio3.Play();
	}
	
	public virtual void RevEngine()
	{
		audio.PlayOneShot(revSounds[Random.Range(0, revSounds.Length)]);
	}
	
	public virtual void RandomImpact()
	{
		audio.PlayOneShot(randomImpact[Random.Range(0, randomImpact.Length)]);
	}
	
	public virtual void PlayNitro()
	{
		audio4.PlayOneShot(nitroSound);
	}
	
	public virtual void Main()
	{
	}
}
