/*
 * Lets the local player sit on a robot they own, pilot it, and report seat changes through the
 * SmartFox extension "PIQ". A left-click raycast on an object tagged robotSeat reaches
 * OnMouseDown, which checks ownership, parents the player to the seat and hands movement and
 * transform sending from the player to the robot root. Update enforces that hand-over each frame
 * from the global StaticSwitches.LinkedToRobot flag. The Off Seat button reports the robot's last
 * state and MakeThePlayerFree reverses the rest. OnSt replies about other owners attach or detach
 * their remote avatars on their robots' pilot seats.
 */
using UnityEngine;
using System.Collections;
using SmartFoxClientAPI;

// This script enable the local player to sit on his own robot, and do a travel, linked to it, placing the playcam on the bottom of the robot


[ExecuteInEditMode]
public class DB_SeatOnMyOwnRobot : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites inspector values of this and the three fields above it.
    /// </summary>
    public int maxCamDistance           =   10000;
    public float speed;
    public float rotateSpeed;
    public float verticalMag;

    /// <summary>
    /// Used as the player's CharacterController center while seated, with controllerCenterOff when
    /// standing; Awake sets them to (0, -1, 10) and (0, 0.75, 0).
    /// </summary>
    public Vector3 controllerCenterOn;

    public GUISkin gSkin;
    public int guiDepth;

    public Texture buttonTexture;

    private MAv_UniversalMove_01 mavUnivMove_00;
    private MAv_UniversalMove_01 mavUnivMove_01;
    private CharacterController controller_00;
    private CharacterController controller_01;

    private NetworkTransformSender ntwkTrSender_00;
    private NetworkTransformSender ntwkTrSender_01;

    private NetworkTransformReceiver ntwkTrReceiver_00;
    private NetworkTransformReceiver ntwkTrReceiver_01;

    private AnimationSynchronizer_02 animSync_01;

    private SimpleMove06_Anims anim06;

    private WowCamera_003 wowCamScrpt;

    GameObject localPlayer;
    GameObject camera_01;

    public Vector3 controllerCenterOff;

    /// <summary>
    /// Movement values restored on the player's MAv_UniversalMove_01 when leaving the seat.
    /// </summary>
    public float speedOff               =   10;
    public float rotateSpeedOff         =   1.2f;
    public float verticalMagOff         =   50;

    public int maxCamDistanceOff        =   10000;

    public float gravityOff             =   15;

    public bool gravityFieldOff         =   true;

    /// <summary>
    /// True while the local player occupies this seat; it blocks re-seating and shows the Off Seat
    /// button.
    /// </summary>
    public bool seatBusy;
    public bool linkedToR;

	private bool onOff;
    private int robotOwnerId;
    public bool readyToFire;

    /// <summary>
    /// Last seat state sent: "1" seated, "2" just after leaving a seat, "0" when leaving without a
    /// preceding "1".
    /// </summary>
    private string onOf                 = string.Empty;

    //The SmartFox object
    public bool debug;
    private SmartFoxClient smartFox;
    private string extensionName = "PIQ";
    /// <summary>
    /// Sent with seat and state messages; OnExtensionResponse compares with the literal "152", not
    /// with this field.
    /// </summary>
    public string spell_04_Code = "152";
    string        loginErrorMessage = string.Empty;


     private void SubscribeEvents()
    {
        SFSEvent.onExtensionResponse += OnExtensionResponse;
    }

    private void UnSubscribeEvents()
    {
        SFSEvent.onExtensionResponse -= OnExtensionResponse;
    }


    // Void Awake
    void Awake()
    {
        SubscribeEvents();

        // The shared logged-in connection is reused when present; otherwise a new client is built
        // and its construction error is stored, not thrown.
        if (SmartFox.IsInitialized())
        {
            smartFox = SmartFox.Connection;
        }

        else            //je peux utiliser le client smartFox
        {

            try
            {
                smartFox = new SmartFoxClient(debug);

            }
            catch (System.Exception e)
            {
                loginErrorMessage = e.ToString();
            }
        }

        speed                  =                             1000;
        rotateSpeed            =                               2.0f;
        verticalMag            =                               200;    
        maxCamDistance         =                               10000;

        controllerCenterOn     =       new Vector3(0.0f, -1f, 10f);

        controllerCenterOff    =       new Vector3(0f, 0.75f, 0.0f);

    }//end VoidAwake


	
	// Use this for initialization
	void Start () {

        // Objects tagged MainCamera and Player must exist at Start. The robot's components come
        // from the root of this seat's hierarchy, so this script must sit below the robot root.
        camera_01 = GameObject.FindWithTag("MainCamera");
        localPlayer = GameObject.FindWithTag("Player");

        controller_00 = localPlayer.GetComponent<CharacterController>();
        controller_01 = transform.root.GetComponent<CharacterController>();
        mavUnivMove_00 = localPlayer.GetComponent<MAv_UniversalMove_01>();
        mavUnivMove_01 = transform.root.GetComponent<MAv_UniversalMove_01>();
        ntwkTrSender_00 = localPlayer.GetComponent<NetworkTransformSender>();
        ntwkTrSender_01 = transform.root.GetComponent<NetworkTransformSender>();
        ntwkTrReceiver_01 = transform.root.GetComponent<NetworkTransformReceiver>();
        animSync_01 = transform.root.GetComponent<AnimationSynchronizer_02>();
        wowCamScrpt = camera_01.GetComponent<WowCamera_003>();

        // The robot starts unpiloted, with its controller, mover and sender off, so only the
        // player moves and sends transforms.
        controller_01.enabled = false;
        mavUnivMove_01.enabled = false;
        ntwkTrSender_01.enabled = false;

        linkedToR = false;
  
    }//end Start ()

	// Update is called once per frame
	void Update () {

        if (seatBusy && anim06 != null){

            anim06.Lotus();   
        }

        // The flag is global. Every instance gives control back to the player whenever no seat is
        // linked, but only an instance with seatBusy set hands control to its robot. While another
        // seat is linked, an idle instance leaves its components as they are.
        if (!StaticSwitches.LinkedToRobot)
        {
            mavUnivMove_00.enabled       = true;
            mavUnivMove_01.enabled       = false;
            controller_00.enabled        = true;
            controller_01.enabled        = false;
            ntwkTrSender_00.enabled      = true;        // manage if NetworkController is active
            ntwkTrSender_01.enabled      = false;

            linkedToR= false;
        }

        else if (seatBusy)
        {
            mavUnivMove_00.enabled       = false;           // problem if person die without beeing Off
            mavUnivMove_01.enabled       = true;
            controller_00.enabled        = false;
            controller_01.enabled        = true;
            ntwkTrSender_00.enabled      = false;
            ntwkTrSender_01.enabled      = true;

            linkedToR = true;

            // Repeated every frame while seated.
            ntwkTrSender_01.SendMessage("StartSending");         // to synchronize the object localy owned
        }
	
	}//end Update ()


    void FixedUpdate()
    {
        // Runs every physics step while the button is held, so OnMouseDown is reached repeatedly;
        // its seatBusy check stops repeated seating.
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;
            // Casts the ray and get the first game object hit
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "robotSeat")
                {
                    // Goes to the components of the hit object, which may be a different seat from
                    // this one.
                    hit.collider.SendMessage("OnMouseDown");
                }
            }
        }

    }



    void OnMouseDown()       //the whole robot ! a bit special !!
    {
        
        // Only the user whose SmartFox id equals the robot root's owner code can sit; without an
        // MA_SpellOwner on the root nothing happens.
        MA_SpellOwner spellOwnerOnR = transform.root.GetComponent<MA_SpellOwner>();

        if (spellOwnerOnR != null)
        {
            robotOwnerId = spellOwnerOnR.ownerCode;

            if (robotOwnerId == smartFox.myUserId && !seatBusy)
            {
                 // Snapping before parenting gives the player a zero offset to the seat, so it
                 // follows the robot exactly.
                 localPlayer.transform.position = transform.position;
                 localPlayer.transform.rotation = transform.rotation;

                seatBusy = true;

                anim06 = localPlayer.GetComponentInChildren<SimpleMove06_Anims>();

                 localPlayer.transform.parent = transform;

                 controller_00.center    =       controllerCenterOn;

                 // Announces "1" before LinkedToRobot is set, which makes the next Update hand
                 // control to the robot.
                 SendOnSeat(true);

                 StaticSwitches.walking = false;

                 StaticSwitches.LinkedToRobot     = true;
                 
                    if (mavUnivMove_01 != null){

                        mavUnivMove_01.drivingRobot = true;
                        mavUnivMove_01.speed        = speed;
                        mavUnivMove_01.rotateSpeed  = rotateSpeed;
                        mavUnivMove_01.verticMagnitude = verticalMag;
                        mavUnivMove_01.gravity      = 10;
                        mavUnivMove_01.gravityField = true;
                        mavUnivMove_01.grounded = true;
   
                        // Called after the values are set so the mover picks them up.
                        mavUnivMove_01.InitComponents();

                    }

                    if (camera_01 != null){
            
                        wowCamScrpt.maxDistance = maxCamDistance;
                    }

                }

        }
    }//end OnMouseDown()


    void OnGUI()
    {
        GUI.depth = guiDepth;
		GUI.skin = gSkin;

        GUI.contentColor = Color.blue;

        // A 43 by 43 pixel button 250 pixels from the right edge and 50 from the bottom; the last
        // state is sent before MakeThePlayerFree clears seatBusy.
        if (seatBusy){
            if (GUI.Button(new Rect(Screen.width - 250, Screen.height - 50, 43, 43), "Off\nSeat"))
            {
                string lastRState =  animSync_01.lastState;

                SendNetworkLastRobotState(lastRState);

                MakeThePlayerFree();
            }
        }
    }//end OnGUI()

    /// <summary>
    /// Sends "SpSt" with the animation name, the spell code, the robot root position, its rotation
    /// as raw quaternion components x, y, z and w, and the integer 2.
    /// </summary>
    private void SendNetworkLastRobotState(string anim)
    {
        float positionX = transform.root.position.x;
        float positionY = transform.root.position.y;
        float positionZ = transform.root.position.z;
        float rotationX = transform.root.rotation.x;
        float rotationY = transform.root.rotation.y;
        float rotationZ = transform.root.rotation.z;
        float rotationW = transform.root.rotation.w;

        int value = 2;          // for spell 111 = 1, others = 2

        var parameters = new ArrayList();

        parameters.Add(anim);
        parameters.Add(spell_04_Code);

        parameters.Add(positionX);
        parameters.Add(positionY);
        parameters.Add(positionZ);
        parameters.Add(rotationX);
        parameters.Add(rotationY);
        parameters.Add(rotationZ);
        parameters.Add(rotationW);
        parameters.Add(value);


        smartFox.SendXtMessage(extensionName, "SpSt", parameters, "str");

    }//end SendNetworkLastRobotState

    /// <summary>
    /// Reverses OnMouseDown: it unparents the player, restores the controller center, movement
    /// values and camera distance, and clears LinkedToRobot so the next Update gives control back
    /// to the player. It does not check seatBusy; called a second time it sends "0".
    /// </summary>
    public void MakeThePlayerFree()
    {
        if (localPlayer != null)
        {
            localPlayer.transform.parent = null;
        }
        else
        {
            Debug.Log("localPlayer dans Maketheplayerfree-Robot n'existe pas");
        }

        Transform rotor = transform.root.Find("152(Clone)");  //rotor 152
        Transform rotor4 = transform.root.Find("152_1(Clone)");  //rotor4 152

        controller_00.center = controllerCenterOff;

        StaticSwitches.LinkedToRobot = false;

        SendOnSeat(false);

        if (mavUnivMove_00 != null){

            mavUnivMove_00.drivingRobot         =      false;
            mavUnivMove_00.speed                =      speedOff;
            mavUnivMove_00.rotateSpeed          =      rotateSpeedOff;
            mavUnivMove_00.verticMagnitude      =      verticalMagOff;
            mavUnivMove_00.gravity              =      gravityOff;
            mavUnivMove_00.gravityField         =      gravityFieldOff;

            mavUnivMove_00.InitComponents();
        }

        if (camera_01 != null)
        {
            wowCamScrpt.maxDistance = maxCamDistanceOff;
        }

        seatBusy        = false;

        if (anim06 != null) {
            anim06.FlyIdle();
        }
    }//end MakeThePlayerFree()


	/// <summary>
	/// true always gives "1"; false gives "2" right after a "1" and "0" otherwise. Example: sit,
	/// stand, stand again sends "1", "2", "0". The "onSt" message carries this state and the spell
	/// code.
	/// </summary>
	private void SendOnSeat(bool onOff){

        if (!onOff)
        {
            if (onOf.Equals("1")) onOf = "2"; else onOf = "0";
        }

        else
        {
            onOf = "1";
        }

        var parameters = new ArrayList();

        parameters.Add(onOf);
        parameters.Add(spell_04_Code);

        smartFox.SendXtMessage(extensionName, "onSt", parameters, "str");
  
    }//end SendOnSeat()
    

    /// <summary>
    /// Handles only "OnSt" replies split on '%': field 2 is the state, 3 the spell code, 4 the
    /// owner id and 5 the owner name. Replies about the local user or other spells are ignored, and
    /// a non-numeric state or id throws.
    /// </summary>
    private void OnExtensionResponse(object data, string type)
    {
        if (type == "str")
        {

            string dataAsString = (string)data;          // type of datas to be sent to server or received to client

            string[] dataSplit = dataAsString.Split('%');

            switch (dataSplit[0])
            {
                case "OnSt":

                    int stateOn = int.Parse(dataSplit[2]);

                    string spellResponseOn = dataSplit[3];

                    int idOwner = int.Parse(dataSplit[4]);

                    string ownerName = dataSplit[5];

                    print("recois dans OnSt, state = " + stateOn + ", owner id = " + idOwner + ", owner name = " + ownerName + "pour spell " + spellResponseOn);

                    if (idOwner != smartFox.myUserId && spellResponseOn.Equals("152")){

                        ManageRemotePlayersOnSeat(idOwner, stateOn);

                    }//end if

                    break;
                    
                    


            }//end switch

        }//end if
    }

    /// <summary>
    /// Matches the humanoid named "remote_" plus the sender's id, then checks every object tagged
    /// myRobot. With state 1, a robot whose root MA_SpellOwner matches the id has its PilotSeat
    /// bone looked up. The avatar's network receiving is then moved to the robot, and the avatar is
    /// parented and snapped to the seat. Any other state unparents the avatar, disables the
    /// receiver of robots owned by that id and re-enables the avatar's own receiver.
    /// </summary>
    public void ManageRemotePlayersOnSeat(int remotePlayerId, int state)
    {

        //We get all cubes and levels present in the container
        GameObject[] removRobList = GameObject.FindGameObjectsWithTag("myRobot");

        GameObject[] remPlayerCont = GameObject.FindGameObjectsWithTag("Humanoid");

        Transform remRobot = null;          //type = rotor152
        Transform remRobot_1 = null;        //type = rotor152

        Transform remRobotSeat = null;    //type = blaster 1_seat (running on robot)

        MA_SpellOwner ownerScrpt2 = null;

        Debug.Log("state = " + state + ", et remotePlayerId = " + remotePlayerId);

        if (remPlayerCont != null)
        {
            //We check each level to know which one is present 
            foreach (GameObject remP in remPlayerCont)
            {
                string remPlayerName = remP.transform.name;

                Debug.Log(" In RemotePlayersContainer, " + remPlayerName + " is present !");

                 if (remPlayerName == "remote_" + remotePlayerId && removRobList != null){    //if remote player name is the same as id from sender


                    foreach (GameObject cubeTypeRobot in removRobList)                      //we scan all the present cubes in the container
                    {
                        // Reset for each robot so a seat found on one robot is not reused for the
                        // next.
                        remRobotSeat = null;

                        if (state == 1){

                            Debug.Log("je suis dans remRobot qui existe, avec state == " + state);

                            ownerScrpt2 = cubeTypeRobot.transform.root.GetComponent<MA_SpellOwner>();

                        }//end if

                        else{

                            Debug.Log("je suis dans remRobot qui existe, avec state == " + state);

                            remRobot = remP.transform.root.Find("152(Clone)"); 
                            remRobot_1 = remP.transform.root.Find("152_1(Clone)"); 
                            if (remRobot != null)
                            {
                                ownerScrpt2 = remRobot.GetComponent<MA_SpellOwner>();
                            }

                            if (remRobot_1 != null)
                            {
                                Debug.Log("je suis dans remRobot_1 qui existe, avec state == " + state);
                                ownerScrpt2 = remRobot_1.GetComponent<MA_SpellOwner>();
                            }
                        }//end else

                        if (ownerScrpt2 != null){
                            Debug.Log("ownerScrpt2.ownerCode = " + ownerScrpt2.ownerCode + ", et remotePlayerId = " + remotePlayerId);

                            if (ownerScrpt2.ownerCode == remotePlayerId){
                                Debug.Log("(ownerScrpt2.ownerCode == remotePlayerId)");

                                // Fixed bone path; if the rig differs, Find returns null and the
                                // "null" log branch runs.
                                remRobotSeat = cubeTypeRobot.transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/FlyShipRobotTete/PilotSeat");
                            }

                        }//end if

                        NetworkTransformReceiver ntTrRcrv = remP.GetComponent<NetworkTransformReceiver>();

                        if (state == 1)
                        {
                            Debug.Log("Dans state == 1, state == " + state);
                            if (remRobotSeat != null){
                                Debug.Log("j'attache le remote player : " + remP.name + " a son Robot !"); 
                                // Kept in a field, which ends up pointing at the last robot given
                                // a seated remote avatar.
                                ntwkTrReceiver_01 = cubeTypeRobot.GetComponent<NetworkTransformReceiver>();

                                ntTrRcrv.enabled = false;
                                ntwkTrReceiver_01.enabled = true;

                                ntwkTrReceiver_01.StartReceiving();         // to synchronize the object localy owned

                                remP.transform.parent = remRobotSeat.transform;

                                remP.transform.position = remRobotSeat.transform.position;
                                remP.transform.rotation = remRobotSeat.transform.rotation;

                            }

                            else{
                                Debug.Log("remRobotSeat EST null");
                            }

                        } else
                        {                                                                   // a la sorite du seat robot...                          
                            // Runs for every robot in the loop, so the avatar is detached and its
                            // receiver re-enabled whichever robot is checked.
                            remP.transform.parent = null;

                            MA_SpellOwner robotOwner = cubeTypeRobot.transform.root.GetComponent<MA_SpellOwner>();
                            if (robotOwner != null && robotOwner.ownerCode == remotePlayerId)
                                cubeTypeRobot.GetComponent<NetworkTransformReceiver>().enabled = false;
                            ntTrRcrv.enabled = true;


                        }//end else

                    }//end for each level in list of cubes
                }

            }//end for each player in list of players in the container
        }
    }//end ManageRemotePlayers()
    // called on every application leave - windows closed ...
    void OnApplicationQuit()
    {
        // Removes the handler from the static event so it no longer calls this component.
        UnSubscribeEvents();
    }

    void OnDestroy()
    {
        UnSubscribeEvents();
    }

}//end SeatOnMyOwnRobot
