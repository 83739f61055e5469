// Stand-in for the Unity engine's GameObject and Transform: only what the game's scripts and the
// host call. Every GameObject made joins the one scene until it is destroyed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool destroyed;

		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// Depth first from this object, shown objects only, as Unity's default.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = activeInHierarchy ? GetComponent<T>() : null;
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// In this stub a tag that was never defined gives null, unlike Unity, which throws.
			return scene.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		internal GameObject Copy(Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copies[this] = copy;
			foreach (Component component in components)
			{
				Component copied = (Component)System.Activator.CreateInstance(component.GetType());
				copied.gameObject = copy;
				copy.components.Add(copied);
				copies[component] = copied;
			}
			copies[transform] = copy.transform;
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.Copy(copies).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		internal void Remove()
		{
			if (destroyed)
			{
				return;
			}
			while (transform.childCount > 0)
			{
				transform.GetChild(0).gameObject.Remove();
			}
			transform.SetParent(null, false);
			// This stub takes the object out at once; Unity destroys objects only at the end of
			// the current frame.
			destroyed = true;
			scene.Remove(this);
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}
}
