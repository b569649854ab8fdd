/*
 * Enumerations that configure UI animation or tween playback: the input event that triggers it,
 * whether a disabled target is enabled first, the play direction, and when the target is disabled
 * afterwards.
 */
using UnityEngine;

#region AnimateUIAlpha
namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
#endregion

#region EnableCondition
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
}
#endregion

#region DisableCondition
namespace AnimationOrTween
{
	/// <summary>
	/// Values -1, 0 and 1 line up with Direction.Reverse, Toggle and Forward.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
#endregion

#region AnimationDirection
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
#endregion
