/*
 * Shows an elliptical attack-range indicator while the owner's primary weapon flags it visible,
 * checked each visual update, resizing the widget only when the rounded range changes.
 */
using UnityEngine;

public class TowerAttackRangeVisualController : OwnedWorldEntityVisualController<TowerController>
{
	[SerializeField]
	private UIWidget rangeWidget;

	/// <summary>
	/// Last range applied; null forces sizing on the first visible refresh.
	/// </summary>
	private float? displayedRange;

	private void Awake()
	{
		gameObject.SetActive(false);
	}

	public override void UpdateLogic(float zDeltaTime)
	{
	}

	public override void UpdateVisuals(float zDeltaTime)
	{
		Refresh();
	}

	private void Refresh()
	{
		if (Owner.PrimaryWeapon.AttackRangeVisibility && !gameObject.activeSelf)
		{
			GamePanel.RebuildAllDrawCalls();
		}
		gameObject.SetActive(Owner.PrimaryWeapon.AttackRangeVisibility);
		if (!Owner.PrimaryWeapon.AttackRangeVisibility)
		{
			return;
		}
		// Rounding means ranges 3.6 and 4.2 both give range 4, diameter 8.
		float range = Mathf.RoundToInt(Owner.PrimaryWeapon.AttackRange);
		float diameter = range * 2f;
		if (!displayedRange.HasValue || displayedRange.Value != range)
		{
			int width = Mathf.RoundToInt(diameter);
			int height = Mathf.RoundToInt(GameConstants.ELLIPSE_RANGE_FACTOR * diameter);
			rangeWidget.SetDimensions(width, height);
			// Raising by half the height puts the ellipse's lower edge at the parent's origin.
			transform.localPosition = new Vector3(0f, height * 0.5f, 0f);
			displayedRange = range;
		}
	}

	public override void Reset()
	{
		gameObject.SetActive(false);
	}
}
