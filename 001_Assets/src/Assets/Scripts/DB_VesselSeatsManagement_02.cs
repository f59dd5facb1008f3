using UnityEngine;

public class DB_VesselSeatsManagement_02 : MonoBehaviour
{
	public bool occupiedSeat = false;

	public void SendVesselPositionLeaving00()
	{
	}
}
