/*
 * On click, changes context as the base class does, plays a sound and passes its inspector-set
 * handbook type to the callback from Init, which must be called before any click.
 */
using System;

public class HandbookCategoryButton : ChangeContextButton
{
	[UnityEngine.SerializeField]
	private eEntityHandbookType type;

	private Action<eEntityHandbookType> callback;

	public void Init(Action<eEntityHandbookType> zAction)
	{
		callback = zAction;
	}

	protected override void OnButtonClick()
	{
		base.OnButtonClick();
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openHandbookCategory");
		callback(type);
	}
}
