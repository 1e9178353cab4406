// Stand-in for the Unity engine's runtime: the frame loop that the host program steps, the
// life-cycle messages, coroutines, Invoke, Instantiate, Destroy and box triggers. No rendering
// and no rigid-body simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// One frame is one fixed step of 1/50 s.
		/// </summary>
		public const float FrameTime = 0.02f;

		public static int frameCount;

		/// <summary>
		/// Exceptions thrown by the game's messages: logged and kept, and the frame goes on, as
		/// in Unity.
		/// </summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		static List<GameObject> _objects = new List<GameObject>();
		static List<Behaviour> _behaviours = new List<Behaviour>();
		static List<Coroutine> _coroutines = new List<Coroutine>();
		static List<Invocation> _invokes = new List<Invocation>();
		static List<KeyValuePair<Object, float>> _timed = new List<KeyValuePair<Object, float>>();
		static List<Object> _pending = new List<Object>();
		static HashSet<Tuple<Collider, Collider>> _touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();

		class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public float delay;
		}

		#region host

		/// <summary>
		/// Forgets every object, coroutine and timer without sending messages, resets time,
		/// input and the stand-ins' statics, and keeps PlayerPrefs in the given file.
		/// </summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject go in _objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			_objects.Clear();
			_behaviours.Clear();
			_coroutines.Clear();
			_invokes.Clear();
			_timed.Clear();
			_pending.Clear();
			_touching.Clear();
			Errors.Clear();
			frameCount = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Time.timeSinceLevelLoad = 0f;
			Input.mousePosition = Vector3.zero;
			Input.buttonDown = false;
			Input.buttonUp = false;
			Screen.width = 1280;
			Screen.height = 720;
			iTweenPath.paths.Clear();
			PlayerPrefs.path = prefsPath;
		}

		/// <summary>
		/// A root object that the loop does not run: a prefab. Parent its children before adding
		/// their components.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		/// <summary>
		/// The live objects of the scene, prefabs left out.
		/// </summary>
		public static List<GameObject> Objects()
		{
			return _objects.FindAll(go => !go.destroyed && !go.isPrefab);
		}

		/// <summary>
		/// Presses or releases the mouse button for the next frame.
		/// </summary>
		public static void MouseButton(bool down)
		{
			Input.buttonDown = down;
			Input.buttonUp = !down;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		/// <summary>
		/// One frame: Start, FixedUpdate and triggers (not while the time scale is 0), Update,
		/// coroutines, LateUpdate, due Invokes, then the destroys.
		/// </summary>
		public static void Step()
		{
			frameCount++;
			// Each frame moves game time on by exactly 0.02 s times the time scale, however long
			// the frame takes to run, unlike Unity, where deltaTime measures the elapsed time of
			// the last frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			foreach (Behaviour b in _behaviours.ToArray())
			{
				if (b.isActiveAndEnabled && b.awoken && !b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			if (Time.timeScale > 0f)
			{
				Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
				// FixedUpdate and the trigger check run exactly once per frame while the time
				// scale is above 0, with deltaTime scaled. Unity instead runs as many fixed steps
				// as the scaled elapsed time holds, so at a time scale of 0.5 it would run one
				// only every other frame.
				Broadcast("FixedUpdate");
				Triggers();
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Broadcast("Update");
			RunCoroutines();
			Broadcast("LateUpdate");
			RunInvokes();
			RunDestroys();
			Input.buttonDown = false;
			Input.buttonUp = false;
			_behaviours.RemoveAll(b => b.destroyed);
			_objects.RemoveAll(go => go.destroyed);
		}

		/// <summary>
		/// OnApplicationQuit to every behaviour, then PlayerPrefs is written.
		/// </summary>
		public static void Quit()
		{
			foreach (Behaviour b in _behaviours.ToArray())
			{
				if (b.isActiveAndEnabled)
				{
					Call(b, "OnApplicationQuit", null);
				}
			}
			// The objects are left as they are here, unlike Unity, which after OnApplicationQuit
			// also disables and destroys every object, sending OnDisable and OnDestroy.
			PlayerPrefs.Save();
		}

		static void Broadcast(string message)
		{
			foreach (Behaviour b in _behaviours.ToArray())
			{
				if (b.started && b.isActiveAndEnabled)
				{
					Call(b, message, null);
				}
			}
		}

		#endregion

		#region messages

		/// <summary>
		/// Calls the method by name at any visibility, inherited ones too; a value goes to a
		/// one-parameter method.
		/// </summary>
		internal static void Call(Component c, string name, object value)
		{
			MethodInfo method = Find(c.GetType(), name, value != null);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(c, method.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name + withValue;
			MethodInfo found;
			if (_methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name == name && (count == 0 || (count == 1 && withValue)))
					{
						if (found == null || count == 1)
						{
							found = m;
						}
					}
				}
			}
			_methods[key] = found;
			return found;
		}

		internal static void Invoke(MonoBehaviour owner, string name, float delay)
		{
			_invokes.Add(new Invocation { owner = owner, name = name, delay = delay });
		}

		/// <summary>
		/// A delay of 0 is due at this frame's end; others count scaled time.
		/// </summary>
		static void RunInvokes()
		{
			foreach (Invocation i in _invokes.ToArray())
			{
				i.delay -= Time.deltaTime;
				if (i.owner.destroyed)
				{
					_invokes.Remove(i);
				}
				else if (i.delay <= 0f)
				{
					_invokes.Remove(i);
					Call(i.owner, i.name, null);
				}
			}
		}

		#endregion

		#region life cycle

		internal static void Attach(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
			if (c is Transform)
			{
				_objects.Add(go);
			}
			else
			{
				Fill(c, 0);
			}
			if (c is Behaviour)
			{
				_behaviours.Add((Behaviour)c);
			}
		}

		/// <summary>
		/// Awake, then OnEnable, when the object is active in the scene.
		/// </summary>
		internal static void Awaken(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.destroyed || !b.owner.activeInHierarchy || b.owner.isPrefab)
			{
				return;
			}
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled && !b.enabledCalled && !b.destroyed && b.owner.activeInHierarchy)
			{
				b.enabledCalled = true;
				Call(b, "OnEnable", null);
			}
		}

		static void Disable(Behaviour b)
		{
			if (b.enabledCalled)
			{
				b.enabledCalled = false;
				Call(b, "OnDisable", null);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.enabled)
			{
				Awaken(b);
			}
			else
			{
				Disable(b);
			}
		}

		static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> tree = new List<GameObject> { root };
			for (int i = 0; i < tree.Count; i++)
			{
				foreach (Transform child in tree[i].transform.children)
				{
					tree.Add(child.gameObject);
				}
			}
			return tree;
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (GameObject g in Tree(go))
			{
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null)
					{
						continue;
					}
					if (nowActive)
					{
						Awaken(b);
					}
					else
					{
						Disable(b);
						StopCoroutines(b);
					}
				}
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			if (t > 0f)
			{
				_timed.Add(new KeyValuePair<Object, float>(obj, t));
			}
			else
			{
				_pending.Add(obj);
			}
		}

		static void RunDestroys()
		{
			for (int i = _timed.Count - 1; i >= 0; i--)
			{
				float left = _timed[i].Value - Time.deltaTime;
				if (left <= 0f)
				{
					_pending.Add(_timed[i].Key);
					_timed.RemoveAt(i);
				}
				else
				{
					_timed[i] = new KeyValuePair<Object, float>(_timed[i].Key, left);
				}
			}
			while (_pending.Count > 0)
			{
				Object obj = _pending[0];
				_pending.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		/// <summary>
		/// OnDisable, then OnDestroy on what was awake; the object then compares equal to null.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject go = obj as GameObject;
			List<Component> parts = new List<Component>();
			if (go == null)
			{
				parts.Add((Component)obj);
			}
			else
			{
				foreach (GameObject g in Tree(go))
				{
					parts.AddRange(g.components);
				}
			}
			foreach (Component c in parts)
			{
				if (c is Behaviour)
				{
					Disable((Behaviour)c);
					StopCoroutines((Behaviour)c);
				}
			}
			foreach (Component c in parts)
			{
				if (c is Behaviour && ((Behaviour)c).awoken)
				{
					Call(c, "OnDestroy", null);
				}
				c.destroyed = true;
			}
			if (go == null)
			{
				((Component)obj).owner.components.Remove((Component)obj);
				return;
			}
			foreach (GameObject g in Tree(go))
			{
				g.destroyed = true;
			}
			if (go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
		}

		#endregion

		#region serialized state

		static bool Serialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType);
		}

		static IEnumerable<FieldInfo> PublicFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				// Only public fields are filled and copied here, unlike Unity, which also
				// serializes non-public fields marked with SerializeField.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (Serialized(f))
					{
						yield return f;
					}
				}
			}
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static object New(Type t)
		{
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		}

		/// <summary>
		/// As Unity's serializer does: no public array, list or serializable class field is left
		/// null.
		/// </summary>
		static void Fill(object target, int depth)
		{
			if (depth > 7)
			{
				return;
			}
			foreach (FieldInfo f in PublicFields(target.GetType()))
			{
				Type t = f.FieldType;
				object value = f.GetValue(target);
				if (value == null && t.IsArray)
				{
					f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (value == null && IsList(t))
				{
					f.SetValue(target, Activator.CreateInstance(t));
				}
				else if (IsSerializableClass(t) && !t.IsAbstract)
				{
					if (value == null)
					{
						value = New(t);
						f.SetValue(target, value);
					}
					Fill(value, depth + 1);
				}
			}
		}

		/// <summary>
		/// Copies what Unity serializes: Object references remapped into the copy, arrays, lists
		/// and serializable classes copied deeply, plain values as they are. Anything else keeps
		/// the new instance's value.
		/// </summary>
		static bool Copy(object value, Type type, Dictionary<Object, Object> map, int depth, out object copy)
		{
			copy = value;
			if (value == null || type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType)
			{
				return true;
			}
			if (value is Object)
			{
				Object mapped;
				if (map.TryGetValue((Object)value, out mapped))
				{
					copy = mapped;
				}
				return true;
			}
			if (depth > 7)
			{
				return false;
			}
			if (type.IsArray || IsList(type))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList source = (IList)value;
				IList target = type.IsArray ? (IList)Array.CreateInstance(element, source.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < source.Count; i++)
				{
					object item;
					Copy(source[i], element, map, depth + 1, out item);
					if (type.IsArray)
					{
						target[i] = item;
					}
					else
					{
						target.Add(item);
					}
				}
				copy = target;
				return true;
			}
			// The copy takes the runtime class of the value. Unity's serializer, without
			// SerializeReference, stores a plain serializable class by the field's declared type,
			// so a subclass instance would come back as the base class.
			if (IsSerializableClass(value.GetType()))
			{
				copy = New(value.GetType());
				CopyFields(value, copy, map, depth + 1);
				return true;
			}
			return false;
		}

		static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in PublicFields(source.GetType()))
			{
				object copy;
				if (Copy(f.GetValue(source), f.FieldType, map, depth, out copy))
				{
					f.SetValue(target, copy);
				}
			}
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActiveSelf(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParentOnly(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform) && !c.destroyed)
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.owner = go;
					go.components.Add(copy);
					if (copy is Behaviour)
					{
						((Behaviour)copy).SetEnabledSilently(((Behaviour)c).enabled);
						_behaviours.Add((Behaviour)copy);
					}
					map[c] = copy;
				}
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		/// <summary>
		/// Copies the object's whole hierarchy and serialized state, then Awake and OnEnable on
		/// the copies at once. Returns the copy of the same kind as the original.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + " (Clone)";
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map, 0);
				}
			}
			foreach (GameObject g in Tree(root))
			{
				foreach (Component c in g.components.ToArray())
				{
					Awaken(c);
				}
			}
			return map[original];
		}

		#endregion

		#region coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			_coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(Behaviour owner)
		{
			foreach (Coroutine co in _coroutines)
			{
				if (co.owner == (object)owner)
				{
					co.done = true;
				}
			}
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Errors.Add(e);
				Console.Error.WriteLine(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				_coroutines.Remove(co);
				return;
			}
			// Any yield other than WaitForSeconds resumes on the next frame here, including a
			// nested coroutine, an end-of-frame wait or a fixed-update wait. In Unity, yielding a
			// coroutine waits until that coroutine finishes.
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.wait = wait == null ? 0f : wait.seconds;
			co.resumeFrame = frameCount + 1;
		}

		/// <summary>
		/// Resumes those due: next frame after a plain yield; WaitForSeconds counts scaled time
		/// and never ends while the time scale is 0.
		/// </summary>
		static void RunCoroutines()
		{
			foreach (Coroutine co in _coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed)
				{
					_coroutines.Remove(co);
					continue;
				}
				if (co.resumeFrame > frameCount)
				{
					continue;
				}
				if (co.wait > 0f)
				{
					co.wait -= Time.deltaTime;
					if (co.wait > 0f || Time.timeScale == 0f)
					{
						continue;
					}
				}
				Advance(co);
			}
		}

		#endregion

		#region triggers

		internal static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (Behaviour b in _behaviours)
			{
				Collider c = b as Collider;
				if (c != null && c.live)
				{
					found.Add(c);
				}
			}
			return found;
		}

		static bool Moves(Collider c)
		{
			return c is CharacterController || c.rigidbody != null;
		}

		/// <summary>
		/// OnTriggerEnter and OnTriggerExit to both objects when the world boxes of two colliders
		/// begin or stop overlapping; one of them is a trigger and one moves.
		/// </summary>
		static void Triggers()
		{
			List<Collider> all = Colliders();
			Vector3[] min = new Vector3[all.Count];
			Vector3[] max = new Vector3[all.Count];
			for (int i = 0; i < all.Count; i++)
			{
				// Overlap is tested between world-axis boxes around each collider, so rotated or
				// capsule colliders can touch here where Unity's exact shapes would not.
				all[i].WorldBounds(out min[i], out max[i]);
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i];
					Collider b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(Moves(a) || Moves(b)))
					{
						continue;
					}
					if (min[i].x <= max[j].x && max[i].x >= min[j].x && min[i].y <= max[j].y && max[i].y >= min[j].y
						&& min[i].z <= max[j].z && max[i].z >= min[j].z)
					{
						Tuple<Collider, Collider> pair = Tuple.Create(a, b);
						now.Add(pair);
						if (!_touching.Contains(pair))
						{
							entered.Add(pair);
						}
					}
				}
			}
			List<Tuple<Collider, Collider>> left = new List<Tuple<Collider, Collider>>();
			foreach (Tuple<Collider, Collider> pair in _touching)
			{
				if (!now.Contains(pair) && pair.Item1.live && pair.Item2.live)
				{
					left.Add(pair);
				}
			}
			// Only enter and exit are sent here. Unity also sends OnTriggerStay to both objects on
			// each fixed step while a pair keeps overlapping.
			_touching = now;
			foreach (Tuple<Collider, Collider> pair in entered)
			{
				Tell(pair, "OnTriggerEnter");
			}
			foreach (Tuple<Collider, Collider> pair in left)
			{
				Tell(pair, "OnTriggerExit");
			}
		}

		static void Tell(Tuple<Collider, Collider> pair, string message)
		{
			if (pair.Item1.live && pair.Item2.live)
			{
				pair.Item1.gameObject.SendMessage(message, pair.Item2);
			}
			if (pair.Item1.live && pair.Item2.live)
			{
				pair.Item2.gameObject.SendMessage(message, pair.Item1);
			}
		}

		#endregion
	}
}
