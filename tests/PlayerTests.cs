/*
 * Drives Player line by line the way standard input would, then checks the printed output and the
 * car's and menu's fields. Run points the console at a fresh StringWriter for each batch of lines
 * and returns only what that batch printed. Drive builds the Drift scene and runs one empty frame,
 * so the car's Start has run before a test reads anything.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's input, screen, clock and GUI are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests {

	Player player;
	CarControllerV1_4 car;

	string Run (params string[] lines) {
		StringWriter output = new StringWriter();
		// The writer is replaced on each call and never restored, so every test goes through Run
		// to see output.
		Console.SetOut(output);
		foreach (string line in lines)
			player.Frame(line);
		return output.ToString();
	}

	void Drive (bool mobile) {
		player = new Player(mobile);
		player.Load("Drift");
		car = player.car;
		Run("");
	}

	[Fact]
	public void MenuDrawsLogoAndStartLoadsDrift () {
		player = new Player(false);
		player.Load("Start");
		Mainmeu menu = (Mainmeu)player.scripts[0];
		// The point (10, 10) lies outside the START button, 720 to 1200 by 864 to 960, so no level
		// loads.
		string output = Run("click=10,10");
		Assert.Contains("DrawTexture (192, 135, 1536, 360) Logo", output);
		Assert.Equal(54, menu.skin.button.fontSize);
		Assert.Contains("Label (0, 1030, 1920, 50) \"Airplane Flight Battle 3D\"", output);
		Assert.DoesNotContain("LoadLevel", output);
		Assert.Equal("Start", player.scene);

		// Without a skin of its own the menu still draws START in the same rectangle.
		menu.skin = null;
		Assert.Contains("Button (720, 864, 480, 96) \"START\"", Run(""));

		// The point (960, 900) lies inside START, and the Drift scene replaces the menu at the end
		// of that frame.
		Assert.Contains("LoadLevel Drift", Run("click=960,900"));
		Assert.Equal("Drift", player.scene);
		Run("Vertical=1");
		Assert.Equal(300, player.car.Wheel_FL.motorTorque);
	}

	[Fact]
	public void CarStartSetsCenterOfMassCrashAudioAndIdleControls () {
		player = new Player(false);
		player.Load("Drift");
		car = player.car;
		// Scaled by 2, the centre of mass is expected at twice COM's local y and z.
		car.transform.localScale = new Vector3(2, 2, 2);
		Run("");
		Vector3 centerOfMass = car.GetComponent<Rigidbody>().centerOfMass;
		Assert.Equal(car.COM.localPosition.y * 2, centerOfMass.y);
		Assert.Equal(car.COM.localPosition.z * 2, centerOfMass.z);
		// The private field crashAudio is read by reflection.
		GameObject crashAudio = (GameObject)typeof(CarControllerV1_4).GetField("crashAudio", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(car);
		Assert.Equal("CrashAudio", crashAudio.name);
		Assert.Same(car.transform, crashAudio.transform.parent);
		Assert.NotNull(crashAudio.GetComponent<AudioSource>());
		foreach (GUITexture control in new GUITexture[] { car.gasPedal, car.brakePedal, car.leftArrow, car.rightArrow })
			Assert.Equal(0.2f, control.color.a);
	}

	[Fact]
	public void KeyboardDrivesSteersReversesAndLimits () {
		Drive(false);
		Run("Vertical=1");
		Assert.Equal(300, car.Wheel_FL.motorTorque);
		Assert.Equal(300, car.Wheel_FR.motorTorque);
		// By default only the front wheels get torque.
		Assert.Equal(0, car.Wheel_RL.motorTorque);

		car.rwd = true;
		Run("Vertical=1 Horizontal=-1");
		Assert.Equal(300, car.Wheel_RR.motorTorque);
		Assert.Equal(-15, car.Wheel_FL.steerAngle);
		Assert.Equal(-15, car.Wheel_FR.steerAngle);

		// The car stays rear driven from the previous line.
		Run("Vertical=-1 rpm=-10 frames=2");
		Assert.Equal(-150, car.Wheel_FL.motorTorque);
		Assert.Equal(-150, car.Wheel_RL.motorTorque);

		Run("Vertical=1 speed=160");
		Assert.Equal(0, car.Wheel_FL.motorTorque);
		Assert.Equal(0, car.Wheel_RR.motorTorque);
		// With no steering input, the steering limit at 160 km/h is expected just below 15
		// degrees.
		Assert.InRange(car.SteerAngle, 14.8f, 14.95f);
	}

	[Fact]
	public void TouchPedalAndArrowDriveAndSteer () {
		Drive(true);
		// The point (1800, 100) lies in the gas pedal's rectangle.
		Run("touch=1800,100,Stationary");
		Assert.Equal(300, car.Wheel_FL.motorTorque);
		Assert.Equal(0.5f, car.gasPedal.color.a);

		Run("touch=100,100,Stationary");
		// Each frame the left arrow is held adds 3 degrees of steering to the left.
		Assert.Equal(-3, car.Wheel_FL.steerAngle, 4);
		Run("touch=100,100,Stationary");
		Assert.Equal(-6, car.Wheel_FR.steerAngle, 4);
		Assert.Equal(0.5f, car.leftArrow.color.a);

		Run("touch=100,100,Ended");
		Assert.Equal(0, car.Wheel_FL.steerAngle);
		Assert.Equal(0.2f, car.leftArrow.color.a);
	}

	[Fact]
	public void GearboxShiftsUpAndDown () {
		Drive(false);
		Run("rpm=200");
		Assert.Equal(3, car.CurrentGear);
		Run("rpm=10");
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void WheelMeshesFollowTheirColliders () {
		Drive(false);
		Run("rpm=100 frames=2");
		// A mesh at 0.35 sits one radius above the ground contact at y = 0.
		Assert.Equal(0.35f, car.FrontLeftWheelT.position.y, 4);
		Quaternion turned = Quaternion.Euler(12, 0, 0);
		Assert.Equal(turned.x, car.FrontLeftWheelT.rotation.x, 4);
		Assert.Equal(turned.w, car.FrontLeftWheelT.rotation.w, 4);

		car.Wheel_FL.transform.position = new Vector3(-0.8f, 2, 1.3f);
		Run("");
		// At height 2 the wheel is out of its 0.55 reach, and 1.8 is 2 less the 0.2 suspension
		// distance.
		Assert.Equal(1.8f, car.FrontLeftWheelT.position.y, 4);
	}

	[Fact]
	public void HandbrakeAndAutomaticBrake () {
		Drive(false);
		Run("Jump");
		Assert.Equal(100, car.Wheel_RL.brakeTorque);
		Assert.Equal(50, car.Wheel_FR.brakeTorque);
		Assert.Equal(0.1f, car.Wheel_RR.sidewaysFriction.stiffness);
		Assert.Equal(0.2f, car.Wheel_FL.sidewaysFriction.stiffness);

		// The handbrake lasts only while Jump is given.
		Run("");
		Assert.Equal(0, car.Wheel_RL.brakeTorque);
		Assert.Equal(1, car.Wheel_RR.sidewaysFriction.stiffness);
		Assert.Equal(1, car.Wheel_FL.sidewaysFriction.stiffness);

		// Reverse input at a positive rpm brakes all four wheels instead of driving them.
		Run("Vertical=-0.5 rpm=10");
		foreach (WheelCollider wheel in new WheelCollider[] { car.Wheel_FL, car.Wheel_FR, car.Wheel_RL, car.Wheel_RR })
			Assert.Equal(50, wheel.brakeTorque);
	}

	[Fact]
	public void SkidSoundFollowsSlip () {
		Drive(false);
		Run("slip=10");
		Assert.Equal(0.5f, car.skidAudio.volume);
		Run("");
		// Without slip the volume falls from 0.5 to 0.48 in one frame.
		Assert.Equal(0.48f, car.skidAudio.volume, 4);
	}

	[Fact]
	public void SkidmarksAndExhaustSmoke () {
		Drive(false);
		string output = Run("slip=10 speed=5 Vertical=1 frames=3");
		// Each skidmark lies straight below its wheel, on the ground at y = 0.
		foreach (string contact in new string[] { "(-0.8, 0, 1.3)", "(0.8, 0, 1.3)", "(-0.8, 0, -1.3)", "(0.8, 0, -1.3)" })
			Assert.Contains("Instantiate Skidmark(Clone) at " + contact, output);
		Assert.Contains("Instantiate ExhaustGas(Clone) at (0.4, 0.3, -2)", output);
		Assert.Contains("Instantiate HeavyExhaustGas(Clone) at (0.4, 0.3, -2)", output);

		output = Run("slip=4 speed=20 Vertical=1 frames=3");
		Assert.DoesNotContain("Skidmark", output);
		Assert.DoesNotContain("HeavyExhaustGas", output);
		Assert.Contains("ExhaustGas", output);

		Assert.DoesNotContain("ExhaustGas", Run("speed=60 frames=3"));
	}

	[Fact]
	public void CrashSoundOnlyForFastObstacleHits () {
		Drive(false);
		Assert.Contains("Play Crash", Run("crash=Obstacle,10"));
		// The tag Wall does not play a crash sound, and neither does an Obstacle hit at a relative
		// speed of 3.
		Assert.DoesNotContain("Play", Run("crash=Wall,10"));
		Assert.DoesNotContain("Play", Run("crash=Obstacle,3"));
	}

	[Fact]
	public void DriftModeButtons () {
		Drive(false);
		string output = Run("click=100,100");
		Assert.Contains("Label (57, 19, 380, 38) \"Drift Mode ON\" RGBA(1, 0, 0, 1) size 27", output);
		Assert.Equal(1250, car.EngineTorque);
		Assert.Equal(1, car.Wheel_FL.sidewaysFriction.stiffness);
		Run("");
		// The click acts in OnGUI, so the engine torque changes at once while the stiffness
		// changes only on the next frame.
		Assert.Equal(0.1f, car.Wheel_FL.sidewaysFriction.stiffness);
		Assert.Equal(0.1f, car.Wheel_RL.sidewaysFriction.stiffness);

		Assert.Contains("\"Drift Mode OFF\"", Run("click=100,300"));
		Assert.Equal(1000, car.EngineTorque);
		Run("");
		Assert.Equal(1, car.Wheel_FL.sidewaysFriction.stiffness);
		Assert.Equal(1, car.Wheel_RL.sidewaysFriction.stiffness);
	}

	[Fact]
	public void EscapeReturnsToMenu () {
		Drive(false);
		Assert.Contains("LoadLevel Start", Run("Escape"));
		Assert.Equal("Start", player.scene);
		// The menu is rebuilt and draws START again on the next frame.
		Assert.Contains("\"START\"", Run(""));
	}
}
