using System;
using UnityEngine;

[Serializable]
public class PortalMoonPriestess : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/03zh_pretresselune.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/03zh_pretresselune.php");
		}
	}
}
