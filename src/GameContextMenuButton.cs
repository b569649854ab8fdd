/*
 * A menu button that shows one GameContextMenuButtonData. Init stores the data and a callback,
 * then ParseData copies the name, sprite, cost and state flags into the bound UI widgets. A click
 * plays the purchase sound only when the option is affordable, then passes the data to the
 * callback.
 */
using System;
using UnityEngine;

public class GameContextMenuButton : MenuButton
{
	[SerializeField]
	protected eGameContextMenuButtonPosition position;
	
	[SerializeField]
	protected UISprite buttonSprite;
	
	[SerializeField]
	protected UILabel nameLabel;
	
	[SerializeField]
	protected UILabel costLabel;
	
	[SerializeField]
	protected UISprite cantAffordOverlay;

	[SerializeField]
	protected UISprite blockedOverlay;

	/// <summary>
	/// Active when the option is not allowed; it swaps with the button container below.
	/// </summary>
	[SerializeField]
	protected UIWidgetContainer allowed;
	
	[SerializeField]
	protected UIWidgetContainer button;

	protected GameContextMenuButtonData data;
	protected Action<GameContextMenuButtonData> callback;
	
	public eGameContextMenuButtonPosition Position {
		get{ return position; }
	}
	
	public GameContextMenuButtonData Data {
		get{ return data; }
	}

	public virtual void Init(GameContextMenuButtonData zData, Action<GameContextMenuButtonData> zCallback)
	{
		callback = zCallback;
		data = zData;

		ParseData();
	}
	
	protected virtual void ParseData ()
	{
		nameLabel.text = data.name;
		// An empty sprite name leaves the sprite that was already set, so a reused button can keep
		// its previous icon.
		if (!string.IsNullOrEmpty(data.spriteName))
		{
			buttonSprite.spriteName = data.spriteName;
		}

		// An option without a cost (an ISE policy change) shows none.
		if (costLabel != null)
		{
			// A cost of 150 shows "150"; zero or a negative cost shows an empty label.
			costLabel.text = data.cost > 0 ? data.cost.ToString() : string.Empty;
		}

		// Shown while the ISE policy that the button flips is blocked.
		blockedOverlay.gameObject.SetActive( data.isePolicyValue == eIsePolicyValue.BLOCKED );

		// Independent of the allowed flag, so an option can show both this overlay and the
		// not-allowed container.
		cantAffordOverlay.gameObject.SetActive( !data.canAfford );

		// The allowed and button containers are only switched when allowed is assigned; otherwise
		// only the overlays reflect the state.
		if (allowed != null)
		{
			allowed.gameObject.SetActive( !data.allowed );
			button.gameObject.SetActive( data.allowed );
		}
	}

	protected override void OnButtonClick ()
	{
		// Only play the click if it can be pressed
		if (data.canAfford)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("buyButton");
		}
		
		// The callback runs even when the option cannot be afforded; only the sound is skipped.
		callback( data );
	}
}
