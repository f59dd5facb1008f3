/*
 * Drives one avatar's two personal spell effects over a SmartFox connection: the on-screen Aura
 * and Ray buttons, the server messages that add or remove them, and the per-frame aiming of ray
 * effects between players. A button press goes through PrepareSpell, which checks the level's
 * spell rights and sends an add or delete request to the "PIJ" extension. The spell appears only
 * when the server's "Sp", "DSp" or "SpLi" reply reaches OnExtensionResponse, which instantiates or
 * destroys effect objects. CreateRemoteAvatarSpell fills remotePlayersContainer and the spellToMe
 * / spellToOther flags, which Update then reads each frame to stretch and turn the ray toward its
 * target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartFoxClientAPI;
using System;

[ExecuteInEditMode]
public class DB_PersonalSpells_02 : MonoBehaviour 
{
	// inpector vars
	// *************
	public int NombreSupDePersoSpells = 3;
	
	public Texture buttonTexture;
	
	public GameObject spell01;
	public bool fugace_01;
	public float time_01;
	private float spell01X_Offset;
	public float spell01Y_Offset;
	private float spell01Z_Offset;
	
	public GameObject spell02;
	public bool fugace_02;
	public float time_02;
	public float spell02X_Offset;
	public float spell02Y_Offset;
	public float spell02Z_Offset;
	
	public bool debug = true;
	
	/// <summary>
	/// Divisors for the ray's z scale; with a distance of 10 and a coefficient of 2 the ray gets a
	/// z scale of 5.
	/// </summary>
	public float spell02LengthEmitCoeff = 1f;
	public float spell02LengthReceptCoeff = 1f;
	public float spell02LengthExternCoeff = 1f;
	public Vector3 receptionCorrectionFromMe = Vector3.zero;
	public Vector3 receptionCorrectionToMe = Vector3.zero;
	public Vector3 receptionCorrectionOther = Vector3.zero;
	public GUISkin gSkin;
	
	// global
	// ******
	SmartFoxClient smartFox = null;
	/// <summary>
	/// Set by the first Ray click and cleared by the second click, or by FugaceShutDown; while it
	/// is set, MessageFromRemote fires the ray at the given remote id.
	/// </summary>
	public bool readyToFire;
	public bool spellToMe;
	public bool spellToOther;
	private string extensionName = "PIJ";
	private string loginErrorMessage = String.Empty;
	private string spellName = String.Empty;
	private string remoteName = String.Empty;
	private string id = String.Empty;
	/// <summary>
	/// Static, so every instance of this component shares it; Update copies it from the level-code
	/// component each frame, and CheckRights and OnGUI read it.
	/// </summary>
	private static string levelCod = String.Empty;
	private int receiverId;
	private string receivingRemName = String.Empty;
	
	private GameObject spell;
	private GameObject sp1;
	private GameObject sp2;
	/// <summary>
	/// Filled by CreateRemoteAvatarSpell with all "Humanoid"-tagged objects; Update does nothing
	/// with the ray until this has been set once.
	/// </summary>
	private GameObject[] remotePlayersContainer;
	
	private Vector3 sourceDir;
	private Vector3 targetDir;
	private Vector3 externDir;
	private Vector3 offsetSpell_02;
	private Vector3 relativeStartPoint;
	
	private Quaternion spellSourceOrientation;
	private Quaternion spellTargetOrientation;
	private Quaternion spellExternOrientation;
	
	private int index;
	/// <summary>
	/// One bit per spell number; true means the next press sends an add and false means it sends a
	/// delete, so persistent spells toggle.
	/// </summary>
	private BitArray tab;
	private float x, y, z, t, u, v, w;
	
	/// <summary>
	/// Paired with UnSubscribeEvents in OnDestroy so the static SFSEvent delegates drop this
	/// instance when it is destroyed.
	/// </summary>
	private void SubscribeEvents()
    {
        SFSEvent.onUserLeaveRoom += OnUserLeaveRoom;
        SFSEvent.onExtensionResponse += OnExtensionResponse;
        
    }
    
    private void UnSubscribeEvents()
    {
        SFSEvent.onUserLeaveRoom -= OnUserLeaveRoom;
        SFSEvent.onExtensionResponse -= OnExtensionResponse;
    }
	// **************************************************************************
    private void Awake()
    {
        SubscribeEvents();
        
        // Reuses the shared connection when one exists; otherwise a new client is made, and any
        // exception text is kept in loginErrorMessage while smartFox stays null.
        if (SmartFox.IsInitialized())
        {
            smartFox = SmartFox.Connection;
        }
        else
        {
            try
            {
                smartFox = new SmartFoxClient(debug);
            }
            catch (Exception e)
            {
                loginErrorMessage = e.ToString();
            }
        }
        
        // Every bit starts true so the first press of each persistent spell sends an add.
        tab = new BitArray(NombreSupDePersoSpells);
        for(int i = 0; i < tab.Length; i++)
        {
            tab[i] = true;
        }
    }
	// **************************************************************************
	// Use this for initialization
	void Start () 
	{	
	
	}
	// **************************************************************************
	// Update is called once per frame
    void Update()
    {
		
		// Rereads the level code every frame so CheckRights and the Ray button follow the current
		// room.
		DB_DefineLocalPlayer_02 login = gameObject.GetComponent<DB_DefineLocalPlayer_02>();
		levelCod = login.levCode;
		
		// player position
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		
		// player orientation
		u = transform.rotation.y;
		w = transform.rotation.w;
		
		if (remotePlayersContainer != null) 
		{
			foreach (GameObject remotePlayer in remotePlayersContainer) 
			{
				if (remotePlayer)
				{
					// Remote avatars are named "remote_" plus the user id, and that is the only
					// way they are matched against remoteName and receivingRemName here.
					string remName = remotePlayer.transform.name;
					
					// own ray emit
					// ************
					if (remName == remoteName && sp2) 
					{
						// Outgoing ray: its z scale is the distance to the chosen target divided
						// by the emit coefficient, and it is turned to look along the offset
						// toward that target.
						Vector3 tempZone = sp2.transform.localScale;
						tempZone.z = (Vector3.Distance(transform.position, remotePlayer.transform.position)) / spell02LengthEmitCoeff;
						sp2.transform.localScale = tempZone;
						targetDir = (remotePlayer.transform.position - transform.position) +  receptionCorrectionFromMe;
						spellTargetOrientation = Quaternion.LookRotation(targetDir);
 						sp2.transform.rotation = spellTargetOrientation;
					}
					
					// i am receiving
					// **************
					if (spellToMe) 
					{
						
						// Looks for the incoming ray as a child of the sender; Unity names an
						// instantiated copy with a "(Clone)" suffix, so the name is matched with
						// it.
						Transform incomingSpell = remotePlayer.transform.Find("150(Clone)");
						if (incomingSpell)
						{
							Vector3 tempZone2 = incomingSpell.transform.localScale;
							tempZone2.z = (Vector3.Distance(remotePlayer.transform.position, transform.position)) / spell02LengthReceptCoeff;
							incomingSpell.transform.localScale = tempZone2;
							sourceDir = (transform.position - remotePlayer.transform.position) + receptionCorrectionToMe;
							spellSourceOrientation = Quaternion.LookRotation(sourceDir);
							incomingSpell.transform.rotation = spellSourceOrientation;
						}
					}

					// other is receiving
					// ******************
					if (spellToOther && sp2 && remName == receivingRemName) 
					{
						Vector3 tempZone3 = sp2.transform.localScale;
						// Uses the reception coefficient when the receiver is someone else and the
						// ray is not armed here; otherwise it uses the extern coefficient.
						if (receiverId != smartFox.myUserId && readyToFire == false) 
						{
							tempZone3.z = (Vector3.Distance(sp2.transform.position, remotePlayer.transform.position)) / spell02LengthReceptCoeff;
						}
						else
						{
							tempZone3.z = (Vector3.Distance(sp2.transform.position, remotePlayer.transform.position)) / spell02LengthExternCoeff;
						}
						sp2.transform.localScale = tempZone3;
						externDir = (remotePlayer.transform.position - sp2.transform.position)  + receptionCorrectionOther;
						spellExternOrientation = Quaternion.LookRotation(externDir);
						sp2.transform.rotation = spellExternOrientation;
					}
				}
				
			}
		}
		
    }
	
	// **********************************************************************************
    bool CheckRights(string spell)
    {
		bool spellIn = false;		
		string lC;
		string[] gMArray = Rights.spellArrayGM;
		string[] rCArray = Rights.spellArrayRC;
		string[] alphaArray = Rights.spellArrayAlpha;
		string[] lambdaArray = Rights.spellArrayLambda;
		string[] zeroArray = Rights.spellArrayZero;
		
		// Any level code containing "01Reg" is folded into that single code, so they all share one
		// spell list.
		if (levelCod.Contains("01Reg"))
		{
			lC = "01Reg";
		}
		else
		{
			lC = levelCod;
		}
		
		// Each level code selects one rights list and the spell is allowed only if its name
		// appears in it; an unmatched code, or a spell not listed, returns false.
		switch(lC)
        {
			case "":
				foreach(string tSp in zeroArray)
				{
					if (tSp == spell)
					{
						spellIn = true;
						return spellIn;
					}
				}
				break;
				
            case "111111":
				foreach(string tSp in gMArray)
				{
					if (spell == tSp)
					{
						spellIn = true;
						return spellIn;
					}
				}
				break;
				
			case "01Reg":
				foreach(string tSp in rCArray)
				{
					if (tSp == spell)
					{
						spellIn = true;
						return spellIn;
					}
				}
				break;
				
			case "001":
				foreach(string tSp in alphaArray)
				{
					if (tSp == spell)
					{
						spellIn = true;
						return spellIn;
					}
				}
				break;
				
			case "123456":
				foreach(string tSp in lambdaArray)
				{
					if (tSp == spell)
					{
						spellIn = true;
						return spellIn;
					}
				}
				break;
        }
		
		return spellIn;
    }
	/************************************/
	
	public void MessageFromRemote(string message, string id)
	{
		// Remote clicks are ignored unless the Ray button has armed the spell; when armed, that
		// player becomes the ray target that Update aims at.
		if (this.readyToFire)
		{
			this.remoteName = "remote_" + id;
			this.PrepareSpell(this.spellName, id, 2, fugace_02, time_02);
		}
	}
	
	// **********************************************************************************
	// GUI
	// **********************************************************************************
	 void OnGUI () 
	 {
		
		// GUI activation.
		// ****************
		GUI.skin = gSkin;
		GUI.contentColor = Color.blue;
		string rayString = "Ray\n";
		// The Ray button label shows whether the ray is currently armed.
		if (readyToFire)
		{
			rayString = rayString + "On";
		}
		else
		{
			rayString = rayString + "Off";
		}
		
		string roomCode = levelCod;
		if (StaticSwitches.display)
		{
			// button 01 : show on off.
			// ************************
			if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 50, 43, 43), "Aura"))
			{
				
				spellName = spell01.name;
				this.PrepareSpell(spellName, string.Empty, 1, fugace_01, time_01);
			}
			
			// button 02 : show on off.
			// ************************
			if (roomCode == "111111" && GUI.Button(new Rect(Screen.width - 150, Screen.height - 50, 43, 43), rayString))
			{
				// The first click only arms the ray; the second sends it through PrepareSpell with
				// the id field and disarms it.
				spellName = spell02.name;
				
				if (this.readyToFire == false)
				{
					this.readyToFire = true;
					
				}
				else
				{
					this.PrepareSpell(spellName, id, 2, fugace_02, time_02);
					this.readyToFire = false;
				}
			}
		}
		
	}
	
	private void PrepareSpell(string spell, string toRemoteId, int spellNr , bool fugace , float time)
	{
 
		// Rights are checked before anything is sent, so a refused spell neither sends a message
		// nor changes its bit.
		if (this.CheckRights(spell))
		{
			// Persistent spells toggle on the bit for their number; for example, a first Aura
			// press finds tab[1] true, sends an add and clears the bit, and the next press sends a
			// delete and sets it again.
			if (!fugace)
			{
			
				if (this.tab[spellNr])
				{
					this.SendNetworkPersonalSpell(spell, toRemoteId);
					this.tab[spellNr] = false;
				}
				else
				{
					this.DeleteNetworkPersonalSpell(spell);
					this.tab[spellNr] = true;
				}
			} 
			else 
			{
				// Short-lived spells are always sent as adds, and a coroutine removes them after
				// the given time.
				this.SendNetworkPersonalSpell(spell, toRemoteId);
				StartCoroutine(FugaceShutDown(time, spell));
			}
		}
	}
	
	/// <summary>
	/// After the wait it requests deletion and disarms the ray, whichever spell was passed.
	/// </summary>
	IEnumerator FugaceShutDown(float time, string spell) {
		yield return new WaitForSeconds(time);
		this.DeleteNetworkPersonalSpell(spell);
		readyToFire = false;
	}
			
    // ****************************************************************
    private void SendNetworkPersonalSpell(string effect)
	{
        ArrayList array = new ArrayList();
        array.Add(effect);
        smartFox.SendXtMessage(this.extensionName, "AdSp", array, "str");
	}
	
	// ****************************************************************
	private void SendNetworkPersonalSpell(string effect, string destinary)
	{
		// The two-argument request sends the effect name and the target id to the "AdTSp" command.
		ArrayList array = new ArrayList();
        array.Add(effect);
		array.Add(destinary);
        smartFox.SendXtMessage(this.extensionName, "AdTSp", array, "str");
	}
	
	// ****************************************************************
	private void DeleteNetworkPersonalSpell(string effect)
	{
		ArrayList array = new ArrayList();
        array.Add(effect);
        smartFox.SendXtMessage(this.extensionName, "DlSp", array, "str");
	}
	
	// ****************************************************************
	// Listen spell sender
	// ****************************************************************
	
    private void OnExtensionResponse(object data, string type)
    {
        // Server replies are '%'-separated strings; field 0 is the command, field 1 is skipped,
        // and the later fields hold effect, owner id, owner name and receiver.
        if (type == "str")
        {
            string dataString = (string)data;
            string[] dataArray = dataString.Split('%');
			switch (dataArray[0])
            {
                case "Sp":

					string cSpE = dataArray[2];
					// Int32.Parse throws if the owner id field is not a number.
					int sOCo = Int32.Parse(dataArray[3]);
					string sONa = dataArray[4];
					string cSRe = dataArray[5];
				
                   	// The owner also gets the effect on its own avatar; the remote pass runs for
                   	// every "Sp" reply as well, but it only creates effects on objects named after
                   	// the owner id.
                   	if (sOCo == smartFox.myUserId)
					{
						CreateLocalAvatarSpell(cSpE, sOCo, sONa);
					}
				
					CreateRemoteAvatarSpell(cSpE, sOCo, sONa, cSRe);
					
                break;
				
				case "DSp":
					
					// A delete reply carries the effect name plus the owner's id and name, used to
					// find the matching effect objects.
					string eff3 = dataArray[2];
					int spOwnerId3 = Int32.Parse(dataArray[3]);
					string spOwnerName3 = dataArray[4];

					DeleteOwnAvatarSpell(eff3, spOwnerId3, spOwnerName3);
				break;
				
				case "SpLi":

					string cSpE2 = dataArray[2];
					int sOCo2 = Int32.Parse(dataArray[3]);
					string sONa2 = dataArray[4];
					string cSRe2 = dataArray[5];
				
                   	// "SpLi" creates effects only for spells owned by other users, never for this
                   	// user's own.
                   	if (sOCo2 != smartFox.myUserId)
					{
						CreateRemoteAvatarSpell(cSpE2, sOCo2, sONa2, cSRe2);
					}
					
				break;
            }
        }
    }
	
	// ***************
	private void CreateLocalAvatarSpell(string effect, int spellOwnerId, string spellOwnerName)
	{
		
		// Only effect names "141" and "150" create anything; any other name is ignored.
		switch (effect)
		{
			case "141":
				
				// The new object's rotation is then replaced by this avatar's rotation, and it is
				// parented to this avatar so it follows it.
				sp1 = (GameObject) Instantiate(this.spell01, new Vector3(x + this.spell01X_Offset, y + this.spell01Y_Offset, z +this.spell01Z_Offset), new Quaternion(t, u, v, w));
				sp1.transform.rotation = transform.rotation;
				sp1.transform.parent = this.transform;
				
				MA_SpellOwner spo1 = sp1.GetComponent<MA_SpellOwner>();
				spo1.ownerCode = spellOwnerId;
				spo1.ownerName = spellOwnerName;
				
			break;
			
			case "150":
				
				offsetSpell_02 = new Vector3(spell02X_Offset, spell02Y_Offset, spell02Z_Offset);
				
				// The offset is converted from this avatar's local space, so the ray's start point
				// turns with the avatar.
				relativeStartPoint = transform.TransformPoint(offsetSpell_02);
				
				
				sp2 = (GameObject) Instantiate(this.spell02, relativeStartPoint, new Quaternion(t, u, v, w));
				sp2.transform.position = relativeStartPoint;
				sp2.transform.parent = this.transform;
				
				MA_SpellOwner spo2 = sp2.GetComponent<MA_SpellOwner>();
				spo2.ownerCode = spellOwnerId;
				spo2.ownerName = spellOwnerName;
				
			break;
		}
	}
	
	// ****************
	private void CreateRemoteAvatarSpell(string effect, int spellOwnerId, string spellOwnerName, string spellReceiverId)
	{
		// "z" marks a spell with no receiver; otherwise the receiver id decides whether this
		// client is the target or a bystander.
		if (spellReceiverId != "z")
		{
			receivingRemName = "remote_" + spellReceiverId;
			receiverId = Int32.Parse(spellReceiverId);
			
			if (receiverId == this.smartFox.myUserId)
			{
				spellToMe = true;
			}
			else
			{
				spellToOther = true;
			}
		}
		
		// let's go, spell must be instantiate as a player.
		// *************************************************
		remotePlayersContainer = GameObject.FindGameObjectsWithTag("Humanoid");
		int noRPC = remotePlayersContainer.Length;
		if (remotePlayersContainer != null) 
		{
			// Only the object named after the owner id gets the effect; its offsets are added in
			// world axes, not turned with the avatar.
			foreach (GameObject remotePlayer in remotePlayersContainer) 
			{
				string remName = remotePlayer.transform.name;
				if (remName == "remote_" + spellOwnerId)
				{
					float x = remotePlayer.transform.position.x;
					float y = remotePlayer.transform.position.y;
					float z = remotePlayer.transform.position.z;
					float t = remotePlayer.transform.rotation.x;
					float u = remotePlayer.transform.rotation.y;
					float v = remotePlayer.transform.rotation.z;
					float w = remotePlayer.transform.rotation.w;
					
					switch (effect)
					{
						case "141":
							
							sp1 = (GameObject) Instantiate(this.spell01, new Vector3(x + this.spell01X_Offset, y + this.spell01Y_Offset, z + this.spell01Z_Offset), new Quaternion(t, u, v, w));
							sp1.transform.parent = remotePlayer.transform;
							
							MA_SpellOwner spo1 = sp1.GetComponent<MA_SpellOwner>();
							spo1.ownerCode = spellOwnerId;
							spo1.ownerName = spellOwnerName;
							
						break;
						
						case "150":
							
							// Parenting to the owner makes the ray move with that player, and
							// Update then resizes it toward the receiver.
							sp2 = (GameObject) Instantiate(this.spell02, new Vector3(x + this.spell02X_Offset, y + this.spell02Y_Offset, z + this.spell02Z_Offset), new Quaternion(t, u, v, w));
							sp2.transform.parent = remotePlayer.transform;
							
							MA_SpellOwner spo2 = sp2.GetComponent<MA_SpellOwner>();
							spo2.ownerCode = spellOwnerId;
							spo2.ownerName = spellOwnerName;
							
						break;
					}
				}
			}
		}
	}
	
	// ****************
	private void DeleteOwnAvatarSpell(string eff, int spOwnerId, string spOwnerName)
	{
		// Scans every "AvSpell"-tagged object, since effects can be children of any avatar.
		GameObject[] localSpellContainer = GameObject.FindGameObjectsWithTag("AvSpell");
		if (localSpellContainer != null) 
		{
			foreach (GameObject localSpell in localSpellContainer) 
			{

				// Uses a substring match, so a copy named "150(Clone)" matches the effect "150".
				if (localSpell.name.Contains(eff))
				{
					
					MA_SpellOwner spoScript = localSpell.GetComponent<MA_SpellOwner>();
					
					// pointing spell
					// **************
					string spoName = spoScript.ownerName;
					int spoCo = spoScript.ownerCode;
					
					if (localSpell.tag == "AvSpell")
					{
						// Matching either the owner id or the owner name is enough to destroy it,
						// and both receive flags are then reset.
						if (spOwnerId == spoCo || spoName == spOwnerName)
						{
							Destroy(localSpell);
							spellToMe = false;
							spellToOther = false;
						}
					}
				}
			}
		}
	}
    // ****************
	void OnUserLeaveRoom (int roomId, int userId, string userName)
	{
		
		string usrId = userId.ToString();
		string remName = "remote_" + usrId;
		
		// If the player who leaves is the current ray target, a delete for the ray is requested so
		// it does not stay aimed at an empty place.
		if (remName == this.remoteName)
		{
			this.DeleteNetworkPersonalSpell(this.spell02.name);
		}
	}
	
	void OnDestroy()
	{
		// Without this the static event delegates would keep calling this destroyed component.
		UnSubscribeEvents();
	}
}
