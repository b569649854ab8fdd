/// <summary>
/// Both a click and a forced close switch the container to newContext.
/// </summary>
public class OptionsBackButton : ChangeContextButton
{
    protected override void OnButtonClick()
    {
        targetPageContainer.SetContext(newContext);
    }

    /// <summary>
    /// For when we want to close the options menu from any other given context / command
    /// </summary>
    public void ForceContextChange()
    {
        targetPageContainer.SetContext(newContext);
    }
}
