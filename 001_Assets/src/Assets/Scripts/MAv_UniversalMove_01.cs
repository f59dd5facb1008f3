/*
 * Drives a player or a linked robot through walking, flying and swimming with a
 * CharacterController, and picks the matching animation on a SimpleMove06_Anims component.
 * InitComponents decides which transform and controller to steer. Update applies vertical speed
 * and gravity through controller.Move and records grounded. FixedUpdate reads keys and mouse
 * buttons, turns and moves the body, and chooses an animation from grounded, the movement flags
 * and StaticSwitches.swimming. Holding space long enough turns gravity off, and landing turns it
 * back on, while other scripts change the public speed, gravity and drive fields at run time.
 */
using UnityEngine;
using System.Collections;

public class MAv_UniversalMove_01 : MonoBehaviour 
{
	public enum Axes {MouseXandY = 0, MouseX = 1, MouseY = 2};
	/// <summary>
	/// Never assigned in this class, so it keeps its default MouseXandY and the look branch in
	/// FixedUpdate takes that case.
	/// </summary>
	Axes Axis;
	float rotationX = 0F;
	float rotationY = 0F;
	float rotationZ = 0F;
	/// <summary>
	/// Yaw and roll in degrees, reloaded from body at the start of every FixedUpdate and then
	/// changed by mouse input; Adjust360andClamp does not clamp these two.
	/// </summary>
	float currentRotX = 0F;
	float currentRotZ = 0F;

	public float sensitivityX = 5F;
	public float sensitivityY = 5F;
	public float sensitivityZ = 5F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -80F;
	public float maximumY = 80F;
	public float minimumZ = -60F;
	public float maximumZ = 60F;

	public float speed = 100f;
	public float robotSpeed = 60f;
	public float rotateSpeed = 5.0f;
	public float verticMagnitude = 10f;
	public float rotationDampening = 3f;
	public float smoothX = .5f;
	public float smoothZ = 1f;

	public bool gravityField = true;
	public float TimeToGraviteZero = 0.5f;
	/// <summary>
	/// True while a held jump may still switch gravity off; GravityOff clears it and GravityOn sets
	/// it again on landing.
	/// </summary>
	bool gravityDispo = true;

	public float gravity = 0f;

	Vector3 moveDirection = Vector3.zero;
	Quaternion camRotation = Quaternion.identity;
	Quaternion playRotation = Quaternion.identity;

	public bool enterKey;
	public bool externalAnims;
	bool mouvement;
	public bool humanoid = true;
	
	/// <summary>
	/// Seconds the jump key has been held without release; reset to zero in any step it is not
	/// held.
	/// </summary>
	float chrono = 0f;

	public bool grounded;

	float moveSpeed = 0;
	public float verticalSpeed = 0.0f;
	float horizontalSpeed = 0.0f;

	public bool makingWayByArrows;
	public bool makingWayByMouse;

	public float swimColl_Y = -0.0151f;

	bool amISat;
	bool avatarTypeDone = false;

	private CharacterController controller;
	private SimpleMove06_Anims script_00;
	private GameObject controlableVessel;
	private GameObject controlableRobot;
	/// <summary>
	/// Transform that is rotated and moved: this object, or the robot when
	/// StaticSwitches.LinkedToRobot is set and a myRobot object exists.
	/// </summary>
	private Transform body;
	public bool drivingVessel;
	public bool drivingShuttle;
	public bool drivingVehicle;
	public bool drivingRobot;
	GameObject waterVolume;
	BoxCollider swimCollider;

	void Awake()
	{

	}
	
    // Use this for initialization
	void Start ()
	{
		InitComponents ();
	}

