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
		bool vrai = true;
		if (GUITextEnter.Dispo == vrai)
		{
			EnterDoor = true;	
		}
	}


	void OnTriggerExit(Collider other)
	{
		bool vrai = true;
		if (GUITextExit.Dispo == vrai)
		{
			ExitDoor = true;	
			GUITextExit.ExitTexture = ExitTexture;
		}
	}



	void Update()
	{
		bool vrai = true;

		if (DesactiverApresUnPassage == vrai && GUITextEnter.OKPourDesactiv == vrai && ExitTexture.GetComponent<GUITextExit>().OKPourDesactiv2 == vrai)
		{

			GetComponent<TriggerText>().enabled = false;
			EnterTexture.GetComponent<GUITextEnter>().enabled = false;
			ExitTexture.GetComponent<GUITextExit>().enabled = false;
		}

	}

		


} //fin
