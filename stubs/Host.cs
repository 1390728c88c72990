// Stand-in for the Unity engine, not the engine itself: the host's side of it. The program that
// plays the host registers the scenes, feeds input and runs the frames, one at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<string> labels = new List<string>();
		public static string prefsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "thump", "PlayerPrefs.txt");
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		internal static double time, loadTime;
		internal static int frame;
		internal static string nextLevel;

		// Destroys the scene's objects and builds the named one.
		public static void Load(string name)
		{
			nextLevel = null;
			if (!scenes.TryGetValue(name, out var build))
			{
				Console.Error.WriteLine("Level '" + name + "' is not a registered scene");
				return;
			}
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			routines.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			loadTime = time;
			build();
		}

		// A key by its name ("escape", "1", "t") or a mouse button ("mouse 0") goes down or comes up.
		public static void Key(string name, bool down)
		{
			name = name.ToLowerInvariant();
			if (down && Input.held.Add(name))
				Input.down.Add(name);
			if (!down && Input.held.Remove(name))
				Input.up.Add(name);
		}

		// Frames for that much game time at a time scale of 1, or until the game quits.
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Main");
				Send(behaviour, "Start");
			}
			behaviours.ForEach(b => Send(b, "Update"));
			routines.ToList().ForEach(c => { if (c.Ready) c.Step(); });
			Collide();
			labels.Clear();
			behaviours.ForEach(b => Send(b, "OnGUI"));
			Input.down.Clear();
			Input.up.Clear();
			routines.RemoveAll(c => c.Stopped);
			objects.RemoveAll(o => o.destroyed);
			if (nextLevel != null)
				Load(nextLevel);
		}

		internal static IEnumerable<BoxCollider> Boxes() => objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<BoxCollider>();

		// Boxes that begin to overlap: a trigger among them tells both objects OnTriggerEnter, else
		// OnCollisionEnter.
		static void Collide()
		{
			var boxes = Boxes().ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b, out var middle) || !now.Add((a, b)) || touching.Contains((a, b)))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Tell(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : Hit(b, middle));
					Tell(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : Hit(a, middle));
				}
			touching = now;
		}

		static Collision Hit(Collider other, Vector3 point) => new Collision { transform = other.transform, contacts = new[] { new ContactPoint { point = point } } };

		static void Tell(Collider collider, string message, object argument) => collider.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, argument));

		// Calls the message by name where the behaviour has it; one that returns IEnumerator runs as a
		// coroutine. What a script throws is written out, and the frame goes on, as in Unity.
		internal static void Send(MonoBehaviour behaviour, string message, object argument = null)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				var result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator routine)
					behaviour.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
