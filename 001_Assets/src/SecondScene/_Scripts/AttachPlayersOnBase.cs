/*
 * Parents any collider tagged Player to this object while inside its trigger, shifting it by
 * onDiskPositionOffset on entry, and moves it back to the scene root on exit.
 */
using UnityEngine;

public class AttachPlayersOnBase : MonoBehaviour
{
	public Vector3 onDiskPositionOffset;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{		
		if (other.CompareTag("Player"))
		{
			print ("je suis attache à la base");
			other.transform.parent = transform;
			other.transform.position = other.transform.position + new Vector3( onDiskPositionOffset.x, onDiskPositionOffset.y ,onDiskPositionOffset.z);
		}
	}	
	
	
	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag("Player"))
		{
			print ("je suis detache à la base");
			other.transform.parent = null;
		}
	}	
	
}
