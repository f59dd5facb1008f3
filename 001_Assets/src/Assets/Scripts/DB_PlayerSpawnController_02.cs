using UnityEngine;
using System.Collections;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;

/// <summary>
/// this script is used to spawn the remote player on the networksimulator presence game object 
/// and is also used to spawn the local player on the local scene 
/// </summary>

public class DB_PlayerSpawnController_02 : MonoBehaviour 
{
	private SmartFoxClientAPI.SmartFoxClient smartFox;
	
	public Transform unitaryM, unitaryF, allianceM, allianceF, guildeM, guildeF, tribeM, tribeF, hordM, hordF;


	public Transform localPlayerObject; //the local player object
	
	private string extensionName = "AIQ";
	private string extensionName2 = "SIQ";
	private string extensionName3 = "PIQ";
	private string extensionName4 = "NIQ";
	private string extensionName5 = "RIQ";
	private string extensionName6 = "OIQ";

	public Transform spawnPoint1;
	public Transform[] spawnPoints2;
	public Transform[] spawnPoints3;
	public Transform[] spawnPoints4;
	public Transform[] spawnPoints5;

	private int rem_UnitId;
	private int rem_h2_Id;
	private int rem_sfs_Id;
	
	private string dem_nam = string.Empty;
	private string rem_nam = string.Empty;
	private string rem_av_typ = string.Empty;
	private string rem_db_avG = string.Empty;

	private string rem_dbNam = string.Empty;
	private string rem_dbAvTyp = string.Empty;
	private string rem_dbAvG = string.Empty;
	private string rem_dbAnim = string.Empty;
	private int rem_dbSfsId;
	private int dem_unitId;
	
	private string localAvType = string.Empty;
	private string demand_nam = string.Empty;
	
	int idResSize;
	int remotePlayerCount;
	
	GameObject flyship_01;
	bool existingPaxVerified;
	
	private DB_VesselSeatsManagement_02 chairScript;
	
	bool onceOnly;

	
	private string loginErrorMessage = string.Empty;//message in case loggin error happens
	
	public bool debug = true;

	public bool vesselpassengersChecked;

	
	private SFSObject myObject;
	
	private string remName = string.Empty;

	/// <summary>
	/// Static, so every instance of this controller draws from one shared sequence.
	/// </summary>
	private static System.Random random = new System.Random();

	void Awake () 
	{
		
		//subscribe to events that SmartFoxclient dispatches, in order to start listening for them
		SubscribeEvents();
		
		if (SmartFox.IsInitialized()) 
		{
			smartFox = SmartFox.Connection;//if connection was init previously, reuse it
		}
		else //if it's the first time we log in to server
		{
			//initialize SmartFoxClient, in debug mode or not, depending on the setting in the inspector
			try
			{
				smartFox = new SmartFoxClientAPI.SmartFoxClient(debug);
				// Queue mode holds server events until the queue is processed instead of raising
				// them on the socket thread; the handlers below call Unity APIs such as
				// Instantiate and Find.
				smartFox.runInQueueMode = true;
			}
			catch (System.Exception e)
			{
				// If construction fails, smartFox stays null and every later SendXtMessage or
				// myUserId access in this class throws NullReferenceException.
				loginErrorMessage = e.ToString();
			}
		}
		            
		flyship_01 = GameObject.FindGameObjectWithTag("Vessel");
		GameObject chairTag = GameObject.FindGameObjectWithTag("chair00");
		
		if(chairTag != null)
		{
			chairScript = chairTag.GetComponent<DB_VesselSeatsManagement_02>();
		}
	}
	
	void Start()
	{
		localAvType = StaticSwitches.avatarType;
	}
	
	//subscribe to events that SmartFox client dispatches
	void SubscribeEvents()
	{
	   SFSEvent.onExtensionResponse += OnExtensionResponse;
	}
	
   //unsubscribe, becase when this object is destroyed -- no need to handle events anymore...
	void UnSubscribeEvents()
	{
		SFSEvent.onExtensionResponse -= OnExtensionResponse;
	}

