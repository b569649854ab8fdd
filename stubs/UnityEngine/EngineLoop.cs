// Stand-in for the engine's player loop and object registry: the host drives it one frame per RunFrame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();       // scene objects, creation order
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>(); // scene behaviours, creation order
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<Object> s_PendingDestroy = new List<Object>();
		internal static Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();        // prefabs and clips, by resource path
		private static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		private static List<KeyValuePair<string, AsyncOperation>> s_PendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		private static int s_BuildDepth;
		private static bool s_InFrame;

		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }

		internal static bool Building { get { return s_BuildDepth > 0; } }

		// The frame running now; between frames, the one before the next.
		internal static int CurrentFrame { get { return s_InFrame ? FrameCount : FrameCount - 1; } }

		//--------------------------------------------------
		// Host-facing calls
		//--------------------------------------------------
		public static void Reset()
		{
			foreach (GameObject gameObject in s_Objects)
			{
				MarkDestroyed(gameObject);
			}
			foreach (Object asset in s_Assets.Values)
			{
				if (asset is GameObject)
				{
					foreach (Transform t in ((GameObject)asset).GetComponentsInChildren<Transform>(true))
					{
						MarkDestroyed(t.gameObject);
					}
				}
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_PendingDestroy.Clear();
			s_Assets.Clear();
			s_Scenes.Clear();
			s_PendingLoads.Clear();
			s_BuildDepth = 0;
			s_InFrame = false;
			FrameCount = 0;
			QuitRequested = false;
			Input.Clear();
			PlayerPrefs.Clear();
		}

		public static IDisposable Build()
		{
			++s_BuildDepth;
			return new BuildScope();
		}

		private sealed class BuildScope : IDisposable
		{
			private bool m_Ended;

			public void Dispose()
			{
				if (m_Ended)
				{
					return;
				}
				m_Ended = true;
				if (--s_BuildDepth == 0)
				{
					foreach (MonoBehaviour behaviour in s_Behaviours.ToArray())
					{
						if (!behaviour.m_Destroyed && behaviour.m_GameObject.m_InScene && behaviour.m_GameObject.activeInHierarchy)
						{
							Wake(behaviour);
						}
					}
				}
			}
		}

		public static void RegisterPrefab(string zResourcePath, GameObject zPrefab)
		{
			foreach (Transform t in zPrefab.GetComponentsInChildren<Transform>(true))
			{
				t.m_GameObject.m_InScene = false;
			}
			s_Objects.RemoveAll(x => !x.m_InScene);
			s_Behaviours.RemoveAll(x => !x.m_GameObject.m_InScene);
			RegisterAsset(zResourcePath, zPrefab);
		}

		public static void RegisterAsset(string zResourcePath, Object zAsset)
		{
			s_Assets[zResourcePath] = zAsset;
		}

		public static void RegisterScene(string zSceneName, Action zBuild)
		{
			s_Scenes[zSceneName] = zBuild;
		}

		internal static AsyncOperation LoadScene(string zSceneName)
		{
			AsyncOperation operation = new AsyncOperation();
			s_PendingLoads.Add(new KeyValuePair<string, AsyncOperation>(zSceneName, operation));
			return operation;
		}

		public static void RunFrames(int zCount)
		{
			for (int i = 0; i < zCount && !QuitRequested; ++i)
			{
				RunFrame();
			}
		}

		public static void RunFrame()
		{
			s_InFrame = true;
			Input.BeginFrame();

			KeyValuePair<string, AsyncOperation>[] loads = s_PendingLoads.ToArray();
			s_PendingLoads.Clear();
			foreach (KeyValuePair<string, AsyncOperation> load in loads)
			{
				Action build;
				if (s_Scenes.TryGetValue(load.Key, out build))
				{
					using (Build())
					{
						build();
					}
				}
				else
				{
					Debug.LogError("Level '" + load.Key + "' couldn't be loaded because it has not been registered");
				}
				load.Value.m_IsDone = true;
			}

			// Start before the first Update; a Start may create objects whose Start then runs too.
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour behaviour in s_Behaviours.ToArray())
				{
					if (behaviour.m_OnEnableCalled && !behaviour.m_Started && !behaviour.m_Destroyed)
					{
						behaviour.m_Started = true;
						started = true;
						object routine = Send(behaviour, Message.Start);
						if (routine is System.Collections.IEnumerator)
						{
							behaviour.StartCoroutine((System.Collections.IEnumerator)routine);
						}
					}
				}
			}

			// FixedUpdate runs exactly once a frame here; Unity runs it on a fixed timestep, so
			// zero or several times a frame.
			SendToAll(Message.FixedUpdate);
			SendToAll(Message.Update);
			StepCoroutines(false);
			SendToAll(Message.LateUpdate);
			StepCoroutines(true);

			Object[] destroys = s_PendingDestroy.ToArray();
			s_PendingDestroy.Clear();
			foreach (Object destroy in destroys)
			{
				Object.DestroyImmediate(destroy);
			}
			s_Objects.RemoveAll(x => x.m_Destroyed || !x.m_InScene);
			s_Behaviours.RemoveAll(x => x.m_Destroyed || !x.m_GameObject.m_InScene);

			++FrameCount;
			Input.EndFrame();
			s_InFrame = false;
		}

		private static void SendToAll(Message zMessage)
		{
			foreach (MonoBehaviour behaviour in s_Behaviours.ToArray())
			{
				if (behaviour.m_OnEnableCalled && behaviour.m_Started && !behaviour.m_Destroyed)
				{
					Send(behaviour, zMessage);
				}
			}
		}

		private static void StepCoroutines(bool zEndOfFrame)
		{
			foreach (Coroutine coroutine in s_Coroutines.ToArray())
			{
				if (!coroutine.m_Done && coroutine.IsReady(zEndOfFrame))
				{
					coroutine.Advance();
				}
			}
			s_Coroutines.RemoveAll(x => x.m_Done);
		}

		//--------------------------------------------------
		// Activation
		//--------------------------------------------------
		// Awake once, when first active in the scene; then OnEnable if enabled.
		internal static void Wake(MonoBehaviour zBehaviour)
		{
			if (!zBehaviour.m_Awoken)
			{
				zBehaviour.m_Awoken = true;
				Send(zBehaviour, Message.Awake);
			}
			if (zBehaviour.enabled && !zBehaviour.m_OnEnableCalled && !zBehaviour.m_Destroyed && zBehaviour.m_GameObject.activeInHierarchy)
			{
				zBehaviour.m_OnEnableCalled = true;
				Send(zBehaviour, Message.OnEnable);
			}
		}

		private static void Disable(MonoBehaviour zBehaviour)
		{
			if (zBehaviour.m_OnEnableCalled)
			{
				zBehaviour.m_OnEnableCalled = false;
				Send(zBehaviour, Message.OnDisable);
			}
		}

		// After SetActive or a new parent: wakes or disables the tree if its activeInHierarchy changed.
		internal static void ActivationChanged(GameObject zGameObject, bool zWasActive)
		{
			bool active = zGameObject.activeInHierarchy;
			// While a build scope is open, SetActive wakes and disables nothing, and the outermost
			// scope's end wakes the behaviours instead; Unity runs Awake, OnEnable and OnDisable
			// inside the SetActive call.
			if (active == zWasActive || !zGameObject.m_InScene || Building)
			{
				return;
			}
			foreach (Transform t in zGameObject.GetComponentsInChildren<Transform>(true))
			{
				foreach (Component component in t.m_GameObject.m_Components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour == null || behaviour.m_Destroyed)
					{
						continue;
					}
					if (active && t.m_GameObject.activeInHierarchy)
					{
						Wake(behaviour);
					}
					else if (!active)
					{
						Disable(behaviour);
						behaviour.StopCoroutines();
					}
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour zBehaviour)
		{
			if (zBehaviour.enabled)
			{
				// Enabling inside a build scope leaves OnEnable to the scope's end; Unity calls it
				// at once.
				if (zBehaviour.m_Awoken && zBehaviour.m_GameObject.m_InScene && zBehaviour.m_GameObject.activeInHierarchy && !Building)
				{
					Wake(zBehaviour);
				}
			}
			else
			{
				Disable(zBehaviour);
			}
		}

		//--------------------------------------------------
		// Destruction: OnDisable for the whole tree, then OnDestroy for what was awake.
		//--------------------------------------------------
		internal static void DestroyGameObject(GameObject zGameObject)
		{
			Transform[] tree = zGameObject.GetComponentsInChildren<Transform>(true);
			foreach (Transform t in tree)
			{
				foreach (Component component in t.m_GameObject.m_Components.ToArray())
				{
					if (component is MonoBehaviour)
					{
						Disable((MonoBehaviour)component);
					}
				}
			}
			foreach (Transform t in tree)
			{
				foreach (Component component in t.m_GameObject.m_Components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.m_Awoken && !behaviour.m_Destroyed)
					{
						Send(behaviour, Message.OnDestroy);
					}
				}
			}
			Transform parent = zGameObject.transform.m_Parent;
			if (parent != null)
			{
				parent.m_Children.Remove(zGameObject.transform);
				zGameObject.transform.m_Parent = null;
			}
			foreach (Transform t in tree)
			{
				MarkDestroyed(t.m_GameObject);
			}
		}

		internal static void DestroyComponent(Component zComponent)
		{
			MonoBehaviour behaviour = zComponent as MonoBehaviour;
			if (behaviour != null)
			{
				Disable(behaviour);
				if (behaviour.m_Awoken)
				{
					Send(behaviour, Message.OnDestroy);
				}
				behaviour.StopCoroutines();
			}
			zComponent.m_Destroyed = true;
			zComponent.m_GameObject.m_Components.Remove(zComponent);
		}

		private static void MarkDestroyed(GameObject zGameObject)
		{
			zGameObject.m_Destroyed = true;
			foreach (Component component in zGameObject.m_Components)
			{
				component.m_Destroyed = true;
				if (component is MonoBehaviour)
				{
					((MonoBehaviour)component).StopCoroutines();
				}
			}
		}

		//--------------------------------------------------
		// Messages: found by name whatever their access, on the type or a base type (the most derived wins).
		//--------------------------------------------------
		internal enum Message { Awake, OnEnable, OnDisable, Start, Update, LateUpdate, FixedUpdate, OnDestroy }

		private static Dictionary<Type, MethodInfo[]> s_MessageMethods = new Dictionary<Type, MethodInfo[]>();

		internal static object Send(MonoBehaviour zBehaviour, Message zMessage)
		{
			MethodInfo[] methods;
			Type type = zBehaviour.GetType();
			if (!s_MessageMethods.TryGetValue(type, out methods))
			{
				string[] names = Enum.GetNames(typeof(Message));
				methods = new MethodInfo[names.Length];
				for (int i = 0; i < names.Length; ++i)
				{
					for (Type t = type; methods[i] == null && t != typeof(MonoBehaviour); t = t.BaseType)
					{
						methods[i] = t.GetMethod(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					}
				}
				s_MessageMethods[type] = methods;
			}
			MethodInfo method = methods[(int)zMessage];
			if (method == null)
			{
				return null;
			}
			// As the engine does, an exception in a message is logged and the frame goes on.
			try
			{
				return method.Invoke(zBehaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return null;
			}
		}
	}
}
