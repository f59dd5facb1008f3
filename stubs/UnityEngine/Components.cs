// Stand-in for Unity's built-in components: Animation, AudioSource, GUITexture, TextMesh, Renderer, Colliders,
// CharacterController and Camera, each keeping the observable result of what the scripts ask (no rendering, no sound).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Material : Object { public Color color = Color.white; }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>The clip now playing (null: none).</summary>
		public string Playing { get; private set; }

		public bool isPlaying { get { return Playing != null; } }
		public bool IsPlaying(string name) { return Playing == name; }
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		/// <summary>
		/// Any name plays and true is returned, whereas Unity's Animation.Play returns false when
		/// there is no clip of that name on the component.
		/// </summary>
		public bool Play(string name) { Playing = name; return true; }
		public void CrossFade(string name) { Playing = name; }
		/// <summary>
		/// The fade length is ignored and the switch is immediate, whereas Unity blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Playing = name; }
		public void Stop() { Playing = null; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>The clips played so far.</summary>
		public List<AudioClip> Played { get; private set; } = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void Play() { Played.Add(clip); isPlaying = true; }
		public void PlayOneShot(AudioClip c) { Played.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { Played.Add(c); }
		public void Stop() { isPlaying = false; }
		internal override void OnCloned() { Played = new List<AudioClip>(); }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class TextMesh : Component { public string text = ""; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void OnCloned() { material = new Material { color = material.color }; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
		// slab test: the distance along the ray to the box, if it hits
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = min[i], hi = max[i];
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center, size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); } }
	}
	public class BoxCollider : Collider { }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	public class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f;
		public bool isGrounded { get; private set; }

		const float skinWidth = 0.01f;

		// Moves by the motion; going down onto a solid collider (or resting on it, within the skin) stops on its top.
		public CollisionFlags Move(Vector3 motion)
		{
			// Only downward motion is resolved, and only onto the top of other colliders; Unity's
			// CharacterController also stops at walls and ceilings.
			transform.position += motion;
			isGrounded = false;
			if (motion.y <= 0)
			{
				Bounds me = new Bounds(transform.TransformPoint(center), new Vector3(radius * 2, height, radius * 2));
				Bounds skin = new Bounds(me.center, me.size + new Vector3(0, 2 * skinWidth, 0));
				foreach (Collider c in Object.FindObjectsOfType<Collider>())
				{
					if (c == this || c.isTrigger || !c.enabled || c.transform.IsChildOf(transform)) continue;
					Bounds b = c.bounds;
					if (b.Intersects(skin) && me.center.y >= b.max.y - 0.5f * height)
					{
						transform.position += new Vector3(0, b.max.y - me.min.y, 0);
						isGrounded = true;
					}
				}
			}
			return isGrounded ? CollisionFlags.CollidedBelow : CollisionFlags.None;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The field of view is fixed at 60 here, whereas in Unity it is a settable property that
		/// only defaults to 60.
		/// </summary>
		const float fieldOfView = 60;
		public static Camera main
		{
			get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}
		// a pinhole camera at the transform, looking along its forward
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (p.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, y = (p.y / Screen.height * 2 - 1) * t;
			return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// the nearest collider whose bounds the ray meets (as in Unity, not one that the ray starts inside)
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float d;
				// Hits are tested against axis-aligned bounds, not against the collider's own
				// shape as in Unity.
				if (c.enabled && c.bounds.IntersectRay(ray, out d) && d > 0 && d <= maxDistance && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}
	}
}
