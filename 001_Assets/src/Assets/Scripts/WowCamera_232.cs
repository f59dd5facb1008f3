using UnityEngine;

// Camera script on the MainCamera: how far it may stand from the avatar.
public class WowCamera_232 : MonoBehaviour
{
	public float maxDistance = 20.0f;
}
