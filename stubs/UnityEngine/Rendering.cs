// Stand-in for Unity's materials, renderers, particles, camera, audio and UI.Image: nothing drawn or heard, state kept.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; foreach (var p in source.floats) floats[p.Key] = p.Value; }
		public void SetFloat(string property, float value) => floats[property] = value;
		public float GetFloat(string property) => floats.TryGetValue(property, out var v) ? v : 0f;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial;
		[System.NonSerialized] bool ownMaterial;
		/// <summary>The renderer's own copy, made on first use.</summary>
		public Material material
		{
			get { if (!ownMaterial) { sharedMaterial = sharedMaterial ? new Material(sharedMaterial) : new Material(); ownMaterial = true; } return sharedMaterial; }
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}

	public class LineRenderer : Renderer
	{
		/// <summary>
		/// There are always exactly two points and no positionCount to change that, unlike Unity's
		/// LineRenderer; an index past 1 throws.
		/// </summary>
		Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
	}

	public class ParticleSystem : Component
	{
		bool emitting = true;
		public EmissionModule emission => new EmissionModule(this);
		public struct EmissionModule
		{
			readonly ParticleSystem system;
			internal EmissionModule(ParticleSystem system) { this.system = system; }
			public bool enabled { get => system.emitting; set => system.emitting = value; }
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Once Play is called, isPlaying stays true, as no clip runs and no Stop exists; in Unity
		/// it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
		/// <summary>A ray from the camera through a pixel of the screen.</summary>
		public Ray ScreenPointToRay(Vector3 pixel)
		{
			float half = Mathf.Deg2Rad * fieldOfView / 2, scale = (float)System.Math.Tan(half) / (Screen.height / 2f);
			Vector3 dir = transform.forward + transform.right * ((pixel.x - Screen.width / 2f) * scale) + transform.up * ((pixel.y - Screen.height / 2f) * scale);
			return new Ray(transform.position, dir);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public Color color = Color.white; }
}

// Namespaces that the scripts import without using a member of them.
namespace UnityEngine.Audio { public class AudioMixer : Object { } }
namespace UnityEngine.EventSystems { public class EventSystem : MonoBehaviour { } }
namespace UnityEngine.Rendering { public enum ShadowCastingMode { Off, On } }
namespace UnityStandardAssets.CinematicEffects { public class TonemappingColorGrading : UnityEngine.MonoBehaviour { } }
namespace DigitalOpus.MB.Core { public class MB3_MeshCombiner { } }
