using UnityEngine;

public class NetworkTransformSender : MonoBehaviour
{
	void StartSending()
	{
	}
}
