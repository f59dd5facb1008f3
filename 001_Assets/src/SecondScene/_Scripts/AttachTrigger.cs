/*
 * Lets the player parent elementToAttach to the object tagged Vessel while standing in this
 * trigger. Entering with the vessel under the Player sets okForAttach, which makes OnGUI show a
 * LOCK or UNLOCK button. The button flips lockUnlock, and OnTriggerStay applies it on each physics
 * step.
 */
using UnityEngine;

public class AttachTrigger : MonoBehaviour
{
	public Transform elementToAttach;
	public Vector3 attachmentPositionOffset;
	public Vector3 attachmentRotationOffset;
	/// <summary>
	/// Stops OnTriggerStay from reassigning the parent on every step while locked.
	/// </summary>
	private bool attached;
	public GUISkin gSkin;
	public int HorizontalButtonOffset;
	public Color colorButton;
	public bool okForAttach; 
	public bool lockUnlock;
	private GameObject ship;
	
	void Start()
	{
		// This lookup runs once, so if nothing is tagged Vessel, ship stays null and the enter and
		// stay checks never pass.
		ship = GameObject.FindGameObjectWithTag ("Vessel");
	}
	
	void Update()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{		
		// This only counts when the vessel sits somewhere under the entering collider's transform.
		if (other.CompareTag("Player") && ship != null && ship.transform.IsChildOf (other.transform) && elementToAttach != null )
		{
			print ("Bingo, suis dans AttachTrigger");
			okForAttach = true;
		}
	}
	
	
	void OnTriggerStay(Collider other)
	{
		if (other.CompareTag("Player") && ship != null && elementToAttach != null)
		{
			if (lockUnlock)
			{
				if (!attached)
				{
					elementToAttach.transform.parent = ship.transform;
					attached = true;
				}
			}else
			{
				elementToAttach.transform.parent = null;
				attached = false;
			}
		}
	}	
	
	
	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag("Player")  && elementToAttach != null)
		{
			print ("Bingo, je quitte AttachTrigger");
			okForAttach = false;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = gSkin;
		if (okForAttach)
		{
			if (!lockUnlock)
			{
				GUI.contentColor = colorButton;
				if (GUI.Button (new Rect (Screen.width - 200 + HorizontalButtonOffset, Screen.height - 50, 43, 43), "LOCK"))
				{
					print ("Bingo, suis dans LOCK");
					lockUnlock = true;
				}
			} else
			{
				GUI.contentColor = colorButton;
				if (GUI.Button (new Rect (Screen.width - 200 + HorizontalButtonOffset, Screen.height - 50, 43, 43), "UN\nLOCK"))
				{
					print ("Bingo, suis dans UNLOCK");
					lockUnlock = false;
					// Detaches at once, without waiting for the next stay step.
					elementToAttach.transform.parent = null;
				}
			}
				
		}
	}
	
}
