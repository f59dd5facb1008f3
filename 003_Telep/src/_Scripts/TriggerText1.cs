/*
 * A collider trigger for the GUITextEnter1 overlay. Entering sets its own static EnterDoor when
 * GUITextEnter1.Dispo is true. Leaving sets TriggerText.ExitDoor, the flag GUITextExit polls, and
 * points GUITextExit.ExitTexture at this trigger's exit texture.
 */
using UnityEngine;

[System.Serializable]
public class TriggerText1 : MonoBehaviour
{

	[System.NonSerialized]
	public static bool EnterDoor;
	[System.NonSerialized]
	public static bool ExitDoor;

	public bool DesactiverApresUnPassage;

	public GUITexture EnterTexture;
	public GUITexture ExitTexture;


	void OnTriggerEnter(Collider other)
	{
		if (GUITextEnter1.Dispo == true)
		{
			EnterDoor = true;	
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (GUITextExit.Dispo == true)
		{
			TriggerText.ExitDoor = true;	
			GUITextExit.ExitTexture = ExitTexture;
		}
	}



	void Update()
	{
		// When DesactiverApresUnPassage is set, this disables the trigger and both overlay
		// components once both completion flags are true.
		if (DesactiverApresUnPassage == true && GUITextEnter1.OKPourDesactiv == true && ExitTexture.GetComponent<GUITextExit>().OKPourDesactiv2 == true)
		{

			GetComponent<TriggerText1>().enabled = false;
			EnterTexture.GetComponent<GUITextEnter1>().enabled = false;
			ExitTexture.GetComponent<GUITextExit>().enabled = false;
		}

	}

		


} //fin
