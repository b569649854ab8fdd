/*
 * Animates a user entity walking along a path. On each logic tick while following the path, it
 * updates the entity's facing from its movement, flips the sprite, and picks a uniform skin by
 * gender and facing. It also attaches the carried device and plays a looping walk or carry clip.
 * Gate and removal states switch the visuals off, and any other state is logged as an error.
 * RefreshUserSkin runs before RefreshUserAnimation in the same tick because it raises skinchange,
 * which the animation step uses to force a resample after a skin swap and then clears.
 */
using UnityEngine;

public class AnimatedUserTrafficVisualController : OwnedAnimatedEntityVisualController<UserTrafficController>
{
	enum eUserAnimation
	{
		WALK,
		CARRY
	}

	enum eVerticalDirection
	{
		FORWARDS,
		BACKWARDS
	}

	enum eHorizontalDirection
	{
		RIGHT,
		LEFT
	}

	/// <summary>
	/// Each axis has only two values and no neutral one. They default to FORWARDS and RIGHT, the
	/// first enum members.
	/// </summary>
	private AnimatedUserTrafficVisualController.eVerticalDirection currentVerticalDirection;

	private AnimatedUserTrafficVisualController.eHorizontalDirection currentHorizontalDirection;

	/// <summary>
	/// Chooses male or female variants for the office, suit and casual uniforms. Shady and
	/// tradesman uniforms use male skins whatever this value is.
	/// </summary>
	public bool IsMale { get; set; }

	private Vector2 CurrentPosition
	{
		get
		{
			return base.Owner.CurrentPosition;
		}
	}

	private Vector2 NextPosition
	{
		get
		{
			return base.Owner.NextPosition;
		}
	}

	public override void UpdateLogic(float zDeltaTime)
	{
		this.RefreshAnimatedVisuals(zDeltaTime);
	}

	public override void UpdateVisuals(float zDeltaTime)
	{
		base.UpdateVisuals(zDeltaTime);
	}

