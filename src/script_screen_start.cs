/*
 * Any left mouse press, anywhere on screen, loads the "thump_loading" scene.
 */
using UnityEngine;

[System.Serializable]
public class script_screen_start : MonoBehaviour
{
	public script_screen_start()
	{
	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("thump_loading");
		}
	}
	
	public virtual void Main()
	{
	}
}
