/// <summary>
/// Names a context to open, and through child the context to open inside it, one page level each;
/// for example PROFILE_SCREEN with a child PROFILE_SCREEN_EXPERIENCE.
/// </summary>
public class MenuPageIdentityCarrier
{
	public eMenuPageIdentity identity;

	public MenuPageIdentityCarrier child;
}
