/// <summary>
/// Subclass of MenuPageIdentityCarrier that also carries an achievement id.
/// </summary>
public class AchievementMenuPageIdentityCarrier : MenuPageIdentityCarrier
{
	public int achievementId;
}
