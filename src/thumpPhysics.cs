/*
 * On Start, replaces the global gravity with a pull along positive z for every rigidbody.
 */
using UnityEngine;

[System.Serializable]
public class thumpPhysics : MonoBehaviour
{
	public thumpPhysics()
	{
	}
	
	public virtual void Start()
	{
		Physics.gravity = new Vector3(0, 0, 10);
	}
	
	public virtual void Main()
	{
	}
}
