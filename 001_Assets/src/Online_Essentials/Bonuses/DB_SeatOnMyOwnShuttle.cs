using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// C'est la version du script d'un joueur qui n'est pas au volant, il est déjà sur le vehicle.
/// Comme tout est Remote, le vehicle ne bougera pas, mais le joueur aura accès à la caméra
/// spéciale véhicule ( qu'il ait ou non le You25MO). Il pourra aussi utiliser ses sorts, si 
/// le serveur l'y autorise.
/// </summary>

[ExecuteInEditMode]
public class DB_SeatOnMyOwnShuttle : MonoBehaviour
{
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
    public Vector3 controllerCenterOn = new Vector3(0f, -1f, 10f);
    public GUISkin gSkin;
    public int guiDepth;
    public Texture buttonTexture;
    public Vector3 controllerCenterOff = new Vector3(0f, 0.75f, 0f);
    public bool seatBusy = false;
    MAv_UniversalMove_01 mavUnivMove;
    SimpleMove06_Anims anim06;
    WowCamera_003 wowCamScrpt;
    CharacterController controller;
    GameObject localPlayer;
    GameObject camera_01;
    bool onOff = false;
    string onOf = string.Empty;
    int shuttleOwnerId;
    
    public string spell_03_Code = "151";
    public bool readyToFire = false;
    public bool debug = true;
    private string extensionName = "PIQ";
    SmartFoxClientAPI.SmartFoxClient smartFox;
    string loginErrorMessage = string.Empty;


    private void SubscribeEvents()
    {
        SmartFoxClientAPI.SFSEvent.onExtensionResponse += OnExtensionResponse;   
    }

    private void UnSubscribeEvents()
    {
        SmartFoxClientAPI.SFSEvent.onExtensionResponse -= OnExtensionResponse;
    }

    /// <summary>
    /// Because of ExecuteInEditMode, this and the other callbacks also run in the editor outside
    /// play mode. The handler is subscribed before any connection exists. If building a client
    /// throws, smartFox stays null and only the message is kept.
    /// </summary>
    void Awake()
    {
        SubscribeEvents();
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

        // These reset the Inspector values of the seated settings and of both controller centres
        // on every Awake. The Off values are not reset, so only they can be tuned per instance.
        speed = 1000f;
        rotateSpeed = 2f;
        verticalMag = 200f;
        maxCamDistance = 10000;
        controllerCenterOn = new Vector3(0f, -1f, 10f);
        controllerCenterOff = new Vector3(0f, 0.75f, 0f);
    }

    /// <summary>
    /// Needs an object tagged MainCamera carrying WowCamera_003 and one tagged Player carrying a
    /// CharacterController. Without them the lookups below throw.
    /// </summary>
    void Start()
    {
        camera_01 = GameObject.FindWithTag("MainCamera");
        localPlayer = GameObject.FindWithTag("Player");
        controller = localPlayer.GetComponent<CharacterController>();
        mavUnivMove = localPlayer.GetComponent<MAv_UniversalMove_01>();
        wowCamScrpt = camera_01.GetComponent<WowCamera_003>();
    }

