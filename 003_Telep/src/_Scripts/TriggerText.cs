/*
 * A collider trigger that drives the overlays through static flags. Entering sets EnterDoor when
 * GUITextEnter.Dispo is true. Leaving sets ExitDoor, which GUITextExit polls, and points
 * GUITextExit.ExitTexture at this trigger's exit texture.
 */
using UnityEngine;

[System.Serializable]
public class TriggerText : MonoBehaviour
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
		if (GUITextEnter.Dispo == true)
		{
			EnterDoor = true;	
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (GUITextExit.Dispo == true)
		{
			ExitDoor = true;	
			GUITextExit.ExitTexture = ExitTexture;
		}
	}



	void Update()
	{
		// When DesactiverApresUnPassage is set, this disables the trigger and both overlay
		// components once GUITextEnter.OKPourDesactiv and the exit texture's OKPourDesactiv2 are
		// both true.
		if (DesactiverApresUnPassage == true && GUITextEnter.OKPourDesactiv == true && ExitTexture.GetComponent<GUITextExit>().OKPourDesactiv2 == true)
		{

			GetComponent<TriggerText>().enabled = false;
			EnterTexture.GetComponent<GUITextEnter>().enabled = false;
			ExitTexture.GetComponent<GUITextExit>().enabled = false;
		}

	}

		


} //fin
