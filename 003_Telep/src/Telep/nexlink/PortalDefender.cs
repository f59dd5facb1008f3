using System;
using UnityEngine;

[Serializable]
public class PortalDefender : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/11zh_defendeur.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/11zh_defendeur.php");
		}
	}
}
