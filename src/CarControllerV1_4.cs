/*
 * Drives a four-wheeled vehicle through WheelCollider physics, with optional on-screen touch
 * controls and a demo drift toggle. Update reads touches to set motorInput and the front steer
 * angles, and loads the "Start" scene on Escape. FixedUpdate runs Engine, WheelAlign, ShiftGears,
 * SkidAudio and Braking in that order on every physics step, and they share motorInput, Speed,
 * EngineRPM, CurrentGear, reversing and the stiffness fields. OnGUI's drift buttons change the
 * stiffness values that Braking applies and the torque that Engine uses. A repeating timer started
 * in Start spawns skid marks and exhaust prefabs from the same wheel contact data.
 */
using UnityEngine;

public class CarControllerV1_4 : MonoBehaviour {
	
	//Android UI Controller
	public bool mobileController = false;
	public bool demoGUI = false;

	public GUITexture gasPedal;
	public GUITexture brakePedal;
	public GUITexture leftArrow;
	public GUITexture rightArrow;

	public Texture2D  drift  = null;
	public Texture2D  drift2 = null;

	/// <summary>
	/// Set by the demo GUI buttons and used only to pick which drift label OnGUI draws.
	/// </summary>
	bool isdrift;
	int hajtasdb;
	
	//WheelCollider objects representing wheel physics
	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public WheelCollider Wheel_RL;
	public WheelCollider Wheel_RR;
	
	//Transforms representing wheel visual meshes
	public Transform FrontLeftWheelT;
	public Transform FrontRightWheelT;
	public Transform RearLeftWheelT;
	public Transform RearRightWheelT;

	string hajtas = "RWD";
	/// <summary>
	/// Engine applies drive torque to the front pair when fwd is set and to the rear pair when rwd
	/// is set, so both set drives all four wheels.
	/// </summary>
	public bool fwd = true;
	public bool rwd;
	/// <summary>
	/// Screen.width/100 is an integer division before the float assignment, so a width of 1366
	/// gives 13, not 13.66; OnGUI sizes and positions its buttons in multiples of it.
	/// </summary>
	float szazalek;
	
	//Transform representing center of mass
	public Transform COM;
	
	//Steering and Accelerating values
	public float EngineTorque = 600.0f;
	/// <summary>
	/// Indexed by CurrentGear and used as a divisor for torque and RPM, so it needs at least one
	/// entry and no zero ratios.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear = 0;
	public float MaxEngineRPM = 3000.0f;	
	public float MinEngineRPM = 1000.0f;
	public float SteerAngle = 15;
	public float HighSpeedSteerAngle = 10;
	public float HighSpeedSteerAngleAtSpeed = 80f;
	public float Brake = 100f;
	public float handbrakeStiffness = 0.1f;
	public float maxSpeed = 150f;
	float Speed;
	float defSteerAngle;
	float defStiffnessRear;
	float defStiffnessFront;
	/// <summary>
	/// The sideways stiffness Braking restores whenever the handbrake is released; the drift button
	/// lowers both to 0.1, and the def values bring them back.
	/// </summary>
	float StiffnessRear;
	float StiffnessFront;
	/// <summary>
	/// True only while reverse input is held and the front wheels already turn backwards; Engine
	/// then drives at half torque instead of braking.
	/// </summary>
	bool reversing = false;
	
	//Audio
	public AudioSource skidAudio;
	private GameObject crashAudio;
	public AudioClip[] crashClips;
	/// <summary>
	/// Minimum relative collision speed for a crash sound to play.
	/// </summary>
	public int crashSoundLimit = 5;

	
	//Local Variables
	float EngineRPM;
	float motorInput;
	/// <summary>
	/// Accumulated spin angles in degrees for the visual meshes; rpm * 6 converts revolutions per
	/// minute to degrees per second.
	/// </summary>
	float RotationValueFL;
	float RotationValueFR;
	float RotationValueRL;
	float RotationValueRR;
	
	//Skidmarks
	public GameObject SlipPrefab;


	//Exhaust Gases
	public Transform exhaustLocation;
	public GameObject normalExhaustGas;
	public GameObject heavyExhaustGas;

