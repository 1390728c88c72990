// The game's scenes, which Unity keeps in scene files that are not here, built in code by the host
// from the real classes of src/, with blank placeholder art: clips, textures and prefabs are empty
// objects. The road runs up world y, between x -1.5 and 1.5.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Add("thump_splash", () =>
		{
			new GameObject("Fade", typeof(Fade));
			Make<script_splash>("splash").title = new GameObject("title", typeof(GUITexture));
		});
		Add("texture_animator1", () => Make<texture_animator1>("animator").frames = new[] { new Texture2D(), new Texture2D(), new Texture2D() });
		Add("thump_title", () => Make<script_screen_start>("title screen"));
		Add("thump_loading", () => Make<thump_loading>("loading"));
		Add("thumpTest3", Game);
		Add("thump_dead", () =>
		{
			var dead = Make<script_screen_dead>("Main Camera", 0, 0, "MainCamera");
			dead.gameObject.AddComponent<Camera>();
			dead.customSkin = new GUISkin();
			Button("replay", -2);
			Button("credits", 0);
			Button("exit", 2);
		});
		Add("thump_credits", () => { });
		Add("thumpTest2", () =>
		{
			var car = Car<thumpTestBuild1>("car");
			car.sparkParticle = new GameObject("spark");
			car.dustParticle = new GameObject("dust");
			Ahead();
			Obstacle("concreteBarrierStriped", "concrete", 0, 20);
			Obstacle("BUS", "bus", 0, 30);
		});
		Add("thumpTestBuild2", () => { Car<thumpTestBuild2>("car"); Ahead(); });
		Add("thumpTestBuild3", () => { Car<thumpTestBuild3>("car"); Ahead(); });
		Add("thumpTestBuild4", () => { Car<thumpTestBuild4>("car"); Ahead(); });
		Add("thumpTestTime1", () =>
		{
			var timer = Make<thumpTestTime1>("timer");
			timer.aniFont1 = new GameObject("font1", typeof(Renderer));
			timer.aniFont2 = new GameObject("font2", typeof(Renderer));
			timer.aniFont3 = new GameObject("font3", typeof(Renderer));
			timer.aniFont4 = new GameObject("font4", typeof(Renderer));
			timer.marioGui = new GUISkin();
			timer.addToTimeAmount = 5;
			timer.delayRate = 5;
		});
		Add("thumpTestTime2", () =>
		{
			var timer = Make<thumpTestTime2>("timer");
			timer.addToTimeAmount = 5;
			timer.delayRate = 5;
		});
	}

	static void Add(string name, Action build) => Host.scenes[name] = () =>
	{
		Console.WriteLine("scene " + name);
		build();
	};

	// The game: the car at the foot of the road, and along its middle a zombie at y 3, a gas blast
	// at 8, a zombie at 20, the chunk1 trigger at 26, the roadKill trigger at 30, a concrete wall at
	// 38, a bus at 46, an abcar at 54, a humvee at 62 and a truck at 70. At x 1.2 a zombie at y 16
	// walks down into the resetZombie trigger at 14.5; the best-distance marker stands at x -1.4.
	static void Game()
	{
		Make<thumpPhysics>("physics");
		var car = Car<thumpTestBuild>("playerCar");
		Source(car);
		car.audio1 = Source(car);
		car.audio2 = Source(car);
		car.audio3 = Source(car);
		car.audio4 = Source(car);
		car.audio5 = Source(car);
		car.revSounds = new[] { Clip("rev") };
		car.deathSounds = new[] { Clip("death") };
		car.splatSounds = new[] { Clip("splat") };
		car.crashBigSounds = new[] { Clip("big crash") };
		car.crashSounds = new[] { Clip("crash") };
		car.randomImpact = new[] { Clip("impact") };
		car.nitroSound = Clip("nitro");
		for (int i = 1; i <= 11; i++)
			typeof(thumpTestBuild).GetField("chunk" + i).SetValue(car, new GameObject("chunk" + i));
		car.newRoad = new GameObject("road");
		car.sparkParticle = new GameObject("spark");
		car.dustParticle = new GameObject("dust");
		Make<thumpTestWheelsSpin>("FrontWheel", 0, 0.5f).wheelType = WheelType.FrontWheels;
		Make<thumpTestWheelsSpin>("RearWheel", 0, -0.5f);
		var target = Make<thumpTestCameraTarget>("CameraTarget");
		target.playerLink = car.gameObject;
		var follow = Make<thumpTestCameraFollow>("Main Camera", 0, 0, "MainCamera");
		follow.transform.position = new Vector3(0, 0, -10);
		follow.gameObject.AddComponent<Camera>();
		Source(follow);
		follow.audio1 = Source(follow);
		follow.audio2 = Source(follow);
		follow.audio3 = Source(follow);
		follow.audio4 = Source(follow);
		follow.cameraTarget = target.gameObject;
		follow.player = car.gameObject;
		follow.carstart = Clip("carstart");
		follow.carDead = Clip("carDead");
		follow.cameraZoom = true;
		Zombie("zombie1", 0, 3, ZombieState.Walk1);
		Box("gasBlast", "gasBlast", 0, 8, true);
		Zombie("zombie2", 0, 20, ZombieState.Walk3);
		Zombie("zombie3", 1.2f, 16, ZombieState.Walk2);
		Make<thumpResetZombie>("resetZombie", 1.2f, 14.5f, "resetZombie").gameObject.AddComponent<BoxCollider>().isTrigger = true;
		Box("chunk1 trigger", "chunk1", 0, 26, true);
		Box("roadKill", "roadKill", 0, 30, true);
		Obstacle("concreteBarrierStriped", "concrete", 0, 38);
		Obstacle("BUS", "bus", 0, 46);
		Box("abcar", "abcar", 0, 54, true);
		Obstacle("humvee", "humvee", 0, 62);
		Obstacle("BigRig", "truck", 0, 70);
		Make<thupTestMaxDistance>("maxDistance", -1.4f, 0);
	}

	static T Make<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component
	{
		var made = new GameObject(name, typeof(T)) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		return made.GetComponent<T>();
	}

	static BoxCollider Box(string name, string tag, float x, float y, bool trigger)
	{
		var box = Make<BoxCollider>(name, x, y, tag);
		box.isTrigger = trigger;
		return box;
	}

	// A solid box and, in the same place, the trigger that carries the tag.
	static void Obstacle(string name, string tag, float x, float y)
	{
		Box(name, "Untagged", x, y, false);
		Box(tag + " trigger", tag, x, y, true);
	}

	// Facing down the road with its forward along world +y, 0.8 wide and 1.6 long.
	static T Car<T>(string name) where T : Component
	{
		var car = Make<T>(name, 0, 0, "Player");
		car.transform.rotation = Quaternion.Euler(-90, 0, 0);
		car.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.6f, 1);
		return car;
	}

	// What the test cars meet: a zombie at y 3 and a gas blast at 8.
	static void Ahead()
	{
		Box("zombie", "zombie", 0, 3, true);
		Box("gasBlast", "gasBlast", 0, 8, true);
	}

	// Walks down the road, toward the car.
	static void Zombie(string name, float x, float y, ZombieState state)
	{
		var zombie = Make<thumpZombie>(name, x, y, "zombie");
		zombie.transform.rotation = Quaternion.Euler(90, 0, 0);
		var box = zombie.gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.5f, 0.5f, 1);
		zombie.gameObject.AddComponent<Animation>();
		Source(zombie);
		zombie.gameObject.AddComponent<thumpZombieTrigger>().zombie = zombie.gameObject;
		zombie.zombieTrigger = zombie.gameObject;
		zombie.zombieState = state;
		zombie.bloodSplatter = new GameObject("blood");
		zombie.deathSounds = new[] { Clip("zombie death") };
		zombie.splatSounds = new[] { Clip("zombie splat") };
	}

	// The dead screen's buttons, 5 in front of the camera.
	static void Button(string tag, float x) => Box(tag + " button", tag, x, 0, false).transform.position = new Vector3(x, 0, 5);

	static AudioSource Source(Component owner) => owner.gameObject.AddComponent<AudioSource>();

	static AudioClip Clip(string name) => new AudioClip { name = name };
}
