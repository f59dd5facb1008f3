using System;
using UnityEngine;

[Serializable]
public class PortalSynchroniser : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/09zh_synchronisateur.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/09zh_synchronisateur.php");
		}
	}
}
