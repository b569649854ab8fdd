/// <summary>
/// Confirm is basically a changecontext button with an event trigger
/// </summary>
public class PlayGameButton : GenericEventChangeContextButton
{

}
