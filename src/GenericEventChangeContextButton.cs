/// <summary>
/// Adds a click event to a context-change button, triggered before the context switch and its
/// sound.
/// </summary>
public class GenericEventChangeContextButton : ChangeContextButton
{
	protected SafeEvent onClickEvent = new SafeEvent();

	public IListenableEvent OnClicked
	{
		get
		{
			return this.onClickEvent;
		}
	}

	protected override void OnButtonClick()
	{
		this.onClickEvent.Trigger();
		base.OnButtonClick();
	}
}
