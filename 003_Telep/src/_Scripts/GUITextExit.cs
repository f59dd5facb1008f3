/*
 * Shows one exit GUITexture as a timed overlay when TriggerText.ExitDoor is set and the static
 * ExitTexture refers to this object's texture. Because of that check, only the chosen GUITextExit
 * object responds. Intro waits WaitStart seconds, starts the fade-in and the TimeLife countdown,
 * and the fade-out follows after TimeLine seconds. Fin hides the texture, reopens the shared Dispo
 * lock and sets this instance's OKPourDesactiv2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUITextExit : MonoBehaviour
{

	private bool FadeInDoor;
	private bool FadeOutDoor;
	[System.NonSerialized]
	public static bool Dispo = true;
	private bool TimeLineDoor;

	[System.NonSerialized]
	public bool OKPourDesactiv2 = false;
	[System.NonSerialized]
	public static GUITexture ExitTexture;

	public float WaitStart;
	public float DelayTimeFadeIn = 0.2f;
	public float TimeLine = 4.0f;
	public float DelayTimeFadeOut = 0.2f;

	void Update()
	{

		// The ExitDoor flag is shared by every trigger, so this texture comparison picks which
		// instance reacts.
		if (TriggerText.ExitDoor == true && ExitTexture == guiTexture)
		{
			if (Dispo == true)
			{	
				StartCoroutine(Intro());
			}


		} // fin TriggerText.ExitDoor == true


		if (FadeInDoor == true)
		{
			float a = guiTexture.color.a + DelayTimeFadeIn * Time.deltaTime;
			Color col = guiTexture.color;
			col.a = a;
			guiTexture.color = col;
		}

		if (guiTexture.color.a > 0.5f)
		{
			this.FadeInDoor = false;
		}

		if (TimeLineDoor == true)
		{
			StartCoroutine(TimeLife());
		}


		if (FadeOutDoor == true)
		{
			if(this.FadeInDoor == false){
			float a = guiTexture.color.a - DelayTimeFadeOut * Time.deltaTime;
			Color col = guiTexture.color;
			col.a = a;
			guiTexture.color = col;}
		}

		if (guiTexture.color.a < 0)
		{
			this.FadeOutDoor = false;
			Fin();

		}

	}


	public IEnumerator Intro()
	{
		TriggerText.ExitDoor = false;
		Dispo = false;
		yield return new WaitForSeconds(WaitStart);
		guiTexture.enabled = true;
		FadeInDoor = true;
		TimeLineDoor = true;

	} // fin Intro


	public IEnumerator TimeLife()
	{
		TimeLineDoor = false;
		yield return new WaitForSeconds(TimeLine);
		FadeOutDoor = true;

	}


	
	void Fin()
	{
		int a = 0;
		Color col = guiTexture.color;
		col.a = a;
		guiTexture.color = col;
		guiTexture.enabled = false;
		Dispo = true;
		OKPourDesactiv2 = true;

	} // fin Fin




} //fin tout
