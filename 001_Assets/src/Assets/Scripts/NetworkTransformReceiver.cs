using UnityEngine;
using System.Collections.Generic;
using SmartFoxClientAPI.Data;

/// <summary>
/// On a remote avatar (and a remote robot): once StartReceiving is called, applies the transforms
/// that NetworkController hands it for this user. emptyQueue drops what is still queued.
/// </summary>
public class NetworkTransformReceiver : MonoBehaviour
{
	public bool emptyQueue = false;

	private bool receiveMode = false;
	private Queue<SFSObject> queue;

	void Awake()
	{
		queue = new Queue<SFSObject>();
	}

	public void StartReceiving()
	{
		receiveMode = true;
	}

	public void ReceiveTransform(SFSObject data)
	{
		if (receiveMode)
		{
			queue.Enqueue(data);
		}
	}

	void Update()
	{
		if (emptyQueue)
		{
			queue.Clear();
			emptyQueue = false;
		}

		while (queue.Count > 0)
		{
			SFSObject data = queue.Dequeue();
			transform.position = new Vector3((float)data.GetNumber("x"), (float)data.GetNumber("y"), (float)data.GetNumber("z"));
			transform.rotation = new Quaternion((float)data.GetNumber("rx"), (float)data.GetNumber("ry"), (float)data.GetNumber("rz"), (float)data.GetNumber("w"));
		}
	}
}
