/*
 * Lets the player sit in a vehicle seat by clicking it and leave through an on-screen button.
 * Clicking snaps the player to the seat, parents the vehicle's root under the player so it travels
 * along, and gives MAv_UniversalMove_01 and the camera the seated values. The button undoes the
 * parenting and applies the Off values. While seated, Update replays the Lotus pose every frame.
 */
using UnityEngine;

public class MoveVehicleMonoPlay : MonoBehaviour {

	public float speed = 0f;
	public float rotateSpeed = 0f;
	public float verticalMag = 0f;
	public float maxCamDistance = 10000f;
	public Vector3 controllerCenter;
	public GUISkin gSkin;
	public Texture buttonTexture;

	/// <summary>
	/// Applied on leaving the seat; these are fixed settings, not values saved from before sitting.
	/// </summary>
	public float speedOff = 0f;
	public float rotateSpeedOff = 0f;
	public float verticalMagOff = 0f;
	public float maxCamDistanceOff = 10000f;
	public Vector3 controllerCenterOff;
	public float gravityOff = 0f;
	public bool gravityFieldOff;
	
	private bool seatBusy = false;
	private MAv_UniversalMove_01 mavUnivMove;
	private SimpleMove06_Anims anim06;
	private WowCamera_232 wowCamScrpt;
	private CharacterController controller;
	private GameObject localPlayer;
	private GameObject vehicle;
	private GameObject camera_01;	

	void Start ()
	{
		camera_01 = GameObject.FindWithTag ("MainCamera");
		localPlayer = GameObject.FindWithTag ("Player");
		controller = localPlayer.GetComponent<CharacterController> ();
		mavUnivMove = localPlayer.GetComponent<MAv_UniversalMove_01> ();
		vehicle = GameObject.FindWithTag ("vehicle");
		wowCamScrpt = camera_01.GetComponent<WowCamera_232>();
	}

	void Update ()
	{
		if(seatBusy)
		{
			if(anim06 != null)
			{
				anim06.Lotus ();
			}
			else
			{
				print (" dans MoveVehicleMonoPlay, pas trouvé SimpleMove06_Anims");
			}
		}
	}

	void OnMouseDown ()
	{
		if (!seatBusy) {
	
			localPlayer.transform.position = transform.position;
			localPlayer.transform.rotation = transform.rotation;
			
			seatBusy = true;
			anim06 = localPlayer.GetComponentInChildren<SimpleMove06_Anims> ();
			vehicle = transform.root.gameObject;
			// From here the player's movement carries the whole vehicle.
			transform.root.parent= localPlayer.transform;
			controller.center = controllerCenter;

			if(mavUnivMove != null)
			{
								mavUnivMove.speed = speed;
								mavUnivMove.rotateSpeed = rotateSpeed;
								mavUnivMove.verticMagnitude = verticalMag;
								// Seated flight runs without gravity.
								mavUnivMove.gravity = 0f;
								mavUnivMove.gravityField = false;
			}

			
			
			if (camera_01 != null) {
				wowCamScrpt.maxDistance = maxCamDistance;
			}
		}
	}

	void OnGUI()
	{
		GUI.skin = gSkin;
		GUI.contentColor = Color.blue;

		// GUI.Button returns true only in the event where it is clicked, so the leaving steps run
		// once per click.
		if (seatBusy && GUI.Button (new Rect (Screen.width - 200, Screen.height - 50, 43, 43), "Off\nSeat")) {
			
			vehicle.transform.parent = null;
			controller.center = controllerCenterOff;

			if(mavUnivMove != null)
			{
								mavUnivMove.speed = speedOff;
								mavUnivMove.rotateSpeed = rotateSpeedOff;
								mavUnivMove.verticMagnitude = verticalMagOff;
				mavUnivMove.gravity = gravityOff;
				mavUnivMove.gravityField = gravityFieldOff;
			}

		
			if (camera_01 != null) {
				wowCamScrpt.maxDistance = maxCamDistanceOff;
			}
			
				seatBusy = false;
			if(anim06 != null)
			{
				anim06.FlyIdle();
			}
		}
	}
}
