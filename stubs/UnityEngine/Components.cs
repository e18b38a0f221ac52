// Stand-in for the Unity engine's built-in components and assets. They keep what is asked of them
// (the clip playing, speed, enabled, kinematic) so it can be read; nothing renders or sounds.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Animator : Behaviour { }

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.ContainsKey(clip))
					states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public bool isPlaying => playing != null;
		public void Play() => playing = "default";
		public void CrossFade(string clip) => playing = clip;
		public void Stop() => playing = null;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public AudioClip lastShot;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip shot) => lastShot = shot;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 angularVelocity;

		/// <summary>
		/// Mode and mass are ignored here: torque times deltaTime goes straight into
		/// angularVelocity, whereas Unity applies the torque in its physics step through the body's
		/// inertia.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity = angularVelocity + torque * Time.deltaTime;
	}

	public class Collider : Behaviour { }
	public class CharacterController : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}
}
