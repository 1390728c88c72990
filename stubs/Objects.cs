// Stand-in for the Unity engine, not the engine itself: objects, their components and the
// behaviours that the frame loop in Host.cs runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			// Both Instantiate overloads and Destroy take only a GameObject and fail the cast on
			// anything else, where Unity also clones or destroys a single component.
			var transform = ((GameObject)original).transform;
			return Instantiate(original, transform.position, transform.rotation);
		}

		// Copies the object and each of its components; the copy's behaviours wake and start anew.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var component in source.components)
			{
				// A shallow copy: a field that points at the source's own objects still points at
				// them, where Unity's Instantiate points such references at the copies.
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is Transform transform)
				{
					copy.transform = transform;
					transform.position = position;
					transform.rotation = rotation;
				}
				if (clone is MonoBehaviour behaviour)
				{
					behaviour.started = false;
					Host.Send(behaviour, "Awake");
				}
			}
			return copy;
		}

		// The object goes at once from the frame's coroutines and from the scene at the end of the frame.
		public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
			foreach (var type in components)
				AddComponent(type);
		}

		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.Send(behaviour, "Awake");
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		public static void print(object message) => Console.WriteLine(message);
	}

	// No parenting: local is world.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Write-only here, and it sets the rotation directly, while Unity's can also be read.
		/// </summary>
		public Vector3 localEulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		// About the object's own axes.
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		// Along the object's own axes.
		public void Translate(Vector3 translation) => position = position + rotation * translation;
	}

	public class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		object waitFor;
		double until;
		int frame;

		// Runs to its first yield at once, as Unity does; the frame loop resumes it from then on.
		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			Step();
			if (!done)
				Host.routines.Add(this);
		}

		internal bool Stopped => done || owner.gameObject.destroyed;

		internal bool Ready => !Stopped && Host.frame > frame && (waitFor is Coroutine other ? other.done : Host.time >= until - 1e-6);

		internal void Step()
		{
			frame = Host.frame;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				done = true;
			}
			waitFor = done ? null : routine.Current;
			until = waitFor is WaitForSeconds wait ? Host.time + wait.seconds : 0;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
