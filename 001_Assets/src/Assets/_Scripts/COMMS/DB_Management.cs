/*
 * Sends database-maintenance commands to the server extension "MIQ" when a developer presses a key
 * chord. Awake reuses the shared SmartFox connection if it is initialized, or creates a new
 * client. Each frame, Update checks for right Alt plus Insert held with F1 to F5. Each key sends
 * its own command with no parameters, and the log message names the table, or all tables, to be
 * cleaned.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using UnityEngine;
using SmartFoxClientAPI;

public class DB_Management : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake. It stays null if creating the client throws.
	/// </summary>
	SmartFoxClient smartFox = null;
	public bool debug = true;
	private string extensionName = "MIQ";
	/// <summary>
	/// Receives the full exception text when creating the client fails.
	/// </summary>
	private string loginErrorMessage = String.Empty;
	
	private void SubscribeEvents()
    {

    }
    
    private void UnSubscribeEvents()
    {

    }
	// **************************************************************************
    private void Awake()
    {
        SubscribeEvents();
        
        // A new client, given the debug flag, is created only when no shared connection has been
        // initialized.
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
		// GetKey checks held keys, but GetKeyDown is true only on the frame F2 goes down, so
		// holding the chord sends one request rather than one per frame.
		if (Input.GetKey("right alt") && Input.GetKey("insert") && Input.GetKeyDown("f2"))
        {
			print("making way to clean the table Unity_Players");
			// The command takes no arguments, so an empty list is sent in the "str" string format.
			ArrayList array = new ArrayList();			
			smartFox.SendXtMessage(this.extensionName, "rzup", array, "str");
		}
		
		if (Input.GetKey("right alt") && Input.GetKey("insert") && Input.GetKeyDown("f3"))
        {
			print("making way to clean the table Global_Scene_Inventory");
			ArrayList array = new ArrayList();			
			smartFox.SendXtMessage(this.extensionName, "rzgsi", array, "str");
		}
		
		if (Input.GetKey("right alt") && Input.GetKey("insert") && Input.GetKeyDown("f4"))
        {
			print("making way to clean the table Seats");
			ArrayList array = new ArrayList();			
			smartFox.SendXtMessage(this.extensionName, "rzst", array, "str");
		}
		
		if (Input.GetKey("right alt") && Input.GetKey("insert") && Input.GetKeyDown("f5"))
        {
			print("making way to clean the table Vessel_Position");
			ArrayList array = new ArrayList();			
			smartFox.SendXtMessage(this.extensionName, "rzvp", array, "str");
		}
		
		// F1 sends the command for all tables, while F2 to F5 each send a command for one table.
		if (Input.GetKey("right alt") && Input.GetKey("insert") && Input.GetKeyDown("f1"))
        {
			print("making way to clean all the tables of the DataBase");
			ArrayList array = new ArrayList();			
			smartFox.SendXtMessage(this.extensionName, "rzall", array, "str");
		}
		
	}					
}
