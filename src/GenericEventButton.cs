/// <summary>
/// Exposes a menu button's press, click and release as events that listeners subscribe to through
/// the IListenableEvent properties. Each override triggers its event before calling the base
/// handler, so listeners run ahead of the base behaviour for that input.
/// </summary>
public class GenericEventButton : MenuButton
{
    private SafeEvent onPressEvent = new SafeEvent();

    private SafeEvent onClickEvent = new SafeEvent();

    private SafeEvent onReleaseEvent = new SafeEvent();

    public IListenableEvent OnPressed
    {
        get
        {
            return this.onPressEvent;
        }
    }

    public IListenableEvent OnClicked
    {
        get
        {
            return this.onClickEvent;
        }
    }

    public IListenableEvent OnReleased
    {
        get
        {
            return this.onReleaseEvent;
        }
    }

    protected override void OnButtonPress()
    {
        this.onPressEvent.Trigger();
        base.OnButtonPress();
    }

    protected override void OnButtonClick()
    {
        this.onClickEvent.Trigger();
        base.OnButtonClick();
    }

    protected override void OnButtonRelease()
    {
        this.onReleaseEvent.Trigger();
        base.OnButtonRelease();
    }
}
