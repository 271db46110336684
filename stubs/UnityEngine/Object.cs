// Stand-in for the Unity engine, not Unity's code: the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform) with only the members that the game and player/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the scene holds. A null reference reads as false, as in Unity.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		public static implicit operator bool(Object theObject)
		{
			return !ReferenceEquals(theObject, null);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Components of the type on active objects, in an array of that element type so callers may
		/// cast it to an array of the type itself.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();

		private bool _activeSelf = true;

		/// <summary>
		/// A new object joins the scene that is being built or played.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Transform transform { get; private set; }

		/// <summary>
		/// Active only while it and every parent above it are active.
		/// </summary>
		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			_activeSelf = value;
		}

		/// <summary>
		/// The first active object of the scene with that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public Animation animation
		{
			get { return gameObject.animation; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>
	/// Base of the game's scripts. The engine sends Start, Update and the mouse messages by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool Started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(routine);
		}

		/// <summary>
		/// Starts the script's own coroutine method of that name; StopCoroutine stops it by the same name.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine((IEnumerator)OwnMethod(methodName).Invoke(this, null), this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopRoutines(this, methodName);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Calls the script's own method of that name, public or private, if it has one.
		/// </summary>
		internal void SendMessage(string methodName)
		{
			MethodInfo method = OwnMethod(methodName);
			if (method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		/// <summary>
		/// The script's own method of that name with no parameters, public or private, or null.
		/// </summary>
		private MethodInfo OwnMethod(string methodName)
		{
			return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}
	}

	/// <summary>
	/// Position and rotation. A child's position is its parent's position plus its own offset; setting
	/// the parent keeps the world position. Translate moves along the world axes.
	/// </summary>
	public class Transform : Component
	{
		private Transform _parent;
		private Vector3 _localPosition;
		private Vector3 _eulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 worldPosition = position;
				_parent = value;
				position = worldPosition;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.position + _localPosition; }
			set { _localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// Each angle is kept in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return _eulerAngles; }
			set { _eulerAngles = new Vector3(WrapAngle(value.x), WrapAngle(value.y), WrapAngle(value.z)); }
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}

		private static float WrapAngle(float angle)
		{
			angle %= 360f;
			if (angle < 0f)
			{
				angle += 360f;
			}
			return angle >= 360f ? angle - 360f : angle;
		}
	}
}
