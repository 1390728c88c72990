/*
 * Start runs as a coroutine that fades the title's GUI texture in over half a second, holds it
 * three seconds, fades it out and loads "thump_title".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_splash : MonoBehaviour
{
	public GameObject title;
	
	public script_splash()
	{
	}
	
	public virtual IEnumerator Start()
	{
		yield return Fade.use.StartCoroutine_Auto(Fade.use.Alpha(title.guiTexture, 0f, 1f, 0.5f, EaseType.In));
		yield return new WaitForSeconds(3);
		yield return Fade.use.StartCoroutine_Auto(Fade.use.Alpha(title.guiTexture, 1f, 0f, 0.5f, EaseType.Out));
		Application.LoadLevel("thump_title");
	}
	
	public virtual void Update()
	{
		// Holding the mouse button on any frame skips the sequence by loading the title scene at
		// once.
		if (Input.GetMouseButton(0))
		{
			Application.LoadLevel("thump_title");
		}
	}
	
	public virtual void Main()
	{
	}
}
