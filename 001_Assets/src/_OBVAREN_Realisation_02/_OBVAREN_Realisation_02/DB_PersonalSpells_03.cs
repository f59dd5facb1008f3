/*
 * Manages an avatar's personal spells over a SmartFox connection. On-screen buttons call
 * PrepareSpell, which checks the room's rights list and a per-slot BitArray, then asks the server
 * extension to add or delete a spell. Server replies reach OnExtensionResponse, which splits a
 * '%'-separated string and creates the spell on the local avatar, on the matching remote avatar,
 * or removes it. Each created spell object gets an MA_SpellOwner with the owner id and name, and
 * the delete paths search on these. Update stretches and aims the ray spell between avatars every
 * frame, using the remote name, receiver id and direction flags set when a spell arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;

/// <summary>
/// With ExecuteInEditMode, Awake, Update and OnGUI also run in the editor, so the event
/// subscription in Awake happens there too.
/// </summary>
[ExecuteInEditMode]
public class DB_PersonalSpells_03 : MonoBehaviour
{
	#region CONSTANTS
	/// <summary>
	/// Extension name used as the target of every SendXtMessage call in this class.
	/// </summary>
	private string extensionName="PIQ";
	private string extensionName_02="TIQ";
	#endregion
	#region liste_des_spells
	public Texture buttonTexture;

	public GameObject spell01;
	/// <summary>
	/// When a fugace flag is true, PrepareSpell sends the spell and schedules its deletion after
	/// the matching time_0N seconds, instead of toggling it on and off.
	/// </summary>
	public bool fugace_01;
	public float time_01;
	/// <summary>
	/// The X and Z offsets are private and not assigned in this class, so only the Y offset can be
	/// set from the inspector.
	/// </summary>
	private float spell01X_Offset;
	public float spell01Y_Offset;
	private float spell01Z_Offset;

	public GameObject spell02;
	public bool fugace_02;
	public float time_02;
	public float spell02X_Offset;
	public float spell02Y_Offset;
	public float spell02Z_Offset;
	/// <summary>
	/// The distance between the two ends of the ray is divided by one of these to get the ray's
	/// local z scale. For example, a distance of 10 with a coefficient of 2 gives a z scale of 5.
	/// </summary>
	public float spell02LengthEmitCoeff=1f;
	public float spell02LengthReceptCoeff=1f;
	public float spell02LengthExternCoeff=1f;
	/// <summary>
	/// Added to the direction vector before Quaternion.LookRotation, which tilts where the ray
	/// points without moving its origin.
	/// </summary>
	public Vector3 receptionCorrectionFromMe=Vector3.zero;
	public Vector3 receptionCorrectionToMe =Vector3.zero;
	public Vector3 receptionCorrectionOther =Vector3.zero;

	/// <summary>
	/// Set by CreateRemoteAvatarSpell when a targeted spell arrives and cleared by
	/// DeleteOwnAvatarSpell. They select which stretching branch runs in Update.
	/// </summary>
	public bool spellToMe;
	public bool spellToOther;

	public GameObject spell03_1;
	public GameObject spell03;
	public GameObject shuttleParticles;
	public bool fugace_03;
	public float time_03;
	public float spell03X_Offset;
	public float spell03Y_Offset;
	public float spell03Z_Offset;

	public GameObject spell04_1;
	public GameObject spell04;
	public GameObject botParticles;
	public bool fugace_04;
	public float time_04;
	public float spell04X_Offset;
	public float spell04Y_Offset;
	public float spell04Z_Offset;
	
	/// <summary>
	/// readyToFire is flipped by the ray button and read by MessageFromRemote, FugaceShutDown and
	/// Update. The numbered flags drive the On/Off button labels and are flipped on each press.
	/// </summary>
	public bool readyToFire=true;
	public bool readyToFire_01=true;
	public bool readyToFire_02=true;
	public bool readyToFire_03=true;
	public bool readyToFire_04=true;
	
	public GUISkin gSkin;
	#endregion
	public bool debug = true;
	
	private SmartFoxClient smartFox;
	
	private string loginErrorMessage = string.Empty; 
	private string spellName=string.Empty;
	private string remoteName=string.Empty;
	private string id=string.Empty;
	private string receivingRemName=string.Empty;
	
	private int receiverId;
	
	private GameObject spell;
	
	private GameObject sp1,sp2,sp3,sp4;
	private GameObject sp3a,sp4a;
	
	private GameObject remPlayer;
	
	private GameObject[] remotePlayersContainer;
	
	private Vector3 sourceDir;
	private Vector3 targetDir;
	private Vector3 externDir;
	private Vector3 offsetSpell_02;
	private Vector3 relativeStartPoint;
	
	private Quaternion spellSourceOrientation;
	private Quaternion spellTargetOrientation;
	private Quaternion spellExternOrientation;
	
	//number max of avatar spell type
	public int NombreSupDePersoSpells=6;
	private int index;
	/// <summary>
	/// One bit per spell slot, indexed by the spell number 1 to 4 passed to PrepareSpell. True
	/// means the next press sends a create. NombreSupDePersoSpells must be at least 5, or slot 4 is
	/// out of range.
	/// </summary>
	private BitArray tab;
	
	//avatar position
	private float x,y,z,t,u,v,w;
	
	/// <summary>
	/// Added to the robot's spawn position and to the avatar's position when it is seated in the
	/// robot.
	/// </summary>
	public Vector3 StLi_04_Offset=Vector3.zero;
	/// <summary>
	/// Seconds between the particle effect and the spawn of the shuttle or robot, used by
	/// WaitAfterParticles.
	/// </summary>
	public float timeForShuttle=2f;
	public float timeForBot=2f;
	private bool waiti;
	
	private SimpleMove06_Anims simplMoVRobot_06;
	/// <summary>
	/// Static, so every instance shares it. It is copied from StaticSwitches.levelCode in Start and
	/// decides both the rights list and which prefab variant is spawned.
	/// </summary>
	private static string levelCod=string.Empty;
	void SubscribeEvents()
	{
		SFSEvent.onUserLeaveRoom += OnUserLeaveRoom;
		SFSEvent.onExtensionResponse+=OnExtensionResponse;
	}
	
	void UnSubscribeEvents()
	{
		SFSEvent.onUserLeaveRoom -= OnUserLeaveRoom;
		SFSEvent.onExtensionResponse -= OnExtensionResponse;
	}
	
	/// <summary>
	/// Reuses the shared connection when one exists. If creating a new client throws, the exception
	/// text is stored and smartFox stays null. The bit table is filled with true so that the first
	/// press of each slot sends a create.
	/// </summary>
	void Awake()
	{
		SubscribeEvents();
		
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
		
		//fillTab
		tab=new BitArray(NombreSupDePersoSpells);
		for (int i=0;i<tab.Length;i++)
		{
			tab[i]=true;
		}
	}
	
	void Start () 
	{
		levelCod=StaticSwitches.levelCode;
	}
	
	/// <summary>
	/// Caches the avatar's position and the y and w rotation components into the fields used by
	/// CreateLocalAvatarSpell's Quaternion(t,u,v,w). t and v are not assigned here.
	/// </summary>
	void Update () 
	{
		x=transform.position.x;
		y=transform.position.y;
		z=transform.position.z;
		u=transform.rotation.y;
		w=transform.rotation.w;
		
		//spell point to remote avatar
		if(remotePlayersContainer!=null)
		{
			foreach (GameObject remote in remotePlayersContainer) 
			{
				if(remote)
				{
					string remm = remote.transform.name;
					
					// remoteName is the target set by MessageFromRemote. The local ray sp2 is
					// stretched and turned toward that avatar.
					if(remm==remoteName)//avatar spell1 destination changes
					{
						if(sp2)
						{
							Vector3 sp=sp2.transform.localScale; 
							// For example, avatars 8 units apart with spell02LengthEmitCoeff of 1
							// give a z scale of 8.
							sp.z=Vector3.Distance(transform.position, remote.transform.position)/spell02LengthEmitCoeff; 
							sp2.transform.localScale = sp;
							
							targetDir=(remote.transform.position-transform.position)+receptionCorrectionFromMe;
							spellTargetOrientation=Quaternion.LookRotation(targetDir);
							sp2.transform.rotation=spellTargetOrientation;
						}
					}
					
					if(spellToMe)//the spell intended for me becomes longer
					{
						// Transform.Find looks for a child named "150(Clone)", the name Unity
						// gives an instance of a prefab named "150". CreateRemoteAvatarSpell
						// parents that instance under the caster.
						Transform sp2a=remote.transform.Find("150(Clone)");
						if(sp2a)
						{
							Vector3 sp=sp2a.transform.localScale; 
							sp.z=Vector3.Distance(remote.transform.position, transform.position)/spell02LengthReceptCoeff; 
							sp2a.transform.localScale = sp;
							
							sourceDir=(transform.position-remote.transform.position)+receptionCorrectionToMe;
							spellSourceOrientation=Quaternion.LookRotation(sourceDir);
							sp2a.transform.rotation=spellSourceOrientation;
						}
					}
					
					//the spell intended for another changes also
					if(spellToOther)
					{
						if(sp2)
						{
							if(remm==receivingRemName)
							{
								Vector3 sp=sp2.transform.localScale;

								// The reception coefficient is used only when the receiver is
								// another user and readyToFire is false. Otherwise the extern
								// coefficient is used.
								if(receiverId != smartFox.myUserId && !readyToFire)
								{
									sp.z=Vector3.Distance(sp2.transform.position, remote.transform.position)/spell02LengthReceptCoeff;
								}else{
									sp.z=Vector3.Distance(sp2.transform.position, remote.transform.position)/spell02LengthExternCoeff;
								}
								sp2.transform.localScale = sp;
								
								externDir=(remote.transform.position-sp2.transform.position)+receptionCorrectionOther;
								spellExternOrientation=Quaternion.LookRotation(externDir);
								sp2.transform.rotation=spellExternOrientation;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A level code containing "01Reg" maps to that one key; any other code is used as it is. The
	/// key selects one rights array, which is searched linearly for the spell name. An unknown key
	/// returns false, and no spell is allowed.
	/// </summary>
	bool CheckRights(string spell)
	{
		bool spellIn=false;
		string roomCode;
		if(levelCod.Contains("01Reg")) 
		{
			roomCode = "01Reg";
		}else{
			roomCode = levelCod;
		}
		
		//liste des droits bonus
		string[] gMArray =Rights.spellArrayGM;
		string[] rCArray =Rights.spellArrayRC;
		string[] alphaArray =Rights.spellArrayAlpha;
		string[] lambdaArray =Rights.spellArrayLambda;
		string[] zeroArray =Rights.spellArrayZero;
		
		switch(roomCode)
		{
			case ""://debug
				foreach(string m in zeroArray)
				{
					if(m==spell){spellIn=true;return spellIn;}
				}
			break;
			case"111111": //lobby
				foreach(string m in gMArray)
				{
					if(spell==m){spellIn=true;return spellIn;}
				}
			break;
			case "01Reg": //bar
				foreach(string m in rCArray)
				{
					if(m==spell){spellIn=true;return spellIn;}
				}
			break;
			case "001": //LigthHouse
				foreach(string m in alphaArray)
				{
					if(m==spell){spellIn=true;return spellIn;}
				}
			break;
			case"123456": //Atlantide
				foreach(string m in lambdaArray)
				{
					if(m==spell){spellIn=true;return spellIn;}
				}
			break;
			default:break;
		}return spellIn;
	}
	
	/// <summary>
	/// The message argument is not read. The spell created is whatever spellName the last button
	/// press stored, aimed at "remote_"+id, and nothing happens while readyToFire is false.
	/// </summary>
	public void MessageFromRemote(string message,string id)//remotePlayer ask to create spell (called by NetworkTransformSender)
	{
		if(readyToFire)
		{
			remoteName="remote_"+id;
			PrepareSpell(spellName,id,2,fugace_02,time_02);
		}
	}
	
	#region BOUTONS DE SPELLS
	/// <summary>
	/// Buttons are 43-pixel squares anchored to the bottom-right corner at different x offsets. The
	/// ray and robot buttons appear only when the level code is "111111".
	/// </summary>
	void OnGUI()
	{
		GUI.skin=gSkin;
		GUI.contentColor=Color.blue;

		string spName_01="Aura\n";
		if(readyToFire_01){spName_01+="On";}else{spName_01+="Off";}
		string spName_02="Ray\n";
		if(readyToFire_02){spName_02+="On";}else{spName_02+="Off";}
		string spName_03="Shuttle\n";
		if(readyToFire_03){spName_03+="On";}else{spName_03+="Off";}
		string spName_04="Robot\n";
		if(readyToFire_04){spName_04+="Off";}else{spName_04+="On";}
		string roomName=levelCod;
		
		if(StaticSwitches.display)
		{
			//spell01
			if(GUI.Button(new Rect(Screen.width-100,Screen.height-50,43,43),spName_01))
			{
				spellName=spell01.name;
				// Both branches make the same PrepareSpell call; the flag only changes the label.
				// Whether a create or a delete is sent depends on the bit table in PrepareSpell.
				if(!readyToFire_01)
				{
					readyToFire_01=true;
					PrepareSpell(spellName,string.Empty,1,fugace_01,time_01);
				}else
				{
					readyToFire_01=false;
					PrepareSpell(spellName,string.Empty,1,fugace_01,time_01);
				}	
			}
			
			//spell02
			if(roomName=="111111")
			{
				if(GUI.Button(new Rect(Screen.width-150,Screen.height-50,43,43),spName_02))
				{
					spellName=spell02.name;
					if(!readyToFire)
					{
						PrepareSpell(spellName,id,2,fugace_02,time_02);
						readyToFire=true;
					}else{
						PrepareSpell(spellName,id,2,fugace_02,time_02);
						readyToFire=false;
					}
				}
			}
			//spell03
			if(GUI.Button(new Rect(Screen.width-200,Screen.height-50,43,43),spName_03))
			{
				spellName=spell03.name;
				if(!readyToFire_03)
				{
					 readyToFire_03=true;
				}else
				{
					readyToFire_03=false;
				}
				PrepareSpell(spellName,string.Empty,3,fugace_03,time_03);
			}
			//spell04
			if(roomName=="111111")
			{
				if(GUI.Button(new Rect(Screen.width-450,Screen.height-50,43,43),spName_04))
				{
					spellName=spell04.name;
					if(!readyToFire_04)
					{
						readyToFire_04=true;
					}else
					{
						readyToFire_04=false;
					}
					
					PrepareSpell(spellName,string.Empty,4,fugace_04,time_04);
				}
			}
		}
	}
	#endregion
	
	#region PREPARE & DELETE PERSO SPELLS (send command to others (for destroy) and to own avatar (for create and destroy)
	/// <summary>
	/// Does nothing if CheckRights rejects the spell name. Without fugace the slot bit alternates:
	/// the first press on slot 3 finds tab[3] true, sends a create and sets it false, and the
	/// second press sends a delete and sets it true. With fugace a create is always sent, a timed
	/// delete follows, and the bit table is not touched.
	/// </summary>
	void PrepareSpell(string spell,string toRemoteId,int spellNr,bool fugace,float time)
	{
		if(CheckRights(spell))
		{
			if(!fugace)
			{
				if(tab[spellNr])
				{
					SendNetworkPersonalSpell(spell,toRemoteId);
					tab[spellNr]=false;
				}
				else
				{
					DeleteNetworkPersonalSpell(spell);
					tab[spellNr]=true;
				}
			}else
			{
				SendNetworkPersonalSpell(spell,toRemoteId);
				StartCoroutine(FugaceShutDown(time,spell));
			}
		}
	}
	
	/// <summary>
	/// After the delay it sends the delete for the given spell and clears readyToFire, whichever
	/// slot started it.
	/// </summary>
	IEnumerator FugaceShutDown(float time,string spell)
	{
		yield return new WaitForSeconds(time);
		DeleteNetworkPersonalSpell(spell);
		readyToFire=false;
	}
	
	/// <summary>
	/// Sends the "AdSp" command with the effect name as the only item.
	/// </summary>
	void SendNetworkPersonalSpell(string effect)
	{
		ArrayList items=new ArrayList();
		items.Add(effect);
		smartFox.SendXtMessage(extensionName,"AdSp",items,"str");
	}
	
	/// <summary>
	/// Sends "AdTSp" with the effect name and a destination id. Untargeted spells pass an empty
	/// string.
	/// </summary>
	void SendNetworkPersonalSpell(string effect,string destinary)
	{
		ArrayList items=new ArrayList();
		items.Add(effect);
		items.Add(destinary);
		smartFox.SendXtMessage(extensionName,"AdTSp",items,"str");
	}
	
	/// <summary>
	/// Sends "DlSp". The actual removal happens when the server's "DSp" reply reaches
	/// OnExtensionResponse.
	/// </summary>
	void DeleteNetworkPersonalSpell(string effect)
	{
		ArrayList items=new ArrayList();
		items.Add(effect);
		smartFox.SendXtMessage(extensionName,"DlSp",items,"str");
	}
	#endregion
	
	//callback reception and adaptation
	void OnExtensionResponse(object data,string type)
	{
		if(type=="str")
		{
			string d=(string)data;
			string[] dt=d.Split('%');
			Vector3 position;
			Quaternion orientation;

			switch(dt[0])
			{
				// Fields 2 to 7 are name, owner id, owner name, link value, receiver id and level
				// code. Remote creation runs for every reply with directCreation false, so
				// shuttles and robots first show particles and then wait.
				case "Sp":
				string spName=dt[2];
				int spOwnerId=int.Parse(dt[3]);
				string ownerName=dt[4];
				int isLinked=int.Parse(dt[5]);
				string spReceiverId=dt[6];
				string remLVLCode=dt[7];
				string last_anim;
				
				if(spOwnerId == smartFox.myUserId)//twisted,because personal avatar spell are misplaced otherwise
				{
					CreateLocalAvatarSpell(spName,spOwnerId,ownerName,remLVLCode);
				}
				
				position=Vector3.zero;
				orientation=Quaternion.identity;
				last_anim=null;
				bool directCreation=false;
				CreateRemoteAvatarSpell(spName,spOwnerId,ownerName,spReceiverId,isLinked,directCreation,remLVLCode,last_anim,position,orientation);
				break;
				
				
				// Fields 2 to 4 identify the spell and its owner. Matching objects are removed by
				// DeleteOwnAvatarSpell.
				case "DSp":
				string spName_D=dt[2];
				int spOwnerId_D=int.Parse(dt[3]);
				string spOwnerName_D=dt[4];
				DeleteOwnAvatarSpell(spName_D,spOwnerId_D,spOwnerName_D);
				break;
				
				// Ignored when the owner is this user. Link value 2 carries a position in
				// dt[9..11] and a rotation in dt[12..15]. After a fixed 2-second wait the spell is
				// created directly, without particles.
				case "SpLi":
				string spName_Li=dt[2];
				int spOwnerId_Li=int.Parse(dt[3]);
				string ownerName_Li=dt[4];
				string spReceiverId_Li=dt[5];
				int isLinked_Li=int.Parse(dt[6]);
				string remLVLCode_Li=dt[7];
				string last_anim_r=dt[8];
				
				if(spOwnerId_Li != smartFox.myUserId)
				{
					if(isLinked_Li==2)
					{
						position=new Vector3(float.Parse(dt[9]),float.Parse(dt[10]),float.Parse(dt[11]));
						orientation=new Quaternion(float.Parse(dt[12]),float.Parse(dt[13]),float.Parse(dt[14]),float.Parse(dt[15]));
					}else
					{
						position=Vector3.zero;
						orientation=Quaternion.identity;
					}
					StartCoroutine(WaitABit(2f,spName_Li,spOwnerId_Li,ownerName_Li,spReceiverId_Li,isLinked_Li,remLVLCode_Li,last_anim_r,position,orientation));
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Passes directCreation as true, so CreateRemoteAvatarSpell spawns the shuttle or robot
	/// immediately.
	/// </summary>
	IEnumerator WaitABit(float sec,string ef,int spellOwnId,string spellOwnName,string spellReceivId,int link,string rmlvlCod,string lastAnim,Vector3 spl_Pos,Quaternion spl_Rot)
	{
		yield return new WaitForSeconds(sec);
		bool directCreation=true;
		CreateRemoteAvatarSpell(ef,spellOwnId,spellOwnName,spellReceivId,link,directCreation,rmlvlCod,lastAnim,spl_Pos,spl_Rot);
	}
	
	/// <summary>
	/// "141" and "150" are created at once and parented to this avatar, so they move with it. "151"
	/// and "152" show particles now, broadcast their transform, and spawn the vehicle after the
	/// shuttle or bot delay with link 0, which skips seating.
	/// </summary>
	void CreateLocalAvatarSpell(string effect,int spellOwnerId,string spellOwnerName,string levelCodi)
	{
		switch(effect)
		{
			case"141":
			sp1=(GameObject)Instantiate(spell01,new Vector3(x+spell01X_Offset, y+spell01Y_Offset, z+spell01Z_Offset), new Quaternion (t,u,v,w));
			sp1.transform.rotation=transform.rotation;
			sp1.transform.parent=transform;
			MA_SpellOwner sc1=sp1.GetComponent<MA_SpellOwner>();
			sc1.ownerCode=spellOwnerId;
			sc1.ownerName=spellOwnerName;
			break;
			
			case"150":
			offsetSpell_02=new Vector3(spell02X_Offset,spell02Y_Offset,spell02Z_Offset);
			// TransformPoint applies the avatar's rotation to the offset. For example, offset
			// (0,1,2) on an avatar at the origin facing +x gives world point (2,1,0).
			relativeStartPoint=transform.TransformPoint (offsetSpell_02);
			sp2=(GameObject)Instantiate(spell02,relativeStartPoint,new Quaternion (t,u,v,w));
			sp2.transform.position=relativeStartPoint;
			sp2.transform.parent=transform;
			//spell ownership
			MA_SpellOwner sc2=sp2.GetComponent<MA_SpellOwner>();
			sc2.ownerCode=spellOwnerId;
			sc2.ownerName=spellOwnerName;
			break;
			
			case"151":
			int spellType151=151;
			int spellRecType151=0;
			// The X offset is applied along the avatar's forward direction and the Y offset
			// straight up. The Z offset is not used.
			Vector3 localSp3Pos=transform.position+transform.forward*spell03X_Offset+Vector3.up*spell03Y_Offset;
			Quaternion localSp3Rot=transform.rotation;
			sp3a=(GameObject)Instantiate(shuttleParticles,localSp3Pos,localSp3Rot);
			SendSpellTransformDataAtCreation(effect,localSp3Pos,localSp3Rot);
			StartCoroutine(WaitAfterParticles(timeForShuttle,localSp3Pos,localSp3Rot,spellType151,spellOwnerId,spellOwnerName,spellRecType151,levelCodi));
			break;
			
			case"152":
			int spellType152=152;
			int spellRecType152=0;
			Vector3 localSp4Pos=transform.position+ transform.forward*spell04X_Offset+ Vector3.up*spell04Y_Offset;
			Quaternion localSp4Rot=transform.rotation;
			//particles immediate creation
			sp4a=(GameObject)Instantiate(botParticles,localSp4Pos,localSp4Rot);
			
			SendSpellTransformDataAtCreation(effect,localSp4Pos,localSp4Rot);
			//robot creation
			StartCoroutine(WaitAfterParticles(timeForBot,localSp4Pos,localSp4Rot,spellType152,spellOwnerId,spellOwnerName,spellRecType152,levelCodi));
			break;
		}
	}
	
	/// <summary>
	/// The payload order is empty string, effect, position x y z, rotation x y z w, then 2. The
	/// trailing 2 equals the link value for which the "SpLi" case parses position and rotation.
	/// </summary>
	void SendSpellTransformDataAtCreation(string sp,Vector3 sp_pos,Quaternion sp_rot)
	{
		string emptySpace=string.Empty;
		float spPX=sp_pos.x;
		float spPY=sp_pos.y;
		float spPZ=sp_pos.z;
		float spRX=sp_rot.x;
		float spRY=sp_rot.y;
		float spRZ=sp_rot.z;
		float spRW=sp_rot.w;
		int NotInside=2;
		
		ArrayList items=new ArrayList();
		items.Add(emptySpace);
		items.Add(sp);
		items.Add(spPX);
		items.Add(spPY);
		items.Add(spPZ);
		items.Add(spRX);
		items.Add(spRY);
		items.Add(spRZ);
		items.Add(spRW);
		items.Add(NotInside);
		smartFox.SendXtMessage(extensionName,"SpSt",items,"str");

	}
	
	/// <summary>
	/// A receiver id of "z" means an untargeted spell. Any other value must parse as an int; it
	/// sets receivingRemName and receiverId and raises spellToMe or spellToOther. The caster is
	/// then looked up among "Humanoid"-tagged objects by the name "remote_"+owner id.
	/// </summary>
	void CreateRemoteAvatarSpell(string effect,int spellOwnerId,string spellOwnerName,string spellReceiverId,int link,bool directCreation,string rmlvlcode,string last_Anim,Vector3 spl_Pos, Quaternion spl_Rot)
	{
		if(spellReceiverId!="z")//remote spell
		{
			receivingRemName="remote_"+spellReceiverId;
			receiverId=int.Parse(spellReceiverId);
			
			if(receiverId==smartFox.myUserId)
			{
				spellToMe=true;
			}else
			{
				spellToOther=true;
			}
		}

		remotePlayersContainer=GameObject.FindGameObjectsWithTag("Humanoid");
		int numOfPl=remotePlayersContainer.Length;
		
		if(remotePlayersContainer!=null)
		{
			foreach (GameObject remote in remotePlayersContainer) 
			{ 
				string remp = remote.transform.name;

				if(remp=="remote_"+spellOwnerId)
				{
					//access container
					remPlayer=GameObject.Find(remp);
					
					if(remPlayer!=null)
					{
						// These locals shadow the fields of the same names, so spells here use the
						// remote avatar's transform, not this avatar's.
						float x=remPlayer.transform.position.x;
						float y=remPlayer.transform.position.y;
						float z=remPlayer.transform.position.z;
						float t=remPlayer.transform.rotation.x;
						float u=remPlayer.transform.rotation.y;
						float v=remPlayer.transform.rotation.z;
						float w=remPlayer.transform.rotation.w;
						
						switch(effect)
						{
							case"141":
							sp1=(GameObject)Instantiate(spell01,new Vector3(x+spell01X_Offset, y+spell01Y_Offset, z+spell01Z_Offset), new Quaternion (t,u,v,w));
							sp1.transform.parent=remPlayer.transform;
							MA_SpellOwner sc1=sp1.GetComponent<MA_SpellOwner>();
							sc1.ownerCode=spellOwnerId;
							sc1.ownerName=spellOwnerName;
							break;
							
							case"150"://vers remotePlayer
							sp2=(GameObject)Instantiate(spell02, new Vector3(x+spell02X_Offset, y+spell02Y_Offset, z+spell02Z_Offset), new Quaternion (t,u,v,w));
							sp2.transform.parent=remPlayer.transform;
							
							//spell ownership
							MA_SpellOwner sc2=sp2.GetComponent<MA_SpellOwner>();
							sc2.ownerCode=spellOwnerId;
							sc2.ownerName=spellOwnerName;
							break;
							
							case"151":
							int spellType151=151;
							Vector3 remoteSp3Pos=remPlayer.transform.position+(remPlayer.transform.forward*spell03X_Offset)+(Vector3.up*spell03Y_Offset);
							Quaternion remoteSp3Rot=remPlayer.transform.rotation;
							// Without direct creation, particles appear now and the shuttle
							// follows after the delay. With direct creation the shuttle spawns
							// immediately, using the spell03_1 variant in room "111111".
							if(!directCreation)
							{
								sp3a=(GameObject)Instantiate(shuttleParticles,remoteSp3Pos,remoteSp3Rot);
								StartCoroutine(WaitAfterParticles(timeForShuttle,remoteSp3Pos,remoteSp3Rot,spellType151,spellOwnerId,spellOwnerName,link,rmlvlcode));
							}else
							{
								if(rmlvlcode=="111111"){
								sp3=(GameObject)Instantiate(spell03_1,remoteSp3Pos,remoteSp3Rot);	
								}else{
								sp3=(GameObject)Instantiate(spell03,remoteSp3Pos,remoteSp3Rot);
								}
							
								//spell ownership
								MA_SpellOwner sc3=sp3.GetComponent<MA_SpellOwner>();
								sc3.ownerCode=spellOwnerId;
								sc3.ownerName=spellOwnerName;
								
								// Link 1 moves the remote avatar onto the shuttle's PilotSeat and
								// parents the shuttle under the avatar, so it follows the avatar's
								// network updates. Link 2 places the shuttle at the transform that
								// was sent.
								if(link==1)
								{
									Transform pt=sp3.transform.Find("PilotSeat");
									if(pt!=null)
									{
										remPlayer.transform.position=pt.transform.position;
										remPlayer.transform.rotation=pt.transform.rotation;
										sp3.transform.parent=remPlayer.transform;
									}

								}else if(link==2){
									sp3.transform.position=spl_Pos;
									sp3.transform.rotation=spl_Rot;
								}
							}
							break;
							
							case"152":
							int spellType152=152;
							Vector3 remoteSp4Pos=remPlayer.transform.position+(remPlayer.transform.forward*spell04X_Offset)+(Vector3.up*spell04Y_Offset);
							Quaternion remoteSp4Rot=remPlayer.transform.rotation;
							if(!directCreation)
							{
								sp4a=(GameObject)Instantiate(botParticles,remoteSp4Pos,remoteSp4Rot);
								StartCoroutine(WaitAfterParticles(timeForBot,remoteSp4Pos,remoteSp4Rot,spellType152,spellOwnerId,spellOwnerName,link,rmlvlcode));
							}else{
								if(rmlvlcode=="111111"){
									sp4=(GameObject)Instantiate(spell04_1,remoteSp4Pos+StLi_04_Offset,remoteSp4Rot);	
								}else{
									sp4=(GameObject)Instantiate(spell04,remoteSp4Pos+StLi_04_Offset,remoteSp4Rot);	
								}

								//set spell ownership
								MA_SpellOwner sc4=sp4.GetComponent<MA_SpellOwner>(); 
								sc4.ownerCode=spellOwnerId;
								sc4.ownerName=spellOwnerName;
								
								//get NetworkSender and receiver of player
								NetworkTransformReceiver plNtwReceiver=remPlayer.GetComponent<NetworkTransformReceiver>(); 
								NetworkTransformReceiver robNtwReceiver=sp4.GetComponent<NetworkTransformReceiver>();
								
								// Seating switches the network receivers: the avatar stops
								// receiving, and the robot starts and asks its owner for a
								// transform. The avatar is then parented to the seat, so it moves
								// with the robot.
								if(link==1)
								{//player try to link
									Transform pilotSeat=sp4.transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/FlyShipRobotTete/PilotSeat");
									
									if(pilotSeat!=null)
									{
										//set NetWorkTransform
										plNtwReceiver.enabled=false;
										
										if(robNtwReceiver!=null)
										{
											robNtwReceiver.enabled=true;
											robNtwReceiver.StartReceiving();
											//force remote robot to tell his's master transform
											ForceRemoteRobotToSendTransform(spellOwnerId);
										}else{
											Debug.Log("robNtwkTrRcv n'existe pas");
										}
										
										//set GO in pilotSeat (for correct prediction)
										remPlayer.transform.position=pilotSeat.transform.position;
										remPlayer.transform.rotation=pilotSeat.transform.rotation;
										remPlayer.transform.parent=pilotSeat.transform;
									}else{
										Debug.Log("DONT FIND (1) the pilotSeat");
									}
								}else{
									//player exit ,re-transform
									remPlayer.transform.parent=null;
									robNtwReceiver.enabled=false;
									plNtwReceiver.enabled=true;
									
									if(link==2)
									{
										sp4.transform.position=spl_Pos;
										sp4.transform.rotation=spl_Rot;
										simplMoVRobot_06=sp4.GetComponent<SimpleMove06_Anims>();
										simplMoVRobot_06.GetComponent<Animation>().CrossFade(last_Anim);
									}
								}
							}
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns the delayed shuttle or robot and sets its owner. Link 1 seats the avatar held in
	/// remPlayer. Link 0, as passed by local creation, leaves it where it is.
	/// </summary>
	IEnumerator WaitAfterParticles(float waiti,Vector3 pos,Quaternion rot,int spellType,int spellOwnerId,string spellOwnerName,int link,string rmlvlCodo)
	{
		yield return new WaitForSeconds(waiti);
		switch (spellType) 
		{
			case 151:
			if(rmlvlCodo=="111111")
			{
				sp3=(GameObject)Instantiate(spell03_1,pos,rot);
			}else{
				sp3=(GameObject)Instantiate(spell03,pos,rot); 
			}

			MA_SpellOwner myScript3=sp3.GetComponent<MA_SpellOwner>();
			myScript3.ownerCode=spellOwnerId;
			myScript3.ownerName=spellOwnerName;
			
			if (link==1)
			{
				Transform pilotSeat=sp3.transform.Find("PilotSeat");
				if(pilotSeat!=null)
				{
					remPlayer.transform.position=pilotSeat.transform.position;
					remPlayer.transform.rotation=pilotSeat.transform.rotation;
					sp3.transform.parent = remPlayer.transform;
				}else{
					Debug.Log("DONT FIND (2) the pilotSeat");
				}
			}
			break; 
			
			case 152:
			if(rmlvlCodo=="111111")
			{
				sp4=(GameObject)Instantiate(spell04_1,pos,rot);
			}
			MA_SpellOwner myScript4=sp4.GetComponent<MA_SpellOwner>();
			myScript4.ownerCode=spellOwnerId;
			myScript4.ownerName=spellOwnerName;

			if (link==1)
			{
				Transform pilotSeat=sp4.transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/PilotSeat");
				if(pilotSeat!=null)
				{
					remPlayer.transform.parent=pilotSeat.transform;
					remPlayer.transform.position=pilotSeat.transform.position+StLi_04_Offset;
					remPlayer.transform.rotation=pilotSeat.transform.rotation;
				}
			}
			break; 
		}
	}

	/// <summary>
	/// Sends a raw object with command "r" and the target user id through NetworkController's
	/// client, asking that unit to send its transform.
	/// </summary>
	void ForceRemoteRobotToSendTransform(int unit_Id)
	{
		SmartFoxClientAPI.SmartFoxClient sfs=NetworkController.GetClient();
		SmartFoxClientAPI.Data.SFSObject mSFSObject=new SmartFoxClientAPI.Data.SFSObject();
        mSFSObject.Put("_cmd","r");
        mSFSObject.Put("to_uid",unit_Id);
        sfs.SendObject(mSFSObject);
	}

	/// <summary>
	/// An object matches when its name contains the effect code and either its owner id or its
	/// owner name matches. Plain spells are destroyed at once. Shuttles spawn particles, free a
	/// busy seat, and are destroyed. Robots spawn particles, release this avatar if it is linked,
	/// and are destroyed after 0.5 s.
	/// </summary>
	void DeleteOwnAvatarSpell(string eff,int spOwnerId,string spOwnerName)
	{
		GameObject [] shuttL=GameObject.FindGameObjectsWithTag("AvSpell");
		GameObject [] shuttR=GameObject.FindGameObjectsWithTag("myShuttle");
		GameObject [] botR=GameObject.FindGameObjectsWithTag("myRobot");
		
		// Concatenates the three tag results. For example, lengths 2, 1 and 3 give an array of 6,
		// with copies starting at 0, 2 and 3.
		GameObject [] all=new GameObject[shuttL.Length+shuttR.Length+botR.Length];
		shuttL.CopyTo(all,0);
		shuttR.CopyTo(all,shuttL.Length);
		botR.CopyTo(all,shuttL.Length+shuttR.Length);
		
		if(all!=null)
		{
			foreach (GameObject spe in all) 
			{
				if(spe.name.Contains(eff))
				{				
					MA_SpellOwner spScr=spe.GetComponent<MA_SpellOwner>();
					string spscName=spScr.ownerName;
					int spscCod=spScr.ownerCode;
					
					if(spe.tag=="AvSpell" ||spe.tag=="myShuttle" || spe.tag=="myRobot")
					{
						if(spOwnerId==spscCod || spscName==spOwnerName)
						{
							if(spe.tag=="AvSpell")
							{
								Destroy(spe);
							}
							
							//shuttle effect
							if(spe.tag=="myShuttle")
							{
								GameObject parti=(GameObject)Instantiate(shuttleParticles,spe.transform.position,spe.transform.rotation);
								DB_SeatOnMyOwnShuttle seatBsy=spe.GetComponentInChildren<DB_SeatOnMyOwnShuttle>();
								if(seatBsy.seatBusy){seatBsy.MakeThePlayerFree();}
								Destroy(spe);
							}else if(spe.tag=="myRobot")//robot effect
							{
								GameObject parti=(GameObject)Instantiate(botParticles,spe.transform.position,spe.transform.rotation);
								DB_SeatOnMyOwnRobot seatBsy=spe.GetComponentInChildren<DB_SeatOnMyOwnRobot>();
								if(StaticSwitches.LinkedToRobot)
								{//if testLinked , and you target yourself
									transform.parent=null;
									seatBsy.MakeThePlayerFree();
									StaticSwitches.LinkedToRobot=false;
								}
								StartCoroutine(delayBeforeDestroying(0.5f,spe));
							}
							
							spellToMe=false;
							spellToOther=false;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike DeleteOwnAvatarSpell, it ignores the spell name and destroys every tagged object
	/// whose owner id or owner name matches the leaving user.
	/// </summary>
	void DeleteRemoteAvatarSpellWhenLeaving(int spOwnerId,string spOwnerName)//same sn those created by spOwnerName
	{
		GameObject [] shuttL=GameObject.FindGameObjectsWithTag("AvSpell");
		GameObject [] shuttR=GameObject.FindGameObjectsWithTag("myShuttle");
		GameObject [] botR=GameObject.FindGameObjectsWithTag("myRobot");
		
		GameObject [] all=new GameObject[shuttL.Length+shuttR.Length+botR.Length];

		shuttL.CopyTo(all,0);
		shuttR.CopyTo(all,shuttL.Length);
		botR.CopyTo(all,shuttL.Length+shuttR.Length);
		
		if(all!=null)
		{
			foreach (GameObject spe in all) 
			{				
				MA_SpellOwner spScr=spe.GetComponent<MA_SpellOwner>();
				string spscName=spScr.ownerName;
				int spscCod=spScr.ownerCode;
				
				if(spscCod==spOwnerId || spscName==spOwnerName)
				{
					Destroy(spe);
				}
			}
		}
	}
	
	/// <summary>
	/// If the leaving user was this avatar's ray target, a ray delete is sent first. Then every
	/// spell owned by the leaving user is removed locally.
	/// </summary>
	void OnUserLeaveRoom(int roomId, int userId, string userName)
	{
		string usrId=userId.ToString();
		string rmtxt="remote_"+usrId;
		
		//delete spell02 from list when other avatar try to use it 
		if(rmtxt==remoteName)
		{
			DeleteNetworkPersonalSpell(spell02.name);
		}
		
		//delete all spell (shuttle bubule li id add+shut projection +myShut1 myShut2) created by leaving player
		DeleteRemoteAvatarSpellWhenLeaving(userId,userName);
	}
	
	IEnumerator delayBeforeDestroying(float sec,GameObject sp)//for robot destitution,avoid object destitution while running (evident error)
	{
		yield return new WaitForSeconds(sec);
		Destroy (sp);
	}
	
	/// <summary>
	/// The SmartFox events are static, so removing the handlers keeps them from calling into this
	/// destroyed component.
	/// </summary>
	void OnDestroy()
	{
		UnSubscribeEvents();
	}
}
