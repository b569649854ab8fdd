// Stand-in for NGUI 3.x UICamera: the UI camera, the last raycast hit, and NGUI's press and click messages.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;

	private static List<UICamera> list = new List<UICamera>();
	private static Camera fallbackCamera;

	//--------------------------------------------------
	// The camera of the first enabled UICamera; without one, a plain camera made on first use.
	//--------------------------------------------------
	public static Camera mainCamera
	{
		get
		{
			list.RemoveAll(x => x == null);
			foreach (UICamera uiCamera in list)
			{
				Camera camera = uiCamera.GetComponent<Camera>();
				if (camera != null)
				{
					return camera;
				}
			}
			if (fallbackCamera == null)
			{
				fallbackCamera = new GameObject("UICamera").AddComponent<Camera>();
			}
			return fallbackCamera;
		}
	}

	private void OnEnable()
	{
		list.Add(this);
	}

	private void OnDisable()
	{
		list.Remove(this);
	}

	//--------------------------------------------------
	// The stand-in's own input: a touch on zTarget, as NGUI's raycast would have found it.
	//--------------------------------------------------
	public static void Press(GameObject zTarget, bool zPressed)
	{
		lastHit = HitOn(zTarget);
		Notify(zTarget, "OnPress", zPressed);
	}

	public static void Click(GameObject zTarget)
	{
		Press(zTarget, true);
		Press(zTarget, false);
		Notify(zTarget, "OnClick", null);
	}

	//--------------------------------------------------
	// As NGUI's: the nearest active collider under the screen point becomes hoveredObject, and
	// where it was hit lastHit.
	//--------------------------------------------------
	public static bool Raycast(Vector3 zScreenPosition)
	{
		Ray ray = mainCamera.ScreenPointToRay(zScreenPosition);
		hoveredObject = null;
		foreach (Collider collider in UnityEngine.Object.FindObjectsOfType<Collider>())
		{
			RaycastHit hit;
			if (collider.Raycast(ray, out hit, float.MaxValue) && (hoveredObject == null || hit.distance < lastHit.distance))
			{
				hoveredObject = collider.gameObject;
				lastHit = hit;
			}
		}
		return hoveredObject != null;
	}

	// Where the mouse ray meets the target's collider; else the target's own position.
	private static RaycastHit HitOn(GameObject zTarget)
	{
		RaycastHit hit;
		Collider targetCollider = zTarget.GetComponent<Collider>();
		if (targetCollider != null && targetCollider.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue))
		{
			return hit;
		}
		hit = new RaycastHit();
		hit.point = zTarget.transform.position;
		return hit;
	}

	//--------------------------------------------------
	// As NGUI's SendMessage: an active target's components each get the message if they declare it,
	// whatever its access, on their type or a base type (the most derived wins).
	//--------------------------------------------------
	public static void Notify(GameObject zTarget, string zMessage, object zArgument)
	{
		if (zTarget == null || !zTarget.activeInHierarchy)
		{
			return;
		}

		Type[] parameterTypes = zArgument == null ? Type.EmptyTypes : new Type[] { zArgument.GetType() };
		object[] arguments = zArgument == null ? null : new object[] { zArgument };
		foreach (MonoBehaviour behaviour in zTarget.GetComponents<MonoBehaviour>())
		{
			MethodInfo method = FindMethod(behaviour.GetType(), zMessage, parameterTypes);
			if (method != null)
			{
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	private static MethodInfo FindMethod(Type zType, string zName, Type[] zParameterTypes)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type type = zType; type != null; type = type.BaseType)
		{
			MethodInfo method = type.GetMethod(zName, flags, null, zParameterTypes, null);
			if (method != null)
			{
				return method;
			}
		}
		return null;
	}
}
