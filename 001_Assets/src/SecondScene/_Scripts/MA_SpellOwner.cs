/*
 * Marks an object's owner; NetworkController compares ownerCode with user ids.
 */
using UnityEngine;

public class MA_SpellOwner : MonoBehaviour 
{
	public int ownerCode;
	public string ownerName;
}
