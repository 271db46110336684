// Stand-in for the Unity engine, not Unity's code: sprites, renderers, materials, the box collider,
// animation and gizmos. There is no renderer: these only hold what the game sets on them.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A named sprite with no image.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			_floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return _floats.TryGetValue(propertyName, out float value) ? value : 0f;
		}
	}

	public class Renderer : Behaviour
	{
		public Material material { get; } = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; }
	}

	/// <summary>
	/// Only its enabled flag is read: the engine sends mouse messages to objects whose collider is on.
	/// </summary>
	public class BoxCollider : Behaviour
	{
	}

	/// <summary>
	/// Records the clip that the last cross-fade asked for.
	/// </summary>
	public class Animation : Behaviour
	{
		public string playingClip { get; private set; }

		public void CrossFade(string animation, float fadeLength)
		{
			playingClip = animation;
		}
	}

	/// <summary>
	/// Editor drawing; with no renderer it draws nothing.
	/// </summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}
