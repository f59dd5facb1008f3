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
			float num = ((GUITexture) GetComponent(typeof(GUITexture))).color.a + DelayTimeFadeIn * Time.deltaTime;
			Color val = ((GUITexture) GetComponent(typeof(GUITexture))).color;
			val.a = num;
			((GUITexture) GetComponent(typeof(GUITexture))).color = val;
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
			float num6 = ((GUITexture) GetComponent(typeof(GUITexture))).color.a - DelayTimeFadeOut * Time.deltaTime;
			Color val2 = ((GUITexture) GetComponent(typeof(GUITexture))).color;
			val2.a = num6;
			((GUITexture) GetComponent(typeof(GUITexture))).color = val2;
		}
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
		TimeLineDoor = false;
		yield return new WaitForSeconds(TimeLine);
		FadeOutDoor = true;
	}

	public virtual  void Fin()
	{
		int num = 0;
		Color val = ((GUITexture) GetComponent(typeof(GUITexture))).color;
		val.a = num;
		((GUITexture) GetComponent(typeof(GUITexture))).color = val;
		((GUITexture) GetComponent(typeof(GUITexture))).enabled = false;
		Dispo = true;
		OKPourDesactiv = true;
	}
}
