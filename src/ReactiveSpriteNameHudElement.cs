/*
 * Shows a number of up to two digits with one sprite per digit, each named by a prefix plus the
 * digit, and pulses the container's scale on change. From 10 up, the tens sprite is shown and both
 * digits use the over-ten layout; below 10 it is hidden and the units digit uses the single-digit
 * layout.
 */
using UnityEngine;

public class ReactiveSpriteNameHudElement : ReactiveHudElement {
	public const string NET_LEVEL_SPRITE_NAME_PREFIX = "netLevel_";

	[SerializeField]
	private UIWidget container;

	[SerializeField]
	private UISprite units;

	[SerializeField]
	private DigitConfig units_subten;

	[SerializeField]
	private DigitConfig units_overten;

	[SerializeField]
	private UISprite tens;

	[SerializeField]
	private DigitConfig tens_overten;

	/// <summary>
	/// Starting at -1 means the first value, even 0, is drawn.
	/// </summary>
	private int value = -1;

	public override void SetValue(int zValue) {
		if(zValue == value) return;

		value = zValue;
		
		// Example: 27 makes the tens sprite "netLevel_2" and the units sprite "netLevel_7".
		int tensDigit = zValue / 10;
		int unitsDigit = zValue % 10;

		string tensStr = NET_LEVEL_SPRITE_NAME_PREFIX + tensDigit;
		string unitsStr = NET_LEVEL_SPRITE_NAME_PREFIX + unitsDigit;

		this.units.spriteName = unitsStr;
		this.tens.spriteName = tensStr;

		// Example: 7 hides the tens sprite and uses units_subten, while 12 shows "netLevel_1"
		// beside "netLevel_2".
		if(tensDigit > 0) {
			this.tens.gameObject.SetActive(true);

			Set(this.units, this.units_overten);
			Set(this.tens, this.tens_overten);
		} else {
			Set(this.units, this.units_subten);

			this.tens.gameObject.SetActive(false);
		}
		
		StartChange();
	}

	/// <summary>
	/// Applies a layout: local position, and size truncated to whole pixels.
	/// </summary>
	private void Set(UISprite sprite, DigitConfig config) {
		sprite.transform.localPosition = config.pos;

		sprite.width = (int)config.size.x;
		sprite.height = (int)config.size.y;
	}

	protected override void SetScale(float zScale) {
		container.transform.localScale = Vector3.one*zScale;
	}

	/// <summary>
	/// Position and size of a digit sprite, set in the inspector.
	/// </summary>
	[System.Serializable]
	public class DigitConfig {
		public Vector2 pos;
		public Vector2 size;
	}
}
