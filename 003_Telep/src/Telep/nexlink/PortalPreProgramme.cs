using System;
using UnityEngine;

[Serializable]
public class PortalPreProgramme : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/10a_preprogramme.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/10a_preprogramme.php");
		}
	}
}
