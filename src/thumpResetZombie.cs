/*
 * A trigger that only logs a message when a collider tagged "zombie" enters it.
 */
using UnityEngine;

[System.Serializable]
public class thumpResetZombie : MonoBehaviour
{
	public thumpResetZombie()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "zombie")
		{
			print("touched a zombie");
		}
	}
	
	public virtual void Main()
	{
	}
}