	/// <summary>
	/// When linked to a robot, speed is replaced by robotSpeed and the robot's controller is used,
	/// so later Move calls push the robot instead of this object; if no robot is found, both body
	/// and controller stay this object's.
	/// </summary>
	public void InitComponents ()
	{
		controller = GetComponent<CharacterController> ();
		controlableVessel = GameObject.FindGameObjectWithTag ("Vessel");

		controlableRobot = GameObject.FindGameObjectWithTag ("myRobot");

		//BodyCheck
		if (!StaticSwitches.LinkedToRobot) {
						controller = GetComponent<CharacterController> ();
						body = transform;
		} else {
			if(controlableRobot != null )
			{
				humanoid = true;
				drivingRobot = true;
				speed = robotSpeed;
				controller = controlableRobot.GetComponent<CharacterController> ();
				body = controlableRobot.transform;
			}
			else
			{
				body = transform;
				Debug.Log ("je n'ai pas trouve le controlableRobot, et body = "+body);
			}
		}
		
		// Resets the mode flags so movement starts as walking, not swimming.
		StaticSwitches.walking = true;
		StaticSwitches.swimming = false;
    }

	void Update ()
	{
		if(!avatarTypeDone)
		{
			CheckPlayerType();
		}

		if(StaticSwitches.LinkedToRobot){ //au cas-où changement niveau influe
					humanoid = true;
		}

		if (drivingShuttle || (controlableVessel != null && controlableVessel.transform.IsChildOf (transform))) {
			drivingVessel = true;
		} else {
			drivingVessel = false;
				}

				// Example: verticalSpeed -0.2 and Time.deltaTime 0.02 give a downward step of
				// 0.004, added to any moveDirection share.
				Vector3 move = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0);
				move *= Time.deltaTime;
		
		
		
		
				// With gravityField false this Move is skipped, so grounded keeps its last value
				// until gravityField is set again.
				if (gravityField) {
						CollisionFlags flags = controller.Move (move);
						grounded = (flags & CollisionFlags.CollidedBelow) != 0;

						if (grounded) {
								StaticSwitches.swimming = false;

								if (!gravityDispo)
										GravityOn ();
						
								// Landing zeroes vertical speed before gravity is applied again,
								// so fall speed does not build up while standing; with gravity 10
								// and deltaTime 0.02 verticalSpeed is -0.2 after this step.
								verticalSpeed = 0f;
						}
				
				
						verticalSpeed -= gravity * Time.deltaTime;
				
				}
		}

	IEnumerator JustWait(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
	}

	/// <summary>
	/// Sets humanoid from the first child tagged localAvatar; if none match, humanoid ends false.
	/// With no children avatarTypeDone stays false and Update calls this again every frame.
	/// </summary>
	void CheckPlayerType()
	{
		foreach (Transform child in transform)//on verifie que le player est bien un localAvatar
		{
			if(child.tag == "localAvatar")
			{
				humanoid = true;
				avatarTypeDone = true;
				break;
			}
			else
			{
				humanoid = false;
			}

			avatarTypeDone = true;
		}
	}

	void FixedUpdate ()
	{
		currentRotX = body.rotation.eulerAngles.y;
		currentRotZ = body.rotation.eulerAngles.z;

		// Holding the right mouse button swings body yaw toward the camera's yaw; Lerp with 0.02 *
		// 3 = 0.06 closes about 6% of the gap per step.
		if (Input.GetMouseButton (1)) {	
			camRotation = Quaternion.Euler(0f, Camera.main.transform.eulerAngles.y, 0f);
			playRotation = Quaternion.Lerp(body.rotation, camRotation, Time.deltaTime * rotationDampening);
			body.rotation = playRotation;
		}

		// While enterKey is true all key and mouse handling below is skipped; animation choice,
		// gravity and the last moveDirection still apply.
		if (!enterKey) {

			// x starts sitting only when pressed this step on the ground and not with right shift
			// held; the same held x also pushes the body down further below.
			if (grounded && !amISat && Input.GetKeyDown("x") && !Input.GetKey("right shift"))
			{	
				externalAnims = false;
				StartLotus();

				amISat = true;
			}

			// Both mouse buttons together steer by mouse: X moves yaw and tilts roll the opposite
			// way, Y moves pitch, and pitch and roll are applied only while airborne.
			if (Input.GetMouseButton (0) && Input.GetMouseButton (1)) {

				if (Axis == Axes.MouseXandY) {
						currentRotX += Input.GetAxis ("Mouse X") * sensitivityX;
						rotationY +=  Input.GetAxis ("Mouse Y") * sensitivityY; 
						currentRotZ += Input.GetAxis ("Mouse X") * -sensitivityZ;

						Adjust360andClamp ();
						
						KeyLookAround ();
						if (!grounded)
								KeyLookUp ();
					if (!grounded)
						KeyLookRoll ();

					camRotation = Quaternion.Euler(0f, Camera.main.transform.eulerAngles.y, 0f);
					playRotation = Quaternion.Lerp(body.transform.rotation, camRotation, Time.deltaTime * rotationDampening);
					body.transform.rotation = playRotation;
				}
			}
			else
			{
				currentRotX -= Mathf.Lerp(rotationX, 0, Time.deltaTime * sensitivityX);
				rotationY -=  Mathf.Lerp(rotationY, 0, Time.deltaTime * sensitivityY);
				currentRotZ -=  Mathf.Lerp(rotationZ, 0, Time.deltaTime * sensitivityZ);
			}

		
		// Forward input in body space, turned to world space and scaled; Vertical 1 and speed 100
		// give 100 units per second, 2 units at a 0.02 step.
		moveDirection = new Vector3 (0, 0, Input.GetAxis ("Vertical"));
		// Transform direction from local space to world space
		moveDirection = body.TransformDirection(moveDirection);
		// Multiply it by speed
		moveDirection *= speed;
		
		// Animation
		if (Mathf.Abs (Input.GetAxis ("Vertical")) > 0.1) {
						makingWayByArrows = true;
						makingWayByMouse = false;

						// Moving forward cancels sitting: the sit pose is replaced by idle and
						// amISat is cleared.
						if (amISat) {
								StartIdle ();	// on supprime le state assis
								externalAnims = false;
								amISat = false;
						} 
				} else {
						makingWayByArrows = false;
				}
		
		if(Input.GetMouseButton(0) && Input.GetMouseButton (1))
		{
			amISat = false;


			// Both buttons also push forward at full speed with a separate Move, whatever the
			// Vertical axis reads.
			Vector3 moveDirectionVB = new Vector3(0, 0, 1);
			// Transform direction from local space to world space
			moveDirectionVB = body.TransformDirection(moveDirectionVB);
			// Multiply it by speed
			moveDirectionVB *= speed;

			controller.Move( moveDirectionVB * Time.deltaTime);

				makingWayByArrows = false;
				makingWayByMouse = true;
				} else {
						makingWayByMouse = false;
				}





		if(Input.GetKey("space") || Input.GetKey(KeyCode.JoystickButton0))
		{
			amISat = false;

			// Jump sets the vertical part of moveDirection directly, replacing what the transform
			// above produced.
			moveDirection.y = verticMagnitude;
			chrono += 1f * Time.deltaTime;
		}
		
		if(Input.GetKey("x") || Input.GetKey(KeyCode.JoystickButton1))
		{
			moveDirection.y = -verticMagnitude;
		}

		body.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);
		
		// Letting go resets chrono, so gravity turns off only after TimeToGraviteZero seconds of
		// unbroken holding.
		if(!Input.GetKey("space") && !Input.GetKey(KeyCode.JoystickButton0))
		{
			chrono = 0;
		}

		} // fin enterkey

		//pour envol: hauteur max du saut est fonction du temps
		
		if (!drivingVessel && !amISat && !drivingShuttle) 
		{
			// On the ground, walk or run follows StaticSwitches.walking; in the air, swim or fly
			// follows StaticSwitches.swimming. Driving or sitting skips the whole choice.
			if (grounded)
			{
				if((makingWayByArrows || makingWayByMouse) && enterKey == false)
				{
												externalAnims = false;
					if(StaticSwitches.walking)
						StartWalk ();
					else
						StartRun ();
				}
				else // j'avance pas
				{
										// externalAnims keeps idle from overriding an animation
										// started elsewhere while standing still.
										if(!externalAnims) StartIdle ();
				}
			}
			//si j'avance
			else
			{
								if (makingWayByArrows || makingWayByMouse) 
								{
										externalAnims = false;
					if(StaticSwitches.swimming)
					{
						// Swimming re-centres the WaterTrig collider at swimColl_Y before the swim
						// animation; if that collider is not a BoxCollider, no animation is
						// started.
						waterVolume = GameObject.FindGameObjectWithTag("WaterTrig");
						swimCollider = waterVolume.GetComponent<Collider>() as BoxCollider;
						if(swimCollider != null)
						{
							swimCollider.center = new Vector3(0f,swimColl_Y,0f);
							StartSwim();
						}
					}
					else
					{
						StartFly ();
					}
									} else {
										if (!externalAnims) 
										{
											if(StaticSwitches.swimming)
											{
												waterVolume = GameObject.FindGameObjectWithTag("WaterTrig");
												swimCollider = waterVolume.GetComponent<Collider>() as BoxCollider;
												if(swimCollider != null)
												{
													swimCollider.center = new Vector3(0f,swimColl_Y,0f);
													StartSwimIdle ();
												}
											}
											else
											{
												if(swimCollider != null)
												{
													swimCollider.center = new Vector3(0f,swimColl_Y,0f);
												}
													StartFlyIdle(); 
											}
										}
								}
			}
		}
		
		// With TimeToGraviteZero 0.5, holding space for 0.5 s switches gravity off once;
		// gravityDispo blocks repeats until landing calls GravityOn.
		if (chrono >= TimeToGraviteZero && gravityDispo) {
			GravityOff ();
		}

		// Touching ground outside a vessel turns gravityField back on, which lets Update run Move
		// and detect the landing.
		if (controller.isGrounded && !drivingVessel) {
			gravityField = true;
		}
		
		controller.Move(moveDirection * Time.deltaTime);
		
		// Rotation

		if (!enterKey) {
			// Second yaw turn in the same step as the one above; Horizontal 1 with rotateSpeed 5
			// turns 10 degrees in total.
			body.Rotate (0, Input.GetAxis ("Horizontal") * rotateSpeed, 0);
		} 
		
		//Pour stabiliser et eviter capotages
		// Smoothly come back
		float rotationX_00 = Mathf.LerpAngle(body.eulerAngles.x, 0, Time.deltaTime * smoothX);
		// Eases pitch and roll back toward zero each step to keep the body upright; roll 30 with
		// deltaTime 0.02 and smoothZ 1 becomes 29.4.
		float rotationZ_00 = Mathf.LerpAngle(body.eulerAngles.z, 0, Time.deltaTime * smoothZ);
		body.eulerAngles = new Vector3(rotationX_00, body.eulerAngles.y, rotationZ_00);
	}
	
	void KeyLookAround () {
		Adjust360andClamp ();
		
		// Replaces the whole local rotation with pure yaw, dropping earlier pitch and roll before
		// KeyLookUp and KeyLookRoll stack theirs on top.
		body.localRotation = Quaternion.AngleAxis(currentRotX, Vector3.up); // Left-Right

	}
	
	void KeyLookUp () {
		Adjust360andClamp ();
		
		body.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left); // Up-Down
	}
	
	void KeyLookRoll () {
		Adjust360andClamp ();
		
		body.localRotation *=  Quaternion.AngleAxis(currentRotZ, Vector3.forward); // Tiltage
	}
	
	/// <summary>
	/// Wraps each of rotationX, rotationY and rotationZ by at most one turn, then clamps to its min
	/// and max; rotationY 85 becomes 80 with the defaults.
	/// </summary>
	void Adjust360andClamp () {
		// feel free to clamp everything between some values as well
		if (rotationX < -360f)
			rotationX += 360f;
		else if (rotationX > 360f)
			rotationX -= 360f;

		if (rotationY < -360f)
			rotationY += 360f;
		else if (rotationY > 360f)
			rotationY -= 360f;

		if (rotationZ < -360f)
			rotationZ += 360f;
		else if (rotationZ > 360f)
			rotationZ -= 360f;

		rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		rotationZ = Mathf.Clamp (rotationZ, minimumZ, maximumZ);

	}
	
	void GravityOff () {
		gravityDispo = false;
		gravityField = false;
		// Zero gravity plus gravityField false stops Update's Move, so only FixedUpdate moves the
		// body.
		gravity = 0;
	}
	void GravityOn () {	
		gravityDispo = true;
		// Restores gravity to a fixed 10, not to a value set in the Inspector or by other scripts.
		gravity = 10;
	}
	
	/// <summary>
	/// Each Start helper acts only on humanoids, looks up SimpleMove06_Anims on this object's
	/// children or, when driving a robot, on the robot's children, and calls one animation method
	/// if found.
	/// </summary>
	void StartIdle () {
				if (humanoid) {
						JustWait (0.01f);

			if (!drivingRobot) {
							script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} else {
							script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
						}

			if(script_00)
			{
				script_00.Idle ();
			}
						
					}
	}

	void StartWalk () {
				if (humanoid) {
						JustWait (0.01f);
						
			if (!drivingRobot) {
							script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} else {
							script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
						}

			if(script_00)
			{
				script_00.Walk ();
			}
						
					}
	}

	void StartRun () {
				if (humanoid) {
						JustWait (0.01f);
						
			if (!drivingRobot) {
							script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} else if(controlableRobot != null){
							script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
						}

			if(script_00)
			{
				script_00.Run ();
			}
					}
	}

	void StartFly () {
				if (humanoid) {
						JustWait (0.01f);
						
			if (!drivingRobot) {
							script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} else {
							script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
						}

			if(script_00)
			{
				script_00.Fly ();
			}
						
					}
	}

	void StartFlyIdle () {
				if (humanoid) {
						JustWait (0.01f);
						
			if (!drivingRobot) {
							script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} else {
				// Looks the robot up again by tag and falls back to this object's own animator if
				// it is gone.
				controlableRobot = GameObject.FindGameObjectWithTag("myRobot");
				if(controlableRobot != null)
				{
					script_00 =  controlableRobot.GetComponentInChildren<SimpleMove06_Anims>();
				}
				else
				{
					script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
				}

						}

			if(script_00)
			{
				script_00.FlyIdle ();
			}
						
					}
	}

	void StartSit () {
		if (humanoid) {
			JustWait (0.01f);
						
			if (!drivingRobot) {
				script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} else {
				script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
			}

			if(script_00)
			{
				script_00.Sit ();
			}
						
		}
	}

	void StartLotus () {
		if (humanoid) {
			JustWait (0.01f);
			
				// Sitting uses only this object's own animator, even when driving a robot.
				SimpleMove06_Anims scpt01 = GetComponentInChildren<SimpleMove06_Anims> ();

				if(scpt01)
				{
					scpt01.Lotus ();
				}

		}
	}

	/// <summary>
	/// Reached only while StaticSwitches.swimming is set and the WaterTrig BoxCollider was found.
	/// </summary>
	void StartSwim () {
		//Triggering Swimming Animations
				if (humanoid) {
						JustWait (0.01f);
						
			if (!drivingRobot) {
			script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			}
			else
			{
				script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
			}

						if (script_00) {
								script_00.Swim ();
						}
			
				}
	}

	void StartSwimIdle () {
		//Triggering Swimming Idle Anim
		if (humanoid) 
		{
			JustWait (0.01f);
			
			if (!drivingRobot) 
			{
				script_00 = GetComponentInChildren<SimpleMove06_Anims> ();
			} 
			else 
			{
				script_00 = controlableRobot.GetComponentInChildren<SimpleMove06_Anims> ();
			}

			if (script_00)
			{
				script_00.SwimIdle ();
			}
						
		}
	}
}
