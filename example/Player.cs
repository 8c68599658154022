// Does the Unity player's part for the two scripts: it builds the scenes "Start" and "Drift",
// reads the player's input from standard input, one line a frame, and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Player {

	public bool mobile;
	public string scene;
	/// <summary>
	/// Every script that Send and RunDueTimers reach. Load clears it, so objects of an earlier
	/// scene get no further messages from Step.
	/// </summary>
	public List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	public CarControllerV1_4 car;
	/// <summary>
	/// Load resets this and the first Step sets it, so each scene gets Start once, just before the
	/// Update of its first frame.
	/// </summary>
	bool started;

	public Player (bool mobile) {
		this.mobile = mobile;
		// A fixed 1920 by 1080 screen keeps the pixel rectangles below in place; e.g. the gas
		// pedal at x 1720, 200 wide, ends at the right edge.
		Screen.width = 1920;
		Screen.height = 1080;
	}

	public static void Main (string[] args) {
		// Any argument equal to "mobile" turns on the car's touch controls.
		Player player = new Player(Array.IndexOf(args, "mobile") >= 0);
		player.Load("Start");
		string line;
		// One input line is one call to Frame, and the end of standard input ends the program.
		while ((line = Console.ReadLine()) != null)
			player.Frame(line);
	}

	// Drops the old scene's objects and their timers and builds the named one.
	public void Load (string name) {
		scene = name;
		// Step compares this with scene after each frame, so a script that changes the level name
		// starts a new Load.
		Application.loadedLevelName = name;
		scripts.Clear();
		car = null;
		started = false;
		if (name == "Start") {
			Mainmeu menu = new GameObject("Menu").AddComponent<Mainmeu>();
			menu.skin = new GUISkin();
			menu.Logo = new Texture2D { name = "Logo" };
			scripts.Add(menu);
		} else if (name == "Drift") {
			BuildDrift();
		}
	}

	void BuildDrift () {
		GameObject body = new GameObject("Car");
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>().clip = new AudioClip { name = "Engine" };
		car = body.AddComponent<CarControllerV1_4>();
		car.mobileController = mobile;
		car.demoGUI = true;
		car.GearRatio = new float[] { 2, 1.5f, 1.1f, 0.8f };
		// Wheels sit 0.8 to either side and 1.3 ahead or behind at height 0.5; skidmarks land at
		// these x and z on the ground.
		car.Wheel_FL = Wheel("Wheel_FL", -0.8f, 1.3f);
		car.Wheel_FR = Wheel("Wheel_FR", 0.8f, 1.3f);
		car.Wheel_RL = Wheel("Wheel_RL", -0.8f, -1.3f);
		car.Wheel_RR = Wheel("Wheel_RR", 0.8f, -1.3f);
		car.FrontLeftWheelT = new GameObject("FrontLeftWheel").transform;
		car.FrontRightWheelT = new GameObject("FrontRightWheel").transform;
		car.RearLeftWheelT = new GameObject("RearLeftWheel").transform;
		car.RearRightWheelT = new GameObject("RearRightWheel").transform;
		car.COM = new GameObject("COM").transform;
		car.COM.localPosition = new Vector3(0, -0.3f, 0.2f);
		car.exhaustLocation = new GameObject("Exhaust").transform;
		car.exhaustLocation.position = new Vector3(0.4f, 0.3f, -2);
		car.skidAudio = new GameObject("Skid").AddComponent<AudioSource>();
		car.crashClips = new AudioClip[] { new AudioClip { name = "Crash1" }, new AudioClip { name = "Crash2" } };
		car.SlipPrefab = new GameObject("Skidmark");
		car.normalExhaustGas = new GameObject("ExhaustGas");
		car.heavyExhaustGas = new GameObject("HeavyExhaustGas");
		// Pedals go at the bottom right and arrows at the bottom left, each 200 pixels square;
		// e.g. a touch at (1800, 100) lies in the gas pedal's span, 1720 to 1920.
		car.gasPedal = Control("GasPedal", 1720);
		car.brakePedal = Control("BrakePedal", 1520);
		car.leftArrow = Control("LeftArrow", 0);
		car.rightArrow = Control("RightArrow", 200);
		car.drift = new Texture2D { name = "Drift" };
		car.drift2 = new Texture2D { name = "Drift2" };
		scripts.Add(car);
	}

	WheelCollider Wheel (string name, float x, float z) {
		WheelCollider wheel = new GameObject(name).AddComponent<WheelCollider>();
		wheel.transform.position = new Vector3(x, 0.5f, z);
		// A wheel at height 0.5 reaches y = 0 within radius plus suspension, 0.55, so its ground
		// test hits.
		wheel.radius = 0.35f;
		wheel.suspensionDistance = 0.2f;
		return wheel;
	}

	GUITexture Control (string name, float x) {
		GUITexture control = new GameObject(name).AddComponent<GUITexture>();
		control.pixelInset = new Rect(x, 0, 200, 200);
		return control;
	}

	// Runs one line of input: one frame, or as many as frames=N says.
	public void Frame (string line) {
		int frames = 1;
		// Input is rebuilt from each line, so a key, click or touch lasts only for the frames of
		// the line that names it. Rpm, speed, slip and crash fall back to zero and none when not
		// given.
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.keysUp.Clear();
		Input.click = null;
		List<Touch> touches = new List<Touch>();
		float rpm = 0, speed = 0, slip = 0;
		Collision collision = null;
		// Each word is a name or name=values with commas between values; e.g.
		// touch=100,100,Stationary is a touch at (100, 100) in the Stationary phase.
		foreach (string word in line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = word.Split('=');
			string[] values = pair.Length > 1 ? pair[1].Split(',') : new string[0];
			switch (pair[0]) {
			case "Vertical": case "Horizontal": Input.axes[pair[0]] = Number(values[0]); break;
			case "Jump": Input.buttons.Add("Jump"); break;
			case "Escape": Input.keysUp.Add(KeyCode.Escape); break;
			case "click": Input.click = new Vector2(Number(values[0]), Number(values[1])); break;
			case "touch":
				touches.Add(new Touch { position = new Vector2(Number(values[0]), Number(values[1])), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), values[2]) });
				break;
			case "rpm": rpm = Number(values[0]); break;
			case "speed": speed = Number(values[0]); break;
			case "slip": slip = Number(values[0]); break;
			case "crash":
				// The first value names the object and sets its tag, and the second is the
				// relative speed along z; e.g. crash=Obstacle,10.
				collision = new Collision { gameObject = new GameObject(values[0]), relativeVelocity = new Vector3(0, 0, Number(values[1])) };
				collision.gameObject.tag = values[0];
				break;
			// The same input, crash included, repeats for every frame, so frames=3 with a crash
			// sends OnCollisionEnter three times.
			case "frames": frames = int.Parse(values[0]); break;
			// An unknown word is reported, and the other words of the line still apply.
			default: Console.WriteLine("Unknown input: " + word); break;
			}
		}
		Input.touches = touches.ToArray();
		for (int i = 0; i < frames; i++)
			Step(rpm, speed, slip, collision);
	}

	void Step (float rpm, float speed, float slip, Collision collision) {
		if (car) {
			foreach (WheelCollider wheel in Wheels()) {
				wheel.rpm = rpm;
				wheel.sidewaysSlip = slip;
			}
			// Speed is read in km/h; dividing by 3.6 gives metres per second along the car's
			// forward axis, e.g. speed=36 gives 10.
			car.GetComponent<Rigidbody>().velocity = car.transform.rotation * new Vector3(0, 0, speed / 3.6f);
		}
		// The clock moves before any script runs, so timers that come due by the new time fire in
		// this frame.
		Time.time += Time.deltaTime;
		if (!started) {
			started = true;
			Send("Start");
		}
		// Update, FixedUpdate, the collision and timers all come before OnGUI, so a frame's OnGUI
		// sees what they set.
		Send("Update");
		Send("FixedUpdate");
		if (collision != null)
			Send("OnCollisionEnter", collision);
		foreach (MonoBehaviour script in scripts)
			script.RunDueTimers();
		Send("OnGUI");
		if (car)
			Console.WriteLine(Status());
		// A level change asked for in this frame applies at its end, and the rest of a frames=N
		// line then runs in the new scene.
		if (Application.loadedLevelName != scene)
			Load(Application.loadedLevelName);
	}

	void Send (string methodName, object value = null) {
		foreach (MonoBehaviour script in scripts)
			script.SendMessage(methodName, value);
	}

	WheelCollider[] Wheels () {
		return new WheelCollider[] { car.Wheel_FL, car.Wheel_FR, car.Wheel_RL, car.Wheel_RR };
	}

	/// <summary>
	/// One line per frame, written only while a car exists, with the gear, each wheel's torques and
	/// steering, friction, sound levels and the front left mesh.
	/// </summary>
	string Status () {
		string status = "Car: gear " + car.CurrentGear;
		foreach (WheelCollider wheel in Wheels())
			status += " | " + wheel.name + " torque " + Text(wheel.motorTorque) + " brake " + Text(wheel.brakeTorque) + " steer " + Text(wheel.steerAngle);
		Rigidbody body = car.GetComponent<Rigidbody>();
		return status + " | stiffness front " + Text(car.Wheel_FL.sidewaysFriction.stiffness) + " rear " + Text(car.Wheel_RL.sidewaysFriction.stiffness)
			+ " | engine pitch " + Text(car.GetComponent<AudioSource>().pitch) + " | skid volume " + Text(car.skidAudio.volume)
			+ " | drag " + Text(body.drag) + " | center of mass " + body.centerOfMass
			+ " | front left mesh " + car.FrontLeftWheelT.position + " " + car.FrontLeftWheelT.rotation;
	}

	static float Number (string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Text (float value) {
		// Up to three decimals in the invariant culture; e.g. 0.4800 prints as 0.48.
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
