using UnityEngine;
using System.Collections.Generic;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;

/// <summary>
/// On the "NetworkController" object of the world scene: processes the client's event queue,
/// gets the player into the room, has DB_PlayerSpawnController_02 spawn the local and the remote players,
/// and routes the objects the others send (transforms, force-send requests, animations).
/// </summary>
public class NetworkController : MonoBehaviour
{
	private SmartFoxClient smartFox;
	private DB_PlayerSpawnController_02 spawnController;

	private string roomName = "Earth";
	private bool roomJoined;
	private bool playersSpawned;

	public static SmartFoxClient GetClient()
	{
		return SmartFox.Connection;
	}

	void Awake()
	{
		if (SmartFox.IsInitialized())
		{
			smartFox = SmartFox.Connection;
		}
		else
		{
			Debug.Log("NetworkController: no connection to the server, the world stays offline");
			return;
		}

		SubscribeEvents();
	}

	void Start()
	{
		spawnController = GetComponent<DB_PlayerSpawnController_02>();
		if (spawnController == null)
		{
			DB_PlayerSpawnController_02[] found = FindObjectsOfType<DB_PlayerSpawnController_02>();
			if (found.Length > 0) spawnController = found[0];
		}

		if (smartFox == null) return;

		if (smartFox.GetActiveRoom() == null)
		{
			smartFox.JoinRoom(roomName);
		}
		else
		{
			roomJoined = true;
		}
	}

	void FixedUpdate()
	{
		if (smartFox == null) return;

		smartFox.ProcessEventQueue();

		// every Start of the scene has run: the spawn controller knows the avatar type
		if (roomJoined && !playersSpawned && spawnController != null)
		{
			playersSpawned = true;
			spawnController.SendMessage("SpawnLocalPlayer");
			spawnController.SendMessage("SpawnRemotePlayers");
		}
	}

	void SubscribeEvents()
	{
		SFSEvent.onJoinRoom += OnJoinRoom;
		SFSEvent.onUserEnterRoom += OnUserEnterRoom;
		SFSEvent.onUserLeaveRoom += OnUserLeaveRoom;
		SFSEvent.onObjectReceived += OnObjectReceived;
	}

	void UnsubscribeEvents()
	{
		SFSEvent.onJoinRoom -= OnJoinRoom;
		SFSEvent.onUserEnterRoom -= OnUserEnterRoom;
		SFSEvent.onUserLeaveRoom -= OnUserLeaveRoom;
		SFSEvent.onObjectReceived -= OnObjectReceived;
	}

	void OnJoinRoom(Room room)
	{
		roomJoined = true;
	}

	void OnUserEnterRoom(int roomId, User user)
	{
		if (spawnController != null) spawnController.SendMessage("UserEnterRoom", user);
	}

	void OnUserLeaveRoom(int roomId, int userId, string userName)
	{
		if (spawnController != null) spawnController.SendMessage("UserLeaveRoom", userId);
	}

	void OnObjectReceived(SFSObject data, User fromUser)
	{
		switch (data.GetString("_cmd"))
		{
			case "t": // a transform: to the receivers of that user's avatar (or robot)
				foreach (NetworkTransformReceiver receiver in ReceiversOf(fromUser.GetId()))
				{
					receiver.ReceiveTransform(data);
				}
				break;

			case "a": // an animation: played where that user's transforms go
				foreach (NetworkTransformReceiver receiver in ReceiversOf(fromUser.GetId()))
				{
					receiver.SendMessage("PlayAnimation", data.GetString("mes"));
				}
				break;

			case "f": // someone arriving asks for my avatar's transform
				if ((int)data.GetNumber("to_uid") == smartFox.myUserId)
				{
					GameObject player = GameObject.FindWithTag("Player");
					if (player != null)
					{
						NetworkTransformSender sender = player.GetComponent<NetworkTransformSender>();
						if (sender != null) sender.ForceSendTransform();
					}
				}
				break;

			case "r": // someone asks for my robot's transform
				if ((int)data.GetNumber("to_uid") == smartFox.myUserId)
				{
					foreach (NetworkTransformSender sender in FindObjectsOfType<NetworkTransformSender>())
					{
						MA_SpellOwner owner = sender.GetComponent<MA_SpellOwner>();
						if (owner != null && owner.ownerCode == smartFox.myUserId) sender.ForceSendTransform();
					}
				}
				break;
		}
	}

	// the enabled receivers standing for a remote user: the avatar "remote_<id>", or an object of theirs (their robot)
	List<NetworkTransformReceiver> ReceiversOf(int userId)
	{
		List<NetworkTransformReceiver> receivers = new List<NetworkTransformReceiver>();

		GameObject remote = GameObject.Find("remote_" + userId);
		if (remote != null)
		{
			NetworkTransformReceiver receiver = remote.GetComponent<NetworkTransformReceiver>();
			if (receiver != null && receiver.enabled) receivers.Add(receiver);
		}

		foreach (NetworkTransformReceiver receiver in FindObjectsOfType<NetworkTransformReceiver>())
		{
			MA_SpellOwner owner = receiver.GetComponent<MA_SpellOwner>();
			if (receiver.enabled && owner != null && owner.ownerCode == userId && !receivers.Contains(receiver)) receivers.Add(receiver);
		}

		return receivers;
	}

	void OnDestroy()
	{
		UnsubscribeEvents();
	}

	void OnApplicationQuit()
	{
		UnsubscribeEvents();
	}
}
