/*
 * On a left click, casts a ray from the main camera through the mouse position and acts on the tag
 * of the first collider hit within rayDistance: "replay" and "credits" load scenes and "exit"
 * quits. OnGUI only applies customSkin each GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class script_screen_dead : MonoBehaviour
{
	public string highQuote;
	public GUISkin customSkin;
	public float rayDistance;
	
	public script_screen_dead()
	{
		highQuote = "You are a true Hero!";
		rayDistance = 10;
	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			var hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only colliders within rayDistance units count; with the default 10, a button further
			// from the camera is ignored.
			if (Physics.Raycast(ray, out hit, rayDistance))
			{
				if (hit.transform.tag == "replay")
				{
					Application.LoadLevel("thump_loading");
				}
				if (hit.transform.tag == "exit")
				{
					Application.Quit();
				}
				if (hit.transform.tag == "credits")
				{
					Application.LoadLevel("thump_credits");
					print("what");
				}
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
	}
	
	public virtual void Main()
	{
	}
}
