using UnityEngine;

/// <summary>
/// Plays a touch as a held mouse button: pressed at once at the point given as fractions of the
/// screen from its bottom left corner, and released by a hidden object at its first update once
/// the duration has passed.
/// </summary>
public class AutomatedInput : MonoBehaviour
{
	private Vector3 screenPosition;
	private float timeLeft;

	public static void PerformTouch(float zX, float zY, float zDuration)
	{
		GameObject lGameObject = new GameObject();
		lGameObject.name = "AutomatedInput";

		AutomatedInput lTouch = lGameObject.AddComponent<AutomatedInput>();
		lTouch.screenPosition = new Vector3(zX * Screen.width, zY * Screen.height, 0f);
		lTouch.timeLeft = zDuration;

		Input.SetMouse(lTouch.screenPosition, true);
	}

	private void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			Input.SetMouse(screenPosition, false);
			Destroy(gameObject);
		}
	}
}
