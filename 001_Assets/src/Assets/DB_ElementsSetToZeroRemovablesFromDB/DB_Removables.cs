/*
 * Keeps up to ten scene objects in the removables array hidden or shown in step with a SmartFox
 * server extension. Keypad keys 1 to 9 ask the server to suppress or reinstall one object, and
 * keypad 0 asks for a reinstall. Each press is gated by the enter flag of the NetworkController
 * and by a rights list chosen from the level code. Objects only change when the server answers
 * through OnExtensionResponse, while the tab bit array decides which request the next key press
 * sends. The level code is read one second after Start, so every rights check fails before then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartFoxClientAPI;

public class DB_Removables : MonoBehaviour
{

    /// <summary>
    /// Code "0n" from a key, or "01" to "10" from the server, maps to element n-1, so the order of
    /// this array decides which object each key and message affects.
    /// </summary>
    public GameObject[] removables;

    //The SmartFox object
    private SmartFoxClient smartFox;
    public bool debug = true;
    private string extensionName = "RIQ";
    string        loginErrorMessage = string.Empty;
    /// <summary>
    /// Static, so all instances share it; it stays empty until GetRights runs, and an empty code
    /// grants no rights.
    /// </summary>
    static string levelCod = string.Empty;
    /// <summary>
    /// One bit per removable: true means the next key press sends a suppress request, false a
    /// reinstall request. It flips when a request is sent, not when the server answers.
    /// </summary>
    BitArray tab;

    bool joinRoomOk;

    private string typeRemov;
    private int index;


    private void SubscribeEvents()
    {
        SFSEvent.onExtensionResponse += OnExtensionResponse;
    }


    private void UnSubscribeEvents()
    {
        SFSEvent.onExtensionResponse -= OnExtensionResponse;
    }

    void Awake()
    {
        SubscribeEvents();

        // The shared logged-in connection is reused when it exists; otherwise a new client is
        // built, and a construction error is stored in loginErrorMessage instead of being thrown.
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

        // Every bit starts true, which assumes every removable is visible at load, so the first
        // press of a key asks for suppression.
        tab = new BitArray(removables.Length);

        for (int i = 0; i < tab.Length; i++)
        {
            tab[i] = true;
        }
    }// end Awake 



    void Start()
    {
        StartCoroutine(GetRights(1.0F));
    }


    IEnumerator GetRights(float delay)         //pour initialiser futur Rights... script
    {

        yield return new WaitForSeconds(delay);

        levelCod = StaticSwitches.levelCode;

    }

    void Update()
    {

        // Keypad 0 does not toggle: it always sends a reinstall request for code "00" and leaves
        // tab unchanged. Key n requires the right "9n".
        if (Input.GetKeyDown("[0]") && EnterKeyFree() && CheckRights("90"))
        {
            typeRemov = "00";
             ReinstallOneOrAllRemovable(typeRemov);
        }

        if (Input.GetKeyDown("[1]") && EnterKeyFree() && CheckRights("91"))
        {
	
            Debug.Log("suis dans removables avec [1]");
            typeRemov = "01";
            // The two-digit code doubles as a 1-based index: "01" parses to 1, which
            // InitiateRemovable turns into bit 0.
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov,index);
        }

        if (Input.GetKeyDown("[2]") && EnterKeyFree() && CheckRights("92"))
        {
            typeRemov = "02";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov,index);
        }

        if (Input.GetKeyDown("[3]") && EnterKeyFree() && CheckRights("93"))
        {
            typeRemov = "03";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov,index);
        }

        if (Input.GetKeyDown("[4]") && EnterKeyFree() && CheckRights("94"))
        {
            typeRemov = "04";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov,index);
        }

        if (Input.GetKeyDown("[5]") && EnterKeyFree() && CheckRights("95"))
        {
            typeRemov = "05";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov,index);
        }

        if (Input.GetKeyDown("[6]") && EnterKeyFree() && CheckRights("96"))
        {
            typeRemov = "06";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov,index);
        }

        if (Input.GetKeyDown("[7]") && EnterKeyFree() && CheckRights("97"))
        {
            typeRemov = "07";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov, index);
        }

        if (Input.GetKeyDown("[8]") && EnterKeyFree() && CheckRights("98"))
        {
            typeRemov = "08";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov, index);
        }

        if (Input.GetKeyDown("[9]") && EnterKeyFree() && CheckRights("99"))
        {
            typeRemov = "09";
            index = int.Parse(typeRemov);
            InitiateRemovable(typeRemov, index);
        }
    }//end Update()



    /// <summary>
    /// Returns true only when spell is in the rights array picked by the level code. Codes
    /// containing "01Reg" use spellArrayRC, "111111" uses spellArrayGM and "123456" uses
    /// spellArrayLambda. Any other code, including the empty one before GetRights has run, gives
    /// false. For example, with levelCod "A01Reg" and spell "93", the result is true only if
    /// spellArrayRC holds "93".
    /// </summary>
    bool CheckRights(string spell)
    {
        bool cast = false;

        string[] gMArray = Rights.spellArrayGM;
        string[] rCArray = Rights.spellArrayRC;
        string[] lambdaArray = Rights.spellArrayLambda;

        if (EnterKeyFree())
        {
            string levelC;

            if (levelCod.Contains("01Reg"))
            {
                levelC = "01Reg";

            }

            else
            {
                levelC = levelCod;
            }

            switch (levelC)
            {
                case "":
                    break;

                case "111111":

                    for (int i = 0; i < gMArray.Length; i++)
                    {
                        if (spell == gMArray[i])
                        {
                            cast = true;
                            return cast;
                        }
                    }

                    break;


                case "01Reg":

                    for (int i = 0; i < rCArray.Length; i++)
                    {
                        if (rCArray[i] == spell)
                        {
                            cast = true;
                            return cast;
                        }
                    }
                    break;

                case "123456":

                    for (int i = 0; i < lambdaArray.Length; i++)
                    {
                        if (lambdaArray[i] == spell)
                        {
                            cast = true;
                            return cast;
                        }
                    }

                    break;

            }//end switch


        }
        else
        {
            return cast;
        }


        return cast;
    }//end CheckRights



    void InitiateRemovable (string element, int item) {
 
        // Example: key [3] gives item 3. If bit 2 is true, suppression of "03" is requested and
        // the bit becomes false, so the next [3] press requests a reinstall. item must not exceed
        // the number of removables, or the BitArray indexer throws.
        if (tab[item - 1])
        {
            SuppressOneRemovable(element);
            tab[item - 1] = false;

            print(tab[item - 1] + ", index = " + item + ", element = " + element);
        }

        else
        {
            ReinstallOneOrAllRemovable(element);
            tab[item - 1] = true;
            print(tab[item - 1]);
        }

    }//end InitiateRemovable()

    bool EnterKeyFree()
    {
        // The NetworkController is looked up by name on every call, several times per key press,
        // and must carry a DB_GlobalGUI_00 component.
        GameObject networkController = GameObject.Find("NetworkController");

        DB_GlobalGUI_00 enterKeyGlobalScript = networkController.GetComponent<DB_GlobalGUI_00>();

       return enterKeyGlobalScript.enter;
    }//end EnterKeyFree()



    /// <summary>
    /// Sends "Sup" with the code and state 0; nothing is hidden locally until the server's Supp or
    /// ElLi reply arrives.
    /// </summary>
    void SuppressOneRemovable(string remov)
    {

        int state = 0;

        var parameters = new ArrayList();

        parameters.Add(remov);
        parameters.Add(state);

        smartFox.SendXtMessage(extensionName, "Sup", parameters, "str");
        
    }//end SuppressOneRemovable



    /// <summary>
    /// Same message shape as the suppress request, with "Ins" and state 1; this method changes
    /// nothing locally.
    /// </summary>
    void ReinstallOneOrAllRemovable(string remov){

        int state = 1;

        var parameters = new ArrayList();

        parameters.Add(remov);
        parameters.Add(state);

        smartFox.SendXtMessage(extensionName, "Ins", parameters, "str");

    }//end ReinstallOneOrAllRemovable



    /// <summary>
    /// Handles '%'-separated string replies, where field 0 is the command and field 2 the element
    /// code. ElLi and Supp hide the element, ReIn shows it, All1 shows all, and other commands are
    /// ignored. For example, "Supp%a%03%5%b" hides removables[2]. Field 3 is parsed as an integer,
    /// so a non-numeric value there throws before anything changes.
    /// </summary>
    private void OnExtensionResponse(object data, string type)
    {
        if (type == "str")
        {

            string dataAsString = (string)data;          // type of datas to be sent to server or received to client

            string[] dataSplit = dataAsString.Split('%');

            switch (dataSplit[0])
            {

                case "ElLi":

                    string spellResp01 = dataSplit[2];

                    int instance01 = int.Parse(dataSplit[3]);

                    string user01 = dataSplit[4];

                    SuppressItem(spellResp01);

                	break;

                case "Supp":

                    string spellResp02 = dataSplit[2];

                    int instance02 = int.Parse(dataSplit[3]);

                    string user02 = dataSplit[4];

                    SuppressItem(spellResp02);

                    break;

                case "ReIn":

                    string spellResp03 = dataSplit[2];

                    int instance03 = int.Parse(dataSplit[3]);

                    string user03 = dataSplit[4];

                    ReinstallItem(spellResp03);

                    break;

                case "All1": 

                    SetAllElementsToOne();

                    break;

            }//end switch

        }//end if
    }



    /// <summary>
    /// Codes other than "01" to "10" are ignored. tab is not touched, so after another client's
    /// suppression this client's next key press still sends a suppress request.
    /// </summary>
    void SuppressItem(string removElement){

        switch(removElement){

            case "01": removables[0].SetActive(false); break;

            case "02": removables[1].SetActive(false); break;

            case "03": removables[2].SetActive(false); break;

            case "04": removables[3].SetActive(false); break;

            case "05": removables[4].SetActive(false); break;

            case "06": removables[5].SetActive(false); break;

            case "07": removables[6].SetActive(false); break;

            case "08": removables[7].SetActive(false); break;

            case "09": removables[8].SetActive(false); break;

            case "10": removables[9].SetActive(false); break;

        }//end switch

    }//end SuppressItem



    void ReinstallItem(string removElem){

        switch(removElem){

            case "01": removables[0].SetActive(true); break;

            case "02": removables[1].SetActive(true); break;

            case "03": removables[2].SetActive(true); break;

            case "04": removables[3].SetActive(true); break;

            case "05": removables[4].SetActive(true); break;

            case "06": removables[5].SetActive(true); break;

            case "07": removables[6].SetActive(true); break;

            case "08": removables[7].SetActive(true); break;

            case "09": removables[8].SetActive(true); break;

            case "10": removables[9].SetActive(true); break;

        }//end switch

    }//end ReinstallItem

    /// <summary>
    /// Null entries are skipped; each other element is shown and its bit reset to true, so tab
    /// matches the scene again.
    /// </summary>
    void SetAllElementsToOne()
    {   

        for (int i = 0; i < removables.Length; i++)
        {
            if (removables[i] != null)
            {
                removables[i].SetActive(true);
                tab[i] = true;
            }
        }
    }


    /// <summary>
    /// The event is static, so without this removal it would keep calling this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        UnSubscribeEvents();
    }

    // called on every application leave - windows closed ...
    void OnApplicationQuit()
    {
        UnSubscribeEvents();
    }



}//end DB_Removables 
