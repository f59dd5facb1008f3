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
		bool vrai = true;
		if (GUITextEnter1.Dispo == vrai)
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

		if (DesactiverApresUnPassage == vrai && GUITextEnter1.OKPourDesactiv == vrai && ExitTexture.GetComponent<GUITextExit>().OKPourDesactiv2 == vrai)
		{

			GetComponent<TriggerText1>().enabled = false;
			EnterTexture.GetComponent<GUITextEnter1>().enabled = false;
			ExitTexture.GetComponent<GUITextExit>().enabled = false;
		}

	}

		


} //fin
