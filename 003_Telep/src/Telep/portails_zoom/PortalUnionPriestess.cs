using System;
using UnityEngine;

[Serializable]
public class PortalUnionPriestess : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/09g_pretresseuni.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/09g_pretresseuni.php");
		}
	}
}
