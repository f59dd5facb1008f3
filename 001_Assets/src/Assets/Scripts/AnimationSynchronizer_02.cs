using UnityEngine;

public class AnimationSynchronizer_02 : MonoBehaviour
{
	public string lastState = "idle";
}
