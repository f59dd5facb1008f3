using UnityEngine;

public class MA_ShuttleOwner : MonoBehaviour 
{
	public int ownerCode;
	public string ownerName;
}
