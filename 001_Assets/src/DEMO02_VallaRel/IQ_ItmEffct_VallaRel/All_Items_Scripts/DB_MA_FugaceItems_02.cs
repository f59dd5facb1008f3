/*
 * Drives toggleable spell effects that are shared over a SmartFox extension. Each frame, Update
 * stores this object's position and part of its rotation. It maps key combinations to numeric
 * spell codes, gated by EnterKeyFree and CheckRights. InitiateEffect then uses the BitArray tab to
 * send either an add request carrying that pose or a delete request, and flips the code's bit.
 * Nothing is instantiated when a request is sent: OnExtensionResponse parses '%'-separated replies
 * and routes them through CreateItem or StartRemoteEffect to one GenerateNN method. That method
 * either instantiates the matching emitter prefab and stamps its owner, or calls StopOneSpell to
 * destroy that owner's copies. Start must have set father before Update runs, and on quit the
 * component sends the ClDB and Out commands.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// One component holds the key bindings, the per-code toggle state, the network requests and the
/// reply handling. Every prefab it spawns is stamped with an owner id so that later removals only
/// touch that owner's objects.
/// </summary>
public class DB_MA_FugaceItems_02 : MonoBehaviour {

    // definir le nombre de Spells Sup2 en le multipliant par 4
    // car dans mes tableaux il y a des trous et je pars de zéro.
    // ex: si trois spell sup2 > 3 * 4 = 12
    public int NombreSupDeSpells = 141;

    /// <summary>
    /// Prefabs for codes 01 to 16, assigned in the Inspector; GenerateNN instantiates emitterNN.
    /// StopOneSpell finds spawned copies by the name Unity gives them, which is the prefab name
    /// followed by "(Clone)". Each prefab must therefore be named exactly after its code, for
    /// example "07", or removal will never find it.
    /// </summary>
    public GameObject emitter01, emitter02, emitter03, emitter04, emitter05, emitter06, emitter07, emitter08, emitter09, emitter10,
        emitter11, emitter12, emitter13, emitter14, emitter15, emitter16;
    /// <summary>
    /// Prefabs for codes 21 to 65. The gap between 16 and 21 matches the codes the key handlers
    /// send, so there is no emitter and no tab use for 17 to 20.
    /// </summary>
    public GameObject emitter21, emitter22, emitter23, emitter24, emitter25, emitter26, emitter27, emitter28, emitter29, emitter30,
        emitter31, emitter32, emitter33, emitter34, emitter35, emitter36, emitter37, emitter38, emitter39, emitter40,
        emitter41, emitter42, emitter43, emitter44, emitter45, emitter46, emitter47, emitter48, emitter49, emitter50,
        emitter51, emitter52, emitter53, emitter54, emitter55, emitter56, emitter57, emitter58, emitter59, emitter60,
        emitter61, emitter62, emitter63, emitter64, emitter65;
    /// <summary>
    /// Prefabs for codes 80 to 112. Codes 90 to 93 have prefabs and Generate methods but no key in
    /// Update requests them, so they only appear when a server reply names them.
    /// </summary>
    public GameObject emitter80, emitter81, emitter82, emitter83, emitter84, emitter85, emitter86, emitter87, emitter88, emitter89, emitter90,
        emitter91, emitter92, emitter93, emitter94, emitter95, emitter96, emitter97, emitter98, emitter99, emitter100,
        emitter101, emitter102, emitter103, emitter104, emitter105, emitter106, emitter107, emitter108, emitter109, emitter110,
        emitter111, emitter112;
    /// <summary>
    /// Prefabs for codes 120 to 132; 121 to 132 are requested with LeftAlt+v according to the level
    /// code, while 120 has no key binding and is only reached through replies.
    /// </summary>
    public GameObject emitter120, emitter121, emitter122, emitter123, emitter124, emitter125, emitter126, emitter127, emitter128, emitter129, emitter130,
        emitter131, emitter132;
    /// <summary>
    /// Prefab for code 140, the highest code; tab has 141 bits, so index 140 is its last valid
    /// position.
    /// </summary>
    public GameObject emitter140;
    /// <summary>
    /// Passed to the SmartFoxClient constructor only when Awake creates a new client; when an
    /// existing connection is reused this flag has no effect.
    /// </summary>
    public bool debug;

    // Smartfox variables :
    private SmartFoxClientAPI.SmartFoxClient smartFox;    // connexion SFSclient

    /// <summary>
    /// Turns true after the one gtIt request, so Update does not repeat it every frame.
    /// </summary>
    private bool verified = false;
    /// <summary>
    /// The LocalPlayer object, found by name in Start; Update compares this component's transform
    /// against it to decide when to request the item list.
    /// </summary>
    private GameObject father;

    /// <summary>
    /// Every SendXtMessage call in this class targets this extension name, with the command string
    /// as second argument and "str" as the format.
    /// </summary>
    private string extensionName = "IIQ";
    /// <summary>
    /// Filled only when Awake fails to construct a client; it then holds the exception text.
    /// </summary>
    private string ErrorMessage = string.Empty; // Error message

    /// <summary>
    /// Set by Update right before each InitiateEffect call. InitiateEffect sends this field, not
    /// its own effect argument, so the two must always be assigned together.
    /// </summary>
    private string typeEffect;
    /// <summary>
    /// The tab position of the last requested code, equal to the code's number (code "21" uses
    /// tab[21]). In the LeftAlt+b and LeftAlt+v branches an unmatched level code leaves this at its
    /// previous value.
    /// </summary>
    private int index;

    /// <summary>
    /// Shared by all instances because it is static; it stays empty until Start copies levCode from
    /// the local player. CheckRights and the level-dependent LeftAlt+b and LeftAlt+v branches read
    /// it.
    /// </summary>
    private static string levelCod = string.Empty;
    private static string spell = string.Empty;

    /// <summary>
    /// One bit per code, indexed directly by the code's number, so 141 bits cover codes 0 to 140
    /// with unused gaps. A true bit means the next press sends a create; false means it sends a
    /// delete. Bits change locally when a request is sent, and are reset wholesale on "Out" or
    /// "Cln" replies.
    /// </summary>
    private BitArray tab;

	/// <summary>
	/// The pose that SendNetworkEffect sends: x, y, z are the position, and u and w are the
	/// rotation's y and w. t and v are never assigned in this class, so they are always sent as 0.
	/// </summary>
	private float x, y, z, t, u, v, w;

	/// <summary>
	/// Adds this instance's handler to the static SmartFox extension-response event; every instance
	/// that runs Awake receives every reply.
	/// </summary>
	void SubscribeEvents () {
		// Subscribe events
        SmartFoxClientAPI.SFSEvent.onExtensionResponse += OnExtensionResponse;
	}
	
	/// <summary>
	/// Called from OnDestroy. The event is static, so without this removal it would keep a
	/// reference to the destroyed component and keep calling its handler.
	/// </summary>
	void UnSubscribeEvents () {
		// Unsubscribe events
        SmartFoxClientAPI.SFSEvent.onExtensionResponse -= OnExtensionResponse;
    }

	// Use this for initialization
	void Awake () {
        // The event lives on the static SFSEvent class, so subscribing does not depend on whether
        // smartFox has been set yet.
        SubscribeEvents();

        // When a shared connection already exists it is reused as is; debug and queue mode are
        // then left as that connection had them.
        if (SmartFox.IsInitialized())	// si SmartFox est initialisé
        {
            // Reusing the connection means replies to requests made by other components on it also
            // reach OnExtensionResponse, which filters them by command string.
            smartFox = SmartFox.Connection;	// utiliser la connexion existante
        }
        else
        {
            // A new client is built only when no shared one has been initialized.
            try
            {
                // Create client instance
                smartFox = new SmartFoxClientAPI.SmartFoxClient(debug);
                smartFox.runInQueueMode = true;
            }
            catch (System.Exception e)
            {
                // On failure only the message is kept; smartFox then remains unassigned, so every
                // later send depends on a client having been set by this point.
                ErrorMessage = e.ToString();
            }
        }

        // initialisation du tableau
        // permet de connaître l'état des Spell Sup2
        // true = le Spell Sup2 peut être lancé
        // false = le Spell Sup2 est actif
        tab = new BitArray(NombreSupDeSpells);
        // new BitArray(n) starts with every bit false, so this loop is what makes every code start
        // in the create state. Without it the first press of any key would send a delete for
        // something never created.
        for (int i = 0; i < tab.Length; i++)
        {
            tab[i] = true;
        }

	}

    // Use this for initialization
    void Start () {
        // récupère le gameObject LocalPlayer
        father = GameObject.Find("LocalPlayer");

        // récupère le script DefineLocalPlayer
        DB_DefineLocalPlayer_02 l_defLocScript = father.GetComponent<DB_DefineLocalPlayer_02>();
        // puis récupère la valeur de la variable levCode dans le script
        levelCod = l_defLocScript.levCode;
    }

    // prints debug messages to console
    // Valid only if debug param passed to constructor was true
    public void OnDebugMessage (string message) {
		Debug.Log("[SFS DEBUG] " + message);
	}

    /// <summary>
    /// Returns true only when EnterKeyFree is true and the code appears in the Rights array chosen
    /// by levelCod. "111111" selects spellArrayGM, any level code containing "01Reg" selects
    /// spellArrayRC, and "123456" selects spellArrayLambda. An empty or any other level code
    /// returns false. Example: levelCod "01Reg07" and spell "21" collapse to "01Reg", and
    /// spellArrayRC is searched for "21".
    /// </summary>
    private bool CheckRights(string spell)
    {
        bool l_return = false;
        string l_levelCod;

         // All three arrays are read from Rights on every call, although only one is searched.
         string[] l_spellArrayGM = Rights.spellArrayGM;
         string[] l_spellArrayRC = Rights.spellArrayRC;
         string[] l_spellArrayLambda = Rights.spellArrayLambda;

        // Update already checks EnterKeyFree before calling this method, so it is normally
        // evaluated twice per accepted press; when false the method returns false at once.
        if (EnterKeyFree())
        {
            // Contains matches "01Reg" anywhere in the string, so "01Reg01" to "01Reg12" (the
            // codes the LeftAlt+b and LeftAlt+v branches switch on) all share the RC rights list.
            if (levelCod.Contains("01Reg"))
            {
                l_levelCod = "01Reg";
            }
            else
            {
                // Any level code without "01Reg" is matched as is against the remaining cases.
                l_levelCod = levelCod;
            }
            switch(l_levelCod)
            {
                // Reached before Start has copied the level code, since levelCod starts empty;
                // every request is then denied.
                case "":
                    break;
                //GamesMaster
                case "111111":
                    // Linear search with exact, case-sensitive string equality; the first match
                    // returns true at once.
                    for (int i = 0; i < l_spellArrayGM.Length; i++)
                    {
                        if (spell == l_spellArrayGM[i])
                        {
                            l_return = true;
                            return l_return;
                        }
                    }
                    break;

                    // Referent Cultural
                case "01Reg":
                    // Same search over the RC list; the spell code must match an entry exactly, so
                    // "1" does not match "01".
                    for (int i = 0; i < l_spellArrayRC.Length; i++)
                    {
                        if (l_spellArrayRC[i] == spell)
                        {
                            l_return = true;
                            return l_return;
                        }
                    }
                    break;

                    // Lambda
                case "123456":
                    // Same search over the Lambda list.
                    for (int i = 0; i < l_spellArrayLambda.Length; i++)
                    {
                        if (l_spellArrayLambda[i] == spell)
                        {
                            l_return = true;
                            return l_return;
                        }
                    }
                    break;

                // Any level code not listed denies every spell.
                default:
                    break;

            }
        }
        else
        {
            return l_return;
        }
        
        // Reached when the chosen list has no match.
        return l_return;
    }

    /// <summary>
    /// Looks up the NetworkController object by name on every call and returns the enter flag of
    /// its DB_GlobalGUI_00 component. Key handling proceeds only while that flag is true. The
    /// object and component must exist whenever a bound key goes down, or the lookup chain throws a
    /// NullReferenceException.
    /// </summary>
    private bool EnterKeyFree()
    {
        GameObject l_game = GameObject.Find("NetworkController");
        DB_GlobalGUI_00 l_globGUIScript = l_game.GetComponent<DB_GlobalGUI_00>();

        return l_globGUIScript.enter;
    }

    // Update is called once per frame
    void Update () {
        //récupère le code du level et le stock dans la variable levelCod
        string levelCod = DB_MA_FugaceItems_02.levelCod;

		// récupère la position et la rotation du gameObject.
		x = transform.position.x;
		// The pose is refreshed at the top of every frame, before any key check, so a request sent
		// later in the same frame carries the current position.
		y = transform.position.y;
		z = transform.position.z;
		// Only the rotation's y and w parts are stored. With t and v left at 0, the quaternion
		// rebuilt by GenerateNN is (0, y, 0, w). That matches the original for a rotation about
		// the vertical axis only, and the Quaternion constructor does not renormalize it.
		u = transform.rotation.y;
		w = transform.rotation.w;

        // demande une seule fois la liste des items, dès que l'objet est enfant du joueur local.
        if (verified == false && transform.IsChildOf(father.transform))
        {
            // Sent once this object sits under LocalPlayer in the hierarchy; IsChildOf is also
            // true when it is that object itself. This depends on Start having found father,
            // otherwise father.transform throws.
            GetItemsList();
            // Without this flag the gtIt request would be sent again every frame while parented.
            verified = true;
        }
                
        // While StaticSwitches.hitWebScreen is true every key binding is skipped, but the pose
        // update and the one-time list request above still run.
        if (!StaticSwitches.hitWebScreen)
        {
            // CREE DES FEUILLES, CLAVIER : "C"
            if (Input.GetKeyDown("c") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("01"))
            {
                // Every block below is a separate if, so one frame can run several of them. The
                // negated modifier checks are what keep most combinations apart. GetKeyDown comes
                // first in each condition, so EnterKeyFree and CheckRights only run on the frame
                // that key goes down. Here RightShift and LeftAlt are excluded so that
                // RightShift+c (51) does not also send 01.
                typeEffect = "01";
                index = 1;
                InitiateEffect(typeEffect, index);
            }

            // CREE DES HIBISCUS, CLAVIER : "h"
            if (Input.GetKeyDown("h") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("02"))
            {
                // Only RightShift is excluded, so LeftAlt+h still sends 02, while RightShift+h
                // goes to 52 instead.
                typeEffect = "02";
                index = 2;
                InitiateEffect(typeEffect, index);
            }

            // CREE DES FLAMMES A L'EXTERIEUR, CLAVIER : "f"
            if (Input.GetKeyDown("f") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("03"))
            {
                // RightShift+f goes to 53; with RightShift up this block sends 03 whatever Alt key
                // is held.
                typeEffect = "03";
                index = 3;
                InitiateEffect(typeEffect, index);
            }

            // CREE DES FLAMMES A L'INTERIEUR, CLAVIER : "k"
            if (Input.GetKeyDown("k") && !Input.GetKey(KeyCode.RightShift) 
                && EnterKeyFree() && CheckRights("04"))
            {
                // RightShift+k is handled by the 54 block; this one needs RightShift released.
                typeEffect = "04";
                index = 4;
                InitiateEffect(typeEffect, index);
            }

            // CREE DES FEUX STOPPES, CLAVIER : "n"
            if (Input.GetKeyDown("n") && !Input.GetKey(KeyCode.RightShift) 
                && EnterKeyFree() && CheckRights("05"))
            {
                // RightShift+n is handled by the 55 block.
                typeEffect = "05";
                index = 5;
                InitiateEffect(typeEffect, index);
            }

            // CREE DU FOIN, CLAVIER : "v"
            if (Input.GetKeyDown("v") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("06"))
            {
                // Both RightShift and LeftAlt are excluded because RightShift+v sends 56 and
                // LeftAlt+v is the level-dependent 121 to 132 branch.
                typeEffect = "06";
                index = 6;
                InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE, CLAVIER : "g"
            if (Input.GetKeyDown("g") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("07"))
            {
                // RightShift+g sends 58 instead.
                typeEffect = "07";
                index = 7;
                InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 02 le clavier :  "l"
            if (Input.GetKeyDown("l") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("08"))
            {
                // RightShift+l sends 57 instead.
                typeEffect = "08";
                index = 8;
                InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 03, CLAVIER : "o"
            if (Input.GetKeyDown("o") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("09"))
            {
                // RightShift+o sends 59 instead.
                typeEffect = "09";
                index = 9;
                InitiateEffect(typeEffect, index);
            }


            // CREE DU SABLE 04, CLAVIER : "r"
            if (Input.GetKeyDown("r") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("10"))
            {
                // LeftAlt is excluded because LeftAlt+r sends 100, and RightShift because
                // RightShift+r sends 60.
                typeEffect = "10";
                index = 10;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 05, CLAVIER : "p"
            if (Input.GetKeyDown("p") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("11"))
            {
                // LeftAlt+p sends 140 and RightShift+p sends 61, hence both exclusions.
                typeEffect = "11";
                index = 11;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 06, CLAVIER : "u"
            if (Input.GetKeyDown("u") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("12"))
            {
                // RightShift+u sends 62 instead.
                typeEffect = "12";
                index = 12;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 07, CLAVIER : "i"
            if (Input.GetKeyDown("i") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("13"))
            {
                // RightShift+i sends 63 instead.
                typeEffect = "13";
                index = 13;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 08, CLAVIER : "j"
            if (Input.GetKeyDown("j") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("14"))
            {
                // RightShift+j sends 64 instead.
                typeEffect = "14";
                index = 14;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 09, CLAVIER : "y"
            if (Input.GetKeyDown("y") && !Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("15"))
            {
                // RightShift+y sends 65 instead.
                typeEffect = "15";
                index = 15;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 10, CLAVIER : "b"
            if (Input.GetKeyDown("b") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("16"))
            {
                // LeftAlt+b is the level-dependent 101 to 112 branch and RightShift is excluded
                // too, so plain b is the only way to reach 16.
                typeEffect = "16";
                index = 16;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 11, CLAVIER : "'" Shift + 1
            if (Input.GetKeyDown("1") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("21"))
            {
                // LeftAlt is not excluded here, and the 31 block does not exclude RightShift, so
                // holding RightShift and LeftAlt with 1 satisfies both blocks in the same frame.
                typeEffect = "21";
                index = 21;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 12, CLAVIER : Shift + 2
            if (Input.GetKeyDown("2") && Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("22"))
            {
                // LeftAlt is excluded so that RightShift+LeftAlt+2 reaches only the 82 block.
                // Plain 2 with no modifier matches no block at all.
                typeEffect = "22";
                index = 22;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 13, CLAVIER : Shift + 3
            if (Input.GetKeyDown("3") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("23"))
            {
                // Neither LeftAlt nor UpArrow is excluded, so 3 held with RightShift plus LeftAlt
                // or UpArrow also satisfies the 33 or 43 block.
                typeEffect = "23";
                index = 23;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 14, CLAVIER : Shift + 4
            if (Input.GetKeyDown("4") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("24"))
            {
                // Same pattern for 4: the 34 and 44 blocks test LeftAlt and UpArrow without
                // excluding RightShift.
                typeEffect = "24";
                index = 24;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 15, CLAVIER : Shift + 5
            if (Input.GetKeyDown("5") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("25"))
            {
                // RightShift+5; the plain 85 block excludes RightShift, so the two cannot both
                // fire.
                typeEffect = "25";
                index = 25;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 16, CLAVIER : Shift + 6
            if (Input.GetKeyDown("6") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("26"))
            {
                // RightShift+6; index 26 is the tab bit flipped by InitiateEffect.
                typeEffect = "26";
                index = 26;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 17, CLAVIER : Shift + 7
            if (Input.GetKeyDown("7") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("27"))
            {
                // RightShift+7; the plain 87 block excludes RightShift.
                typeEffect = "27";
                index = 27;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 18, CLAVIER : Shift + 8
            if (Input.GetKeyDown("8") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("28"))
            {
                // RightShift+8; the plain 88 block excludes RightShift.
                typeEffect = "28";
                index = 28;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 19, CLAVIER : Shift + 9
            if (Input.GetKeyDown("9") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("29"))
            {
                // RightShift+9; the plain 89 block excludes RightShift.
                typeEffect = "29";
                index = 29;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 20, CLAVIER : Shift + 0
            if (Input.GetKeyDown("0") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("30"))
            {
                // RightShift+0; DownArrow and UpArrow are not excluded, so adding either also
                // satisfies the 40 or 50 block.
                typeEffect = "30";
                index = 30;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 21, CLAVIER : Alt + 1
            if (Input.GetKeyDown("1") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("31"))
            {
                // LeftAlt+1 with no further exclusions; plain 1 (81) excludes LeftAlt.
                typeEffect = "31";
                index = 31;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 22, CLAVIER : Alt + 2
            if (Input.GetKeyDown("2") && !Input.GetKey(KeyCode.RightShift) && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("32"))
            {
                // RightShift is excluded here so RightShift+LeftAlt+2 goes only to 82.
                typeEffect = "32";
                index = 32;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 23, CLAVIER : Alt + 3
            if (Input.GetKeyDown("3") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("33"))
            {
                // LeftAlt+3; the plain 83 block excludes LeftAlt.
                typeEffect = "33";
                index = 33;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 24, CLAVIER : Alt + 4
            if (Input.GetKeyDown("4") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("34"))
            {
                // LeftAlt+4; the plain 84 block excludes LeftAlt.
                typeEffect = "34";
                index = 34;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 25, CLAVIER : Alt + 5
            if (Input.GetKeyDown("5") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("35"))
            {
                // LeftAlt+5.
                typeEffect = "35";
                index = 35;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 26, CLAVIER : Alt + 6
            if (Input.GetKeyDown("6") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("36"))
            {
                // LeftAlt+6.
                typeEffect = "36";
                index = 36;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 27, CLAVIER : Alt + 7
            if (Input.GetKeyDown("7") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("37"))
            {
                // LeftAlt+7.
                typeEffect = "37";
                index = 37;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 28, CLAVIER : Alt + 8
            if (Input.GetKeyDown("8") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("38"))
            {
                // LeftAlt+8.
                typeEffect = "38";
                index = 38;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 29, CLAVIER : Alt + 9
            if (Input.GetKeyDown("9") && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("39"))
            {
                // LeftAlt+9; the plain 89 block excludes both Alt keys, so it cannot fire
                // alongside this one.
                typeEffect = "39";
                index = 39;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 30, CLAVIER : DOWN + 0
            if (Input.GetKeyDown("0") && Input.GetKey(KeyCode.DownArrow)
                && EnterKeyFree() && CheckRights("40"))
            {
                // DownArrow+0; the plain 80 block excludes DownArrow, so these two stay apart.
                typeEffect = "40";
                index = 40;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 31, CLAVIER : UP + 1
            if (Input.GetKeyDown("1") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("41"))
            {
                // UpArrow+1; the plain 81 block excludes UpArrow.
                typeEffect = "41";
                index = 41;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 32, CLAVIER : Alt droit + 2
            if (Input.GetKeyDown("2") && !Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.RightAlt)
                && EnterKeyFree() && CheckRights("42"))
            {
                // RightAlt+2 excludes LeftShift, not RightShift, so RightShift+RightAlt+2 also
                // satisfies the 22 block.
                typeEffect = "42";
                index = 42;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 33, CLAVIER : UP + 3
            if (Input.GetKeyDown("3") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("43"))
            {
                // UpArrow+3; the plain 83 block excludes UpArrow.
                typeEffect = "43";
                index = 43;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 34, CLAVIER : UP + 4
            if (Input.GetKeyDown("4") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("44"))
            {
                // UpArrow+4.
                typeEffect = "44";
                index = 44;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 35, CLAVIER : UP + 5
            if (Input.GetKeyDown("5") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("45"))
            {
                // UpArrow+5.
                typeEffect = "45";
                index = 45;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 36, CLAVIER : UP + 6
            if (Input.GetKeyDown("6") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("46"))
            {
                // UpArrow+6.
                typeEffect = "46";
                index = 46;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 37, CLAVIER : UP + 7
            if (Input.GetKeyDown("7") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("47"))
            {
                // UpArrow+7.
                typeEffect = "47";
                index = 47;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 38, CLAVIER : UP + 8
            if (Input.GetKeyDown("8") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("48"))
            {
                // UpArrow+8.
                typeEffect = "48";
                index = 48;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 39, CLAVIER : Alt droit + 9
            if (Input.GetKeyDown("9") && Input.GetKey(KeyCode.RightAlt)
                && EnterKeyFree() && CheckRights("49"))
            {
                // RightAlt+9; the plain 89 block excludes RightAlt.
                typeEffect = "49";
                index = 49;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 40, CLAVIER : UP + 0
            if (Input.GetKeyDown("0") && Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("50"))
            {
                // UpArrow+0; the plain 80 block excludes UpArrow.
                typeEffect = "50";
                index = 50;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 41, CLAVIER : Shift + c
            if (Input.GetKeyDown("c") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("51"))
            {
                // RightShift+c, the counterpart of 01, which excludes RightShift.
                typeEffect = "51";
                index = 51;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 42, CLAVIER : Shift + h
            if (Input.GetKeyDown("h") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("52"))
            {
                // RightShift+h, paired with 02.
                typeEffect = "52";
                index = 52;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 43, CLAVIER : Shift + f
            if (Input.GetKeyDown("f") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("53"))
            {
                // RightShift+f, paired with 03.
                typeEffect = "53";
                index = 53;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 44, CLAVIER : Shift + k
            if (Input.GetKeyDown("k") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("54"))
            {
                // RightShift+k, paired with 04.
                typeEffect = "54";
                index = 54;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 45, CLAVIER : Shift + n
            if (Input.GetKeyDown("n") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("55"))
            {
                // RightShift+n, paired with 05.
                typeEffect = "55";
                index = 55;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 46, CLAVIER : Shift + v
            if (Input.GetKeyDown("v") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("56"))
            {
                // RightShift+v; the plain 06 block and the LeftAlt+v branch both miss this
                // combination unless LeftAlt is also held.
                typeEffect = "56";
                index = 56;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 47, CLAVIER : Shift + l
            if (Input.GetKeyDown("l") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("57"))
            {
                // RightShift+l, paired with 08.
                typeEffect = "57";
                index = 57;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 48, CLAVIER : Shift + g
            if (Input.GetKeyDown("g") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("58"))
            {
                // RightShift+g, paired with 07.
                typeEffect = "58";
                index = 58;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 49, CLAVIER : Shift + o
            if (Input.GetKeyDown("o") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("59"))
            {
                // RightShift+o, paired with 09.
                typeEffect = "59";
                index = 59;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 50, CLAVIER : Shift + r
            if (Input.GetKeyDown("r") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("60"))
            {
                // RightShift+r; LeftAlt is not excluded, so RightShift+LeftAlt+r also satisfies
                // the 100 block.
                typeEffect = "60";
                index = 60;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 51, CLAVIER : Shift + p
            if (Input.GetKeyDown("p") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("61"))
            {
                // RightShift+p; with LeftAlt also held the 140 block fires too.
                typeEffect = "61";
                index = 61;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 52, CLAVIER : Shift + u
            if (Input.GetKeyDown("u") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("62"))
            {
                // RightShift+u, paired with 12.
                typeEffect = "62";
                index = 62;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 53, CLAVIER : Shift + i
            if (Input.GetKeyDown("i") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("63"))
            {
                // RightShift+i, paired with 13.
                typeEffect = "63";
                index = 63;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 54, CLAVIER : Shift + j
            if (Input.GetKeyDown("j") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("64"))
            {
                // RightShift+j, paired with 14.
                typeEffect = "64";
                index = 64;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU SABLE 55, CLAVIER : Shift + y
            if (Input.GetKeyDown("y") && Input.GetKey(KeyCode.RightShift)
                && EnterKeyFree() && CheckRights("65"))
            {
                // RightShift+y, paired with 15.
                typeEffect = "65";
                index = 65;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 01, CLAVIER : 0
            if (Input.GetKeyDown("0") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.UpArrow) &&
                EnterKeyFree() && CheckRights("80"))
            {
                // Plain 0 excludes RightShift, LeftAlt, DownArrow and UpArrow, which send 30,
                // nothing, 40 and 50 respectively. LeftAlt+0 is bound to no block.
                typeEffect = "80";
                index = 80;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 02, CLAVIER : 1
            if (Input.GetKeyDown("1") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.UpArrow) 
                && EnterKeyFree() && CheckRights("81"))
            {
                // Plain 1 excludes RightShift (21), LeftAlt (31) and UpArrow (41); DownArrow is
                // also excluded.
                typeEffect = "81";
                index = 81;
				InitiateEffect(typeEffect, index);
            }

			// CREE DU PORC 03, CLAVIER : Shift + Alt + 2
            if (Input.GetKeyDown("2") && Input.GetKey(KeyCode.RightShift) && Input.GetKey(KeyCode.LeftAlt)
                && EnterKeyFree() && CheckRights("82"))
            {
                // Needs both RightShift and LeftAlt, the one combination the 22 and 32 blocks each
                // exclude.
                typeEffect = "82";
                index = 82;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 04, CLAVIER : "
            if (Input.GetKeyDown("3") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("83"))
            {
                // Plain 3 excludes RightShift, LeftAlt and UpArrow, the modifiers of blocks 23, 33
                // and 43.
                typeEffect = "83";
                index = 83;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 05, CLAVIER : '
            if (Input.GetKeyDown("4") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("84"))
            {
                // Plain 4, kept apart from 24, 34 and 44 the same way.
                typeEffect = "84";
                index = 84;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 06, CLAVIER : 5
            if (Input.GetKeyDown("5") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("85"))
            {
                // Plain 5, kept apart from 25, 35 and 45.
                typeEffect = "85";
                index = 85;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 07, CLAVIER : 6
            if (Input.GetKeyDown("6") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("86"))
            {
                // Plain 6, kept apart from 26, 36 and 46.
                typeEffect = "86";
                index = 86;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 08, CLAVIER : 7
            if (Input.GetKeyDown("7") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("87"))
            {
                // Plain 7, kept apart from 27, 37 and 47.
                typeEffect = "87";
                index = 87;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 09, CLAVIER : 8
            if (Input.GetKeyDown("8") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftAlt)
                && !Input.GetKey(KeyCode.UpArrow)
                && EnterKeyFree() && CheckRights("88"))
            {
                // Plain 8, kept apart from 28, 38 and 48.
                typeEffect = "88";
                index = 88;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU PORC 10, CLAVIER : 9
            if (Input.GetKeyDown("9") && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.UpArrow)
                && !Input.GetKey(KeyCode.LeftAlt) && !Input.GetKey(KeyCode.RightAlt)
                && !Input.GetKey(KeyCode.DownArrow) && EnterKeyFree() && CheckRights("89"))
            {
                // Plain 9 also excludes RightAlt and DownArrow, so 9 with any of RightShift,
                // LeftAlt, RightAlt or UpArrow goes to its own block only.
                typeEffect = "89";
                index = 89;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 05, CLAVIER : KP 4
            if (Input.GetKeyDown(KeyCode.Keypad4) && EnterKeyFree() && CheckRights("94"))
            {
                // Keypad keys are distinct from the top-row digits and have no modifier checks, so
                // any modifier held still sends 94.
                typeEffect = "94";
                index = 94;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 06, CLAVIER : KP 5
            if (Input.GetKeyDown(KeyCode.Keypad5) && EnterKeyFree() && CheckRights("95"))
            {
                // Keypad5 sends 95 regardless of modifiers.
                typeEffect = "95";
                index = 95;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 07, CLAVIER : KP 6
            if (Input.GetKeyDown(KeyCode.Keypad6) && EnterKeyFree() && CheckRights("96"))
            {
                // Keypad6 sends 96 regardless of modifiers.
                typeEffect = "96";
                index = 96;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 08, CLAVIER : KP 7
            if (Input.GetKeyDown(KeyCode.Keypad7) && EnterKeyFree() && CheckRights("97"))
            {
                // Keypad7 sends 97 regardless of modifiers.
                typeEffect = "97";
                index = 97;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 09, CLAVIER : KP 8
            if (Input.GetKeyDown(KeyCode.Keypad8) && EnterKeyFree() && CheckRights("98"))
            {
                // Keypad8 sends 98 regardless of modifiers.
                typeEffect = "98";
                index = 98;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 10, CLAVIER : KP 9
            if (Input.GetKeyDown(KeyCode.Keypad9) && EnterKeyFree() && CheckRights("99"))
            {
                // Keypad9 sends 99 regardless of modifiers.
                typeEffect = "99";
                index = 99;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 11, CLAVIER : Alt + r
            if (Input.GetKeyDown("r") && Input.GetKey(KeyCode.LeftAlt) && EnterKeyFree() && CheckRights("100"))
            {
                // LeftAlt+r; RightShift is not excluded, so RightShift+LeftAlt+r also reaches the
                // 60 block.
                typeEffect = "100";
                index = 100;
				InitiateEffect(typeEffect, index);
            }

            // CREE DU TEST 12, CLAVIER : Alt + b
            if (Input.GetKeyDown("b") && Input.GetKey(KeyCode.LeftAlt) && EnterKeyFree())
            {
                // The code depends on the level code rather than on the key: "01Reg01" to
                // "01Reg12" map to 101 to 112. CheckRights runs afterwards on the chosen code, not
                // before. Example: levelCod "01Reg03" gives typeEffect "103" and index 103, and
                // CheckRights then searches spellArrayRC for "103".
                switch (levelCod)
                {
                    // Cases are exact matches on the full level code, unlike CheckRights, which
                    // only tests for the "01Reg" substring.
                    case "01Reg01":
                        typeEffect = "101";
                        index = 101;
                        break;
                    case "01Reg02":
                        typeEffect = "102";
                        index = 102;
                        break;
                    case "01Reg03":
                        typeEffect = "103";
                        index = 103;
                        break;
                    case "01Reg04":
                        typeEffect = "104";
                        index = 104;
                        break;
                    case "01Reg05":
                        typeEffect = "105";
                        index = 105;
                        break;
                    case "01Reg06":
                        typeEffect = "106";
                        index = 106;
                        break;
                    case "01Reg07":
                        typeEffect = "107";
                        index = 107;
                        break;
                    case "01Reg08":
                        typeEffect = "108";
                        index = 108;
                        break;
                    case "01Reg09":
                        typeEffect = "109";
                        index = 109;
                        break;
                    case "01Reg10":
                        typeEffect = "110";
                        index = 110;
                        break;
                    case "01Reg11":
                        typeEffect = "111";
                        index = 111;
                        break;
                    case "01Reg12":
                        typeEffect = "112";
                        index = 112;
                        break;
                    // Any other level code clears typeEffect but leaves index at whatever the last
                    // press set; CheckRights then receives the cleared code.
                    default:
                        typeEffect = string.Empty;
                        break;
                }
				// InitiateEffect runs only if the selected code passes the rights check.
				if (CheckRights(typeEffect))
				{
					InitiateEffect(typeEffect, index);
				}
            }

            // CREE DU TEST 13, CLAVIER : Alt + v
            if (Input.GetKeyDown("v") && Input.GetKey(KeyCode.LeftAlt) && EnterKeyFree())
            {
                // Same scheme as LeftAlt+b, but mapping "01Reg01" to "01Reg12" onto 121 to 132;
                // code 120 is never produced here.
                switch (levelCod)
                {
                    // Example: levelCod "01Reg01" gives "121", so emitter121 is created when the
                    // reply arrives.
                    case "01Reg01":
                        typeEffect = "121";
                        index = 121;
                        break;
                    case "01Reg02":
                        typeEffect = "122";
                        index = 122;
                        break;
                    case "01Reg03":
                        typeEffect = "123";
                        index = 123;
                        break;
                    case "01Reg04":
                        typeEffect = "124";
                        index = 124;
                        break;
                    case "01Reg05":
                        typeEffect = "125";
                        index = 125;
                        break;
                    case "01Reg06":
                        typeEffect = "126";
                        index = 126;
                        break;
                    case "01Reg07":
                        typeEffect = "127";
                        index = 127;
                        break;
                    case "01Reg08":
                        typeEffect = "128";
                        index = 128;
                        break;
                    case "01Reg09":
                        typeEffect = "129";
                        index = 129;
                        break;
                    case "01Reg10":
                        typeEffect = "130";
                        index = 130;
                        break;
                    case "01Reg11":
                        typeEffect = "131";
                        index = 131;
                        break;
                    case "01Reg12":
                        typeEffect = "132";
                        index = 132;
                        break;
                    // As in the LeftAlt+b branch, index is left from the previous press when the
                    // level code matches no case.
                    default:
                        typeEffect = string.Empty;
                        break;
                }
                // Rights are checked on the level-specific code after the switch.
                if (CheckRights(typeEffect))
                {
                    InitiateEffect(typeEffect, index);
                }
            }

            // CREE DU SUPR 140, CLAVIER : Alt + P
            if (Input.GetKeyDown("p") && Input.GetKey(KeyCode.LeftAlt)
                  && EnterKeyFree() && CheckRights("140"))
            {
                // LeftAlt+p; index 140 is the last bit of tab.
                typeEffect = "140";
                index = 140;
				InitiateEffect(typeEffect, index);
            }

            // VIDE LA BASE DES ITEMS, CLAVIER : M
            if (Input.GetKeyDown("m") && !Input.GetKey(KeyCode.RightShift) && EnterKeyFree()
                  && CheckRights("00"))
            {
                // Sends ClDB without touching tab; the bits are only reset when an "Out" or "Cln"
                // reply arrives. RightShift is excluded, while LeftAlt is not.
                CleanDataBase();
            }

        }
    }

	/// <summary>
	/// Toggles one code: a true bit sends an AdIt request with the current pose, and a false bit
	/// sends a DlIt request; the bit flips as soon as the request is sent, not when a reply
	/// arrives. Example: first press of c sends AdIt for "01" and clears tab[1]; the next press
	/// sends DlIt and sets it again. item must be below 141, or the BitArray indexer throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	private void InitiateEffect(string effect, int item)
    {
        // true = le Spell n'est pas actif : on le crée.
        // false = le Spell est actif : on le supprime.
        if (tab[item])
        {
            // Uses the typeEffect field, which every caller sets to the same value as effect just
            // before calling; the flag passed is true in this branch.
            SendNetworkEffect(typeEffect, tab[item]);
            tab[item] = false;
        }
        else
        {
            // The flag passed is false in this branch and DeleteOneItem does not put it in the
            // message.
            DeleteOneItem(typeEffect, tab[item]);
            tab[item] = true;
        }
    }

    /// <summary>
    /// Builds a nine-value parameter list in a fixed order: code, flag, x, y, z, t, u, v, w. It is
    /// sent to the IIQ extension as command AdIt in string format, so any change to this order must
    /// match whatever reads the message.
    /// </summary>
    private void SendNetworkEffect(string effect, bool write)
    {
        ArrayList l_al = new ArrayList();
        l_al.Add(effect);
        l_al.Add(write);
		l_al.Add(x);
		l_al.Add(y);
		l_al.Add(z);
		l_al.Add(t);
		l_al.Add(u);
		l_al.Add(v);
		l_al.Add(w);
        smartFox.SendXtMessage(extensionName, "AdIt", l_al, "str");
    }

    /// <summary>
    /// Sends only the spell code with the DlIt command; the delete argument is not added to the
    /// list.
    /// </summary>
    private void DeleteOneItem(string effect, bool delete)
    {
        ArrayList l_al = new ArrayList();
        l_al.Add(effect);
        smartFox.SendXtMessage(extensionName, "DlIt", l_al, "str");
    }

    /// <summary>
    /// Sends ClDB with a single false value as its only parameter.
    /// </summary>
    private void CleanDataBase()
    {
        bool l_del = false;
        ArrayList l_al = new ArrayList();
        l_al.Add(l_del);
        smartFox.SendXtMessage(extensionName, "ClDB", l_al, "str");
    }

    /// <summary>
    /// Sends gtIt with an empty parameter list; Update calls it once per component lifetime,
    /// guarded by verified.
    /// </summary>
    private void GetItemsList()
    {
        ArrayList l_al = new ArrayList();
        smartFox.SendXtMessage(extensionName, "gtIt", l_al, "str");
    }

    /// <summary>
    /// Sends Out with an empty parameter list; only OnApplicationQuit calls it.
    /// </summary>
    private void SendLogoutToClients()
    {
        ArrayList l_al = new ArrayList();
        smartFox.SendXtMessage(extensionName, "Out", l_al, "str");
    }


    ////////////////////////
    // XTension response. //
    ////////////////////////
    private void OnExtensionResponse(object data, string type)
    {
        // Replies in any format other than "str" are ignored.
        if (type == "str")		// is String response
        {
            string dataObj = (string)data;
            // Field 0 is the command and no case reads field 1; every later index below is counted
            // in this split array.
            string[] dataParse = dataObj.Split('%');

            // Commands other than the five listed fall through and are ignored.
            switch (dataParse[0])    // react based on cmd
            {
                // "It" needs at least 13 fields: action, code, seven pose floats, owner id and
                // owner name at positions 2 to 12. Fewer fields throw IndexOutOfRangeException
                // before CreateItem runs.
                case "It":
                    string l_acti = dataParse[2];
                    string l_effe = dataParse[3];
                    // Convert.ToSingle(string) parses with the current culture, so the decimal
                    // separator in the message must match it.
                    float l_exxx = System.Convert.ToSingle(dataParse[4]);
                    float l_eyyy = System.Convert.ToSingle(dataParse[5]);
                    float l_ezzz = System.Convert.ToSingle(dataParse[6]);
                    float l_etxx = System.Convert.ToSingle(dataParse[7]);
                    float l_euyy = System.Convert.ToSingle(dataParse[8]);
                    float l_evzz = System.Convert.ToSingle(dataParse[9]);
                    float l_ewww = System.Convert.ToSingle(dataParse[10]);
                    // int.Parse throws FormatException if the owner field is not a plain integer,
                    // which aborts the whole reply.
                    int l_spellOwnerId = int.Parse(dataParse[11]);
                    string l_spellOwnerName = dataParse[12];
                    CreateItem(l_acti, l_effe, l_exxx, l_eyyy, l_ezzz, l_etxx, l_euyy, l_evzz, l_ewww, l_spellOwnerId, l_spellOwnerName);
                    break;

                // "DIt" carries no pose: action and code at 2 and 3, owner id and name at 4 and 5.
                // An all-zero pose and quaternion are passed, so if its action were "Create" the
                // emitter would appear at the origin.
                case "DIt":
                    string l_acti2 = dataParse[2];
                    string l_effe2 = dataParse[3];
                    float l_exxx2 = 0;
                    float l_eyyy2 = 0;
                    float l_ezzz2 = 0;
                    float l_etxx2 = 0;
                    float l_euyy2 = 0;
                    float l_evzz2 = 0;
                    float l_ewww2 = 0;
                    int l_spellOwnerId2 = int.Parse(dataParse[4]);
                    string l_spellOwnerName2 = dataParse[5];
                    CreateItem(l_acti2, l_effe2, l_exxx2, l_eyyy2, l_ezzz2, l_etxx2, l_euyy2, l_evzz2, l_ewww2, l_spellOwnerId2, l_spellOwnerName2);
                    break;

                // "ItLi" has no action field; code, seven pose floats, owner id and name sit at
                // positions 2 to 11, and the effect is always created. tab is not changed, so a
                // code created this way keeps whatever bit it had.
                case "ItLi":
                    string l_effeB = dataParse[2];
                    float l_exxxB = System.Convert.ToSingle(dataParse[3]);
                    float l_eyyyB = System.Convert.ToSingle(dataParse[4]);
                    float l_ezzzB = System.Convert.ToSingle(dataParse[5]);
                    float l_etxxB = System.Convert.ToSingle(dataParse[6]);
                    float l_euyyB = System.Convert.ToSingle(dataParse[7]);
                    float l_evzzB = System.Convert.ToSingle(dataParse[8]);
                    float l_ewwwB = System.Convert.ToSingle(dataParse[9]);
                    int l_spellOwnId2 = int.Parse(dataParse[10]);
                    string l_spellOwnNa2 = dataParse[11];
                    StartRemoteEffect(l_effeB, l_exxxB, l_eyyyB, l_ezzzB, l_etxxB, l_euyyB, l_evzzB, l_ewwwB, l_spellOwnId2, l_spellOwnNa2);
                    break;

                // Destroys every spell of the named owner, then sets every tab bit true, whichever
                // owner was named; the next press of any key on this client sends a create.
                case "Out":
                    int l_spellOwnerId3 = int.Parse(dataParse[2]);
                    string l_spellOwnerName3 = dataParse[3];
                    Generate00(l_spellOwnerId3, l_spellOwnerName3);
                    for (int i = 0; i < tab.Length; i++)
                    {
                        tab[i] = true;
                    }
                    break;

                // Same handling as "Out": owner's spells destroyed and all bits reset.
                case "Cln":
                    int l_spellOwnId4 = int.Parse(dataParse[2]);
                    string l_spellOwnNa4 = dataParse[3];
                    Generate00(l_spellOwnId4, l_spellOwnNa4);
                    for (int i = 0; i < tab.Length; i++)
                    {
                        tab[i] = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Creation-only dispatch used for "ItLi" replies: l_action is fixed to true, so each case
    /// instantiates its emitter at the given pose. Codes with no case are silently ignored.
    /// </summary>
    private void StartRemoteEffect(string itemCode, float xx, float yy, float zz, float tt, float uu, float vv,
        float ww, int spellOwnerId, string spellOwnerName)
    {
        bool l_action = true;
        switch(itemCode)
        {

            // Case labels are exact strings; "1" would not match "01".
            case "01":
			    Generate01(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "02":
                Generate02(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "03":
                Generate03(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "04":
                Generate04(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "05":
                Generate05(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "06":
                Generate06(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "07":
                Generate07(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "08":
                Generate08(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "09":
                Generate09(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "10":
                Generate10(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "11":
                Generate11(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "12":
			    Generate12(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "13":
                Generate13(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "14":
                Generate14(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "15":
                Generate15(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "16":
                Generate16(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "21":
                Generate21(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "22":
                Generate22(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "23":
                Generate23(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "24":
                Generate24(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "25":
                Generate25(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "26":
                Generate26(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "27":
                Generate27(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "28":
                Generate28(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "29":
                Generate29(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "30":
                Generate30(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "31":
			    Generate31(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "32":
                Generate32(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "33":
                Generate33(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "34":
                Generate34(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "35":
                Generate35(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "36":
                Generate36(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "37":
			    Generate37(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "38":
                Generate38(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "39":
                Generate39(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "40":
                Generate40(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "41":
                Generate41(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "42":
                Generate42(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "43":
                Generate43(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "44":
                Generate44(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "45":
                Generate45(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "46":
                Generate46(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "47":
                Generate47(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "48":
                Generate48(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "49":
                Generate49(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "50":
                Generate50(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "51":
                Generate51(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "52":
                Generate52(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "53":
                Generate53(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "54":
                Generate54(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "55":
                Generate55(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "56":
                Generate56(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "57":
                Generate57(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "58":
                Generate58(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "59":
                Generate59(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "60":
                Generate60(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "61":
                Generate61(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "62":
                Generate62(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "63":
                Generate63(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "64":
                Generate64(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "65":
                Generate65(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "80":
                Generate80(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "81":
                Generate81(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "82":
                Generate82(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "83":
                Generate83(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "84":
                Generate84(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "85":
                Generate85(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "86":
                Generate86(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "87":
                Generate87(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "88":
                Generate88(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "89":
                Generate89(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            // Codes 90 to 93 are reachable only through replies, since no key in Update sends
            // them.
            case "90":
                Generate90(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "91":
                Generate91(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "92":
                Generate92(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "93":
                Generate93(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "94":
                Generate94(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "95":
                Generate95(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "96":
                Generate96(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "97":
                Generate97(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "98":
                Generate98(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "99":
                Generate99(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "100":
                Generate100(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "101":
                Generate101(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "102":
                Generate102(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "103":
                Generate103(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "104":
                Generate104(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "105":
                Generate105(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "106":
                Generate106(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "107":
                Generate107(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "108":
                Generate108(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "109":
                Generate109(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "110":
                Generate110(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "111":
                Generate111(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "112":
                Generate112(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            // Code 120 is likewise only reachable through replies.
            case "120":
                Generate120(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "121":
                Generate121(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "122":
                Generate122(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "123":
                Generate123(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "124":
                Generate124(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "125":
                Generate125(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "126":
                Generate126(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "127":
                Generate127(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "128":
                Generate128(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "129":
                Generate129(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "130":
                Generate130(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "131":
                Generate131(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            case "132":
                Generate132(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
            // Last code; its emitter is emitter140.
            case "140":
                Generate140(l_action, xx, yy, zz, tt, uu, vv, ww, spellOwnerId, spellOwnerName);
                break;
        }
    }
    
    /// <summary>
    /// Turns a reply into one GenerateNN call. The action must equal "Create" exactly
    /// (case-sensitive) to instantiate; any other action, including an empty one, removes that
    /// owner's copies of the code. The pose parameters shadow this component's own x to w fields,
    /// so the received pose is used, not the local one. Unknown codes do nothing.
    /// </summary>
    private void CreateItem(string action, string effect, float x, float y, float z, float t, float u, float v,
        float w, int spellOwnerId, string spellOwnerName)
    {
        switch (effect)
        {
            // Code "00" sends ClDB again through CleanDataBase and then destroys every local spell
            // of the owner; tab is left unchanged.
            case "00":
                CleanDataBase();
                Generate00(spellOwnerId, spellOwnerName);
                break;
            // From here every case follows the same two-branch pattern, with only the code and
            // Generate method changing.
            case "01":
                // For "01", "Create" spawns emitter01 at the received pose; any other action
                // destroys that owner's "01(Clone)" objects.
                if (action == "Create")
                {
                    bool l_01 = true;
					Generate01(l_01, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_01 = false;
					Generate01(l_01, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "02":
                if (action == "Create")
                {
                    bool l_02 = true;
					Generate02(l_02, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_02 = false;
					Generate02(l_02, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "03":
                if (action == "Create")
                {
                    bool l_03 = true;
					Generate03(l_03, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_03 = false;
					Generate03(l_03, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "04":
                if (action == "Create")
                {
                    bool l_04 = true;
					Generate04(l_04, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_04 = false;
					Generate04(l_04, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "05":
                if (action == "Create")
                {
                    bool l_05 = true;
					Generate05(l_05, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_05 = false;
					Generate05(l_05, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "06":
                if (action == "Create")
                {
                    bool l_06 = true;
					Generate06(l_06, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_06 = false;
					Generate06(l_06, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "07":
                if (action == "Create")
                {
                    bool l_07 = true;
					Generate07(l_07, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_07 = false;
					Generate07(l_07, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "08":
                if (action == "Create")
                {
                    bool l_08 = true;
					Generate08(l_08, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_08 = false;
					Generate08(l_08, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "09":
                if (action == "Create")
                {
                    bool l_09 = true;
					Generate09(l_09, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_09 = false;
					Generate09(l_09, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "10":
                if (action == "Create")
                {
                    bool l_10 = true;
					Generate10(l_10, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_10 = false;
					Generate10(l_10, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "11":
                if (action == "Create")
                {
                    bool l_11 = true;
					Generate11(l_11, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_11 = false;
					Generate11(l_11, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "12":
                if (action == "Create")
                {
                    bool l_12 = true;
					Generate12(l_12, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_12 = false;
					Generate12(l_12, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "13":
                if (action == "Create")
                {
                    bool l_13 = true;
					Generate13(l_13, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_13 = false;
					Generate13(l_13, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "14":
                if (action == "Create")
                {
                    bool l_14 = true;
					Generate14(l_14, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_14 = false;
					Generate14(l_14, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "15":
                if (action == "Create")
                {
                    bool l_15 = true;
					Generate15(l_15, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_15 = false;
					Generate15(l_15, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "16":
                if (action == "Create")
                {
                    bool l_16 = true;
					Generate16(l_16, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_16 = false;
					Generate16(l_16, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // The codes jump from 16 to 21, matching the key bindings and the emitter fields.
            case "21":
                if (action == "Create")
                {
                    bool l_21 = true;
					Generate21(l_21, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_21 = false;
					Generate21(l_21, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "22":
                if (action == "Create")
                {
                    bool l_22 = true;
					Generate22(l_22, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_22 = false;
					Generate22(l_22, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "23":
                if (action == "Create")
                {
                    bool l_23 = true;
					Generate23(l_23, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_23 = false;
					Generate23(l_23, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "24":
                if (action == "Create")
                {
                    bool l_24 = true;
					Generate24(l_24, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_24 = false;
					Generate24(l_24, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "25":
                if (action == "Create")
                {
                    bool l_25 = true;
					Generate25(l_25, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_25 = false;
					Generate25(l_25, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "26":
                if (action == "Create")
                {
                    bool l_26 = true;
					Generate26(l_26, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_26 = false;
					Generate26(l_26, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "27":
                if (action == "Create")
                {
                    bool l_27 = true;
				    Generate27(l_27, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_27 = false;
					Generate27(l_27, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "28":
                if (action == "Create")
                {
                    bool l_28 = true;
					Generate28(l_28, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_28 = false;
					Generate28(l_28, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "29":
                if (action == "Create")
                {
                    bool l_29 = true;
					Generate29(l_29, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_29 = false;
					Generate29(l_29, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "30":
                if (action == "Create")
                {
                    bool l_30 = true;
					Generate30(l_30, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_30 = false;
					Generate30(l_30, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "31":
                if (action == "Create")
                {
                    bool l_31 = true;
					Generate31(l_31, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_31 = false;
					Generate31(l_31, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "32":
                if (action == "Create")
                {
                    bool l_32 = true;
					Generate32(l_32, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_32 = false;
					Generate32(l_32, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "33":
                if (action == "Create")
                {
                    bool l_33 = true;
					Generate33(l_33, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_33 = false;
					Generate33(l_33, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "34":
                if (action == "Create")
                {
                    bool l_34 = true;
					Generate34(l_34, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_34 = false;
					Generate34(l_34, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "35":
                if (action == "Create")
                {
                    bool l_35 = true;
					Generate35(l_35, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_35 = false;
					Generate35(l_35, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "36":
                if (action == "Create")
                {
                    bool l_36 = true;
					Generate36(l_36, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_36 = false;
					Generate36(l_36, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "37":
                if (action == "Create")
                {
                    bool l_37 = true;
					Generate37(l_37, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_37 = false;
					Generate37(l_37, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "38":
                if (action == "Create")
                {
                    bool l_38 = true;
					Generate38(l_38, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_38 = false;
					Generate38(l_38, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "39":
                if (action == "Create")
                {
                    bool l_39 = true;
					Generate39(l_39, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_39 = false;
					Generate39(l_39, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "40":
                if (action == "Create")
                {
                    bool l_40 = true;
					Generate40(l_40, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_40 = false;
					Generate40(l_40, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "41":
                if (action == "Create")
                {
                    bool l_41 = true;
					Generate41(l_41, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_41 = false;
					Generate41(l_41, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "42":
                if (action == "Create")
                {
                    bool l_42 = true;
					Generate42(l_42, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_42 = false;
					Generate42(l_42, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "43":
                if (action == "Create")
                {
                    bool l_43 = true;
					Generate43(l_43, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_43 = false;
					Generate43(l_43, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "44":
                if (action == "Create")
                {
                    bool l_44 = true;
					Generate44(l_44, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_44 = false;
					Generate44(l_44, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "45":
                if (action == "Create")
                {
                    bool l_45 = true;
					Generate45(l_45, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_45 = false;
					Generate45(l_45, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "46":
                if (action == "Create")
                {
                    bool l_46 = true;
					Generate46(l_46, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_46 = false;
					Generate46(l_46, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "47":
                if (action == "Create")
                {
                    bool l_47 = true;
					Generate47(l_47, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_47 = false;
					Generate47(l_47, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "48":
                if (action == "Create")
                {
                    bool l_48 = true;
					Generate48(l_48, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_48 = false;
					Generate48(l_48, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "49":
                if (action == "Create")
                {
                    bool l_49 = true;
					Generate49(l_49, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_49 = false;
					Generate49(l_49, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "50":
                if (action == "Create")
                {
                    bool l_50 = true;
					Generate50(l_50, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_50 = false;
					Generate50(l_50, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "51":
                if (action == "Create")
                {
                    bool l_51 = true;
					Generate51(l_51, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_51 = false;
					Generate51(l_51, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // The removal branch of "52" also writes a debug log line before calling Generate52.
            case "52":
                if (action == "Create")
                {
                    bool l_52 = true;
					Generate52(l_52, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_52 = false;
					Debug.Log(" devrait passer par else de create Item Delete");
					Generate52(l_52, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "53":
                if (action == "Create")
                {
                    bool l_53 = true;
					Generate53(l_53, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_53 = false;
					Generate53(l_53, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "54":
                if (action == "Create")
                {
                    bool l_54 = true;
					Generate54(l_54, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_54 = false;
					Generate54(l_54, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "55":
                if (action == "Create")
                {
                    bool l_55 = true;
					Generate55(l_55, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_55 = false;
					Generate55(l_55, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "56":
                if (action == "Create")
                {
                    bool l_56 = true;
					Generate56(l_56, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_56 = false;
					Generate56(l_56, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "57":
                if (action == "Create")
                {
                    bool l_57 = true;
					Generate57(l_57, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_57 = false;
					Generate57(l_57, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "58":
                if (action == "Create")
                {
                    bool l_58 = true;
					Generate58(l_58, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_58 = false;
					Generate58(l_58, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "59":
                if (action == "Create")
                {
                    bool l_59 = true;
					Generate59(l_59, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_59 = false;
					Generate59(l_59, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "60":
                if (action == "Create")
                {
                    bool l_60 = true;
					Generate60(l_60, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_60 = false;
					Generate60(l_60, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "61":
                if (action == "Create")
                {
                    bool l_61 = true;
					Generate61(l_61, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_61 = false;
					Generate61(l_61, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "62":
                if (action == "Create")
                {
                    bool l_62 = true;
					Generate62(l_62, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_62 = false;
					Generate62(l_62, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "63":
                if (action == "Create")
                {
                    bool l_63 = true;
					Generate63(l_63, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_63 = false;
					Generate63(l_63, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "64":
                if (action == "Create")
                {
                    bool l_64 = true;
					Generate64(l_64, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_64 = false;
					Generate64(l_64, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "65":
                if (action == "Create")
                {
                    bool l_65 = true;
					Generate65(l_65, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_65 = false;
					Generate65(l_65, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // The codes jump from 65 to 80.
            case "80":
                if (action == "Create")
                {
                    bool l_80 = true;
					Generate80(l_80, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_80 = false;
					Generate80(l_80, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "81":
                if (action == "Create")
                {
                    bool l_81 = true;
					Generate81(l_81, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_81 = false;
					Generate81(l_81, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "82":
                if (action == "Create")
                {
                    bool l_82 = true;
					Generate82(l_82, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_82 = false;
					Generate82(l_82, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "83":
                if (action == "Create")
                {
                    bool l_83 = true;
					Generate83(l_83, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_83 = false;
					Generate83(l_83, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "84":
                if (action == "Create")
                {
                    bool l_84 = true;
					Generate84(l_84, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_84 = false;
					Generate84(l_84, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "85":
                if (action == "Create")
                {
                    bool l_85 = true;
					Generate85(l_85, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_85 = false;
					Generate85(l_85, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "86":
                if (action == "Create")
                {
                    bool l_86 = true;
					Generate86(l_86, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_86 = false;
					Generate86(l_86, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "87":
                if (action == "Create")
                {
                    bool l_87 = true;
					Generate87(l_87, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_87 = false;
					Generate87(l_87, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "88":
                if (action == "Create")
                {
                    bool l_88 = true;
					Generate88(l_88, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_88 = false;
					Generate88(l_88, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "89":
                if (action == "Create")
                {
                    bool l_89 = true;
					Generate89(l_89, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_89 = false;
					Generate89(l_89, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // Codes 90 to 93 are handled here even though no key requests them locally.
            case "90":
                if (action == "Create")
                {
                    bool l_90 = true;
					Generate90(l_90, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_90 = false;
					Generate90(l_90, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "91":
                if (action == "Create")
                {
                    bool l_91 = true;
					Generate91(l_91, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_91 = false;
					Generate91(l_91, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "92":
                if (action == "Create")
                {
                    bool l_92 = true;
					Generate92(l_92, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_92 = false;
					Generate92(l_92, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "93":
                if (action == "Create")
                {
                    bool l_93 = true;
					Generate93(l_93, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_93 = false;
					Generate93(l_93, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "94":
                if (action == "Create")
                {
                    bool l_94 = true;
					Generate94(l_94, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_94 = false;
					Generate94(l_94, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "95":
                if (action == "Create")
                {
                    bool l_95 = true;
					Generate95(l_95, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_95 = false;
					Generate95(l_95, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "96":
                if (action == "Create")
                {
                    bool l_96 = true;
					Generate96(l_96, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_96 = false;
					Generate96(l_96, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "97":
                if (action == "Create")
                {
                    bool l_97 = true;
					Generate97(l_97, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_97 = false;
					Generate97(l_97, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "98":
                if (action == "Create")
                {
                    bool l_98 = true;
					Generate98(l_98, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_98 = false;
					Generate98(l_98, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "99":
                if (action == "Create")
                {
                    bool l_99 = true;
					Generate99(l_99, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_99 = false;
					Generate99(l_99, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // Codes of 100 and above are three-character strings, so the same exact-match rule
            // applies.
            case "100":
                if (action == "Create")
                {
                    bool l_100 = true;
					Generate100(l_100, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_100 = false;
					Generate100(l_100, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "101":
                if (action == "Create")
                {
                    bool l_101 = true;
					Generate101(l_101, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_101 = false;
					Generate101(l_101, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "102":
                if (action == "Create")
                {
                    bool l_102 = true;
					Generate102(l_102, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_102 = false;
					Generate102(l_102, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "103":
                if (action == "Create")
                {
                    bool l_103 = true;
					Generate103(l_103, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_103 = false;
					Generate103(l_103, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "104":
                if (action == "Create")
                {
                    bool l_104 = true;
					Generate104(l_104, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_104 = false;
					Generate104(l_104, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "105":
                if (action == "Create")
                {
                    bool l_105 = true;
					Generate105(l_105, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_105 = false;
					Generate105(l_105, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "106":
                if (action == "Create")
                {
                    bool l_106 = true;
					Generate106(l_106, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_106 = false;
					Generate106(l_106, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "107":
                if (action == "Create")
                {
                    bool l_107 = true;
					Generate107(l_107, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_107 = false;
					Generate107(l_107, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "108":
                if (action == "Create")
                {
                    bool l_108 = true;
					Generate108(l_108, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_108 = false;
					Generate108(l_108, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "109":
                if (action == "Create")
                {
                    bool l_109 = true;
					Generate109(l_109, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_109 = false;
					Generate109(l_109, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "110":
                if (action == "Create")
                {
                    bool l_110 = true;
					Generate110(l_110, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_110 = false;
					Generate110(l_110, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "111":
                if (action == "Create")
                {
                    bool l_111 = true;
					Generate111(l_111, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_111 = false;
					Generate111(l_111, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "112":
                if (action == "Create")
                {
                    bool l_112 = true;
					Generate112(l_112, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_112 = false;
					Generate112(l_112, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // 120 is handled here although only 121 to 132 come from the LeftAlt+v branch.
            case "120":
                if (action == "Create")
                {
                    bool l_120 = true;
					Generate120(l_120, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_120 = false;
					Generate120(l_120, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "121":
                if (action == "Create")
                {
                    bool l_121 = true;
					Generate121(l_121, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_121 = false;
					Generate121(l_121, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "122":
                if (action == "Create")
                {
                    bool l_122 = true;
					Generate122(l_122, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_122 = false;
					Generate122(l_122, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "123":
                if (action == "Create")
                {
                    bool l_123 = true;
					Generate123(l_123, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_123 = false;
					Generate123(l_123, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "124":
                if (action == "Create")
                {
                    bool l_124 = true;
					Generate124(l_124, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_124 = false;
					Generate124(l_124, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "125":
                if (action == "Create")
                {
                    bool l_125 = true;
					Generate125(l_125, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_125 = false;
					Generate125(l_125, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "126":
                if (action == "Create")
                {
                    bool l_126 = true;
					Generate126(l_126, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_126 = false;
					Generate126(l_126, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "127":
                if (action == "Create")
                {
                    bool l_127 = true;
					Generate127(l_127, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_127 = false;
					Generate127(l_127, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "128":
                if (action == "Create")
                {
                    bool l_128 = true;
					Generate128(l_128, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_128 = false;
					Generate128(l_128, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "129":
                if (action == "Create")
                {
                    bool l_129 = true;
					Generate129(l_129, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_129 = false;
					Generate129(l_129, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "130":
                if (action == "Create")
                {
                    bool l_130 = true;
					Generate130(l_130, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_130 = false;
					Generate130(l_130, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "131":
                if (action == "Create")
                {
                    bool l_131 = true;
					Generate131(l_131, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_131 = false;
					Generate131(l_131, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            case "132":
                if (action == "Create")
                {
                    bool l_132 = true;
					Generate132(l_132, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_132 = false;
					Generate132(l_132, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
            // Last case; any code above 140 or in the gaps falls out of the switch without effect.
            case "140":
                if (action == "Create")
                {
                    bool l_140 = true;
					Generate140(l_140, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                else
                {
                    bool l_140 = false;
					Generate140(l_140, x, y, z, t, u, v, w, spellOwnerId, spellOwnerName);
                }
                break;
        }
    }

    /// <summary>
    /// Destroys every object tagged "Spell" whose MA_SpellOwner.ownerCode equals spOwnId, whatever
    /// its code; only the id is compared. Used for "Out" and "Cln" replies and for code "00".
    /// </summary>
    private void Generate00(int spOwnId, string spOwnNam)
    {
        GameObject[] l_pref = GameObject.FindGameObjectsWithTag("Spell");

        // Guards the loop; when the array is empty the foreach does nothing.
        if (l_pref != null)
        {
            foreach (GameObject l_item in l_pref)
            {
                MA_SpellOwner l_ownerScript = l_item.GetComponent<MA_SpellOwner>();
                // A missing component converts to false, so tagged objects without MA_SpellOwner
                // are skipped here (unlike StopOneSpell, which does not check).
                if (l_ownerScript)
                {
                    int l_myOwnerId = l_ownerScript.ownerCode;
                    // Only the numeric owner id is compared; the name argument plays no part in
                    // the match.
                    if (spOwnId == l_myOwnerId)
                    {
                        // Unity's Destroy removes the object at the end of the frame, so it can
                        // still be found by tag until then.
                        Destroy(l_item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Code 01, requested locally with plain c. True spawns emitter01 at the given pose and stamps
    /// the owner; false removes that owner's "01(Clone)" objects.
    /// </summary>
    private void Generate01(bool _01, float x, float y, float z, float t, float u, float v, float w,
        int spOwnId, string spOwnNam)
    {
        if (_01)
        {
			// The quaternion is built directly from the four received numbers without
			// normalization.
			GameObject __son_01 = (GameObject)Instantiate(emitter01, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			// The prefab must carry MA_SpellOwner, or GetComponent returns null and the next
			// assignment throws.
			MA_SpellOwner l_ownerScript = __son_01.GetComponent<MA_SpellOwner>();
			// ownerCode is what Generate00 and StopOneSpell compare when removing, so every
			// spawned copy must get it.
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			// Passes the code as a string; StopOneSpell looks for objects named "01(Clone)" owned
			// by spOwnId.
			StopOneSpell("01", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 02, requested with h while RightShift is up. Same create-or-remove pattern using
    /// emitter02 and the name "02(Clone)".
    /// </summary>
    private void Generate02(bool _02, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_02)
        {
			GameObject __son_02 = (GameObject)Instantiate(emitter02, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_02.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell("02", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 03, requested with f without RightShift; removal matches "03(Clone)".
    /// </summary>
    private void Generate03(bool _03, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_03)
        {
			GameObject __son_03 = (GameObject)Instantiate(emitter03, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_03.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("03", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 04, requested with k without RightShift; creation uses emitter04.
    /// </summary>
    private void Generate04(bool _04, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_04)
		{
			GameObject __son_04 = (GameObject)Instantiate(emitter04, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_04.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("04", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 05, requested with n without RightShift.
    /// </summary>
    private void Generate05(bool _05, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_05)
        {
			GameObject __son_05 = (GameObject)Instantiate(emitter05, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_05.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("05", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 06, requested with plain v; tab[6] decides whether the next press creates or removes.
    /// </summary>
    private void Generate06(bool _06, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_06)
        {
			GameObject __son_06 = (GameObject)Instantiate(emitter06, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_06.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("06", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 07, requested with g without RightShift; emitter07's prefab must be named "07" for
    /// removal to match.
    /// </summary>
    private void Generate07(bool _07, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_07)
        {
			GameObject __son_07 = (GameObject)Instantiate(emitter07, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_07.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("07", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 08, requested with l without RightShift.
    /// </summary>
    private void Generate08(bool _08, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_08)
        {
			GameObject __son_08 = (GameObject)Instantiate(emitter08, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_08.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("08", spOwnId, spOwnNam);
        }
    }


    /// <summary>
    /// Code 09, requested with o without RightShift.
    /// </summary>
    private void Generate09(bool _09, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_09)
        {
			GameObject __son_09 = (GameObject)Instantiate(emitter09, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_09.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("09", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 10, requested with r when neither RightShift nor LeftAlt is held.
    /// </summary>
    private void Generate10(bool _10, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_10)
        {
			GameObject __son_10 = (GameObject)Instantiate(emitter10, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_10.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("10", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 11, requested with p when neither RightShift nor LeftAlt is held.
    /// </summary>
    private void Generate11(bool _11, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_11)
        {
			GameObject __son_11 = (GameObject)Instantiate(emitter11, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_11.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("11", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 12, requested with u without RightShift.
    /// </summary>
    private void Generate12(bool _12, float x, float y, float z, float t, float u, float v, float w, 
        int spOwnId, string spOwnNam)
    {
        if (_12)
        {
			GameObject __son_12 = (GameObject)Instantiate(emitter12, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_12.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("12", spOwnId, spOwnNam);
        }
    }


    /// <summary>
    /// Code 13, requested with i without RightShift.
    /// </summary>
    private void Generate13(bool _13, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_13)
        {
			GameObject __son_13 = (GameObject)Instantiate(emitter13, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_13.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("13", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 14, requested with j without RightShift.
    /// </summary>
    private void Generate14(bool _14, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_14)
        {
			GameObject __son_14 = (GameObject)Instantiate(emitter14, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_14.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("14", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 15, requested with y without RightShift.
    /// </summary>
    private void Generate15(bool _15, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_15)
        {
			GameObject __son_15 = (GameObject)Instantiate(emitter15, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_15.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("15", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 16, requested with plain b; the last of the first group of emitters.
    /// </summary>
    private void Generate16(bool _16, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_16)
        {
			GameObject __son_16 = (GameObject)Instantiate(emitter16, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_16.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("16", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 21, requested with RightShift+1; index 21 is its bit in tab.
    /// </summary>
    private void Generate21(bool _21, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_21)
        {
			GameObject __son_21 = (GameObject)Instantiate(emitter21, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_21.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("21", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 22, requested with RightShift+2 while LeftAlt is up.
    /// </summary>
    private void Generate22(bool _22, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_22)
        {
			GameObject __son_22 = (GameObject)Instantiate(emitter22, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_22.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("22", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 23, requested with RightShift+3.
    /// </summary>
    private void Generate23(bool _23, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_23)
        {
			GameObject __son_23 = (GameObject)Instantiate(emitter23, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_23.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("23", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 24, requested with RightShift+4.
    /// </summary>
    private void Generate24(bool _24, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_24)
        {
			GameObject __son_24 = (GameObject)Instantiate(emitter24, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_24.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("24", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 25, requested with RightShift+5.
    /// </summary>
    private void Generate25(bool _25, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_25)
        {
			GameObject __son_25 = (GameObject)Instantiate(emitter25, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_25.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("25", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 26, requested with RightShift+6.
    /// </summary>
    private void Generate26(bool _26, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_26)
        {
			GameObject __son_26 = (GameObject)Instantiate(emitter26, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_26.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("26", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 27, requested with RightShift+7.
    /// </summary>
    private void Generate27(bool _27, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_27)
        {
			GameObject __son_27 = (GameObject)Instantiate(emitter27, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_27.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("27", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 28, requested with RightShift+8.
    /// </summary>
    private void Generate28(bool _28, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_28)
        {
			GameObject __son_28 = (GameObject)Instantiate(emitter28, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_28.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("28", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 29, requested with RightShift+9.
    /// </summary>
    private void Generate29(bool _29, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_29)
        {
			GameObject __son_29 = (GameObject)Instantiate(emitter29, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_29.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("29", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 30, requested with RightShift+0.
    /// </summary>
    private void Generate30(bool _30, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_30)
        {
			GameObject __son_30 = (GameObject)Instantiate(emitter30, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_30.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("30", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 31, requested with LeftAlt+1.
    /// </summary>
    private void Generate31(bool _31, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_31)
        {
			GameObject __son_31 = (GameObject)Instantiate(emitter31, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_31.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("31", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 32, requested with LeftAlt+2 while RightShift is up.
    /// </summary>
    private void Generate32(bool _32, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_32)
        {
			GameObject __son_32 = (GameObject)Instantiate(emitter32, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_32.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("32", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 33, requested with LeftAlt+3.
    /// </summary>
    private void Generate33(bool _33, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_33)
        {
			GameObject __son_33 = (GameObject)Instantiate(emitter33, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_33.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("33", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 34, requested with LeftAlt+4.
    /// </summary>
    private void Generate34(bool _34, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_34)
        {
			GameObject __son_34 = (GameObject)Instantiate(emitter34, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_34.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("34", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 35, requested with LeftAlt+5.
    /// </summary>
    private void Generate35(bool _35, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_35)
        {
			GameObject __son_35 = (GameObject)Instantiate(emitter35, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_35.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("35", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 36, requested with LeftAlt+6.
    /// </summary>
    private void Generate36(bool _36, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_36)
        {
			GameObject __son_36 = (GameObject)Instantiate(emitter36, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_36.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("36", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 37, requested with LeftAlt+7.
    /// </summary>
    private void Generate37(bool _37, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_37)
        {
			GameObject __son_37 = (GameObject)Instantiate(emitter37, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_37.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("37", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 38, requested with LeftAlt+8.
    /// </summary>
    private void Generate38(bool _38, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_38)
        {
			GameObject __son_38 = (GameObject)Instantiate(emitter38, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_38.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("38", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 39, requested with LeftAlt+9.
    /// </summary>
    private void Generate39(bool _39, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_39)
        {
			GameObject __son_39 = (GameObject)Instantiate(emitter39, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_39.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("39", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 40, requested with DownArrow held and 0 pressed.
    /// </summary>
    private void Generate40(bool _40, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_40)
        {
			GameObject __son_40 = (GameObject)Instantiate(emitter40, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_40.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("40", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 41, requested with UpArrow held and 1 pressed.
    /// </summary>
    private void Generate41(bool _41, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_41)
        {
			GameObject __son_41 = (GameObject)Instantiate(emitter41, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_41.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("41", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 42, requested with RightAlt+2 while LeftShift is up.
    /// </summary>
    private void Generate42(bool _42, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_42)
        {
			GameObject __son_42 = (GameObject)Instantiate(emitter42, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_42.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("42", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 43, requested with UpArrow+3.
    /// </summary>
    private void Generate43(bool _43, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_43)
        {
			GameObject __son_43 = (GameObject)Instantiate(emitter43, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_43.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("43", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 44, requested with UpArrow+4.
    /// </summary>
    private void Generate44(bool _44, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_44)
        {
			GameObject __son_44 = (GameObject)Instantiate(emitter44, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_44.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("44", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 45, requested with UpArrow+5.
    /// </summary>
    private void Generate45(bool _45, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_45)
        {
			GameObject __son_45 = (GameObject)Instantiate(emitter45, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_45.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("45", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 46, requested with UpArrow+6.
    /// </summary>
    private void Generate46(bool _46, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_46)
        {
			GameObject __son_46 = (GameObject)Instantiate(emitter46, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_46.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("46", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 47, requested with UpArrow+7.
    /// </summary>
    private void Generate47(bool _47, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_47)
        {
			GameObject __son_47 = (GameObject)Instantiate(emitter47, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_47.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("47", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 48, requested with UpArrow+8.
    /// </summary>
    private void Generate48(bool _48, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_48)
        {
			GameObject __son_48 = (GameObject)Instantiate(emitter48, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_48.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("48", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 49, requested with RightAlt+9.
    /// </summary>
    private void Generate49(bool _49, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_49)
        {
			GameObject __son_49 = (GameObject)Instantiate(emitter49, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_49.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("49", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 50, requested with UpArrow+0.
    /// </summary>
    private void Generate50(bool _50, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_50)
        {
			GameObject __son_50 = (GameObject)Instantiate(emitter50, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_50.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("50", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 51, requested with RightShift+c.
    /// </summary>
    private void Generate51(bool _51, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_51)
        {
			GameObject __son_51 = (GameObject)Instantiate(emitter51, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_51.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("51", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 52, requested with RightShift+h; CreateItem logs a line before calling it for removal.
    /// </summary>
    private void Generate52(bool _52, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_52)
        {
			GameObject __son_52 = (GameObject)Instantiate(emitter52, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_52.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("52", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 53, requested with RightShift+f.
    /// </summary>
    private void Generate53(bool _53, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_53)
        {
			GameObject __son_53 = (GameObject)Instantiate(emitter53, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_53.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("53", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 54, requested with RightShift+k.
    /// </summary>
    private void Generate54(bool _54, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_54)
        {
			GameObject __son_54 = (GameObject)Instantiate(emitter54, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_54.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("54", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 55, requested with RightShift+n.
    /// </summary>
    private void Generate55(bool _55, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_55)
        {
			GameObject __son_55 = (GameObject)Instantiate(emitter55, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_55.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("55", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 56, requested with RightShift+v.
    /// </summary>
    private void Generate56(bool _56, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_56)
        {
			GameObject __son_56 = (GameObject)Instantiate(emitter56, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_56.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("56", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 57, requested with RightShift+l.
    /// </summary>
    private void Generate57(bool _57, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_57)
        {
			GameObject __son_57 = (GameObject)Instantiate(emitter57, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_57.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("57", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 58, requested with RightShift+g.
    /// </summary>
    private void Generate58(bool _58, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_58)
        {
			GameObject __son_58 = (GameObject)Instantiate(emitter58, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_58.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("58", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 59, requested with RightShift+o.
    /// </summary>
    private void Generate59(bool _59, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_59)
        {
			GameObject __son_59 = (GameObject)Instantiate(emitter59, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_59.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("59", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 60, requested with RightShift+r.
    /// </summary>
    private void Generate60(bool _60, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_60)
        {
			GameObject __son_60 = (GameObject)Instantiate(emitter60, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_60.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("60", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 61, requested with RightShift+p.
    /// </summary>
    private void Generate61(bool _61, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_61)
        {
			GameObject __son_61 = (GameObject)Instantiate(emitter61, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_61.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("61", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 62, requested with RightShift+u.
    /// </summary>
    private void Generate62(bool _62, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_62)
        {
			GameObject __son_62 = (GameObject)Instantiate(emitter62, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_62.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("62", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 63, requested with RightShift+i.
    /// </summary>
    private void Generate63(bool _63, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_63)
        {
			GameObject __son_63 = (GameObject)Instantiate(emitter63, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_63.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("63", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 64, requested with RightShift+j.
    /// </summary>
    private void Generate64(bool _64, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_64)
        {
			GameObject __son_64 = (GameObject)Instantiate(emitter64, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_64.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("64", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 65, requested with RightShift+y; the last of the 21 to 65 range.
    /// </summary>
    private void Generate65(bool _65, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_65)
        {
			GameObject __son_65 = (GameObject)Instantiate(emitter65, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_65.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("65", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 80, requested with 0 when no Shift, LeftAlt or arrow modifier is held.
    /// </summary>
    private void Generate80(bool _80, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_80)
        {
			GameObject __son_80 = (GameObject)Instantiate(emitter80, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_80.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("80", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 81, requested with plain 1.
    /// </summary>
    private void Generate81(bool _81, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_81)
        {
			GameObject __son_81 = (GameObject)Instantiate(emitter81, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_81.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("81", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 82, requested with RightShift+LeftAlt+2.
    /// </summary>
    private void Generate82(bool _82, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_82)
        {
			GameObject __son_82 = (GameObject)Instantiate(emitter82, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_82.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("82", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 83, requested with plain 3.
    /// </summary>
    private void Generate83(bool _83, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_83)
        {
			GameObject __son_83 = (GameObject)Instantiate(emitter83, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_83.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("83", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 84, requested with plain 4.
    /// </summary>
    private void Generate84(bool _84, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_84)
        {
			GameObject __son_84 = (GameObject)Instantiate(emitter84, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_84.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("84", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 85, requested with plain 5.
    /// </summary>
    private void Generate85(bool _85, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_85)
        {
			GameObject __son_85 = (GameObject)Instantiate(emitter85, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_85.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("85", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 86, requested with plain 6.
    /// </summary>
    private void Generate86(bool _86, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_86)
        {
			GameObject __son_86 = (GameObject)Instantiate(emitter86, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_86.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("86", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 87, requested with plain 7.
    /// </summary>
    private void Generate87(bool _87, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_87)
        {
			GameObject __son_87 = (GameObject)Instantiate(emitter87, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_87.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("87", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 88, requested with plain 8.
    /// </summary>
    private void Generate88(bool _88, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_88)
        {
			GameObject __son_88 = (GameObject)Instantiate(emitter88, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_88.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("88", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 89, requested with plain 9.
    /// </summary>
    private void Generate89(bool _89, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_89)
        {
			GameObject __son_89 = (GameObject)Instantiate(emitter89, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_89.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("89", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 90 has no key binding; this runs only when a reply names it, through CreateItem or
    /// StartRemoteEffect.
    /// </summary>
    private void Generate90(bool _90, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_90)
        {
			GameObject __son_90 = (GameObject)Instantiate(emitter90, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_90.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("90", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 91, reachable only through replies.
    /// </summary>
    private void Generate91(bool _91, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_91)
        {
			GameObject __son_91 = (GameObject)Instantiate(emitter91, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_91.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("91", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 92, reachable only through replies.
    /// </summary>
    private void Generate92(bool _92, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_92)
        {
			GameObject __son_92 = (GameObject)Instantiate(emitter92, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_92.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("92", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 93, reachable only through replies.
    /// </summary>
    private void Generate93(bool _93, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_93)
        {
			GameObject __son_93 = (GameObject)Instantiate(emitter93, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_93.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        } 
        else
        {
			StopOneSpell ("93", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 94, requested with keypad 4.
    /// </summary>
    private void Generate94(bool _94, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_94)
        {
			GameObject __son_94 = (GameObject)Instantiate(emitter94, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_94.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("94", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 95, requested with keypad 5.
    /// </summary>
    private void Generate95(bool _95, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_95)
        {
			GameObject __son_95 = (GameObject)Instantiate(emitter95, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_95.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("95", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 96, requested with keypad 6.
    /// </summary>
    private void Generate96(bool _96, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_96)
        {
			GameObject __son_96 = (GameObject)Instantiate(emitter96, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_96.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("96", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 97, requested with keypad 7.
    /// </summary>
    private void Generate97(bool _97, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_97)
        {
			GameObject __son_97 = (GameObject)Instantiate(emitter97, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_97.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("97", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 98, requested with keypad 8.
    /// </summary>
    private void Generate98(bool _98, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_98)
        {
			GameObject __son_98 = (GameObject)Instantiate(emitter98, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_98.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("98", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 99, requested with keypad 9.
    /// </summary>
    private void Generate99(bool _99, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_99)
        {
			GameObject __son_99 = (GameObject)Instantiate(emitter99, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_99.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("99", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 100, requested with LeftAlt+r; removal looks for "100(Clone)".
    /// </summary>
    private void Generate100(bool _100, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_100)
        {
			GameObject __son_100 = (GameObject)Instantiate(emitter100, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_100.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("100", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 101, requested with LeftAlt+b when the level code is "01Reg01".
    /// </summary>
    private void Generate101(bool _101, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_101)
        {
			GameObject __son_101 = (GameObject)Instantiate(emitter101, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_101.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("101", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 102, for LeftAlt+b at level "01Reg02".
    /// </summary>
    private void Generate102(bool _102, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_102)
        {
			GameObject __son_102 = (GameObject)Instantiate(emitter102, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_102.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("102", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 103, for LeftAlt+b at level "01Reg03".
    /// </summary>
    private void Generate103(bool _103, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_103)
        {
			GameObject __son_103 = (GameObject)Instantiate(emitter103, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_103.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("103", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 104, for LeftAlt+b at level "01Reg04".
    /// </summary>
    private void Generate104(bool _104, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_104)
        {
			GameObject __son_104 = (GameObject)Instantiate(emitter104, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_104.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("104", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 105, for LeftAlt+b at level "01Reg05".
    /// </summary>
    private void Generate105(bool _105, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_105)
        {
			GameObject __son_105 = (GameObject)Instantiate(emitter105, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_105.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("105", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 106, for LeftAlt+b at level "01Reg06".
    /// </summary>
    private void Generate106(bool _106, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_106)
        {
			GameObject __son_106 = (GameObject)Instantiate(emitter106, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_106.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("106", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 107, for LeftAlt+b at level "01Reg07".
    /// </summary>
    private void Generate107(bool _107, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_107)
        {
			GameObject __son_107 = (GameObject)Instantiate(emitter107, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_107.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("107", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 108, for LeftAlt+b at level "01Reg08".
    /// </summary>
    private void Generate108(bool _108, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_108)
        {
			GameObject __son_108 = (GameObject)Instantiate(emitter108, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_108.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("108", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 109, for LeftAlt+b at level "01Reg09".
    /// </summary>
    private void Generate109(bool _109, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_109)
        {
			GameObject __son_109 = (GameObject)Instantiate(emitter109, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_109.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("109", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 110, for LeftAlt+b at level "01Reg10".
    /// </summary>
    private void Generate110(bool _110, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_110)
        {
			GameObject __son_110 = (GameObject)Instantiate(emitter110, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_110.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("110", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 111, for LeftAlt+b at level "01Reg11".
    /// </summary>
    private void Generate111(bool _111, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_111)
        {
			GameObject __son_111 = (GameObject)Instantiate(emitter111, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_111.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("111", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 112, for LeftAlt+b at level "01Reg12".
    /// </summary>
    private void Generate112(bool _112, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_112)
        {
			GameObject __son_112 = (GameObject)Instantiate(emitter112, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_112.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("112", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 120 has no key binding; only replies reach it.
    /// </summary>
    private void Generate120(bool _120, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_120)
        {
			GameObject __son_120 = (GameObject)Instantiate(emitter120, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_120.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("120", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 121, requested with LeftAlt+v at level "01Reg01".
    /// </summary>
    private void Generate121(bool _121, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_121)
        {
			GameObject __son_121 = (GameObject)Instantiate(emitter121, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_121.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("121", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 122, for LeftAlt+v at level "01Reg02".
    /// </summary>
    private void Generate122(bool _122, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_122)
        {
			GameObject __son_122 = (GameObject)Instantiate(emitter122, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_122.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("122", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 123, for LeftAlt+v at level "01Reg03".
    /// </summary>
    private void Generate123(bool _123, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_123)
        {
			GameObject __son_123 = (GameObject)Instantiate(emitter123, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_123.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("123", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 124, for LeftAlt+v at level "01Reg04".
    /// </summary>
    private void Generate124(bool _124, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_124)
        {
			GameObject __son_124 = (GameObject)Instantiate(emitter124, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_124.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("124", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 125, for LeftAlt+v at level "01Reg05".
    /// </summary>
    private void Generate125(bool _125, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_125)
        {
			GameObject __son_125 = (GameObject)Instantiate(emitter125, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_125.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("125", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 126, for LeftAlt+v at level "01Reg06".
    /// </summary>
    private void Generate126(bool _126, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_126)
        {
			GameObject __son_126 = (GameObject)Instantiate(emitter126, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_126.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("126", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 127, for LeftAlt+v at level "01Reg07".
    /// </summary>
    private void Generate127(bool _127, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_127)
        {
			GameObject __son_127 = (GameObject)Instantiate(emitter127, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_127.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("127", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 128, for LeftAlt+v at level "01Reg08".
    /// </summary>
    private void Generate128(bool _128, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_128)
        {
			GameObject __son_128 = (GameObject)Instantiate(emitter128, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_128.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("128", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 129, for LeftAlt+v at level "01Reg09".
    /// </summary>
    private void Generate129(bool _129, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_129)
        {
			GameObject __son_129 = (GameObject)Instantiate(emitter129, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_129.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("129", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 130, for LeftAlt+v at level "01Reg10".
    /// </summary>
    private void Generate130(bool _130, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_130)
        {
			GameObject __son_130 = (GameObject)Instantiate(emitter130, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_130.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("130", spOwnId, spOwnNam);
        }
    }

    /// <summary>
    /// Code 131, for LeftAlt+v at level "01Reg11".
    /// </summary>
    private void Generate131(bool _131, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_131)
        {
			GameObject __son_131 = (GameObject)Instantiate(emitter131, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_131.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
		{
			StopOneSpell ("131", spOwnId, spOwnNam);
		}
    }

    /// <summary>
    /// Code 132, for LeftAlt+v at level "01Reg12".
    /// </summary>
    private void Generate132(bool _132, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_132)
        {
			GameObject __son_132 = (GameObject)Instantiate(emitter132, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_132.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("132", spOwnId, spOwnNam);
		}
    }


    /// <summary>
    /// Code 140, requested with LeftAlt+p; the highest code and the last bit of tab.
    /// </summary>
    private void Generate140(bool _140, float x, float y, float z, float t, float u, float v, float w, int spOwnId, string spOwnNam)
    {
        if (_140)
        {
			GameObject __son_140 = (GameObject)Instantiate(emitter140, new Vector3(x,y,z), new Quaternion(t,u,v,w));
			MA_SpellOwner l_ownerScript = __son_140.GetComponent<MA_SpellOwner>();
			l_ownerScript.ownerCode = spOwnId;
			l_ownerScript.ownerName = spOwnNam;
        }
        else
        {
			StopOneSpell ("140", spOwnId, spOwnNam);
        }
    }
	
	/// <summary>
	/// Destroys every object tagged "Spell" that was spawned from the prefab named spellToStop and
	/// belongs to spOwnID; all matching copies go, not just one. Example: owner 12 has two
	/// "07(Clone)" objects and owner 13 has one; stopping "07" for owner 12 destroys the two and
	/// leaves owner 13's.
	/// </summary>
	private void StopOneSpell(string spellToStop, int spOwnID, string spOwnNa)
	{
        GameObject[] l_pref = GameObject.FindGameObjectsWithTag("Spell");

		// Guards the loop; with no tagged objects the array is empty and nothing happens.
		if (l_pref != null)
		{
			foreach (GameObject l_item in l_pref)
			{
				// Unity names an instantiated copy after its prefab with "(Clone)" appended, so a
				// renamed instance or a prefab named differently from its code is never matched.
				if (l_item.name == spellToStop + "(Clone)")
				{
					// Not null-checked, unlike Generate00: every object that passes the name test
					// must carry MA_SpellOwner, or reading ownerCode throws.
					MA_SpellOwner l_ownerScript = l_item.GetComponent<MA_SpellOwner>();
					int l_myOwnerId = l_ownerScript.ownerCode;
					// The tag test repeats the filter already applied by FindGameObjectsWithTag;
					// the owner id is the check that narrows the match.
					if(l_item.tag == "Spell" && spOwnID == l_myOwnerId)
					{
						// Destruction takes effect at the end of the frame, as with Generate00.
						Destroy(l_item);
					}
				}
			}
		}
	}

    void OnDestroy()
    {
        // Removes this instance's handler from the static event, so replies stop reaching a
        // destroyed component.
        UnSubscribeEvents();
    }

    void OnApplicationQuit()
    {
        // ClDB is sent before Out, both over smartFox, while the application is shutting down.
        CleanDataBase();
        SendLogoutToClients();
    }

}
