using UnityEngine;

// On the "LocalPlayer" object: the level code of the user who logged in.
public class DB_DefineLocalPlayer_02 : MonoBehaviour
{
	public string levCode = string.Empty;

	void Awake()
	{
		levCode = StaticSwitches.levelCode;
	}
}
