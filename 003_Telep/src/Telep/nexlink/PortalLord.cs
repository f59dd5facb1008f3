using System;
using UnityEngine;

[Serializable]
public class PortalLord : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/01zh_seigneur.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/01zh_seigneur.php");
		}
	}
}
