/*
 * Keeps its object's y equal to the player's y while followToggle is set, leaving x and z
 * unchanged. When the toggle is off, it rewrites its own current position, so it holds still.
 */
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
		thumpTestBuild playerScript = playerLink.GetComponent<thumpTestBuild>();
		
		// Read before any move, so the false branch writes back the same height.
		currentPosition = transform.position.y;
		
		if (followToggle) {
			transform.position = new Vector3(transform.position.x,playerScript.transform.position.y,transform.position.z);
		}
		
		if (followToggle == false) {
			transform.position = new Vector3(transform.position.x,currentPosition,transform.position.z);
		}
	}
	
	public virtual void Main ()
	{
				
	}
}