	/// <summary>
	/// Only switches the visuals on. Facing and the remembered skin name carry over from earlier
	/// use.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		base.EnsureVisualsSwitchedOn();
	}

	private void RefreshAnimatedVisuals(float zDeltaTime)
	{
		eTrafficState state = base.Owner.UserTraffic.State;
		switch (state)
		{
		case eTrafficState.FOLLOWING_PATH:
		{
			this.DetermineMovementDirection(zDeltaTime);
			this.RefreshHorizontalFlip(this.currentHorizontalDirection, this.currentVerticalDirection);
			this.RefreshUserSkin(base.Owner.UserTraffic.UserUniform, this.currentVerticalDirection);
			this.RefreshUserDevice(base.Owner.UserTraffic.UserDevice);
			AnimatedUserTrafficVisualController.eUserAnimation animation = (base.Owner.UserTraffic.UserDevice == eUserDevice.NONE) ? AnimatedUserTrafficVisualController.eUserAnimation.WALK : AnimatedUserTrafficVisualController.eUserAnimation.CARRY;
			this.RefreshUserAnimation(animation, this.currentVerticalDirection);
			break;
		}
		case eTrafficState.REACHED_GATE:
			base.EnsureVisualsSwitchedOff();
			break;
		case eTrafficState.READY_FOR_REMOVAL:
			base.EnsureVisualsSwitchedOff();
			break;
		default:
			UnityEngine.Debug.LogError("Unrecognised traffic state " + state);
			break;
		}
	}

	/// <summary>
	/// Each axis is updated independently, and only when its displacement exceeds
	/// DIRECTION_CHANGE_MIN_SPEED * zDeltaTime, so small jitter keeps the previous facing. Example:
	/// if that product were 0.05, movement (0.2, -0.01) would turn the entity RIGHT and keep its
	/// vertical facing. A y of 0 or less counts as FORWARDS, and an x of 0 or less counts as LEFT.
	/// </summary>
	private void DetermineMovementDirection(float zDeltaTime)
	{
		Vector2 currentPosition = this.CurrentPosition;
		Vector2 nextPosition = this.NextPosition;
		Vector2 movement = nextPosition - currentPosition;
		if (movement == Vector2.zero)
		{
			return;
		}
		float x = movement.x;
		float y = movement.y;
		if (Mathf.Abs(y) > GameConstants.DIRECTION_CHANGE_MIN_SPEED * zDeltaTime)
		{
			this.currentVerticalDirection = ((y <= 0f) ? AnimatedUserTrafficVisualController.eVerticalDirection.FORWARDS : AnimatedUserTrafficVisualController.eVerticalDirection.BACKWARDS);
		}
		if (Mathf.Abs(x) > GameConstants.DIRECTION_CHANGE_MIN_SPEED * zDeltaTime)
		{
			this.currentHorizontalDirection = ((x <= 0f) ? AnimatedUserTrafficVisualController.eHorizontalDirection.LEFT : AnimatedUserTrafficVisualController.eHorizontalDirection.RIGHT);
		}
	}

	/// <summary>
	/// Holds the last skin name applied. Because it starts empty, the first RefreshUserSkin call
	/// always raises skinchange.
	/// </summary>
	private string oldskinname = string.Empty;

	private bool skinchange;

	/// <summary>
	/// Example: OFFICE with IsMale false, facing BACKWARDS, gives "office_female_back". The skin is
	/// re-applied on every call, and only a change of name raises skinchange.
	/// </summary>
	private void RefreshUserSkin(eUserUniform zUniform, AnimatedUserTrafficVisualController.eVerticalDirection zFacingDirection)
	{
		string skinName;
		switch (zUniform)
		{
		case eUserUniform.OFFICE:
			skinName = ((!this.IsMale) ? "office_female" : "office_male");
			break;
		case eUserUniform.SUIT:
			skinName = ((!this.IsMale) ? "suit_female" : "suit_male");
			break;
		case eUserUniform.CASUAL:
			skinName = ((!this.IsMale) ? "casual_female" : "casual_male");
			break;
		case eUserUniform.SHADY:
			skinName = "shady_male";
			break;
		case eUserUniform.TRADESMAN:
			skinName = "trade_male";
			break;
		default:
			UnityEngine.Debug.LogWarning("unrepresented uniform " + zUniform);
			skinName = "office_male";
			break;
		}
		switch (zFacingDirection)
		{
		case AnimatedUserTrafficVisualController.eVerticalDirection.FORWARDS:
			skinName += "_front";
			break;
		case AnimatedUserTrafficVisualController.eVerticalDirection.BACKWARDS:
			skinName += "_back";
			break;
		default:
			UnityEngine.Debug.LogError("unrecognised facing direction " + zFacingDirection);
			break;
		}
		base.EnsureSkinSet(skinName);
		if (skinName != this.oldskinname)
		{
			this.oldskinname = skinName;
			this.skinchange = true;
		}
	}

	/// <summary>
	/// Example: CARRY facing FORWARDS gives "carry_forward". After a skin change, the clip is
	/// force-sampled and the skeleton is advanced by one frame so the new skin shows a posed frame
	/// at once. Draw calls are rebuilt on every call, and skinchange is cleared last.
	/// </summary>
	private void RefreshUserAnimation(AnimatedUserTrafficVisualController.eUserAnimation zAnimation, AnimatedUserTrafficVisualController.eVerticalDirection zFacingDirection)
	{
		string animationName;
		switch (zAnimation)
		{
		case AnimatedUserTrafficVisualController.eUserAnimation.WALK:
			animationName = "walk";
			break;
		case AnimatedUserTrafficVisualController.eUserAnimation.CARRY:
			animationName = "carry";
			break;
		default:
			UnityEngine.Debug.LogWarning("unrepresented animation" + zAnimation);
			animationName = "walk";
			break;
		}
		switch (zFacingDirection)
		{
		case AnimatedUserTrafficVisualController.eVerticalDirection.FORWARDS:
			animationName += "_forward";
			break;
		case AnimatedUserTrafficVisualController.eVerticalDirection.BACKWARDS:
			animationName += "_backward";
			break;
		default:
			UnityEngine.Debug.LogError("unrecognised facing direction " + zFacingDirection);
			break;
		}
		if (this.skinchange)
		{
			this.ForceSampleAnimation(animationName);
			this.SkeletonAnimation.DoUpdate(Time.deltaTime);
		}
		base.EnsureAnimationPlaying(animationName, true);
		GamePanel.RebuildAllDrawCalls();
		this.skinchange = false;
	}

	/// <summary>
	/// Sets the "item" slot's attachment. NONE and unknown devices both pass a null name.
	/// </summary>
	private void RefreshUserDevice(eUserDevice zDevice)
	{
		string attachmentName;
		switch (zDevice)
		{
		case eUserDevice.NONE:
			attachmentName = null;
			break;
		case eUserDevice.LAPTOP:
			attachmentName = "userdevices/laptop_unsecure";
			break;
		case eUserDevice.VERIFIED_LAPTOP:
			attachmentName = "userdevices/laptop_secure";
			break;
		case eUserDevice.GAMING_LAPTOP:
			attachmentName = "userdevices/laptop_gaming";
			break;
		case eUserDevice.SMART_PHONE:
			attachmentName = "userdevices/phone";
			break;
		case eUserDevice.USB_STICK:
			attachmentName = "userdevices/usb";
			break;
		default:
			UnityEngine.Debug.LogWarning("unrepresented device" + zDevice);
			attachmentName = null;
			break;
		}
		base.EnsureAttachmentSet("item", attachmentName);
	}

	/// <summary>
	/// Unlike the traffic controller, the flip is applied on every call. Facing FORWARDS, LEFT
	/// gives +1 and RIGHT gives -1, and facing BACKWARDS inverts both.
	/// </summary>
	private void RefreshHorizontalFlip(AnimatedUserTrafficVisualController.eHorizontalDirection zHorizontalDirection, AnimatedUserTrafficVisualController.eVerticalDirection zVerticalDirection)
	{
		int sign;
		switch (zVerticalDirection)
		{
		case AnimatedUserTrafficVisualController.eVerticalDirection.FORWARDS:
			sign = ((zHorizontalDirection != AnimatedUserTrafficVisualController.eHorizontalDirection.LEFT) ? -1 : 1);
			break;
		case AnimatedUserTrafficVisualController.eVerticalDirection.BACKWARDS:
			sign = ((zHorizontalDirection != AnimatedUserTrafficVisualController.eHorizontalDirection.RIGHT) ? -1 : 1);
			break;
		default:
			UnityEngine.Debug.LogError("unrecognised vertical dir " + zVerticalDirection);
			sign = 1;
			break;
		}
		base.EnsureScaleXMatchesSign(sign);
	}
}
