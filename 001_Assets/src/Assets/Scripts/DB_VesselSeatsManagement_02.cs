using UnityEngine;
using System.Collections;
using SmartFoxClientAPI;

/// <summary>
/// On the "chair00" object, the vessel's seat: occupiedSeat while someone sits there.
/// When the user who carried the vessel leaves, SendVesselPositionLeaving00 tells the server
/// where the vessel stays.
/// </summary>
public class DB_VesselSeatsManagement_02 : MonoBehaviour
{
	public bool occupiedSeat = false;

	private string extensionName = "SIQ";
	private GameObject flyship_01;

	void Awake()
	{
		flyship_01 = GameObject.FindGameObjectWithTag("Vessel");
	}

	public void SendVesselPositionLeaving00()
	{
		SmartFoxClient smartFox = NetworkController.GetClient();

		if (smartFox == null || flyship_01 == null) return;

		Vector3 pos = flyship_01.transform.position;
		Quaternion rot = flyship_01.transform.rotation;

		ArrayList temp = new ArrayList{pos.x, pos.y, pos.z, rot.x, rot.y, rot.z, rot.w};

		smartFox.SendXtMessage(extensionName, "LvPo", temp, "str");
	}
}
