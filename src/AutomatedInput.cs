using UnityEngine;

/// <summary>
/// Plays a touch at a point given as fractions of the screen from its bottom left corner: what
/// NGUI finds there is pressed at once, then released and clicked by a hidden object at its first
/// update once the duration has passed.
/// </summary>
public class AutomatedInput : MonoBehaviour
{
	private GameObject target;
	private float timeLeft;

	public static void PerformTouch(float zX, float zY, float zDuration)
	{
		if (!UICamera.Raycast(new Vector3(zX * Screen.width, zY * Screen.height, 0f)))
		{
			return;
		}

		GameObject lGameObject = new GameObject();
		lGameObject.name = "AutomatedInput";

		AutomatedInput lTouch = lGameObject.AddComponent<AutomatedInput>();
		lTouch.target = UICamera.hoveredObject;
		lTouch.timeLeft = zDuration;

		UICamera.Notify(lTouch.target, "OnPress", true);
	}

	private void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			UICamera.Notify(target, "OnPress", false);
			UICamera.Notify(target, "OnClick", null);
			Destroy(gameObject);
		}
	}
}