	public void OnDebugMessage(string message) 
	{
	}
	

	// Wait five seconds.
	IEnumerator Wait()
	{
	     yield return new WaitForSeconds (5);
	}
	
	/// <summary>
	/// Type "A" uses the fixed spawnPoint1; "B" to "E" pick a random element of their array. Any
	/// other type falls back to spawnPoint1. An empty array throws, because random.Next(0) returns
	/// 0 and index 0 does not exist.
	/// </summary>
	void SpawnLocalPlayer ()
	{
		int pos;
		
		Transform locationRef = spawnPoint1;
		
		if(localAvType == "A")
		{
		  locationRef = spawnPoint1;
		}
		
		else if(localAvType == "B")
		{
			pos = spawnPoints2.Length;
			locationRef = spawnPoints2[random.Next(pos)];
		}
		
		else if(localAvType == "C")
		{
			pos = spawnPoints3.Length;
			locationRef = spawnPoints3[random.Next(pos)];
		}
		
		else if(localAvType == "D")
		{
			pos = spawnPoints4.Length;
			locationRef = spawnPoints4[random.Next(pos)];
		}
		
		else if(localAvType == "E")
		{
			pos = spawnPoints5.Length;
			locationRef = spawnPoints5[random.Next(pos)];
		}

		localPlayerObject.transform.position = locationRef.transform.position;
		localPlayerObject.transform.rotation = locationRef.transform.rotation;
		
		// Sent after the position and rotation are set, so the first broadcast already carries the
		// spawn transform.
		localPlayerObject.SendMessage("StartSending");
	}

	public void SpawnRemotePlayers()
	{
		//request player(s) info var name, avatar type & avatar sex
		
		SmartFoxClient  _smartFox = NetworkController.GetClient();

		
		ArrayList temp = new ArrayList();
		
		// Each answer comes back as a "RmPl" string and is handled in OnExtensionResponse. Every
		// answer spawns one avatar and carries the total count used to detect the last one.
		smartFox.SendXtMessage(extensionName, "RmPl", temp, "str");
		
	}//closes SpawnRemotePlayer

	void CheckRemotePlayer(User user)
	{
		remName = user.GetName();
		
		// Users with an empty name and the local user are never queried.
		if( remName != string.Empty) //user not QUIET
		{
			//avoid to get data of our own for the 2d time.
			if(remName != smartFox.myUserName)
			{
				RetrieveDataFromDB(remName, user);
			}
		}
	}
	
	
	void RetrieveDataFromDB(string remName, User user)
	{//External data source
		//user var name....
		
		int sfsServerId = user.GetId();
		
		// The reply returns as "RmDa", in either XML or '%' string form; both are handled in
		// OnExtensionResponse.
		ArrayList temp = new ArrayList{remName, sfsServerId};
		//fetch user infos in db, to determine spoon type and sex		
		smartFox.SendXtMessage(extensionName, "RmDa", temp, "str");
		
	
	}

	
	
