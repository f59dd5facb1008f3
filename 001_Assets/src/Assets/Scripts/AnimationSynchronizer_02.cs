using UnityEngine;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;

/// <summary>
/// Beside the avatar's Animation and SimpleMove06_Anims: on the local avatar (after StartSendingAnim)
/// sends each new clip to the others of the room; on a remote avatar plays the clip received.
/// lastState is the last clip.
/// </summary>
public class AnimationSynchronizer_02 : MonoBehaviour
{
	public string lastState = "idle";

	private bool sendMode = false;

	void StartSendingAnim()
	{
		sendMode = true;
	}

	void PlayAnimation(string clip)
	{
		if (sendMode)
		{
			SendAnimation(clip);
		}
		else
		{
			lastState = clip;

			Animation anim = GetComponentInChildren<Animation>();
			if (anim != null)
			{
				anim.CrossFade(clip, 0.2f);
			}
		}
	}

	void SendAnimation(string clip)
	{
		if (clip == lastState) return;

		lastState = clip;

		SmartFoxClient client = NetworkController.GetClient();
		if (client == null || client.GetActiveRoom() == null) return;

		SFSObject data = new SFSObject();
		data.Put("_cmd", "a");
		data.Put("mes", clip);
		client.SendObject(data);
	}
}
