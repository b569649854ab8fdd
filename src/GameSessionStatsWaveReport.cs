/*
 * Holds the results of one wave or a whole game as public fields: counts of threats, traffic and
 * upgrades, currency, security and productivity figures, score and star rating, availability
 * flags, and favourite or least favourite types. GameSession hands these reports out from
 * GetCurrentWaveReport and GetGameReport, which obtain them from GameSessionStats.
 */
using System;

/// <summary>
/// Marked serializable so that serializers honouring the attribute, such as Unity's, can write out
/// the report's public fields.
/// </summary>
[Serializable]
public class GameSessionStatsWaveReport{
	
	public int waveIndex;
	public int levelIndex;
	
	public int threatsSpawned;	
	public int threatsKilled;
	public int threatsTrashed;	
	public int threatsInLevel;
	
	public int trafficSeen;
	public int trafficFiltered;
	public int trafficFilterFailed;
	public int timesHubInfected;
	
	public int currency;
	public int currencyEarned;

	public int towersUpgraded;
	public int advancedTowersUpgraded;
	public int goodUsersAllowed;
	public int goodUsersSeen;	
	
	public int securityLevel;
	public int securityEarned;
	public int securityMax;
	
	public int productivityLevel;
	public int productivityEarned;
	public int productivityMax;
	
	public int infectedEmails;
	public int infectedWebs;
	public int infectedUsers;

	public bool WSAAvailable;
	public bool ESAAvailable;
	public bool ISEAvailable;



	public int mobileHubsVirtualised;
	public int userPortalUpgraded;

	public bool perfect;
	
	public string[] faultAnalysis;
	public string[] profileAnalysis;
	
	public int score;
	public int maxScore;
	
	public eLevelResult starRating;
	
	public eThreatType favouriteEnemy;
	public eThreatType leastFavouriteEnemy;
	
	public eTrafficType favouriteTraffic;
	public eTrafficType leastFavouriteTraffic;
	
	
	public eTowerType mostEffectiveTower;
	
	public string Output(){
		string output = "output... do it yourself";
		
		return output;
	}
}