	void OnExtensionResponse(object data, string type)
	{
	   if(type == "xml")
	   {
	   	SFSObject dataObject = (SFSObject) data;
	    
	    string function = dataObject.GetString("_cmd");
		switch(function)
		{
			case "RmDa":
				//get return for external data source
				myObject = dataObject.GetObj("h2");
				
				// Entries are keyed "0", "1", and so on. Each pass overwrites the same fields, so
				// only the last entry reaches SpawnRemotePlayer. With an empty h2, the values left
				// by the previous response are passed on.
				for(int i=0; i<myObject.Size(); i++)
				{
				 rem_UnitId = (int)myObject.GetObj("" + i).GetNumber ("unitId");
              	 rem_nam = myObject.GetObj("" + i).GetString ("remNam");
            	 rem_sfs_Id = (int)myObject.GetObj("" + i).GetNumber ("usrId");
            	 dem_nam = myObject.GetObj("" + i).GetString ("usrNam");
				 rem_av_typ = myObject.GetObj("" + i).GetString ("DB_Av");
				 rem_db_avG = myObject.GetObj("" + i).GetString ("DB_AvG");
				 rem_dbAnim = "idle";
				 
				}
								
				//send to SpawnRemotePlayer fct remote player avatar DB infos
				SpawnRemotePlayer(rem_sfs_Id, rem_db_avG, rem_av_typ, rem_nam, dem_nam);

	
				break;
		}//closes switch
	   	
	   }//closes type "xml"
	   
	   else if(type == "str")
	   {
	 switch(type)
	 {
	 	case "str":
	  	string strData = (string) data;
	 
      	// Fields are read by fixed index: [0] is the command and [1] is not read. A shorter
      	// message throws IndexOutOfRangeException, and a non-numeric id makes int.Parse throw
      	// FormatException.
      	string[] dataArray = strData.Split('%');
      
	      	// get the cmd, we come back to our player by an event
		   switch(dataArray[0])
	 	  {
	      	case "RmPl":
			 	// RmPl layout: [2] avatar name, [3] type, [4] sex, [5] animation, [6] user id, [7]
			 	// unit id, [8] user name, [9] result size.
			 	rem_dbNam = dataArray[2];
			 	rem_dbAvTyp = dataArray[3];
			 	rem_dbAvG = dataArray[4];//F for Femme ; M for Male
			 	rem_dbAnim = dataArray[5];

			 	rem_dbSfsId = int.Parse(dataArray[6]); //fsocket user Id of remote client
			 	dem_unitId = int.Parse(dataArray[7]);
			 	demand_nam = dataArray[8]; //fsocket user name of remote client
				idResSize = int.Parse(dataArray[9]);
			 	
				SpawnRemotePlayer(rem_dbSfsId, rem_dbAvG, rem_dbAvTyp, rem_dbNam, demand_nam);
				remotePlayerCount ++;
				
				// The spawn above happens for every RmPl; only the arrival animation is skipped
				// for our own id.
				if(rem_dbSfsId != smartFox.myUserId)
				{
					ApplyRemoteAnimAtArrival(rem_dbSfsId, rem_dbAnim);
				}
				
				// With idResSize 4, this fires after the third RmPl. existingPaxVerified is only
				// ever set to true, so the follow-up requests below go out once per lifetime of
				// this component.
				if(remotePlayerCount == idResSize-1 && existingPaxVerified == false)
				{//idResSize -1  puisqu'on n'instancie pas le local player 
					
					// Set before sending, so responses arriving while the requests go out cannot
					// trigger them again.
					existingPaxVerified = true;
					
					// check si on a un spell ou l'endroit ou on arrive comporte déjà un spell
					RequestRemotePersonalSpell();
					
					//check si il s'y trouve des eléments "networkés" 
					AskForElementsPresenceAtArrival();
	
					
					//check si le vessel est en mvt, ou pas - retrieve vessel current location
					RetrievingVesselPosition();
					
					// check for existing vromans or afloaters
					AskForOBE_Situation();
				}
			 break;//closes case "RemPl"		
	      
	      	case "RmDa":
              	// RmDa uses a different layout from RmPl: [2] type, [3] sex, [4] user id, [5] user
              	// name, [6] unit id, [7] avatar name.
              	rem_av_typ = dataArray[2];
 	          	rem_db_avG = dataArray[3];
             	rem_sfs_Id = int.Parse(dataArray[4]);
             	dem_nam = dataArray[5];
             	rem_UnitId = int.Parse(dataArray[6]);
             	rem_nam = dataArray[7];  // getting the remote avatar var name
             	rem_dbAnim = "idle";
             
             SpawnRemotePlayer(rem_sfs_Id, rem_db_avG, rem_av_typ, rem_nam, dem_nam);
		 break;//closes case "RemDa"
	 	}//closes inner switch
	 	 
	 	break;//closes case "str"
	 }//closes outer switch

	   }//closes type "str"
	   
	}//close OnExtensionResponse fct
	
	

