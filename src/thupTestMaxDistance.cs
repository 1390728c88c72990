/*
 * Each frame sets this object's height to the float saved under the Maximum Distance preference,
 * which reads as 0 when unset.
 */
using System;
using UnityEngine;

[Serializable]
public class thupTestMaxDistance : MonoBehaviour
{
	public virtual void Update()
	{
		float maxDistance = PlayerPrefs.GetFloat("Maximum Distance");
		Vector3 position = transform.position;
		position.y = maxDistance;
		transform.position = position;
	}

	public virtual void Main()
	{
		print(PlayerPrefs.GetFloat("Maximum Distance"));
	}
}
