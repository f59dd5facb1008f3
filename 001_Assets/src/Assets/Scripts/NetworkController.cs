using UnityEngine;
using SmartFoxClientAPI;

public class NetworkController : MonoBehaviour
{
	public static SmartFoxClient GetClient()
	{
		return SmartFox.Connection;
	}
}
