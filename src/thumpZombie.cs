/*
 * Drives a zombie that walks or idles through looped animations until its linked trigger reports a
 * player hit. It then plays a random death and leaves blood. After three seconds it either has
 * been destroyed or reappears above the camera target in its starting state. Each frame, Update
 * polls the thumpZombieTrigger on zombieTrigger for its hit position and dead flag. The canDie
 * flag, shared by Update and RePositionZombie, limits each hit to one coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public enum EaseType
{
	None,
	In,
	Out,
	InOut
}

[Serializable]
public enum SpawnState
{
	killMe,
	reuseMe
}

[Serializable]
public enum WheelType
{
	RearWheels,
	FrontWheels
}

[Serializable]
public enum ZombieState
{
	Walk1,
	Walk2,
	Walk3,
	Figure8,
	Wobble,
	DieFlip,
	DieFace
}

[Serializable]
public class thumpZombie : MonoBehaviour
{
	public ZombieState zombieState = ZombieState.Walk1;

	/// <summary>
	/// Boxed copy of zombieState taken in Start and cast back when the zombie respawns.
	/// </summary>
	public object zombieStartState;

	public float walkSpeed = 0.3f;

	/// <summary>
	/// Height above the camera target at which a respawned zombie reappears.
	/// </summary>
	public float spawnOffest = 30;

	public bool canRespawn = true;

	public GameObject zombieTrigger;

	public GameObject renderLink;

	public bool canDie= true;

	public bool turnZombie;

	public GameObject cameraTarget;

	public GameObject bloodSplatter;

	public AudioClip[] deathSounds;

	public AudioClip[] splatSounds;

	public virtual void Start()
	{
		zombieStartState = zombieState;
	}

	public virtual void Update()
	{
		Vector3 zombiePos = zombieTrigger.GetComponent<thumpZombieTrigger>().currentPos;
		if (zombieState == ZombieState.Walk1)
		{
			GetComponent<Animation>().CrossFade("walk in place 1");
			// Walk1 moves at a fixed 0.1 units per second, while Walk2 and Walk3 use walkSpeed.
			transform.Translate(Vector3.forward * 0.1f * Time.deltaTime);
		}
		else if (zombieState == ZombieState.Walk2)
		{
			GetComponent<Animation>().CrossFade("walk in place 2");
			transform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);
		}
		else if (zombieState == ZombieState.Walk3)
		{
			GetComponent<Animation>().CrossFade("walk in place 3");
			transform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);
		}
		else if (zombieState == ZombieState.Figure8)
		{
			GetComponent<Animation>().CrossFade("walk figure 8 1");
		}
		else if (zombieState == ZombieState.Wobble)
		{
			GetComponent<Animation>().CrossFade("stand wobble arms down");
		}
		else if (zombieState == ZombieState.DieFlip)
		{
			GetComponent<Animation>().Play("die turn in air flip");
			// Pins x and y to the trigger's recorded hit point every frame, so the dying body
			// stays where it was struck.
			Vector3 position = transform.position;
			position.x = zombiePos.x;
			transform.position = position;
			position = transform.position;
			position.y = zombiePos.y;
			transform.position = position;
		}
		else if (zombieState == ZombieState.DieFace)
		{
			GetComponent<Animation>().Play("die fall on face");
			Vector3 position = transform.position;
			position.x = zombiePos.x;
			transform.position = position;
			position = transform.position;
			position.y = zombiePos.y;
			transform.position = position;
		}
		// dead stays true for three seconds after a player hit; canDie, cleared by the coroutine
		// until it respawns the zombie, lets only the first frame start one.
		if (zombieTrigger.GetComponent<thumpZombieTrigger>().dead && canDie)
		{
			StartCoroutine(RePositionZombie());
		}
	}

	public virtual IEnumerator RePositionZombie()
	{
		cameraTarget = GameObject.Find("CameraTarget");
		// Camera height is read before the waits, so respawn uses the camera's height at the
		// moment of the hit; for example, camera y 12 with spawnOffest 30 places the zombie at y
		// 42.
		float cameraTargetY = cameraTarget.transform.position.y;
		if (canDie){
			Vector3 triggerPos = zombieTrigger.GetComponent<thumpZombieTrigger>().currentPos;
			UnityEngine.Object.Instantiate(bloodSplatter, triggerPos, this.transform.rotation);
			RandomAnimation();
			canDie = false;
		}
		if (!canRespawn)
		{
			// Without respawn, the object is removed right after the blood and death state are set
			// up.
			UnityEngine.Object.Destroy(gameObject);
		}
		yield return new WaitForSeconds(3);
		zombieState = (ZombieState)zombieStartState;
		canDie = true;
		Vector3 position = transform.position;
		position.y = cameraTargetY + spawnOffest;
		transform.position = position;
		position = transform.position;
		// Spreads respawns sideways to a random x between -1.5 and 1.5.
		position.x = UnityEngine.Random.Range(-1.5f, 1.5f);
		transform.position = position;
		yield return new WaitForSeconds(3);
	}

	public virtual void RandomAnimation()
	{
		float value = UnityEngine.Random.value;
		// Random.value runs from 0 to 1, so the two deaths are about equally likely.
		zombieState = ((value >= 0.5f) ? ZombieState.DieFace : ZombieState.DieFlip);
	}

	public virtual void PlayRandomDeath()
	{
		// A sound that is already playing is left to finish, and the new one is skipped rather
		// than queued.
		if (GetComponent<AudioSource>().isPlaying)
		{
			return;
		}
		// Integer Range excludes its maximum, so the index runs from 0 to Length-1.
		GetComponent<AudioSource>().clip = deathSounds[UnityEngine.Random.Range(0, deathSounds.Length)];
		GetComponent<AudioSource>().Play();
	}

	public virtual void PlayRandomSplat()
	{
		if (GetComponent<AudioSource>().isPlaying)
		{
			return;
		}
		GetComponent<AudioSource>().clip = splatSounds[UnityEngine.Random.Range(0, splatSounds.Length)];
		GetComponent<AudioSource>().Play();
	}

	public virtual void Main()
	{
	}
}
