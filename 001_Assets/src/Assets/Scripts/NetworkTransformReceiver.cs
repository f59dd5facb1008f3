using UnityEngine;

public class NetworkTransformReceiver : MonoBehaviour
{
	public bool emptyQueue = false;

	public void StartReceiving()
	{
	}
}
