// The host program: it plays the engine's part for the game's scripts. It makes each scene's
// objects in code (art is a blank placeholder named after the field it fills), runs the frames
// and turns the commands typed on standard input into taps, touches, keys and the car's physics.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Set by Start and read by Build: true gives the menu an ads object and the car
	/// CarControlFree, false gives it CarControl.
	/// </summary>
	static bool free;
	/// <summary>
	/// The four wheel collider objects. Build makes them for every level, and the speed command
	/// sets their rpm.
	/// </summary>
	static readonly string[] wheels = { "fWC1", "fWC2", "rWC1", "rWC2" };

	/// <summary>`free` starts the free edition; anything else the paid one.</summary>
	public static void Main(string[] args)
	{
		// The paid edition runs when there is no argument or any first argument other than "free".
		Start(args.Length > 0 && args[0] == "free");
		string line;
		// Reading stops when the game has called Application.Quit, when standard input ends, or
		// when Command returns false for "quit". Engine.quit is checked before each read, so no
		// line is read after a quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null && Command(line))
		{
		}
	}

	/// <summary>Scene N+1 is level N: 0 Menu, 1 Levels, 2 to 32 Level1 to Level31, 33 Ad.</summary>
	public static void Start(bool freeEdition)
	{
		// Number parsing, Round and the scripts' own number formatting then use '.' whatever the
		// machine's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		free = freeEdition;
		// Thirty-four scenes, indexed 0 to 33.
		string[] names = new string[34];
		names[0] = "Menu";
		names[1] = "Levels";
		for (int level = 1; level <= 31; level++)
			names[level + 1] = "Level" + level;
		names[33] = "Ad";
		// Boot builds scene 0 through Build and runs its first frame.
		Engine.Boot(names, Build);
	}

	/// <summary>
	/// Engine calls this on each load, after it has cleared the previous scene's objects. Command,
	/// Carry, Show and the tests find these objects by name later, so the names must stay as they
	/// are.
	/// </summary>
	static void Build(int scene)
	{
		if (scene == 0)
		{
			Menu menu = Add<Menu>(new GameObject("Menu"));
			menu.startWidth = menu.rateWidth = menu.soundWidth = menu.quitWidth = 200;
			menu.startHeight = menu.rateHeight = menu.soundHeight = menu.quitHeight = 50;
			if (free)
				Add<ValbeDexAds>(new GameObject("Ads"));
		}
		else if (scene == 1)
			Add<Levels>(new GameObject("Levels"));
		else if (scene == 33)
			Add<FullScrAd>(new GameObject("Ad"));
		else
		{
			// Every index from 2 to 32 gets the same level scene.
			Add<GameControl>(new GameObject("GameControl"));
			GameObject car = new GameObject("Car");
			// AddComponent runs Awake at once, so the Rigidbody, AudioSource and Renderer are on
			// the car before the car script's Awake runs.
			car.AddComponent<Rigidbody>();
			car.AddComponent<AudioSource>();
			car.AddComponent<Renderer>().materials = new[] { new Material() };
			if (free)
				Add<CarControlFree>(car);
			else
				Add<CarControl>(car);
			// Engine.Frame calls scripts in the order they were added, so in each frame this one
			// runs after the car script.
			car.AddComponent<CarRollControl>();
			car.AddComponent<CarColor>().carColor = new Color(1, 0, 0, 1);
			// These objects are made after the car script's Awake has run, so that script can
			// reach them only from its Start on, which the first Frame runs.
			foreach (string name in wheels)
				new GameObject(name).AddComponent<WheelCollider>();
			foreach (string name in new[] { "fW1", "fW2", "rW1", "rW2", "Barriar", "E" })
				new GameObject(name);
			new GameObject("ArkaLamba1").AddComponent<Light>();
			new GameObject("ArkaLamba2").AddComponent<Light>();
			new GameObject("CrashSound").AddComponent<AudioSource>();
			// The bay: the tests park with "move 0 0 10".
			new GameObject("Park").transform.position = new Vector3(0, 0, 10);
			// Matches Carry's offset for a car at the origin with no rotation.
			new GameObject("KameraTakip").transform.position = new Vector3(0, 1, 2);
			GameObject camera = new GameObject("Camera");
			camera.transform.position = new Vector3(0, 3.6f, -6.57f);
			Add<CarCameraFollow>(camera);
			Add<SteeringWheelControl>(new GameObject("SteeringWheel"));
		}
	}

	/// <summary>Adds the script with a blank Texture2D or Font in each art field left empty.</summary>
	static T Add<T>(GameObject owner) where T : Component, new()
	{
		// AddComponent has already run Awake, so the placeholder art below is only there from
		// Start on.
		T script = owner.AddComponent<T>();
		// GetFields with no flags lists public fields, static ones included, so a static art field
		// that is still null is filled too.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			// A field set by the script itself, or a static one filled in an earlier scene, keeps
			// its value.
			if (field.GetValue(script) != null)
				continue;
			// The texture takes the field's name. For example, a field named textureOpen draws as
			// the texture "textureOpen" in Show and in Engine.gui.
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D(field.Name));
			else if (field.FieldType == typeof(Font))
				field.SetValue(script, new Font(field.Name));
		}
		return script;
	}

	/// <summary>One line of input, then its frames; false to stop reading.</summary>
	public static bool Command(string line)
	{
		// Repeated spaces give no empty words. A blank line runs no frame.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return true;
		// Each command except wait and quit runs exactly one frame after its input is given.
		int frames = 1;
		// This is null outside a level, so move, rotate and speed throw there and are reported as
		// not a command.
		GameObject car = GameObject.Find("Car");
		try
		{
			switch (word[0])
			{
				// A click is in GUI pixels with y from the top. Touches below are in screen pixels
				// with y from the bottom.
				case "click": Engine.Click(Number(word[1]), Number(word[2])); break;
				case "touch": Engine.Finger(int.Parse(word[1]), TouchPhase.Began, new Vector2(Number(word[2]), Number(word[3]))); break;
				case "drag": Engine.Finger(int.Parse(word[1]), TouchPhase.Moved, new Vector2(Number(word[2]), Number(word[3]))); break;
				// A lift keeps the finger's last position. A finger that is not down throws.
				case "lift": Engine.Finger(int.Parse(word[1]), TouchPhase.Ended, null); break;
				// An unknown key name throws; Escape is the only KeyCode.
				case "key": Engine.Key(Enum.Parse<KeyCode>(word[1])); break;
				// Any other axis name throws through the conditional, so only these two axes are
				// ever set.
				case "axis": Engine.Axis(word[1] == "Horizontal" || word[1] == "Vertical" ? word[1] : throw new FormatException(), Number(word[2])); break;
				// This replaces the default single frame. With 0.02 s frames, "wait 4.1" runs 205
				// frames and "wait 0.1" runs 5. A wait under 0.01 s runs none.
				case "wait": frames = (int)Math.Round(Number(word[1]) / Time.deltaTime); break;
				// LoadLevel only marks the scene as pending, so the new scene is built at the end
				// of the frame that follows.
				case "load": Application.LoadLevel(int.Parse(word[1])); break;
				// This moves the car without changing its velocity, and Carry moves the camera
				// target with it.
				case "move": car.transform.position = Vector(word); Carry(car); break;
				case "rotate": Vector3 turn = Vector(word); car.transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z); Carry(car); break;
				case "speed":
					// Facing the start direction, "speed 10" gives a velocity of (0, 0, 10) and
					// each wheel 600/π, about 191 rpm.
					float speed = Number(word[1]);
					car.GetComponent<Rigidbody>().velocity = car.transform.rotation * Vector3.forward * speed;
					// A 0.5 m wheel turns speed / (2 pi 0.5) times a second.
					foreach (string name in wheels)
						GameObject.Find(name).GetComponent<WheelCollider>().rpm = speed * 60 / (float)Math.PI;
					break;
				// This calls OnCollisionEnter on the car's components with the named object. An
				// unknown name throws. Exceptions from the scripts' handlers are caught below as
				// well.
				case "hit": Engine.Collide("Car", word[1]); break;
				// The frame still runs first, so the printed GUI is that frame's pass.
				case "show": break;
				// Returns before any frame runs.
				case "quit": return false;
				default: throw new FormatException();
			}
		}
		catch (Exception)
		{
			// Any parse error, missing word or exception thrown above lands here. No frame runs
			// for that line.
			Console.WriteLine("not a command here: " + line);
			return true;
		}
		// Stops early once the game quits in the middle of a wait.
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame();
		if (word[0] == "show")
			Show();
		return true;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Adding 0f turns -0 into 0 so "-0" never prints. "0.##" keeps at most two decimals, so 14.999
	/// prints as "15".
	/// </summary>
	static string Round(float number) { return (number + 0f).ToString("0.##"); }
	/// <summary>
	/// Fewer than three numbers throws IndexOutOfRangeException, which Command reports.
	/// </summary>
	static Vector3 Vector(string[] word) { return new Vector3(Number(word[1]), Number(word[2]), Number(word[3])); }

	/// <summary>The camera's target rides at (0,1,2) in the car's frame.</summary>
	static void Carry(GameObject car)
	{
		// After "rotate 0 90 0" with the car at the origin, the target goes to (2, 1, 0).
		GameObject.Find("KameraTakip").transform.position = car.transform.position + car.transform.rotation * new Vector3(0, 1, 2);
	}

	/// <summary>The last frame's GUI pass, then every object of the scene.</summary>
	static void Show()
	{
		// Engine.gui is cleared at each frame's start of OnGUI, so this holds only the frame just
		// run.
		foreach (Engine.Drawn drawn in Engine.gui)
			Console.WriteLine(drawn);
		foreach (GameObject o in Engine.objects)
		{
			// Objects appear in the order they were made.
			string text = o.name + " at " + o.transform.position + " angles " + o.transform.eulerAngles;
			WheelCollider wheel = o.GetComponent<WheelCollider>();
			if (wheel != null)
				text += " motor " + Round(wheel.motorTorque) + " brake " + Round(wheel.brakeTorque) + " steer " + Round(wheel.steerAngle) + " rpm " + Round(wheel.rpm);
			Light light = o.GetComponent<Light>();
			if (light != null)
				text += " light " + Round(light.intensity);
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null)
				text += " volume " + Round(audio.volume) + " pitch " + Round(audio.pitch) + (audio.isPlaying ? " playing" : "");
			Rigidbody body = o.GetComponent<Rigidbody>();
			if (body != null)
				text += " velocity " + body.velocity + " force " + body.force;
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer != null)
				text += " colour " + renderer.materials[0].color;
			Console.WriteLine(text);
		}
	}
}
