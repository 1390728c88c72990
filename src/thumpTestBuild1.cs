/*
 * Keyboard version of the same driving loop: the Horizontal axis steers, and fewer trigger tags
 * are handled. gameOver only records the best distance, each frame while dead, without changing
 * scene. Drive moves the car whether or not it is alive. OnGUI prints the remaining playTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class thumpTestBuild1 : MonoBehaviour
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
	public  float gasBlastAmount = 2f;
	public  float gasBlastTime = 3f;
	public  bool brake;
	public  float brakeAmount = 2f;
	public  bool oilSlickToggle;
	public  float oilSlickTime = 2f;
	public  float oilSlickAmount = 2f;
	public  float bumpPenalty = 1f;
	public  float maxDistance;
	public  float startPos;
	public  float yPosLink;
	public GameObject sparkParticle;
	public GameObject dustParticle;
	float horMin = -1.525f;
	float horMax = 1.525f;
	public  Transform splatterParticle;
	public  Transform splatterStain;
	public AudioClip soundThump;
	public AudioClip soundGas;
	public AudioClip soundBrake;
	float soundRate;
	float soundDelay;
	public  float playTime;
	public  bool timeActive;
	
	public thumpTestBuild1()
	{
	}
	
	public virtual void Update()
	{
		yPosLink = transform.position.y;
		countDown();
		Steering();
		float clampedX = Mathf.Clamp(transform.position.x, horMin, horMax);
		var position = transform.position;
		position.x = clampedX;
		transform.position = position;
		if (alive && !oilSlickToggle)
		{
			steeringAmount *= steerSpeed * Time.deltaTime;
		}
		if (alive && oilSlickToggle)
		{
			steeringAmount *= oilSlickAmount * Time.deltaTime;
			print("oil slick encountered");
		}
		if (gasToggle && !gasBlastToggle)
		{
			momentum = gasAmount + playTime;
		}
		if (gasBlastToggle && !gasToggle)
		{
			momentum = playTime + gasBlastAmount;
		}
		if (!(momentum > 0))
		{
			alive = false;
		}
		if (!alive)
		{
			// No scene load follows, so the best distance is rechecked and possibly rewritten
			// every frame after death.
			gameOver();
		}
		Drive();
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("thumpTest2");
		}
	}
	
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
			// The Horizontal axis ranges from -1 to 1, so full input turns at steerSpeed before
			// the per-frame scaling in Update.
			steeringAmount = Input.GetAxis("Horizontal") * steerSpeed;
		}
		if (canSteer && !(momentum > 1))
		{
			steeringAmount = Input.GetAxis("Horizontal") * (steerSpeed * momentum);
		}
		if (!canSteer)
		{
			steeringAmount = 0;
		}
	}
	
	public virtual void Drive()
	{
		transform.Rotate(0, steeringAmount, 0);
		transform.Translate(0, 0, momentum * Time.deltaTime);
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "zombie")
		{
			print("zombie encountered");
			timeActive = true;
			playTime = playTime + 3;
		}
		if (other.tag == "gasBlast")
		{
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
			playTime = playTime - 3;
		}
		if (other.tag == "bus")
		{
			print("you hit a freakin bus");
			playTime = playTime - 5;
		}
	}
	
	public virtual void countDown()
	{
		// Always clamps to 0..topSpeed with no blast pinning, so a blast only adds gasBlastAmount
		// (2) to momentum.
		playTime = Mathf.Clamp(playTime, 0, topSpeed);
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
	
	public virtual void gameOver()
	{
		maxDistance = transform.position.y;
		if (!(maxDistance < PlayerPrefs.GetFloat("Maximum Distance")))
		{
			PlayerPrefs.SetFloat("Maximum Distance", maxDistance);
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		foreach (var c in collision.contacts)
		{
			if (collision.transform.name == "BUS")
			{
				Instantiate(sparkParticle, c.point, Quaternion.identity);
			}
			else if (collision.transform.name == "concreteBarrierStriped")
			{
				Instantiate(dustParticle, c.point, Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Plays only when the source is idle and the last call's delay has passed; at Time.time 10
	/// with delay 0.5, the next play is allowed after 10.5. The soundDelay parameter hides the
	/// field of the same name.
	/// </summary>
	public virtual IEnumerator playSound(object soundName, float soundDelay)
	{
		if (!audio.isPlaying && !(Time.time <= soundRate))
		{
			soundRate = Time.time + soundDelay;
			object sound = soundName;
			if (!(sound is AudioClip))
			{
				// Values that are not AudioClips are converted through the Boo runtime before the
				// cast.
				sound = Boo.Lang.Runtime.RuntimeServices.Coerce(sound, typeof(AudioClip));
			}
			audio.clip = (AudioClip)sound;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
		}
	}
	
	public virtual void OnGUI()
	{
		// "f0" rounds to a whole number, so 4.6 shows as 5.
		GUILayout.Label("Play time " + playTime.ToString("f0"));
	}
	
	public virtual void Main()
	{
	}
}
