using System;
using UnityEngine;

[Serializable]
public class PortalBlueBlood : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/05t_sangbleu.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/05t_sangbleu.php");
		}
	}
}
