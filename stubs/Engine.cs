// Stand-in for the Unity engine, not the engine itself: time, input, scenes, saved settings,
// physics, camera, sound and GUI, as far as the scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)Host.time;
		public static float timeSinceLevelLoad => (float)(Host.time - Host.loadTime);
		public static float realtimeSinceStartup => (float)Host.clock.Elapsed.TotalSeconds;
	}

	public enum KeyCode
	{
		Escape
	}

	// Fed by the host: Host.Key for keys and mouse buttons, these fields for the pointer and the tilt.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown(string name) => down.Contains(name);
		public static bool GetKeyUp(string name) => up.Contains(name);
		public static bool GetMouseButton(int button) => held.Contains("mouse " + button);
		public static bool GetMouseButtonDown(int button) => down.Contains("mouse " + button);
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The scene is built at the end of the frame.
		public static void LoadLevel(string name) => Host.nextLevel = name;

		public static void Quit() => Host.quit = true;
	}

	// Kept in a plain file, Host.prefsPath; a key never set reads 0.
	public static class PlayerPrefs
	{
		static Dictionary<string, float> values;
		static string readFrom;

		public static float GetFloat(string key) => Values().TryGetValue(key, out var value) ? value : 0;

		public static int GetInt(string key) => (int)GetFloat(key);

		public static void SetInt(string key, int value) => SetFloat(key, value);

		public static void SetFloat(string key, float value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Host.prefsPath));
			File.WriteAllLines(Host.prefsPath, values.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}

		static Dictionary<string, float> Values()
		{
			if (readFrom == Host.prefsPath)
				return values;
			readFrom = Host.prefsPath;
			values = File.Exists(readFrom)
				? File.ReadAllLines(readFrom).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
				: new Dictionary<string, float>();
			return values;
		}
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Boxes are axis-aligned, of their size, about their object's position.
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other, out Vector3 middle)
		{
			middle = new Vector3();
			for (int axis = 0; axis < 3; axis++)
			{
				float low = Math.Max(transform.position[axis] - size[axis] / 2, other.transform.position[axis] - other.size[axis] / 2);
				float high = Math.Min(transform.position[axis] + size[axis] / 2, other.transform.position[axis] + other.size[axis] / 2);
				if (low >= high)
					return false;
				middle[axis] = (low + high) / 2;
			}
			return true;
		}

		// How far along the ray the box begins, or infinity where the ray misses it.
		internal float Enter(Ray ray)
		{
			float enter = 0, exit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float start = transform.position[axis] - size[axis] / 2 - ray.origin[axis];
				float end = start + size[axis];
				if (ray.direction[axis] == 0)
				{
					if (start > 0 || end < 0)
						return float.PositiveInfinity;
					continue;
				}
				float t1 = start / ray.direction[axis], t2 = end / ray.direction[axis];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit ? enter : float.PositiveInfinity;
		}
	}

	public class Collision
	{
		public Transform transform;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			this.direction = direction * (1 / length);
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest box that the ray meets within distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (var box in Host.Boxes())
			{
				float enter = box.Enter(ray);
				if (enter <= nearest)
				{
					nearest = enter;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera main => Host.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// From the camera through the screen point; the field of view spans the screen's height.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			var through = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
			return new Ray(transform.position, transform.rotation * through);
		}
	}

	// Plays in game time: a clip lasts its length, a looping one until Stop.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double until, oneShotUntil;

		public bool isPlaying => playing && (loop || Host.time < until) || Host.time < oneShotUntil;

		public void Play()
		{
			playing = clip != null;
			until = playing ? Host.time + clip.length : 0;
		}

		public void Stop() => playing = false;

		public void PlayOneShot(AudioClip clip) => oneShotUntil = Math.Max(oneShotUntil, Host.time + clip.length);
	}

	public class AudioClip : Object
	{
		// A blank placeholder: every clip lasts a second.
		public float length => 1;
	}

	public class Animation : Component
	{
		string playing;

		public void Play(string animation) => playing = animation;
		public void CrossFade(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class GUISkin : Object
	{
	}

	public class GUITexture : Component
	{
		public Color color;
	}

	public class Texture2D : Object
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	// The labels of the last OnGUI pass are kept in Host.labels.
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text) => Host.labels.Add(text);
	}

	public static class GUILayout
	{
		public static void Label(string text) => Host.labels.Add(text);
	}

	// A device stand-in: there is no phone to shake.
	public static class iPhoneUtils
	{
		public static void Vibrate() => Console.WriteLine("(vibrate)");
	}
}