    /// <summary>
    /// anim06 is set only when the player sits. While seated the pose is replayed every frame, and
    /// if no SimpleMove06_Anims was found the message prints every frame.
    /// </summary>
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
                print(" dans DBSeatOnMyOwnShuttle, pas trouvé SimpleMove06_Anims");
            }
        }
    }

    void FixedUpdate()
    {
        
        // Runs on every physics step while the button is held, so OnMouseDown can be sent many
        // times per press, and Unity also calls it on the click itself. The seatBusy test in
        // OnMouseDown keeps the repeats from seating the player twice.
        if (Input.GetMouseButton(0)) //We hold the fire down.
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            //Casts a Ray where the mouse is pointing at.
            if (Physics.Raycast(ray, out hit))
            {
                // Only the nearest collider under the cursor counts, so a seat hidden behind
                // another collider is not reached.
                if (hit.collider.tag == "pilotSeat")
                {
                    hit.collider.SendMessage("OnMouseDown");
                }
            }   
        }
	}

	/// <summary>
	/// Only the shuttle's owner may sit, and only while not already seated. MA_SpellOwner must be
	/// on the root of this script's hierarchy.
	/// </summary>
	void OnMouseDown()
    {
        MA_SpellOwner owner = transform.root.GetComponent<MA_SpellOwner>();
        if (owner != null)
        {
            shuttleOwnerId = owner.ownerCode;
            if (
                shuttleOwnerId == smartFox.myUserId &&
                !seatBusy
               )
            {
                // The player is moved onto the seat before the shuttle root is parented to him.
                // Parenting keeps world poses, so the shuttle's offset from the player becomes the
                // seat's own offset, and the shuttle then follows the player.
                localPlayer.transform.position = transform.position;
                localPlayer.transform.rotation = transform.rotation;
                seatBusy = true;
                anim06 = localPlayer.GetComponentInChildren<SimpleMove06_Anims>();// c'est une palce pour une entree récurrente de l'anim06 que j'ai préférée à celle dans localPlayer comme recurrente ds UpdatePosnRot;
                // From here on transform.root is the player's root, which MakeThePlayerFree relies
                // on to find the shuttle by name.
                transform.root.parent = localPlayer.transform;
                controller.center = controllerCenterOn;
                SendOnSeat(true);
                StaticSwitches.walking = false;

                if (mavUnivMove != null)
                {
                    mavUnivMove.drivingShuttle = true;
                    mavUnivMove.speed = speed;
                    mavUnivMove.rotateSpeed = rotateSpeed;
                    mavUnivMove.verticMagnitude = verticalMag;
                    mavUnivMove.gravity = 0f;
                    mavUnivMove.gravityField = false;
                    mavUnivMove.grounded = false;
                }

                if (camera_01 != null)
                {
                    wowCamScrpt.maxDistance = maxCamDistance;
                }
            }
        }
        
    }

    void OnGUI()
    {
        GUI.depth = guiDepth;
        GUI.skin = gSkin;
        GUI.contentColor = Color.blue;

        
        // The button sits 250 px from the right edge and 50 px from the bottom. On a 1920x1080
        // screen its corner is at (1670, 1030).
        if (seatBusy &&
            GUI.Button(new Rect(Screen.width - 250, Screen.height - 50, 43, 43), "Off\nSeat"))
        {
            // The state must be sent before MakeThePlayerFree. It only reports shuttles that are
            // still children of the player, and freeing unparents them.
            SendNetworkLastShuttleState();
            MakeThePlayerFree();
        }
    }

    #region SEND LAST SHUTTLE STATE BEFORE LEAVING   // j'enverrais cette méthode à chaque OffSeat, pour rester booké sur la dernière position observée a priori

    /// <summary>
    /// Sends one SpSt message per shuttle tagged myShuttle under the player. IsChildOf accepts
    /// children at any depth. With no seated shuttle nothing is sent.
    /// </summary>
    void SendNetworkLastShuttleState()
    {
        GameObject[] allShuttles = GameObject.FindGameObjectsWithTag("myShuttle");
        foreach (GameObject vehicule in allShuttles)
        {
            if (vehicule.transform.IsChildOf(localPlayer.transform))
            {
                string affected = string.Empty; // chaine vide pour mon serveur
                string spell_Code = spell_03_Code;
                float xS = vehicule.transform.position.x;
                float yS = vehicule.transform.position.y;
                float zS = vehicule.transform.position.z;
                // qx to qw are the quaternion components, not Euler angles. They are sent in x, y,
                // z, w order after the position.
                float qx = vehicule.transform.rotation.x;
                float qy = vehicule.transform.rotation.y;
                float qz = vehicule.transform.rotation.z;
                float qw = vehicule.transform.rotation.w;
                int otl = 2;
                ArrayList parms = new ArrayList() { affected, spell_Code, xS, yS, zS, qx, qy, qz, qw, otl};
                smartFox.SendXtMessage(extensionName, "SpSt", parms, "str");
            }
        }
    }

    #endregion SEND LAST SHUTTLE STATE BEFORE LEAVING 

    // Méthode publique extérieure permettant à d'autres de swicther l'état du Player en sortant d'un shuttle si le Player
    // se fait truster par un boss ennemi, ou s'il reçoit un coup de foudre, etc.
    public void MakeThePlayerFree()
    {
        // After seating, transform.root is the player, and Find looks only at its direct children
        // by exact name. Unity names instantiated copies with a "(Clone)" suffix, so renaming the
        // prefabs breaks these lookups. The live clone is searched only when no preview clone is
        // found.
        var previewShuttle = transform.root.Find("151(Clone)");
        Transform liveShuttle;

        if (previewShuttle != null)
        {
            // Assigning parent keeps the world pose, so the shuttle stays where the player left
            // it.
            previewShuttle.transform.parent = null;
        }
        else
        {
            liveShuttle = transform.root.Find("151_1(Clone)");
            if (liveShuttle != null)
            {
                liveShuttle.transform.parent = null;
            }
        }
        controller.center = controllerCenterOff;
        SendOnSeat(false);
        if (mavUnivMove != null)
        {
            mavUnivMove.drivingShuttle = false;
            mavUnivMove.speed = speedOff;
            mavUnivMove.rotateSpeed = rotateSpeedOff;
            mavUnivMove.verticMagnitude = verticalMagOff;
            mavUnivMove.gravity = gravityOff;
            mavUnivMove.gravityField = gravityFieldOff;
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
    }

    #region SEND ONSEAT

    /// <summary>
    /// Codes sent: "1" on sitting. On leaving, "2" if the last code sent was "1", otherwise "0".
    /// Sitting then leaving gives 1 then 2. A second free call from outside then gives 0, as does
    /// one before any sit, since onOf starts empty.
    /// </summary>
    private void SendOnSeat(bool onOff)
    {
        if (!onOff)
        {
            if (onOf.Equals("1"))
            {
                onOf = "2";
            }
            else
            {
                onOf = "0";
            }
        }
        else
        {
            onOf = "1";
        }
        ArrayList parms = new ArrayList() { onOf, spell_03_Code };   // here notice that the order in the params array respects 
          // the order in the serverside.
        smartFox.SendXtMessage(extensionName, "onSt", parms, "str");
    }

    #endregion SEND ONSEAT

    #region  ONEXTENSION RESPONSE

    /// <summary>
    /// The event is static, so every instance of this component receives each response. For OnSt,
    /// field 2 is the state, 3 the spell code and 4 the sender id: "OnSt%x%1%151%42%y" gives state
    /// 1, code 151, sender 42. Fewer than six fields, or a non-numeric state or id, throws here.
    /// </summary>
    void OnExtensionResponse(object data, string type)
    {
        if (type == "str")
        {
            string finalString = (string)data;
            string[] splitString = finalString.Split(new char[] { '%' });

            switch (splitString[0])
            {
                case "OnSt":
                    {
                        int onOff = int.Parse(splitString[2]);
                        string spell_Code = splitString[3];
                        int triggererId = int.Parse(splitString[4]);
                        string otherP = splitString[5];

                        // The sender's own echo is skipped, since OnMouseDown already seated him
                        // locally. Only shuttle code 151 is handled.
                        if (triggererId != smartFox.myUserId && spell_Code.Equals("151"))
                        {
                            ManageRemotePlayersOnSeat(triggererId, onOff); // passe par ici car il y en a aussi quin n'ont pas le YouReMO.
                        }
                    }
                    break;
            }

        }
    }

    #endregion ONEXTENSION RESPONSE


    
    /// <summary>
    /// gérera les positions ou les non positions du clone des Remotes sur leur cockpit, dès que l'un des persos qui
    /// m'est nouveau dans la window change d'état, monte ou redescend de son cockpit.
    /// Le remotePlayerId est l'identifiant du joueur remote (le nom de son GameObject est "remote_" suivi de cet identifiant). 
    /// Le state correspond au onOff (1 = monte , 0 = descend).
    /// </summary>
    public void ManageRemotePlayersOnSeat(int remotePlayerId, int state)
    {
        GameObject[] allShuttles = GameObject.FindGameObjectsWithTag("myShuttle");
        GameObject[] allImplicatedInShuttle = GameObject.FindGameObjectsWithTag("Humanoid");
        Transform previewClone = null;
        Transform liveClone = null;

        Transform myVehicle = null;
        if (allImplicatedInShuttle != null) // gameObjects Remote players que le Boss croise 
        {
            foreach (GameObject remotePlayer in allImplicatedInShuttle)
            {
                string nameInstance = remotePlayer.transform.name;// at the end of "namer", leave the last underscore "_" in the name pattern;

                // Only a Humanoid named exactly "remote_" plus the id is moved: id 42 matches
                // "remote_42" but not "remote_420". Every shuttle is checked for each match.
                if (nameInstance == "remote_" + remotePlayerId && allShuttles != null)
                { 
                    foreach (GameObject shuttle in allShuttles)
                    {
                        MA_SpellOwner spellOwner = null;
                        // Reset for each shuttle, so a seat found on an earlier shuttle is not
                        // reused for this one.
                        myVehicle = null;

                        if (state == 1) // je ne veux pas chopper le Owner du clone si state est 0, je chercherai le owner du vehicle directement au lieu de cet endroit.
                        {
                            spellOwner = shuttle.transform.root.GetComponent<MA_SpellOwner>();   //  this enable us to know if the remote player is onboard (state = 1) 
                        }
                        else if (state == 0)
                        {
                            previewClone = remotePlayer.transform.Find("151(Clone)");
                            liveClone = remotePlayer.transform.Find("151_1(Clone)");
                            if (previewClone != null)
                            {
                                spellOwner = previewClone.GetComponent<MA_SpellOwner>();
                            }
                            // When both clones exist, the live clone's owner is the one kept.
                            if (liveClone != null)
                            {
                                spellOwner = liveClone.GetComponent<MA_SpellOwner>();
                            }
                        }
                        if (spellOwner != null && spellOwner.ownerCode == remotePlayerId)
                        {
                            myVehicle = shuttle.transform.Find("PilotSeat");// this GameO is a child of the vehicle when it is :I see other on board his own shuttle.
                        }                     

                        if (state == 1) // wether the shuttle has any of my remote or not ...
                        {
                            if (myVehicle != null)
                            {
                                // Same order as for the local player: snap onto the seat, then
                                // parent the shuttle root so it follows the remote player.
                                remotePlayer.transform.position = myVehicle.transform.position;
                                remotePlayer.transform.rotation = myVehicle.transform.rotation;
                                myVehicle.transform.root.parent = remotePlayer.transform;
                            }
                        }
                        else 
                        {
                            // Any state other than 1 lands here, 2 included, and detaches both
                            // clones whatever their owner. After the first shuttle of the loop the
                            // Finds return null and nothing more changes.
                            previewClone = remotePlayer.transform.Find("151(Clone)");
                            liveClone = remotePlayer.transform.Find("151_1(Clone)");
                            if (previewClone != null)
                            {
                                previewClone.transform.parent = null;
                            }
                            if (liveClone != null)
                            {
                                liveClone.transform.parent = null;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Removing a handler that is not subscribed does nothing, so running both this and OnDestroy
    /// is harmless.
    /// </summary>
    void OnApplicationQuit()
    {
        UnSubscribeEvents();
    }

    /// <summary>
    /// The event is static and would keep calling this component after it is destroyed, so it must
    /// be unsubscribed here.
    /// </summary>
    void OnDestroy()
    {
        UnSubscribeEvents();
    }
}
