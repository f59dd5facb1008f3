/*
 * Lets the local player board a parked shuttle by clicking its seat and leave it through an
 * on-screen button, telling the server about both. Awake and Start work out the shuttle number
 * from the parent's tag and cache the player's controller, movement, camera and shuttle
 * components. Boarding snaps the player onto the seat, parents the shuttle under the player so it
 * follows their movement, switches movement to flight values and sends "AdSh". Leaving reverses
 * this and sends "DlSh". After a delay it puts the shuttle back at its parking pose, unless the
 * player has boarded again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DB_TakeAShuttle : MonoBehaviour
{
    /// <summary>
    /// Seconds the parking coroutine waits after leaving before it moves the shuttle back.
    /// </summary>
    public float DelayBeforeShuttleOnParking = 2f;
    public float speed = 1000f;
    public float rotateSpeed = 2f;
    public float verticalMag = 200f;
    public int maxCamDistance = 10000;
    public float speedOff = 10f; // exception faite de speedOff et verticalMagOff qui doivent évoluer dans le temps de lecture du script.
    public float rotateSpeedOff = 1.2f;
    public float verticalMagOff = 50f;
    public int maxCamDistanceOff = 10000;
    public float gravityOff = 15f;
    public bool gravityFieldOff = true;
    /// <summary>
    /// Controller center used while seated. It shifts the player's collision capsule to (0,-5,-24);
    /// controllerCenterOff puts it back at (0,0.75,0) on leaving.
    /// </summary>
    public Vector3 controllerCenterOn = new Vector3(0f, -5f, -24f);
    public GUISkin gSkin;
    public Texture buttonTexture;
    public Vector3 controllerCenterOff = new Vector3(0f, 0.75f, 0f);
    /// <summary>
    /// True from boarding until the Off Seat button is pressed. It gates the seated animation in
    /// Update, the click handler, the button and the parking coroutine.
    /// </summary>
    public bool seatBusy = false;
    MAv_UniversalMove_01 mavUnivMove;
    SimpleMove06_Anims anim06;
    WowCamera_232 wowCamScrpt;
    DB_RemoteShuttle remShutScrpt;
    CharacterController controller;
    GameObject localPlayer;
    GameObject vehicle;
    GameObject camera_01;
    /// <summary>
    /// Tag of this object's parent, read in Awake. It is used to find the vehicle and, without its
    /// first eight characters, as the shuttle number.
    /// </summary>
    string vehicleTagName = string.Empty;
    string shuttleNr;
    
    public bool debug = true;
    private string extensionName = "NIQ";
    SmartFoxClientAPI.SmartFoxClient smartFox;
    string loginErrorMessage = string.Empty;

    /// <summary>
    /// Both subscription methods are empty, so this component handles no server responses.
    /// </summary>
    void SubscribeEvents()
    {
    }

    void UnSubscribeEvents()
    {
    }

    void Awake() 
    {
        SubscribeEvents();
        // Reuses the shared connection when one exists. Otherwise it creates a new client; a
        // failing constructor leaves smartFox null and keeps the exception text in
        // loginErrorMessage.
        if (SmartFox.IsInitialized())
        {
            smartFox = SmartFox.Connection;
        }
        else
            try
            {
                smartFox = new SmartFoxClientAPI.SmartFoxClient(debug);
            }
            catch (Exception e)
            {
                loginErrorMessage = e.ToString();
            }
        
        // Needs this object to have a parent, the tagged vehicle.
        vehicleTagName = transform.parent.tag;
        // Awake resets these tuning fields, so inspector values for them are replaced. The Off
        // values and gravity settings keep whatever the inspector holds.
        DelayBeforeShuttleOnParking = 2f;
        speed = 1000f;
        rotateSpeed = 2f;
        verticalMag = 200f;
        maxCamDistance = 10000;
        controllerCenterOn = new Vector3(0f, -5f, -24f);
        controllerCenterOff = new Vector3(0f, 0.75f, 0f);
	}

    void Start()
    {
        camera_01 = GameObject.FindWithTag("MainCamera");
        localPlayer = GameObject.FindWithTag("Player");
        controller = localPlayer.GetComponent<CharacterController>();
        mavUnivMove = localPlayer.GetComponent<MAv_UniversalMove_01>();
        remShutScrpt = localPlayer.GetComponent<DB_RemoteShuttle>();
        vehicle = GameObject.FindWithTag(vehicleTagName);
        wowCamScrpt = camera_01.GetComponent<WowCamera_232>();
        // Drops the first eight characters of the tag: "vehicle_01" gives "01", which matches the
        // tag rebuilt in ReplaceShuttleOnParking. A tag shorter than eight characters makes Remove
        // throw.
        shuttleNr = vehicleTagName.Remove(0, 8);
    }

    void Update()
    {
        if (seatBusy)
        {
            if (anim06 != null)
            {
                anim06.Lotus();
            }
            else
            {
                print(" dans MoveVehicleMonoPlay, pas trouvé SimpleMove06_Anims");
            }
        }
    }

	/// <summary>
	/// Unity calls this on a click on this object's collider. A click while already seated does
	/// nothing.
	/// </summary>
	void OnMouseDown()
    {
        if (!seatBusy)
        {
            // Snaps the player onto the seat pose before parenting, so the shuttle keeps that
            // offset from the player while it follows them.
            localPlayer.transform.position = transform.position;
            localPlayer.transform.rotation = transform.rotation;
            seatBusy = true;
            anim06 = localPlayer.GetComponentInChildren<SimpleMove06_Anims>();// c'est une palce pour une entree récurrente de l'anim06 que j'ai préférée à celle dans localPlayer comme recurrente ds UpdatePosnRot;
            // The whole shuttle hierarchy becomes a child of the player, so moving the player with
            // the flight settings carries the shuttle along.
            transform.root.parent = localPlayer.transform;
            controller.center = controllerCenterOn;
            SendChoosenShuttle(shuttleNr);

            // Zero gravity and no gravity field let the player fly at speed 1000 instead of the
            // walking speed of 10 restored on leaving.
            if (mavUnivMove != null)
            {
                mavUnivMove.drivingVehicle = true;
                mavUnivMove.speed = speed;
                mavUnivMove.rotateSpeed = rotateSpeed;
                mavUnivMove.verticMagnitude = verticalMag;
                mavUnivMove.gravity = 0f;
                mavUnivMove.gravityField = false;
            }

            if (camera_01 != null)
            {
                wowCamScrpt.maxDistance = maxCamDistance;
            }
        }
    }

    void OnGUI()
    {
        GUI.skin = gSkin;
        GUI.contentColor = Color.blue;

        if (seatBusy &&
            GUI.Button(new Rect(Screen.width - 200, Screen.height - 50, 43, 43), "Off\nSeat"))
        {
            // Unparents the vehicle found by tag in Start, leaving it where it stopped until the
            // coroutine moves it.
            vehicle.transform.parent = null;
            controller.center = controllerCenterOff;
            if (mavUnivMove != null)
            {
                mavUnivMove.speed = speedOff;
                mavUnivMove.rotateSpeed = rotateSpeedOff;
                mavUnivMove.verticMagnitude = verticalMagOff;
                mavUnivMove.gravity = gravityOff;
                mavUnivMove.gravityField = gravityFieldOff;
                mavUnivMove.drivingVehicle = false;
            }
            if (camera_01 != null)
            {
                wowCamScrpt.maxDistance = maxCamDistanceOff;
            }
            seatBusy = false;

            if (anim06 != null)
            {
                anim06.FlyIdle();
            }
            // The server is told first, then the coroutine waits DelayBeforeShuttleOnParking
            // seconds before moving the shuttle.
            SendShuttleLeft(shuttleNr);
            StartCoroutine(ReplaceShuttleOnParking(shuttleNr, DelayBeforeShuttleOnParking));
        }
    }

    #region SEND

    /// <summary>
    /// envoyera au serveur le nom du vehicle RemotePlayer universel à explorer chez moi ou pour n'esxplorer que ses propres objets s'il chosit le sien pour y retourner
    /// </summary>
    /// <param name="shutt"></param>
    private void SendChoosenShuttle(string shutt)
    {
        // The shuttle number is the only parameter, sent in "str" format to the extension named in
        // extensionName.
        ArrayList parms = new ArrayList() { shutt};
        smartFox.SendXtMessage(extensionName, "AdSh", parms, "str");
    }

    private void SendShuttleLeft(string shutt)
    {
        ArrayList parms = new ArrayList() { shutt };
        smartFox.SendXtMessage(extensionName, "DlSh", parms, "str");
    }

    #endregion SEND

    /// <summary>
    /// make a Local back shuttle where it was, clone arrive to zero, we wait some time before telling the local shuttle to be replaced at its stable place
    /// </summary>
    IEnumerator ReplaceShuttleOnParking(string shutt, float delay)
    {
        yield return new WaitForSeconds(delay);
        // Boarding again during the wait cancels the move, so the shuttle is not pulled away from
        // under the player.
        if (seatBusy) yield break;

        // Numbers outside "01" to "12" match no case and leave the shuttle where it is.
        GameObject localshuttle = GameObject.FindWithTag("vehicle_" + shutt);
        // nothing to do with remote shuttles

        switch (shutt)
        {
            // Each case copies a stored parking position and rotation from
            // ShuttlesParkingPositions.
            case "01":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_01_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_01_Rot;
                    break;
                }
            case "02":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_02_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_02_Rot;
                    break;
                }
            case "03":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_03_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_03_Rot;
                    break;
                }
            case "04":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_04_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_04_Rot;
                    break;
                }
            case "05":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_05_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_05_Rot;
                    break;
                }
            case "06":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_06_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_06_Rot;
                    break;
                }
            case "07":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_07_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_07_Rot;
                    break;
                }
            case "08":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_08_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_08_Rot;
                    break;
                }
            case "09":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_09_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_09_Rot;
                    break;
                }
            case "10":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_10_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_10_Rot;
                    break;
                }
            case "11":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_11_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_11_Rot;
                    break;
                }
            case "12":
                {
                    localshuttle.transform.position = ShuttlesParkingPositions.vehicle_12_Pos;
                    localshuttle.transform.rotation = ShuttlesParkingPositions.vehicle_12_Rot;
                    break;
                }
        }
    }

    void OnApplicationQuit()
    {
        // Calls the empty unsubscribe method, so it has no effect.
        UnSubscribeEvents();
    }
}
