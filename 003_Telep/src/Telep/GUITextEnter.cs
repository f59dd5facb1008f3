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
		bool flag = true;
		if (TriggerText.EnterDoor == flag && Dispo == flag)
		{
			StartCoroutine_Auto(Intro());
		}
		if (FadeInDoor == flag)
		{
			float num = ((GUITexture) GetComponent(typeof(GUITexture))).color.a + DelayTimeFadeIn * Time.deltaTime;
			Color val = ((GUITexture) GetComponent(typeof(GUITexture))).color;
			float num5;
			val.a = num5 = num;
			Color color;
			((GUITexture) GetComponent(typeof(GUITexture))).color = color = val;
		}
		if (!(((GUITexture) GetComponent(typeof(GUITexture))).color.a <= 0.5f))
		{
			FadeInDoor = false;
		}
		if (TimeLineDoor == flag)
		{
			StartCoroutine_Auto(TimeLife());
		}
		if (FadeOutDoor == flag && !FadeInDoor)
		{
			float num6 = ((GUITexture) GetComponent(typeof(GUITexture))).color.a - DelayTimeFadeOut * Time.deltaTime;
			Color val2 = ((GUITexture) GetComponent(typeof(GUITexture))).color;
			float num9;
			val2.a = num9 = num6;
			Color color2;
			((GUITexture) GetComponent(typeof(GUITexture))).color = color2 = val2;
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
		float num2;
		val.a = num2 = num;
		Color color;
		((GUITexture) GetComponent(typeof(GUITexture))).color = color = val;
		((GUITexture) GetComponent(typeof(GUITexture))).enabled = false;
		Dispo = true;
		OKPourDesactiv = true;
	}
}
