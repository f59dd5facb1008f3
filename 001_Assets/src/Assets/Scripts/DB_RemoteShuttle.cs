using UnityEngine;
using System.Collections;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;


public class DB_RemoteShuttle : MonoBehaviour
{
	public GameObject remoteShuttle;
	public float hideShuttleTime;
	
	GameObject[] remotePlayersContainer;
	
	GameObject remoteShuttleClone;
	GameObject localShuttle;
	
	bool uniqueShuttleCreation;
	
	NetworkTransformReceiver ntwkTransfReceiverScrpt;
	
	private SmartFoxClientAPI.SmartFoxClient smartFox;

	private string loginErrorMessage = string.Empty;//message in case loggin error happens

	public bool debug;

	void SubscribeEvents()
	{
	   SFSEvent.onUserLeaveRoom += OnUserLeaveRoom;
	   SFSEvent.onExtensionResponse += OnExtensionResponse;
	}

	void UnSubscribeEvents()
	{
		SFSEvent.onUserLeaveRoom -= OnUserLeaveRoom;
		SFSEvent.onExtensionResponse -= OnExtensionResponse;
	}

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
				// On failure smartFox stays null, and the myUserId checks in OnExtensionResponse
				// throw.
				smartFox = new SmartFoxClientAPI.SmartFoxClient(debug);
			}
			catch (System.Exception e)
			{
				loginErrorMessage = e.ToString();
			}
		}
	}

	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}



	void OnExtensionResponse(object data, string type)
	{
	   if(type == "str")
	   {
	   	
	 	string strData = (string) data;
	 
      	// Every command here shares one layout: [0] command, [2] shuttle type, [3] owner user id,
      	// [4] owner name.
      	string[] dataArray = strData.Split('%');
      
	      	// get the cmd, we come back to our player by an event		 
	      	switch(dataArray[0])
	      	{
	      	
	      	case "Sh":
	      	
		      	string rem_dbNavTyp = dataArray[2];
		      	int rem_dbNavOwnerId = int.Parse(dataArray[3]);
		      	string rem_dbNavOwnerName = dataArray[4]; //fsocket user name of remote client
		      	
		      	//to filter messages that are not referring to our own user, else we hide the local avatar
		      	if(rem_dbNavOwnerId != smartFox.myUserId)
		      	{
					// Only "Sh" sets this flag, so only a live "Sh" hides the matching local
					// shuttle; "ShLi" just attaches the remote one.
					uniqueShuttleCreation = true;
			        
			        //on sépare la var contenu de l'objet et la creation, car pour le moment un vit au travers d'un autre.
					CreateRemoteAvatarShuttle(rem_dbNavTyp, rem_dbNavOwnerId, rem_dbNavOwnerName);
				}//closes if
	      		break;
	      	
	      	
	      	case "DSh":
	      	
		      	string rem_dbDelNavTyp = dataArray[2];
		      	int rem_dbDelNavOwnerId = int.Parse(dataArray[3]);
		      	string rem_dbDelNavOwnerName = dataArray[4]; //fsocket user name of remote client
		      	
		      	//to filter messages that are not referring to our own user, else we hide the local avatar
		      	if(rem_dbDelNavOwnerId != smartFox.myUserId)
		      	{
			        //on sépare la var contenu de l'objet et la creation, car pour le moment un vit au travers d'un autre.
					DeleteRemoteAvatarShuttle(rem_dbDelNavTyp, rem_dbDelNavOwnerId, rem_dbDelNavOwnerName); 
				}
	      		break;
	      	
	      		case "ShLi":
	      	
		      	string rem_dbLiNavTyp = dataArray[2];
		      	int rem_dbLiNavOwnerId = int.Parse(dataArray[3]);
		      	string rem_dbLiNavOwnerName = dataArray[4]; //fsocket user name of remote client
		      	
		      	//to filter messages that are not referring to our own user, else we hide the local avatar
		      	if(rem_dbLiNavOwnerId != smartFox.myUserId)
		      	{		      		
			        //on sépare la var contenu de l'objet et la creation, car pour le moment un vit au travers d'un autre.
					CreateRemoteAvatarShuttle(rem_dbLiNavTyp, rem_dbLiNavOwnerId, rem_dbLiNavOwnerName);
				}//closes if
	      		break;
	      		
	      	}//closes inner switch
	     
	   }//closes type "str"
	   
	}//close OnExtensionResponse fct
	
	void CreateRemoteAvatarShuttle(string nav, int navOwnerId, string navOwnerName)
	{
		// With no avatar named "remote_<owner id>", no shuttle is attached, but the local shuttle
		// hiding below still runs.
		remotePlayersContainer = GameObject.FindGameObjectsWithTag("Humanoid");
		
		if(remotePlayersContainer != null)
		{
			foreach(GameObject remote in remotePlayersContainer)
			{
				string navObjName = remote.transform.name;
				
				//objet remote avatar
				if(navObjName == "remote_" + navOwnerId)
				{
					
					//instanciation objet vaisseau
					float v_x = remote.transform.position.x;
					float v_y = remote.transform.position.y;
					float v_z = remote.transform.position.z;
				
					float r_x = remote.transform.rotation.x;
					float r_y = remote.transform.rotation.y;
					float r_z = remote.transform.rotation.z;
					float r_w = remote.transform.rotation.w;
				
					// Created at the owner's pose and then parented, so it follows that avatar.
					// Copying the rotation component-wise gives the same quaternion.
					remoteShuttleClone = (GameObject)Instantiate (remoteShuttle, new Vector3(v_x, v_y, v_z), new Quaternion(r_x, r_y, r_z, r_w));
					remoteShuttleClone.transform.parent = remote.transform;
					
					MA_ShuttleOwner ownerScrpt = remoteShuttleClone.GetComponent<MA_ShuttleOwner>();
					
					ownerScrpt.ownerCode = navOwnerId;
					ownerScrpt.ownerName = navOwnerName;
					
					ntwkTransfReceiverScrpt = remote.GetComponent<NetworkTransformReceiver>();
					ntwkTransfReceiverScrpt.emptyQueue = true;

				}//closes if(navObjName)
			}//closes foreach
		}//closes if(remotePlayersContainer null)
		
		// Pour cacher le local shuttle le remote shuttle
		
		if(uniqueShuttleCreation == true)
		{
			// The tag is built from the type, e.g. nav "2" gives "vehicle_2". The shuttle is
			// hidden only when its local seat is free, and reappears after hideShuttleTime
			// seconds.
			localShuttle = GameObject.FindGameObjectWithTag ("vehicle_"+nav);
			
			if(localShuttle != null)
			{
			   DB_TakeAShuttle getIn = localShuttle.GetComponentInChildren <DB_TakeAShuttle>();
			   
			   if(getIn.seatBusy == false)
			   {
				localShuttle.SetActive (false);
					
				StartCoroutine(HideLocalShuttleLittleTime(hideShuttleTime));
				}
			}
			// Cleared so a later "ShLi" for another owner does not hide a local shuttle.
			uniqueShuttleCreation = false;
		}
		
	}//closes CreateRemoteAvatarShuttle

	IEnumerator HideLocalShuttleLittleTime(float waitTime)
	{
		// Copied before waiting because localShuttle can be replaced by another creation in the
		// meantime; this reactivates the shuttle that was actually hidden.
		GameObject hiddenShuttle = localShuttle;
		yield return new WaitForSeconds (waitTime);
		
    	hiddenShuttle.SetActive (true);
	}//closes HideLocalShuttleLittleTime
	
	void DeleteRemoteAvatarShuttle(string delNav, int delNavOwnerId, string delNavOwnerName)
	{

		GameObject[] remoteShuttleInWorld = GameObject.FindGameObjectsWithTag("RemoteShuttle");
		
		if(remoteShuttleInWorld != null)
		{
			foreach(GameObject remoteShuttle in remoteShuttleInWorld)
			{
				MA_ShuttleOwner ownerScrpt = remoteShuttle.GetComponent<MA_ShuttleOwner>();
				string ownerScript_N = ownerScrpt.ownerName;
				int ownerScript_I = ownerScrpt.ownerCode;
			
				if(remoteShuttle.tag == "RemoteShuttle")
				{
					// Matching on either id or name removes every shuttle of that owner, including
					// duplicates.
					if(delNavOwnerId == ownerScript_I
					|| ownerScript_N == delNavOwnerName)
					{
	         			Destroy (remoteShuttle);
					}
				}
			}//closes foreach
		}//closes if(remoteShuttleInWorld not null)
		
	}//closes DeleteRemoteAvatarShuttle
	
	void OnUserLeaveRoom(int roomId, int userId, string userName)
	{	
		string usrId_string = userId.ToString();			
		string target = "remote_" + usrId_string;
	}//closes OnUserLeaveRoom
	
		
	void OnApplicationQuit () 
	{
	   //unsubscribe events, they are not usefull anymore...
	   UnSubscribeEvents();
	}

	void OnDestroy ()
	{
		UnSubscribeEvents();
	}
	
}//closes class
