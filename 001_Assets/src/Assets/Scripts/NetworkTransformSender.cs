using UnityEngine;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;

/// <summary>
/// On the local player (and on the robot it drives): once StartSending is received, sends its transform
/// to the others of the room when it changes, and at once when someone asks for it (ForceSendTransform).
/// Switched on and off with enabled. On another user's avatar, a click calls the local player's MessageFromRemote.
/// </summary>
public class NetworkTransformSender : MonoBehaviour
{
	private bool sendMode = false;

	private float sendingPeriod = 0.1f;	// at most ten transforms a second
	private float accuracy = 0.002f;		// smaller moves are not sent
	private float timeLastSending = 0f;

	private Vector3 lastPosition;
	private Quaternion lastRotation;

	void StartSending()
	{
		if (sendMode) return;

		sendMode = true;
		SendTransform();
	}

	void FixedUpdate()
	{
		if (!sendMode) return;

		if (Time.time - timeLastSending < sendingPeriod) return;

		if (Vector3.Distance(transform.position, lastPosition) > accuracy || transform.rotation != lastRotation)
		{
			SendTransform();
		}
	}

	// someone arriving in the room asks for our transform (NetworkController, "f" or "r")
	public void ForceSendTransform()
	{
		if (sendMode && enabled)
		{
			SendTransform();
		}
	}

	// on another user's avatar (remote_<id>): a click makes it the target of the local player's armed spell
	void OnMouseDown()
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (!name.StartsWith("remote_") || player == null) return;

		string id = name.Substring("remote_".Length);
		DB_PersonalSpells_02 spells02 = player.GetComponent<DB_PersonalSpells_02>();
		if (spells02 != null) spells02.MessageFromRemote("click", id);
		DB_PersonalSpells_03 spells03 = player.GetComponent<DB_PersonalSpells_03>();
		if (spells03 != null) spells03.MessageFromRemote("click", id);
	}

	void SendTransform()
	{
		SmartFoxClient client = NetworkController.GetClient();
		if (client == null || client.GetActiveRoom() == null) return;

		lastPosition = transform.position;
		lastRotation = transform.rotation;
		timeLastSending = Time.time;

		SFSObject data = new SFSObject();
		data.Put("_cmd", "t");
		data.Put("x", lastPosition.x);
		data.Put("y", lastPosition.y);
		data.Put("z", lastPosition.z);
		data.Put("rx", lastRotation.x);
		data.Put("ry", lastRotation.y);
		data.Put("rz", lastRotation.z);
		data.Put("w", lastRotation.w);
		client.SendObject(data);
	}
}
