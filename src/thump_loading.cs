/*
 * Loads the scene named thumpTest3 as soon as this object awakens.
 */
using System;
using UnityEngine;

[Serializable]
public class thump_loading : MonoBehaviour
{
	public virtual void Awake()
	{
		Application.LoadLevel("thumpTest3");
	}

	public virtual void Main()
	{
	}
}
