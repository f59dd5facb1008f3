using System;
using UnityEngine;

[Serializable]
public class PortalExternalController : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/12zh_controleurext.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/12zh_controleurext.php");
		}
	}
}
