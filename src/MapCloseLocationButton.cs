/// <summary>
/// Map location close button whose click override only forwards to the GenericEventButton handler.
/// </summary>
public class MapCloseLocationButton : GenericEventButton
{
    protected override void OnButtonClick ()
    {
        base.OnButtonClick();
    }
}
