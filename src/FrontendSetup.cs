/// <summary>
/// Serializable holder for one menu page identity, which can be edited in the inspector and read or
/// set through a property.
/// </summary>
[System.Serializable]
public class FrontendSetup
{
	[UnityEngine.SerializeField]
	private eMenuPageIdentity initialTopLevelPage;

	public eMenuPageIdentity InitialTopLevelPage
	{
		get
		{
			return initialTopLevelPage;
		}
		set
		{
			initialTopLevelPage = value;
		}
	}
}
