/*
 * Toggles StaticSwitches.display when left Alt is pressed while left Ctrl is held.
 */
using UnityEngine;

public class GUIOnOff : MonoBehaviour
{

	void Start()
	{
	}
	
	void Update()
	{
		if (Input.GetKeyDown( "left alt") && Input.GetKey("left ctrl"))
		{
			if (StaticSwitches.display)
			{
				StaticSwitches.display = false;
			} else
			{
				StaticSwitches.display = true;
			}
			
		}
	}
		
}
