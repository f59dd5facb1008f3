/*
 * Shows this object's GUITexture after the static TriggerText.EnterDoor flag is raised, fades it
 * in, holds it, then fades it out and hides it. Update polls flags every frame, and the Intro and
 * TimeLife coroutines set those flags after their waits. The static Dispo flag stops a restart
 * until Fin runs, and Fin also raises OKPourDesactiv.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GUITextEnter : MonoBehaviour
{
	public float WaitStart;

	public float DelayTimeFadeIn = 0.2f;

	private bool FadeInDoor;

	[NonSerialized]
	public static bool Dispo = true;

	public float TimeLine = 4f;

	public float DelayTimeFadeOut = 0.2f;

	private bool FadeOutDoor;

	private bool TimeLineDoor;

	[NonSerialized]
	public static bool OKPourDesactiv;

	public virtual  void Update()
	{
		if (TriggerText.EnterDoor == true && Dispo == true)
		{
			StartCoroutine_Auto(Intro());
		}
		if (FadeInDoor == true)
		{
			// Alpha rises by DelayTimeFadeIn per second, so starting from 0 at the default 0.2 it
			// passes 0.5 after about 2.5 s.
			float alpha = ((GUITexture) GetComponent(typeof(GUITexture))).color.a + DelayTimeFadeIn * Time.deltaTime;
			Color color = ((GUITexture) GetComponent(typeof(GUITexture))).color;
			color.a = alpha;
			((GUITexture) GetComponent(typeof(GUITexture))).color = color;
		}
		if (!(((GUITexture) GetComponent(typeof(GUITexture))).color.a <= 0.5f))
		{
			FadeInDoor = false;
		}
		if (TimeLineDoor == true)
		{
			StartCoroutine_Auto(TimeLife());
		}
		if (FadeOutDoor == true && !FadeInDoor)
		{
			float alpha = ((GUITexture) GetComponent(typeof(GUITexture))).color.a - DelayTimeFadeOut * Time.deltaTime;
			Color color = ((GUITexture) GetComponent(typeof(GUITexture))).color;
			color.a = alpha;
			((GUITexture) GetComponent(typeof(GUITexture))).color = color;
		}
		// Once alpha drops below zero, Fin sets it back to 0 and ends the cycle.
		if (!(((GUITexture) GetComponent(typeof(GUITexture))).color.a >= 0))
		{
			FadeOutDoor = false;
			Fin();
		}
	}

	public virtual IEnumerator Intro()
	{
		TriggerText.EnterDoor = false;
		Dispo = false;
		yield return new WaitForSeconds(WaitStart);
		((GUITexture) GetComponent(typeof(GUITexture))).enabled = true;
		FadeInDoor = true;
		TimeLineDoor = true;
	}

	public virtual IEnumerator TimeLife()
	{
		// The flag is cleared before the wait, so Update starts only one TimeLife.
		TimeLineDoor = false;
		// The hold is timed from Intro, while the fade-in is still running, and the fade-out
		// starts only after the fade-in has stopped.
		yield return new WaitForSeconds(TimeLine);
		FadeOutDoor = true;
	}

	public virtual  void Fin()
	{
		int alpha = 0;
		Color color = ((GUITexture) GetComponent(typeof(GUITexture))).color;
		color.a = alpha;
		((GUITexture) GetComponent(typeof(GUITexture))).color = color;
		((GUITexture) GetComponent(typeof(GUITexture))).enabled = false;
		Dispo = true;
		OKPourDesactiv = true;
	}
}
