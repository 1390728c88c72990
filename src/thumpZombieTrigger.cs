/*
 * Reports hits to the zombie through public fields. A player contact records the position and
 * raises dead for three seconds. Obstacles turn the zombie around, and a resetZombie contact
 * briefly raises dead to send it through respawn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class thumpZombieTrigger : MonoBehaviour
{
	public bool dead;

	public Vector3 currentPos;

	public GameObject zombie;

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			currentPos = transform.position;
			dead = true;
			yield return new WaitForSeconds(3);
			dead = false;
		}
		if (other.tag == "wall" || other.tag == "concrete" || other.tag == "bus" || other.tag == "zombie")
		{
			spinZombie();
		}
		if (other.tag == "resetZombie" && !dead)
		{
			dead = true;
			yield return new WaitForSeconds(0.125f);
			dead = false;
		}
	}

	public virtual void spinZombie()
	{
		// Rotates the zombie 180 degrees about its vertical axis, so it walks back the other way.
		zombie.transform.rotation = zombie.transform.rotation * Quaternion.Euler(0, 180, 0);
	}

	public virtual void Main()
	{
	}
}
