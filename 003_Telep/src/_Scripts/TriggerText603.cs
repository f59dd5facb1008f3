using UnityEngine;

[System.Serializable]
public class TriggerText603 : MonoBehaviour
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
		bool vrai = true;
		if (GUITextEnter603.Dispo == vrai)
		{
			EnterDoor = true;	
		}
	}


	void OnTriggerExit(Collider other)
	{
		bool vrai = true;
		if (GUITextExit.Dispo == vrai)
		{
			TriggerText.ExitDoor = true;	
			GUITextExit.ExitTexture = ExitTexture;
		}
	}



	void Update()
	{
		bool vrai = true;

		if (DesactiverApresUnPassage == vrai && GUITextEnter603.OKPourDesactiv == vrai && ExitTexture.GetComponent<GUITextExit>().OKPourDesactiv2 == vrai)
		{

			GetComponent<TriggerText603>().enabled = false;
			EnterTexture.GetComponent<GUITextEnter603>().enabled = false;
			ExitTexture.GetComponent<GUITextExit>().enabled = false;
		}

	}

		


} //fin