	void Start () {
		szazalek = Screen.width/100;

		//Adjusting center of mass according to center of mass gameobject
		GetComponent<Rigidbody>().centerOfMass = new Vector3 (COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
		
		//Friction values
		StiffnessRear = Wheel_RL.sidewaysFriction.stiffness;
		StiffnessFront = Wheel_FL.sidewaysFriction.stiffness;
		defStiffnessRear = Wheel_RL.sidewaysFriction.stiffness;
		defStiffnessFront = Wheel_FL.sidewaysFriction.stiffness;
		defSteerAngle = SteerAngle;
		
		//Skidmark instantiate rate
		InvokeRepeating("SmokeInstantiateRate",0.05f,0.05f);

		//Sounds initialize
		SoundsInitialize();

		// Dims all four touch controls to alpha 0.2; a held touch raises a control to 0.5 until it
		// is released.
		Color alpha = gasPedal.color;
		alpha.a = 0.2f;
		gasPedal.color = alpha;
		alpha = brakePedal.color;
		alpha.a = 0.2f;
		brakePedal.color = alpha;
		alpha = rightArrow.color;
		alpha.a = 0.2f;
		rightArrow.color = alpha;
		alpha = leftArrow.color;
		alpha.a = 0.2f;
		leftArrow.color = alpha;
	}

	void SoundsInitialize(){
		//Audio initialize
		crashAudio = new GameObject("CrashAudio");
		crashAudio.transform.position = transform.position;
		crashAudio.transform.rotation = transform.rotation;
		crashAudio.transform.parent = transform;
		crashAudio.AddComponent<AudioSource>();
	}
		

	void Update () {

		szazalek = Screen.width / 100;


		//Android Screen UI Controlling Panel
		foreach (Touch touch in Input.touches){

			//Front Arrow Touch
			if (touch.phase == TouchPhase.Stationary && gasPedal.HitTest(touch.position)){
				motorInput = 1.0f;
				Color alpha = gasPedal.color;
				alpha.a = 0.5f;
				gasPedal.color = alpha;
			}else if(touch.phase == TouchPhase.Ended && gasPedal.HitTest(touch.position)){
				motorInput = 0.0f;
				Color alpha = gasPedal.color;
				alpha.a = 0.2f;
				gasPedal.color = alpha;
			}

			//Back Arrow Touch
			if (touch.phase == TouchPhase.Stationary && brakePedal.HitTest(touch.position)){
				motorInput = -1.0f;
				Color alpha = brakePedal.color;
				alpha.a = 0.5f;
				brakePedal.color = alpha;
			}else if(touch.phase == TouchPhase.Ended && brakePedal.HitTest(touch.position)){
				motorInput = 0.0f;
				Color alpha = brakePedal.color;
				alpha.a = 0.2f;
				brakePedal.color = alpha;
			}

			//Left Arrow Touch
			if (touch.phase == TouchPhase.Stationary && leftArrow.HitTest(touch.position)){
				Color alpha = leftArrow.color;
				alpha.a = 0.5f;
				leftArrow.color = alpha;
				// Steering ramps at SteerAngle * 10 degrees per second, e.g. 150 deg/s for 15; the
				// limit is checked before the step, so the last step can pass slightly beyond it.
				if (Wheel_FL.steerAngle > -SteerAngle && Wheel_FR.steerAngle > -SteerAngle) {
					Wheel_FL.steerAngle -= SteerAngle * Time.deltaTime * 10;
					Wheel_FR.steerAngle -= SteerAngle * Time.deltaTime * 10;
				}
			}else if(touch.phase == TouchPhase.Ended && leftArrow.HitTest(touch.position)){
				Color alpha = leftArrow.color;
				alpha.a = 0.2f;
				leftArrow.color = alpha;
				Wheel_FL.steerAngle = 0;
				Wheel_FR.steerAngle = 0;
			}

			//Right Arrow Touch
			if (touch.phase == TouchPhase.Stationary && rightArrow.HitTest(touch.position)){
				Color alpha = rightArrow.color;
				alpha.a = 0.5f;
				rightArrow.color = alpha;
				if (Wheel_FL.steerAngle < SteerAngle && Wheel_FR.steerAngle < SteerAngle) {
					Wheel_FL.steerAngle += SteerAngle * Time.deltaTime * 10;
					Wheel_FR.steerAngle += SteerAngle * Time.deltaTime * 10;
				}
			}else if(touch.phase == TouchPhase.Ended && rightArrow.HitTest(touch.position)){
				Color alpha = rightArrow.color;
				alpha.a = 0.2f;
				rightArrow.color = alpha;
				Wheel_FL.steerAngle = 0;
				Wheel_FR.steerAngle = 0;
			}
		
		}//Touch-loop

		// On Android the back key arrives as Escape.
		if (Input.GetKeyUp(KeyCode.Escape)) {

			Application.LoadLevel("Start");

		}

	}//Update
	
	void FixedUpdate () {
		
		// Engine runs first so that Speed, EngineRPM and motorInput are current for the gear,
		// audio and braking steps that follow.
		Engine();

		WheelAlign();

		ShiftGears();

		SkidAudio();

		Braking();
		
		if(mobileController)
			AndroidControlling();

	}//Fixed Update +


	void Engine(){

		//Speed calculation
		Speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;

		//Adjusting drag according to speed
		GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/200f;

		//Calculating average wheel RPM
		EngineRPM = (Mathf.Abs (Wheel_FL.rpm *10) + Mathf.Abs (Wheel_FR.rpm *10))/ GearRatio [CurrentGear]  + MinEngineRPM ;

		if (motorInput < 0 && Wheel_FL.rpm < 0) {
			reversing = true;
		} else {
			reversing = false;
		}

		//Controling
		if(!mobileController){
			// Without the mobile controller, keyboard axes overwrite motorInput and steering on
			// every physics step.
			motorInput = Input.GetAxis("Vertical"); 
			Wheel_FL.steerAngle = SteerAngle * Input.GetAxis("Horizontal");
			Wheel_FR.steerAngle = SteerAngle * Input.GetAxis("Horizontal");
		}


		// Lerp by the fixed time step eases SteerAngle a small fraction each step (2% at 0.02 s)
		// toward the high-speed or default angle; SteerAngle also caps the touch steering in
		// Update.
		if (Speed>HighSpeedSteerAngleAtSpeed) {
			SteerAngle = Mathf.Lerp(SteerAngle,HighSpeedSteerAngle, Time.deltaTime);
		}else {
			SteerAngle = Mathf.Lerp(SteerAngle,defSteerAngle, Time.deltaTime);
		}
		
		//Adding pitch
		GetComponent<AudioSource>().pitch = Mathf.Clamp (EngineRPM/MaxEngineRPM + 1,1,2);

		if(rwd){

			// Above maxSpeed the torque is cut; otherwise forward torque uses only the positive
			// part of motorInput, because negative input brakes in Braking.
			if (Speed > maxSpeed) {
				Wheel_RL.motorTorque = 0;
				Wheel_RR.motorTorque = 0;
			}else if(!reversing) {
				Wheel_RL.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * Mathf.Clamp (motorInput, 0, 1);
				Wheel_RR.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * Mathf.Clamp (motorInput, 0, 1);
			}
			
			if (reversing) {
				// Reverse torque is half strength and negative because motorInput is negative,
				// e.g. 600 / 3 * -1 / 2 = -100.
				Wheel_RL.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * motorInput/2f;
				Wheel_RR.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * motorInput/2f;
			}
		}

		if(fwd){
				
			if (Speed > maxSpeed) {
				Wheel_FL.motorTorque = 0;
				Wheel_FR.motorTorque = 0;
			}else if(!reversing) {
				Wheel_FL.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * Mathf.Clamp (motorInput, 0, 1);
				Wheel_FR.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * Mathf.Clamp (motorInput, 0, 1);
			}
			
			if (reversing) {
				Wheel_FL.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * motorInput/2f;
				Wheel_FR.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * motorInput/2f;
			}
		}
		
	}


	void AndroidControlling(){

	}


	/// <summary>
	/// Upshift scans gears in ascending order and keeps the last one whose front-left rpm * 30 /
	/// ratio exceeds MaxEngineRPM; downshift scans in descending order and keeps the lowest index
	/// under 2 * MinEngineRPM. If no gear matches, CurrentGear stays the same.
	/// </summary>
	void ShiftGears() {
		int AppropriateGear;

		if ( EngineRPM >= MaxEngineRPM ) {
			AppropriateGear = CurrentGear;
			
			for ( int i = 0; i < GearRatio.Length; i ++ ) {
				if ( Wheel_FL.rpm *30/ GearRatio[i] > MaxEngineRPM ) {
					AppropriateGear = i;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if ( EngineRPM <= MinEngineRPM*2 ) {
			AppropriateGear = CurrentGear;
			
			for ( int j = GearRatio.Length-1; j >= 0; j -- ) {
				if ( Wheel_FL.rpm *30/ GearRatio[j] < MinEngineRPM*2 ) {
					AppropriateGear = j;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}


	void WheelAlign(){

		//FrontLeftWheel Align
		RaycastHit hit;
		// Casts down from the wheel centre over suspension travel plus radius; on a hit the mesh
		// sits one radius above the contact, otherwise it hangs at full suspension extension.
		Vector3 wheelPosFL = Wheel_FL.transform.TransformPoint( Wheel_FL.center );
		if ( Physics.Raycast( wheelPosFL, -Wheel_FL.transform.up, out hit, Wheel_FL.suspensionDistance + Wheel_FL.radius ) ){
			FrontLeftWheelT.transform.position = hit.point + (Wheel_FL.transform.up * Wheel_FL.radius);
		}else{
			FrontLeftWheelT.transform.position = wheelPosFL - (Wheel_FL.transform.up * Wheel_FL.suspensionDistance );
		}
		// X carries the accumulated spin and Y the steer angle.
		FrontLeftWheelT.transform.rotation = Wheel_FL.transform.rotation * Quaternion.Euler( RotationValueFL,  Wheel_FL.steerAngle, 0 );
		RotationValueFL += Wheel_FL.rpm *6 * Time.deltaTime;

		WheelHit CorrespondingCollliderHitFL;
		Wheel_FL.GetGroundHit( out CorrespondingCollliderHitFL );

		//FrontRightWheel Align
		RaycastHit hit1;
		Vector3 wheelPosFR = Wheel_FR.transform.TransformPoint( Wheel_FR.center );
		if ( Physics.Raycast( wheelPosFR, -Wheel_FR.transform.up, out hit1, Wheel_FR.suspensionDistance + Wheel_FR.radius ) ){
			FrontRightWheelT.transform.position = hit1.point + (Wheel_FR.transform.up * Wheel_FR.radius);
		}else{
			FrontRightWheelT.transform.position = wheelPosFR - (Wheel_FR.transform.up * Wheel_FR.suspensionDistance );
		}
		FrontRightWheelT.transform.rotation = Wheel_FR.transform.rotation * Quaternion.Euler( RotationValueFR,  Wheel_FR.steerAngle, 0 );
		RotationValueFR += Wheel_FR.rpm *6 * Time.deltaTime;
		
		WheelHit CorrespondingCollliderHitFR;
		Wheel_FR.GetGroundHit( out CorrespondingCollliderHitFR );


		//RearLeftWheel Align
		RaycastHit hit2;
		Vector3 wheelPosRL = Wheel_RL.transform.TransformPoint( Wheel_RL.center );
		if ( Physics.Raycast( wheelPosRL, -Wheel_RL.transform.up, out hit2, Wheel_RL.suspensionDistance + Wheel_RL.radius ) ){
			RearLeftWheelT.transform.position = hit2.point + (Wheel_RL.transform.up * Wheel_RL.radius);
		}else{
			RearLeftWheelT.transform.position = wheelPosRL - (Wheel_RL.transform.up * Wheel_RL.suspensionDistance );
		}
		RearLeftWheelT.transform.rotation = Wheel_RL.transform.rotation * Quaternion.Euler( RotationValueRL,  0, 0 );
		RotationValueRL += Wheel_RL.rpm *6 * Time.deltaTime;

		WheelHit CorrespondingCollliderHitRL;
		Wheel_RL.GetGroundHit( out CorrespondingCollliderHitRL );

		//RearRightWheel Align
		RaycastHit hit3;
		Vector3 wheelPosRR = Wheel_RR.transform.TransformPoint( Wheel_RR.center );
		if ( Physics.Raycast( wheelPosRR, -Wheel_RR.transform.up, out hit3, Wheel_RR.suspensionDistance + Wheel_RR.radius ) ){
			RearRightWheelT.transform.position = hit3.point + (Wheel_RR.transform.up * Wheel_RR.radius);
		}else{
			RearRightWheelT.transform.position = wheelPosRR - (Wheel_RR.transform.up * Wheel_RR.suspensionDistance );
		}
		RearRightWheelT.transform.rotation = Wheel_RR.transform.rotation * Quaternion.Euler( RotationValueRR,  Wheel_RR.steerAngle, 0 );
		RotationValueRR += Wheel_RR.rpm *6 * Time.deltaTime;

		WheelHit CorrespondingCollliderHitRR;
		Wheel_RR.GetGroundHit( out CorrespondingCollliderHitRR );

	}//Align Wheels +


	void Braking(){

		// These are struct copies, so a change only takes effect when it is assigned back below,
		// where the two front curves are assigned crosswise.
		WheelFrictionCurve RLwheelFriction = Wheel_RL.sidewaysFriction;
		WheelFrictionCurve RRwheelFriction = Wheel_RR.sidewaysFriction;
		WheelFrictionCurve FLwheelFriction = Wheel_FL.sidewaysFriction;
		WheelFrictionCurve FRwheelFriction = Wheel_FR.sidewaysFriction;

		// The handbrake fully brakes the rear, half brakes the front and softens sideways grip
		// with the front twice as stiff as the rear: Brake 100 gives 100/50, and stiffness 0.1
		// gives 0.1/0.2.
		if (Input.GetButton ("Jump")) {
			Wheel_RL.brakeTorque = Brake;
			Wheel_RR.brakeTorque = Brake;
			Wheel_FL.brakeTorque = Brake/2;
			Wheel_FR.brakeTorque = Brake/2;
			RLwheelFriction.stiffness = handbrakeStiffness;
			RRwheelFriction.stiffness = handbrakeStiffness;
			FLwheelFriction.stiffness = handbrakeStiffness*2;
			FRwheelFriction.stiffness = handbrakeStiffness*2;
			
			Wheel_FL.sidewaysFriction = FRwheelFriction;
			Wheel_FR.sidewaysFriction= FLwheelFriction;
			Wheel_RL.sidewaysFriction = RLwheelFriction;
			Wheel_RR.sidewaysFriction = RRwheelFriction;
				
		} else {
			// Releasing the handbrake restores the Stiffness fields, which may hold the drift
			// values set from OnGUI.
			Wheel_RL.brakeTorque = 0;
			Wheel_RR.brakeTorque = 0;
			Wheel_FL.brakeTorque = 0;
			Wheel_FR.brakeTorque = 0;

			RLwheelFriction.stiffness = StiffnessRear;
			RRwheelFriction.stiffness = StiffnessRear;
			FLwheelFriction.stiffness = StiffnessFront;
			FRwheelFriction.stiffness = StiffnessFront;
			
			Wheel_FL.sidewaysFriction = FRwheelFriction;
			Wheel_FR.sidewaysFriction= FLwheelFriction;
			Wheel_RL.sidewaysFriction = RLwheelFriction;
			Wheel_RR.sidewaysFriction = RRwheelFriction;

			//Automatic Brake
			if(motorInput < 0 && Wheel_FL.rpm > 0){
				Wheel_FL.brakeTorque = Brake * Mathf.Abs(motorInput);
				Wheel_FR.brakeTorque = Brake * Mathf.Abs(motorInput);
				Wheel_RL.brakeTorque = Brake * Mathf.Abs(motorInput);
				Wheel_RR.brakeTorque = Brake * Mathf.Abs(motorInput);
			}
			
		}
	}//Brake



	void OnGUI () {

		if (demoGUI) {

			// Drift mode drops both stiffness values to 0.1 and raises torque to 1250.
			if (GUI.Button(new Rect(4*szazalek,4*szazalek,7*szazalek,7*szazalek),drift)) {

			StiffnessRear = 0.1f;
				StiffnessFront = 0.1f;
				EngineTorque = 1250f;
				isdrift = true;
		}
			if (GUI.Button(new Rect(4*szazalek,13*szazalek,7*szazalek,7*szazalek),drift2)) {

			// Restores the stiffness values saved in Start but sets torque to a fixed 1000, not
			// the starting EngineTorque.
			StiffnessRear = defStiffnessRear;
			StiffnessFront = defStiffnessFront;
				EngineTorque = 1000f;
				isdrift = false;

		}
		if (isdrift == true) {
				// GUI.color and the label font size stay set for any GUI drawn after this point in
				// the pass.
				GUI.color = Color.red;
				GUI.skin.label.fontSize = Screen.height/40;
				GUI.Label(new Rect(3*szazalek,1*szazalek,20*szazalek,2*szazalek),"Drift Mode ON");
		}else{
				GUI.color = Color.red;
				GUI.skin.label.fontSize = Screen.height/40;
				GUI.Label(new Rect(3*szazalek,1*szazalek,20*szazalek,2*szazalek),"Drift Mode OFF");
			}

		
		}// DemoGui == true
	}//GUI end	

	void SmokeInstantiateRate(){

	WheelHit CorrespondingCollliderHitRR;
	Wheel_RR.GetGroundHit( out CorrespondingCollliderHitRR );
	WheelHit CorrespondingCollliderHitRL;
	Wheel_RL.GetGroundHit( out CorrespondingCollliderHitRL );
	WheelHit CorrespondingCollliderHitFR;
	Wheel_FR.GetGroundHit( out CorrespondingCollliderHitFR );
	WheelHit CorrespondingCollliderHitFL;
	Wheel_FL.GetGroundHit( out CorrespondingCollliderHitFL );

	//Skidmarks
		
		if(SlipPrefab){
			// Any wheel whose sideways slip exceeds 5 leaves a skid mark prefab at its contact
			// point.
			if(Mathf.Abs(CorrespondingCollliderHitRR.sidewaysSlip) > 5.0f)
				Instantiate(SlipPrefab,CorrespondingCollliderHitRR.point,Quaternion.identity);
			if(Mathf.Abs(CorrespondingCollliderHitRL.sidewaysSlip) > 5.0f)
				Instantiate(SlipPrefab,CorrespondingCollliderHitRL.point,Quaternion.identity);
			if(Mathf.Abs(CorrespondingCollliderHitFR.sidewaysSlip) > 5.0f)
				Instantiate(SlipPrefab,CorrespondingCollliderHitFR.point,Quaternion.identity);
			if(Mathf.Abs(CorrespondingCollliderHitFL.sidewaysSlip) > 5.0f)
				Instantiate(SlipPrefab,CorrespondingCollliderHitFL.point,Quaternion.identity);
		}

		// Normal exhaust spawns below 50 km/h; heavy exhaust spawns when nearly stopped with the
		// raw Vertical axis above 0.9, so both can spawn on the same tick.
		if(normalExhaustGas && Speed < 50.0f)
			Instantiate(normalExhaustGas,exhaustLocation.position,exhaustLocation.rotation);

		if(heavyExhaustGas && Speed > 0.0f && Speed < 10.0f && Input.GetAxis("Vertical") > 0.9f)
			Instantiate(heavyExhaustGas,exhaustLocation.position,exhaustLocation.rotation);

	}//Smoke Instantiate Rate
	
	/// <summary>
	/// Only the rear-right wheel drives the skid sound.
	/// </summary>
	void SkidAudio(){

		WheelHit CorrespondingCollliderHit;
		Wheel_RR.GetGroundHit( out CorrespondingCollliderHit);

		if(Mathf.Abs(CorrespondingCollliderHit.sidewaysSlip) > 5.0f){
			// Volume follows slip, e.g. a slip of 10 gives 0.5; below the threshold it fades by
			// the step time on each physics step.
			skidAudio.volume = Mathf.Abs(CorrespondingCollliderHit.sidewaysSlip)/20;
		}else
			skidAudio.volume -= Time.deltaTime;
		
	}//Skid Audio

	void OnCollisionEnter(Collision collision){

		//Playing Crash Sound
		if(collision.gameObject.tag == "Obstacle" && collision.relativeVelocity.magnitude > crashSoundLimit){
			crashAudio.GetComponent<AudioSource>().clip = crashClips[Random.Range(0,crashClips.Length)];
			crashAudio.GetComponent<AudioSource>().pitch = Random.Range(0.8f,1.2f);
			crashAudio.GetComponent<AudioSource>().Play();
		}
			
	}//OnCollisionEnter

}//Class
