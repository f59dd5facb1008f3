using System;
using UnityEngine;

[Serializable]
public class PortalWarrior : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/06zh_baroudeur.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/06zh_baroudeur.php");
		}
	}
}
