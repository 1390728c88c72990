using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene from the start's own registry, with PlayerPrefs in a file of the test's own, and
// drives it with the start's commands; what the game prints is kept in output.
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Scenes.Register();
		Host.prefsPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Host.quit = false;
		Host.axes.Clear();
		Input.acceleration = Vector3.zero;
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(Host.prefsPath);
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Command(command);
	}

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	// Puts the car, facing up the road, just short of what lies at y on its middle, and drives on
	// into it for 0.1 s.
	protected static void Into(Component car, float y)
	{
		car.transform.position = new Vector3(0, y - 1.35f, 0);
		car.transform.rotation = Quaternion.Euler(-90, 0, 0);
		Do("wait 0.1");
	}

	protected static void Same(Quaternion expected, Quaternion actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
		Assert.Equal(expected.w, actual.w, 3);
	}
}
