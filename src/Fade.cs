using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fade : MonoBehaviour
{
	public static Fade use;
	
	public virtual void Awake()
	{
		use = this;
	}
	
	public virtual IEnumerator Alpha(GUITexture guiTexture, float start, float end, float timer, EaseType easeType)
	{
		// Moves the alpha from start to end over timer seconds. In starts slowly, Out ends slowly,
		// InOut does both and None goes straight.
		float t = 0f;
		while (t < 1f)
		{
			t = Mathf.Clamp(t + Time.deltaTime / timer, 0, 1);
			float eased = t;
			if (easeType == EaseType.In)
			{
				eased = t * t;
			}
			if (easeType == EaseType.Out)
			{
				eased = t * (2 - t);
			}
			if (easeType == EaseType.InOut)
			{
				eased = t * t * (3 - 2 * t);
			}
			Color color = guiTexture.color;
			color.a = Mathf.Lerp(start, end, eased);
			guiTexture.color = color;
			yield return null;
		}
	}
}
