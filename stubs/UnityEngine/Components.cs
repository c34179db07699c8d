// Stand-in for the Unity engine (not Unity itself): the built-in components and assets the game's
// scripts use. No rendering and no physics simulation: cameras map taps to rays, colliders are
// plain boxes, a rigidbody only keeps its velocity, and audio and textures are records.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		/// <summary>The first active, enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.camera;
					if (Engine.Live(go) && go.tag == "MainCamera" && !ReferenceEquals(c, null) && c.enabled)
					{
						return c;
					}
				}
				return null;
			}
		}

		/// <summary>A plain mapping: the ray leaves the screen point at the camera's depth, looking along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>Hit by rays as a box of this size around its transform's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public sealed class WheelCollider : Collider
	{
		public float motorTorque;
		public float steerAngle;
	}

	public sealed class Rigidbody : Component
	{
		public float drag;
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>A unit mass: the force, turned by the body's rotation, changes velocity over this frame.</summary>
		public void AddRelativeForce(Vector3 force)
		{
			if (!isKinematic)
			{
				velocity = velocity + transform.rotation * force * Time.deltaTime;
			}
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>Every clip played, in order (Play records the source's own clip).</summary>
		public List<AudioClip> Played = new List<AudioClip>();
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
			Played.Add(clip);
		}

		public void Play()
		{
			Played.Add(clip);
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public sealed class RectTransform : Component
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
