using System;
using UnityEngine;

[Serializable]
public class thumpTestCameraTarget : MonoBehaviour
{
	public GameObject playerLink;
	public bool followToggle = true;
	public float currentPosition;
	
	public virtual void Update ()
	{
		thumpTestBuild playerScript = (thumpTestBuild) playerLink.GetComponent(typeof(thumpTestBuild));
		
		// Read before moving so the hold branch rewrites the current height unchanged.
		currentPosition = transform.position.y;
		
		// Only y tracks the player; x and z stay where they are.
		if (followToggle) {
			var newPosition = playerScript.transform.position.y;
			transform.position = new Vector3(transform.position.x,newPosition,transform.position.z);
		}
		
		if (followToggle == false) {
			var holdPosition = currentPosition;
			transform.position = new Vector3(transform.position.x,holdPosition,transform.position.z);
		}
	}
	
	public virtual void Main ()
	{
				
	}
}
