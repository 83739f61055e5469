// Stand-in for the Unity engine's Object, Component and MonoBehaviour: only what the game's scripts
// and the host call. Not the engine; Instantiate and Destroy work on the one scene GameObject keeps.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components; component fields that pointed
		/// inside the original point at the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
					{
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object value = field.GetValue(pair.Key);
							field.SetValue(pair.Value, value is Object inside && copies.ContainsKey(inside) ? copies[inside] : value);
						}
					}
				}
			}
			return copy;
		}

		/// <summary>
		/// Takes a GameObject and its children out of the scene; a second call does nothing.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}

		/// <summary>
		/// The shown components of type T in the scene, in the order their objects were made.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.scene)
			{
				if (gameObject.activeInHierarchy)
				{
					found.AddRange(gameObject.components.FindAll(c => c is T).ConvertAll(c => (T)c));
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
	}
}
