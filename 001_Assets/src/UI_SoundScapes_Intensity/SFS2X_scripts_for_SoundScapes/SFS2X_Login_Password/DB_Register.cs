/*
 * Registers a new account through a server extension. Start takes the shared client stored in
 * SmartFox.Connection; without one, it returns to the login scene. Otherwise it subscribes to
 * logout and extension events, enables queue pumping in FixedUpdate and joins the room "Earth".
 * The window drawn by OnGUI collects a username, a password, a gender letter and one of five group
 * letters, and previews the matching avatar. Register sends those values once through
 * AddLoginDataToDB. A GdUsr reply logs out, which returns to the login scene. A WrgUsr reply flags
 * the name as taken and allows another attempt.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;

public class DB_Register : MonoBehaviour {
	
	
	bool regWell = false;
	bool regProb = false;
	bool started = false;
	bool regist = false;
	bool wrongUsr = false;
	bool forward = false;
	
	/// <summary>
	/// Static, so every instance shares the one client fetched in Start.
	/// </summary>
	static SmartFoxClient smartFoxClient;
	
	string errorLogin = string.Empty;
	string loginErrorMessage = string.Empty;
	
	string extensionName = "LIQ";

	string username = string.Empty;
	string password = string.Empty;
	string levelCode = string.Empty;
	string avG = "M";
	string av  = "A";

	public bool male = true;
	public bool female = false;
	
	public bool unitary = true;
	public bool alliance = false;
	public bool guilde = false;
	public bool tribe = false;
	public bool horde = false;
	
	public GUIStyle guiStyleWindow;
	public GUIStyle guiStyleButtons;
	
	public GUIStyle guiStyleAvatarMA;
	public GUIStyle guiStyleAvatarMB;
	public GUIStyle guiStyleAvatarMC;
	public GUIStyle guiStyleAvatarMD;
	public GUIStyle guiStyleAvatarME;
	public GUIStyle guiStyleAvatarFA;
	public GUIStyle guiStyleAvatarFB;
	public GUIStyle guiStyleAvatarFC;
	public GUIStyle guiStyleAvatarFD;
	public GUIStyle guiStyleAvatarFE;
	
	
	public static SmartFoxClient GetClient()
	{
		
		return SmartFox.Connection;
	}
	
	
	private void SubscribeEvents()
	{	
		SFSEvent.onLogout 				+= OnLogOut;
		SFSEvent.onExtensionResponse	+= OnExtensionResponse;
	}
	
	private void UnsubscribeEvents()
	{
		// Removing a handler that is not attached does nothing, so calling this both from OnLogOut
		// and from OnDestroy is harmless.
		SFSEvent.onLogout 				-= OnLogOut;
		SFSEvent.onExtensionResponse	-= OnExtensionResponse;
	}
	
	void OnDestroy()
	{
		UnsubscribeEvents();
	}
	
	// Use this for initialization
	void Start () {
		Application.runInBackground = true;
		smartFoxClient = GetClient();
		// Returning before SubscribeEvents leaves started false, so FixedUpdate never touches the
		// null client.
		if (smartFoxClient == null) {
			Application.LoadLevel ("login");
			return;
		}
		
		SubscribeEvents();
		
		started = true;
		
		smartFoxClient.JoinRoom("Earth");
		
	}
	
	void FixedUpdate()
	{
		// The SmartFox API needs to be processed frequently
		// in order to check incoming messages and dispatch them
		// to the related delegates. This should be done in all
		// major game scenes (they all have FixedUpdate)
		
		if (started)
		{
			// Pumps queued SmartFox events so OnLogOut and OnExtensionResponse run on Unity's
			// thread.
			smartFoxClient.ProcessEventQueue();
		}
	}
	
	void OnGUI() {
		// The window is 700 by 600 and centred on screen. For example, on a 1280 by 720 screen its
		// corner is at (290, 60).
		GUI.Window(0, new Rect( Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), Contenu, string.Empty, guiStyleWindow);
	}
	void Contenu(int windowId) {
		GUI.Label(new Rect(10, 20, 100, 24), "New Username: ");
		username = GUI.TextField (new Rect(120,20,250,24),username,25);
		GUI.Label(new Rect(10, 218, 100, 100), loginErrorMessage);
		GUI.Label(new Rect(10, 50, 100, 24), "New Password: ");
		password = GUI.TextField (new Rect(120,50,250,24),password,25);
		
		GUI.Label(new Rect(10, 300, 600, 100), errorLogin);
		
		// Each choice button clears the other flags of its group, so exactly one of male and
		// female and exactly one of the five group flags is true. As a result, exactly one avatar
		// preview box is drawn.
		if (GUI.Button(new Rect(110,95,230,40), "Male", guiStyleButtons)) {
			avG = "M";
			Debug.Log(" The character's choice is : " + avG);
			male = true;
			female = false;
		}
		if (GUI.Button(new Rect(360,95,230,40), "Female", guiStyleButtons)) {
			avG = "F";
			Debug.Log(" The character's choice is : " + avG);
			female = true;
			male = false;
		}
		if (GUI.Button(new Rect(90,430,80,40), "Unitary", guiStyleButtons)) {
			av = "A";
			Debug.Log(" The character's choice is : " + av);
			unitary = true;
			alliance = false;
			guilde = false;
			tribe = false;
			horde = false;
		}
		if (GUI.Button(new Rect(200,430,80,40), "Alliance", guiStyleButtons)) {
			av = "B";
			Debug.Log(" The character's choice is : " + av);
			alliance = true;
			unitary = false;
			guilde = false;
			tribe = false;
			horde = false;
		}
		if (GUI.Button(new Rect(310,430,80,40), "Guilde", guiStyleButtons)) {
			av = "C";
			Debug.Log(" The character's choice is : " + av);
			guilde = true;
			unitary = false;
			alliance = false;
			tribe = false;
			horde = false;
		}
		if (GUI.Button(new Rect(420,430,80,40), "Tribe", guiStyleButtons)) {
			av = "D";
			Debug.Log(" The character's choice is : " + av);
			tribe = true;
			unitary = false;
			alliance = false;
			guilde = false;
			horde = false;
		}
		if (GUI.Button(new Rect(530,430,80,40), "Horde", guiStyleButtons)) {
			av = "E";
			Debug.Log(" The character's choice is : " + av);
			horde = true;
			unitary = false;
			alliance = false;
			guilde = false;
			tribe = false;
		}					
		if (GUI.Button(new Rect(110,520,80,40), "Back", guiStyleButtons)){
			smartFoxClient.Logout();
			Application.LoadLevel("login");
		} 
		
		if (GUI.Button(new Rect(310,520,80,40), "Register", guiStyleButtons)||
						(Event.current.type == EventType.KeyDown
						&& Event.current.character == '\n')
				) {
			if (username == string.Empty || password == string.Empty || av == string.Empty || avG == string.Empty) {
				regProb = true;
			} else {
				regProb = false;
				regWell = true;
				// regist blocks repeat sends from further clicks or Enter presses until a WrgUsr
				// reply clears it.
				if (!regist) {
					AddLoginDataToDB(username, password, av, avG);
					regist = true;
				}
			}
		}
		
		if (regProb) {
			GUI.Label(new Rect(10, 230, 200, 200), "Some fields are empty, please complete!");
		}
		
		// forward becomes true only one second after a server reply, through GiveSomeDelay, so
		// this message appears after that delay.
		if (regWell && !wrongUsr && forward) {
			GUI.Label(new Rect(10, 230, 200, 200), "You are successfully registred, Thank You !");
		}
		
		if (wrongUsr) {
			GUI.Label(new Rect(10, 170, 200, 200), "This User Name already exists! Please choose a different one!");
		}
		
		if (this.male && this.unitary) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarMA);
		}
		if (this.male && this.alliance) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarMB);
		}
		if (this.male && this.guilde) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarMC);
		}
		if (this.male && this.tribe) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarMD);
		}
		if (this.male && this.horde) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarME);
		}
		if (this.female && this.unitary) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarFA);
		}
		if (this.female && this.alliance) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarFB);
		}
		if (this.female && this.guilde) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarFC);
		}
		if (this.female && this.tribe) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarFD);
		}
		if (this.female && this.horde) {
			GUI.Box(new Rect(170, 150, 360, 280), string.Empty, guiStyleAvatarFE);
		}		
	} 
	
	
	
	public void AddLoginDataToDB(string username, string password, string av, string avG)
	{
		Hashtable ht = new Hashtable();
		ht.Add("username", username);
		ht.Add("password", password);
        ht.Add("av", av);
        ht.Add("avG", avG);
		ht.Add("leCo", levelCode);
		
		// The extension name, the command nwLg and the hashtable keys must match what the server
		// extension reads. The reply comes back as GdUsr or WrgUsr in OnExtensionResponse.
		smartFoxClient.SendXtMessage(extensionName, "nwLg", ht, "json");	
     }
	
	
 	public void OnDebugMessage(string message)
	{	
	}
	
	void OnLogOut()
	{
		Debug.Log("Logged out Successfully");
		UnsubscribeEvents();
		// On a successful registration wrongUsr is false, so the logout that follows GdUsr returns
		// the user to the login scene.
		if (!wrongUsr) {
			Application.LoadLevel("login");
		}

	}
	
	public void OnExtensionResponse(System.Object data, String type)
	{
		if (type == "xml")
		{
			SFSObject sfsObj = (SFSObject)data;
			switch(sfsObj.GetString("_cmd"))
			{
				case "GdUsr":
				print (" the UserName is free! You can proceed further!");
				wrongUsr = false;
				StartCoroutine(GiveSomeDelay(1.0F));
				// StartCoroutine returns at once, so Logout is sent before the one-second delay
				// sets forward.
				smartFoxClient.Logout();
				break;
			
				case "WrgUsr":
				print (" the UserName already exists! Please choose a different one!");
				wrongUsr = true;
				// Clearing regist lets the user submit again with a different name.
				regist = false;
				StartCoroutine(GiveSomeDelay(1.0F));
				break;
			}
		}
	
		else if (type == "str")
		{
			String sfsStr = (String)data;
			// As in the login screen, the command is the first '%'-separated field. Both reply
			// formats are handled identically.
			string[]str = sfsStr.Split('%');
			
			switch(str[0])
			{
				case "GdUsr":
				print (" the UserName is free! You can proceed further!");
				wrongUsr = false;
				StartCoroutine(GiveSomeDelay(1.0F));
				smartFoxClient.Logout();
				break;
				
				case "WrgUsr":
				print (" the UserName already exists! Please choose a different one!");
				wrongUsr = true;
				regist = false;
				StartCoroutine(GiveSomeDelay(1.0F));
				break;
			}
		}
	
	}
	
	/// <summary>
	/// Waits the given number of seconds, then sets forward, which lets the success label show.
	/// </summary>
	IEnumerator GiveSomeDelay(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		forward = true;
	}

}
