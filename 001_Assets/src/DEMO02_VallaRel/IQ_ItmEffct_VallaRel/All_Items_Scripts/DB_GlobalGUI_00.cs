using UnityEngine;

// On the "NetworkController" object: enter is true while the Enter key is free for the game's keys.
public class DB_GlobalGUI_00 : MonoBehaviour
{
	public bool enter = true;
}
