/*
 * Connects a SmartFox client to a server, logs the user in, and loads the next scene. Awake reuses
 * or creates the client and subscribes handlers to the static SFSEvent events. FixedUpdate pumps
 * the event queue so those handlers run on Unity's thread. OnGUI shows one of three screens,
 * chosen by connectionAttempt and the connection state: the address form, the login form, or a
 * waiting message. Server replies reach OnExtensionResponse, which sets logOK and the user
 * identity and asks for the room list. OnRoomList then unsubscribes every handler and loads either
 * the main scene or character selection, depending on logOK.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;
using System.Linq;

public class DB_LoginGUI : MonoBehaviour {
	
	SmartFoxClient smartFox;
	bool shuttingDown = false;
	
	string serverIP = "203.0.113.10";
	string serverPort = "9349";
	string zone = "Interstellar_QL";
	public bool debug = true;
	
	string username = string.Empty;
	string password = string.Empty;

	string loginErrorMessage = string.Empty;

	public GUISkin gSkin;
	
	bool loginSuccess = false;
	
	bool logOK = false;
	string errorLogin = string.Empty;
	
	int sfs_Id = -1;
	string err = string.Empty;
	string nam = string.Empty;
	string av_Typ = string.Empty;
	string levelCod = string.Empty;
	
	string[] roomStrings;
	
	/// <summary>
	/// roomListReceived and roomStrings are filled by OnRoomList; connectionAttempt switches OnGUI
	/// from the address form to the login screens.
	/// </summary>
	bool roomListReceived 	= false;
	bool connectionAttempt 	= false;
		
	void OnApplicationQuit()
	{
		shuttingDown = true;
	}
	
	
	void Awake()
	{
		Application.runInBackground = true;
		
		// Enable multi-threading capability on Webplayer platform
		if (Application.isWebPlayer || Application.isEditor)
			Security.PrefetchSocketPolicy(serverIP, 9349);
			
		// A client stored in SmartFox.Connection by an earlier OnConnection is reused here.
		// Otherwise a new one is built, and it becomes shared only after a successful connection.
		if (SmartFox.IsInitialized())
		{
			// If the client is already initialized (it did not get destroyed between level loading)
			// we use it directly (no need to do anything to it...)
			smartFox = SmartFox.Connection;
		}
		else
		{
			// We are connecting for the very first time, we need to instantiate the client
			try
			{
				smartFox = new SmartFoxClient(debug);
				
				// Activate thread-safe mode to interact with Unity's GUI
				smartFox.runInQueueMode = true;
			}
			catch (System.Exception e)
			{
				loginErrorMessage = e.ToString();
			}
			
			// Printout the current API version
			Debug.Log("The API version is : " + smartFox.GetVersion());
		}
		
		// Register callback delegate
		SFSEvent.onConnection 		+= OnConnection;
		// These handlers hang on static events, so they outlive this object unless
		// UnregisterSFSSceneCallbacks removes them. OnRoomList removes them before any scene load.
		SFSEvent.onConnectionLost	+= OnConnectionLost;
		SFSEvent.onLogin			+= OnLogin;
		SFSEvent.onRoomListUpdate	+= OnRoomList;
		SFSEvent.onDebugMessage 	+= OnDebugMessage;		
		SFSEvent.onExtensionResponse += OnExtensionResponse;
	}
	
	
	void FixedUpdate()
	{
		// The SmartFox API needs to be processed frequently
		// in order to check incoming messages and dispatch them
		// to the related delegates. This should be done in all
		// major game scenes (they all have FixedUpdate)
		smartFox.ProcessEventQueue();
	}
	

	void OnGUI()
	{
		GUI.skin = gSkin;
		if (!connectionAttempt)
		{
			GUI.Label(new Rect(10, 116, 100, 100), "IP: ");
			serverIP = GUI.TextField(new Rect(100, 116, 200, 20), serverIP, 25);
			
			GUI.Label(new Rect(10, 136, 100, 100), "Port: ");
			serverPort = GUI.TextField(new Rect(100, 136, 200, 20), serverPort, 25);
			
			// Pressing Enter while the form is shown counts as clicking Connect.
			if (GUI.Button(new Rect(100, 166, 100, 24), "Connect")
				|| (Event.current.type == EventType.KeyDown
						&& Event.current.character == '\n')
				)
			{
				int port;
				// A port that is not a valid integer is ignored silently, and the form stays on
				// screen.
				if (int.TryParse(serverPort, out port))
				{
					connectionAttempt = true;				
					smartFox.Connect(serverIP, port);
				}
			}
			GUI.Label(new Rect(10, 218, 100, 100), loginErrorMessage);
		}
		else if (smartFox.IsConnected())
		{
            GUI.Label(new Rect(300, 75, 100, 100), "New Account ? : ");
			GUI.Label(new Rect(10, 116, 100, 100), "Username: ");
			username = GUI.TextField(new Rect(100, 116, 200, 20), username, 25);
			
			GUI.Label(new Rect(10, 218, 100, 100), loginErrorMessage);
			
			GUI.Label(new Rect(10, 156, 100, 100), "Password: ");
			password = GUI.PasswordField(new Rect(100, 156, 200, 20), password, "*"[0], 25);
			
			GUI.Label(new Rect(10, 300, 600, 100), errorLogin);
						
			// Enter also submits here. Every key-down Enter event sends another Login request.
			if (GUI.Button(new Rect(100, 246, 100, 24), "Login")
				|| (Event.current.type == EventType.KeyDown
						&& Event.current.character == '\n')
				)
			{
				smartFox.Login(zone, username, password);
			}
			
			if (GUI.Button(new Rect(400, 75, 100, 24), "Register"))
			{
				// Register logs in with fixed placeholder credentials. Unless a logOK reply
				// arrives, logOK stays false, so the room list that follows loads the
				// character_select scene.
				smartFox.Login(zone, "empty", "empty");

			}
		}
		
		
		else
		{
			GUI.Label(new Rect(10, 150, 100, 100), "Waiting for connection");
			GUI.Label(new Rect(10, 218, 100, 100), loginErrorMessage);
		}
		
		if (loginSuccess) {
			GUI.Label(new Rect(10, 198, 600, 100), "Your Login is correct! You are directed to the Base \"Interstellar-QualitativeLife\"!  .......... Please wait!");
		}
		
	}
	
	
	
	void UnregisterSFSSceneCallbacks()
	{
		SFSEvent.onConnection 		-= OnConnection;
		SFSEvent.onConnectionLost 	-= OnConnectionLost;
		SFSEvent.onLogin			-= OnLogin;
		SFSEvent.onRoomListUpdate	-= OnRoomList;
		SFSEvent.onDebugMessage		-= OnDebugMessage;
		SFSEvent.onExtensionResponse -= OnExtensionResponse;
	}
	
	void OnConnection(bool success, string error)
	{              
		if (success)
		{
			// Storing the client lets the next scene's scripts pick up this same connection in
			// their Awake or Start.
			SmartFox.Connection = smartFox;
			loginErrorMessage = string.Empty;
		}
		else
		{
			loginErrorMessage = error;
			// Clearing connectionAttempt sends OnGUI back to the address form so the user can
			// retry.
			connectionAttempt = false;
		}
	}
	
	void OnConnectionLost()
	{
		loginErrorMessage = "Connection lost / no connection to server";
		connectionAttempt = false;
	}

	
	public void OnDebugMessage(string message)
	{	
	}
	
	
	public void OnLogin(bool success, string name, String error)
	{
		if (success)
		{
		}
		else
		{	
			loginErrorMessage = error;
		}
	}
	
	
	
	
	public void OnExtensionResponse(System.Object data, String type)
	{
		
		// Replies come either as an SFSObject keyed by "_cmd" or as a '%'-separated string whose
		// first field is the command.
		if (type == "xml")
		{
			SFSObject sfsObj = (SFSObject)data;
			
			switch(sfsObj.GetString("_cmd"))
			{
				case "logOK":
		    	logOK = true;
				loginSuccess = true;
				Debug.Log("Login Ok");
				errorLogin = string.Empty;
				// Requesting the room list is what moves the flow on: OnRoomList loads the next
				// scene.
				smartFox.GetRoomList();
				break;
				
				case "logKO":
				
				err = sfsObj.GetString("err");
				logOK = false;
				errorLogin = " Error with the Login process, sorry...\n"+
							 " Pleaser retry..., or click on Register to create a new account ";
				
				break;
				
				case "nwUs":
				smartFox.GetRoomList();
				
				break;
				
				case "gvId":
				SFSObject users = sfsObj.GetObj("h2");
				// Each entry overwrites the same fields, so only the last user in "h2" ends up as
				// the client's identity.
				for (int i=0; i <users.Size();i++)
				{
					sfs_Id = (int)users.GetObj(""+i).GetNumber("usrId");
					nam = users.GetObj(""+i).GetString("usrNam");
					av_Typ = users.GetObj(""+i).GetString("avTyp");
					
				}
				smartFox.myUserId = sfs_Id;
				smartFox.myUserName = nam;
				StaticSwitches.avatarType = av_Typ;
					
				break;
				
				case "nwlg":
				SFSObject dbUsers = sfsObj.GetObj("db");
				int tour = dbUsers.Size();
				for (int i=0; i <dbUsers.Size();i++)
				{
					int userId = int.Parse(dbUsers.GetObj(""+i).GetString("id"));
					string userName = dbUsers.GetObj(""+i).GetString("username");
					string p = dbUsers.GetObj(""+i).GetString("pass");
					
				}
					break;

			}
		}
		
		// **************** string data has arrived ***********************
		else if (type == "str")
		{
			String sfsStr = (String)data;
			// Field 1 is skipped and data starts at index 2. For example, a gvId string split into
			// six parts gives the id from part 2, the name from 3, the avatar type from 4 and the
			// level code from 5. int.Parse throws if the id is not numeric.
			string[]str = sfsStr.Split('%');
			switch(str[0])
			{
				case "nwUs":
				smartFox.GetRoomList();
				
				break;
				
				case "logOK":
		    	logOK = true;
				loginSuccess = true;
				Debug.Log("Login Ok");
				errorLogin = string.Empty;
				smartFox.GetRoomList();
				break;
				
				case "logKO":
				
				err = str[2];
				logOK = false;
				errorLogin = " Error with the Login process, sorry...\n"+
							 " Pleaser retry..., or click on Register to create a new account ";
				
				break;
				
			case "gvId":
				 sfs_Id = int.Parse(str[2]);
				 nam = str[3];
				 av_Typ = str[4];
				 levelCod = str[5];
				 smartFox.myUserId = sfs_Id;
				 smartFox.myUserName = nam;
				 StaticSwitches.avatarType = av_Typ;
				 StaticSwitches.levelCode = levelCod;
				
				break;
			}
		}
	}
	
	void OnRoomList(Hashtable roomList)
	{
		try
		{
   			List<string> roomStringBuilder = new List<string>();
			// Only public rooms are collected. Private ones are skipped.
			foreach (int key in roomList.Keys)
			{
				Room room = (Room)roomList[key];
				
				if (room.IsPrivate()) continue;
				
				roomStringBuilder.Add(room.GetName());
			}
			roomListReceived = true;
			roomStrings = roomStringBuilder.ToArray();
			
			// A scene change happens only while the client is in no room, so a room-list update
			// after joining a room triggers no scene change.
			if (smartFox.GetActiveRoom() == null)
			{
				// Unsubscribing before LoadLevel keeps the static events from calling into this
				// object after its scene is unloaded.
				UnregisterSFSSceneCallbacks();
				
				if (logOK)
				{
					// logOK is reset so that a later room list does not load the main scene again.
					logOK = false;
					Application.LoadLevel("Interstellar_QL");
				}
				else
				{
					Application.LoadLevel("character_select");
				}
			}
		}
		catch (Exception e)
		{
			Debug.Log("Room list error: " + e.Message+" "+e.StackTrace);
		}
	}
}