	/// <summary>
	/// Callers pass the SmartFox user id as rem_UnitId. The avatar is named "remote_&lt;id&gt;",
	/// and ApplyRemoteAnimAtArrival, UserLeaveRoom and DB_RemoteShuttle find it by that name. A sex
	/// other than "M"/"F" or a type outside "A" to "E" spawns nothing.
	/// </summary>
	void SpawnRemotePlayer(int rem_UnitId, string rem_db_avG, string rem_av_typ, string rem_UnitName, string dem_UnitName)
	{

		if(rem_db_avG == "M")
		{
		   if(rem_av_typ == "A")	
		   {
				// Spawned far off-screen with identity rotation (0,0,0,1); it stays there until
				// the remote user's first transform arrives.
				Transform player = Instantiate (unitaryM, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == A
						    
		    
		    else if(rem_av_typ == "B")
		    {
				Transform player = Instantiate (allianceM, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "B"

		    else if(rem_av_typ == "C")
		    {
				Transform player = Instantiate (guildeM, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "C"
 
		    else if(rem_av_typ == "D")
		    {
				Transform player = Instantiate (tribeM, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "D"
		    
		    else if(rem_av_typ == "E")
		    {
				Transform player = Instantiate (hordM, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "E"

		}//closes db_avG == M


		if(rem_db_avG == "F")
		{
		   if(rem_av_typ == "A")	
		   {
				Transform player = Instantiate (unitaryF, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "A"
		   		    
		    else if(rem_av_typ == "B")
		    {
				Transform player = Instantiate (allianceF, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("GetAvatarName", rem_UnitName);
					player.SendMessage("StartReceiving");
					
					
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "B"
			
		    else if(rem_av_typ == "C")
		    {
				Transform player = Instantiate (guildeF, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "C"

		    else if(rem_av_typ == "D")
		    {
				Transform player = Instantiate (tribeF, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "D"
		    
		    else if(rem_av_typ == "E")
		    {
				Transform player = Instantiate (hordF, new Vector3(-10000, -10000, -10000), new Quaternion(0,0,0,1)) as Transform;
				player.name = "remote_" + rem_UnitId;
		   
				if(player != null)//we filter what we need
				{
					player.SendMessage("StartReceiving");
					
					
					player.SendMessage("GetAvatarName", rem_UnitName);
					
					//force remote player to broadcast actual transform
					ForceRemotePlayerToSendTransform(rem_UnitId);
				}//closes if
			}//closes rem_av_typ == "E"

		}//closes db_gnd == "F"

	}//closes SpawnRemotePlayer
	
	
	
	/// <summary>
	/// Sent as a raw object with _cmd "f" and the target in "to_uid", not as an extension message.
	/// It uses NetworkController's client rather than the field.
	/// </summary>
	void ForceRemotePlayerToSendTransform (int unit_Id)
	{
		SmartFoxClient  smartFox = NetworkController.GetClient();

		
		SFSObject requestForceAvatarMoveObj = new SFSObject();
		requestForceAvatarMoveObj.Put("_cmd", "f");
		
		requestForceAvatarMoveObj.Put("to_uid", unit_Id);
		
		smartFox.SendObject(requestForceAvatarMoveObj);
	}
	
	void RequestRemotePersonalSpell()
	{
		ArrayList temp = new ArrayList();
		
		// The shuttle request below is always chained after the spell request.
		smartFox.SendXtMessage(extensionName3, "GtSp", temp, "str");
		
		// asking for shuttle presence too
		RequestRemotePersonalShuttle();
	}
	
	void RequestRemotePersonalShuttle()
	{
		ArrayList temp = new ArrayList();
		
		smartFox.SendXtMessage(extensionName4, "GtSh", temp, "str");
	}
	
	void RetrievingVesselPosition()
	{
	   // LaPo is requested only when no seat script exists or its seat is free. The passenger
	   // check below is sent either way.
	   if(chairScript == null || chairScript.occupiedSeat == false)
	   {
		   ArrayList temp = new ArrayList();
		   
		   smartFox.SendXtMessage(extensionName2, "LaPo", temp, "str");
		}
		
		else
		{
			Debug.Log (" dans RetrievingVesselPosition, il y a un probleme !");
		}
		
		CheckExistingVesselPassengers();

	}
	
	
	void CheckExistingVesselPassengers()
	{
		ArrayList temp = new ArrayList();
		smartFox.SendXtMessage(extensionName2, "GtSt", temp, "str");
	}


	
	void ApplyRemoteAnimAtArrival(int rem_dbSfsId, string rem_dbAnim)
	{
		// GameObject.Find returns the first match, so a user spawned twice resolves to one of the
		// copies.
		GameObject remote = GameObject.Find ("remote_" + rem_dbSfsId);
		
		if(remote)
		{
       		remote.SendMessage ("PlayAnimation", rem_dbAnim);
			// on attend un peu pour soi-même la synchro 	
			StartCoroutine (WaitABit (4.5f, remote, rem_dbAnim));
		}
	}
	
	/// <summary>
	/// Runs once per arrival but acts at most once in total, because onceOnly is only ever set to
	/// true. It crossfades the local robot to the remote animation only if the remote sits under
	/// the pilot seat after the delay.
	/// </summary>
	IEnumerator WaitABit (float sec, GameObject remote, string remAnim)
	{
		yield return new WaitForSeconds(sec);
		
		GameObject robot = GameObject.FindGameObjectWithTag ("myRobot");
		GameObject pilotSeat = GameObject.FindGameObjectWithTag ("pilotSeat");
		
		// remote != null also catches an avatar destroyed during the wait, since Unity compares
		// destroyed objects equal to null.
		if(robot != null && pilotSeat != null && remote != null && onceOnly == false && remote.transform.IsChildOf(pilotSeat.transform) == true)
		{
			SimpleMove06_Anims simple06 = robot.GetComponent<SimpleMove06_Anims>();
				
				simple06.GetComponent<Animation>().CrossFade(remAnim);
			    onceOnly = true;
		}
	}
	
	void AskForElementsPresenceAtArrival()
	{
		ArrayList temp = new ArrayList();
		
		smartFox.SendXtMessage(extensionName5, "GtEl", temp, "str");
	}
	
	void AskForOBE_Situation()
	{
		ArrayList temp = new ArrayList();
		
		smartFox.SendXtMessage(extensionName6, "ObUp", temp, "str");
	}





	
	void UserEnterRoom(User user)
	{
	    CheckRemotePlayer(user);
	    
	}
	
	void UserLeaveRoom (int userId)
	{
	    var target = userId.ToString();
	    
	    target = "remote_" + target;
	    
		GameObject remote = GameObject.Find (target);
		
		
	     // remove the leaving remote avatar
	     if(remote != null)
	     {
		     	//if vessel is a child of the leaving remote, we need to re-parent it
		     	if(flyship_01 != null && flyship_01.transform.IsChildOf(remote.transform))
		     	{
			     	flyship_01.transform.parent = null;
			     	   chairScript.SendVesselPositionLeaving00();
				        chairScript.occupiedSeat = false;
		     		Destroy (remote);
		     	}
		     	
		     	else if(remote != null)
	     		{
		     		Destroy (remote);
				}
		}
	     	
	     
	     
		GameObject remote_01 = GameObject.Find ("formalRemote_" + userId);
		     
		// we kill the remote in a second time in order to release all scripts linking to him in first time.
		if(remote_01 != null)
	    {
	     	Destroy (remote_01);
	    }
	}
	



	void OnDestroy()
	{
	   // Removes the static subscription so no response is routed to this destroyed component.
	   UnSubscribeEvents();
	}

	void OnApplicationQuit() 
	{
	   //unsubscribe events, they are not usefull anymore...
	   UnSubscribeEvents();
	}

}//closes class
