/*
 * Start launches a coroutine that waits three seconds and then loads the "thump_title" scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class texture_animator1 : MonoBehaviour
{
	public Texture2D[] frames;
	public float framesPerSecond;
	
	public texture_animator1()
	{
		framesPerSecond = 24f;
	}
	
	public virtual void Start()
	{
		StartCoroutine_Auto(WaitNLoad());
	}
	
	public virtual IEnumerator WaitNLoad()
	{
		// WaitForSeconds uses scaled time, so a zero time scale holds this wait.
		yield return new WaitForSeconds(3);
		Application.LoadLevel("thump_title");
	}
	public virtual void Main()
	{
	}
}
