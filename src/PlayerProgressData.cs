using System;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Holds a player's saved progress as flat arrays that are written to and read from XML, with
/// lookup and record methods for each array; every array starts empty, so a fresh instance can be
/// iterated without null checks.
/// </summary>
[Serializable]
public class PlayerProgressData
{
	/// <summary>
	/// The XmlArray and XmlArrayItem names decide the element names in the saved XML, so renaming
	/// any of them stops existing save files from loading that data.
	/// </summary>
	[XmlArray("levelScores"),XmlArrayItem("levelScoreEntry")]
	public PlayerLevelScoreEntry[] levelScores = new PlayerLevelScoreEntry[0];
	
	/// <summary>
	/// Holds each milestone ID at most once, because RecordDialogueMilestone checks for it before
	/// appending.
	/// </summary>
	[XmlArray("dialogueMilestonesReached"),XmlArrayItem("milestone")]
	public int[] milestonesReached = new int[0];
	
	[XmlArray("easterEggs"), XmlArrayItem("easterEgg") ]
	public PlayerEasterEggEntry[] easterEggs = new PlayerEasterEggEntry[0];

	/// <summary>
	/// Unlike milestones, the sighting arrays below keep one entry per recorded sighting, including
	/// repeats, so their length grows with every Record call.
	/// </summary>
	[XmlArray("threatSightings"), XmlArrayItem("threat") ]
	public PlayerThreatSighting[] threatSightings = new PlayerThreatSighting[0];
	[XmlArray("trafficSightings"), XmlArrayItem("traffic") ]
	public PlayerTrafficSighting[] trafficSightings = new PlayerTrafficSighting[0];
	[XmlArray("characterSightings"), XmlArrayItem("character") ]
	public PlayerCharacterSighting[] characterSightings = new PlayerCharacterSighting[0];
	[XmlArray("towerSightings"), XmlArrayItem("tower") ]
	public PlayerTowerSighting[] towerSightings = new PlayerTowerSighting[0];
	[XmlArray("towerUpgradeSightings"), XmlArrayItem("towerUpgrade") ]
	public PlayerTowerUpgradeSighting[] towerUpgradeSightings = new PlayerTowerUpgradeSighting[0];
	
	/// <summary>
	/// These element names start with a capital letter, unlike the ones above; the saved XML must
	/// match them exactly.
	/// </summary>
	[XmlArray("HubUpgradeSightings"), XmlArrayItem("HubUpgrade") ]
	public PlayerHubUpgradeSighting[] hubUpgradeSightings = new PlayerHubUpgradeSighting[0];
	
	[XmlArray("UserPortalUpgradeSightings"), XmlArrayItem("UserPortalUpgrade") ]
	public PlayerUserPortalUpgradeSighting[] userPortalUpgradeSightings = new PlayerUserPortalUpgradeSighting[0];
	
	/// <summary>
	/// XmlSerializer needs a public parameterless constructor to rebuild this object from XML.
	/// </summary>
	public PlayerProgressData ()
	{

	}

	/// <summary>
	/// Returns the first entry whose levelId matches, or null if none does; it is a linear scan
	/// over levelScores.
	/// </summary>
	public PlayerLevelScoreEntry FindLevelScoreEntry(int zLevelId)
	{
		// Log has an empty body, so these diagnostic calls have no effect.
		Log("looking for level score entry for level  " + zLevelId);

		foreach(PlayerLevelScoreEntry entry in levelScores)
		{
			Log("this entry is level  " + entry.levelId);

			if(entry.levelId == zLevelId)
			{
				Log("bingo");
				return entry;
			}
		}
		Log("couldnt find");
		return null;
	}


	/// <summary>
	/// Keeps only the best result per level: an unknown level gets a new entry, a known level is
	/// updated only if ScoringHelper rates the new result higher, and otherwise nothing changes.
	/// </summary>
	public void RecordLevelScore(int zLevelId, eLevelResult zResult)
	{
		PlayerLevelScoreEntry entry = FindLevelScoreEntry(zLevelId);


		//Existing entry and what we got is better than its result then update score
		if(entry != null && ScoringHelper.IsResultBetter(zResult, entry.result))
		{
			// The entry is the object stored in levelScores, so changing it here updates the saved
			// data without rebuilding the array.
			entry.levelId = zLevelId;
			entry.result = zResult;
		}
		else if (entry == null)
		{
			//No entry.. Add new score.
			AddLevelScoreEntry(new PlayerLevelScoreEntry(zLevelId, zResult));
		}


	}

	private void AddLevelScoreEntry(PlayerLevelScoreEntry zLevelScoreEntry)
	{
		// The array returned by ListUtil.AddToArray is assigned back to the field, so later
		// lookups and serialization use it.
		levelScores = ListUtil.AddToArray(levelScores, zLevelScoreEntry);
	}
	

	public bool FindMilestoneReached(int zMilestoneID)
	{
		// Wraps the array in a List only to use Contains, so every check copies and scans all
		// milestones.
		System.Collections.Generic.List<int> milestoneList = new System.Collections.Generic.List<int>(milestonesReached);
		return milestoneList.Contains(zMilestoneID);
	}

	public void RecordDialogueMilestone(int zMilestoneID)
	{
		// This check keeps milestone IDs unique; recording the same ID twice leaves the array at
		// one entry.
		if(FindMilestoneReached(zMilestoneID) == false)
		{
			milestonesReached = ListUtil.AddToArray(milestonesReached, zMilestoneID);
		}
	}

	public PlayerEasterEggEntry FindEasterEggEntry(int zEasterEggIndex)
	{
		foreach(PlayerEasterEggEntry egg in easterEggs)
		{
			if(egg.index == zEasterEggIndex)
			{
				return egg;
			}
		}
		return null;
	}
	/// <summary>
	/// Creates the entry on the first call for an index and overwrites its found flag on later
	/// calls, so passing false can clear an earlier find.
	/// </summary>
	public void RecordEasterEggFind(int zEasterEggIndex, bool zFound)
	{
		PlayerEasterEggEntry egg = FindEasterEggEntry(zEasterEggIndex);

		if(egg == null)
		{
			egg = new PlayerEasterEggEntry(zEasterEggIndex, zFound);
			AddEasterEggEntry(egg);
		}
		else
		{
			egg.found = zFound;
		}

	}
	private void AddEasterEggEntry(PlayerEasterEggEntry entry)
	{
		easterEggs = ListUtil.AddToArray(easterEggs, entry);
	}


	/// <summary>
	/// Counts the entries that match the type; since every RecordThreatSighting call appends one
	/// entry, recording a type three times makes this return 3, and a type never recorded returns
	/// 0.
	/// </summary>
	public int GetNumThreatSightings(eThreatType type)
	{
		int count = 0;
		foreach(PlayerThreatSighting sighting in threatSightings)
		{
			if(sighting.Type == type)
				count++;
		}

		return count;
	}

	public void RecordThreatSighting(eThreatType type)
	{
		// Each call appends a new entry, with no duplicate check; the count methods rely on this
		// to give totals.
		PlayerThreatSighting sighting = new PlayerThreatSighting(type);
		threatSightings = ListUtil.AddToArray(threatSightings, sighting);
	}

	public int GetNumTrafficSightings(eTrafficType type)
	{
		int count = 0;
		foreach(PlayerTrafficSighting sighting in trafficSightings)
		{
			if(sighting.Type == type)
				count++;
		}
		
		return count;
	}
	
	public void RecordTrafficSighting(eTrafficType type)
	{
		PlayerTrafficSighting sighting = new PlayerTrafficSighting(type);
		trafficSightings = ListUtil.AddToArray(trafficSightings, sighting);
	}

	/// <summary>
	/// Follows the same count-by-scan pattern as the threat counter, over characterSightings.
	/// </summary>
	public int GetNumcharacterSightings(eDialogueCharacter type)
	{
		int count = 0;
		foreach(PlayerCharacterSighting sighting in characterSightings)
		{
			if(sighting.Type == type)
				count++;
		}
		
		return count;
	}
	
	public void RecordcharacterSighting(eDialogueCharacter type)
	{
		PlayerCharacterSighting sighting = new PlayerCharacterSighting(type);
		characterSightings = ListUtil.AddToArray(characterSightings, sighting);
	}

	/// <summary>
	/// Returns how many tower sightings of this type have been appended, found by a full scan of
	/// the array.
	/// </summary>
	public int GetNumTowerSightings(eTowerType type)
	{
		int count = 0;
		foreach(PlayerTowerSighting sighting in towerSightings)
		{
			if(sighting.Type == type)
				count++;
		}
		
		return count;
	}
	
	public void RecordTowerSighting(eTowerType type)
	{
		PlayerTowerSighting sighting = new PlayerTowerSighting(type);
		towerSightings = ListUtil.AddToArray(towerSightings, sighting);
	}
	
	public int GetNumTowerUpgradeSightings(eTowerUpgradeType type)
	{
		int count = 0;
		foreach(PlayerTowerUpgradeSighting sighting in towerUpgradeSightings)
		{
			if(sighting.Type == type)
				count++;
		}
		
		return count;
	}
	
	public void RecordTowerUpgradeSighting(eTowerUpgradeType type)
	{
		PlayerTowerUpgradeSighting sighting = new PlayerTowerUpgradeSighting(type);
		towerUpgradeSightings = ListUtil.AddToArray(towerUpgradeSightings, sighting);
	}
	
	
	/// <summary>
	/// Returns how many hub upgrade sightings of this type have been appended, found by a full
	/// scan.
	/// </summary>
	public int GetNumHubUpgradeSightings(eHubUpgradeType type)
	{
		int count = 0;
		foreach(PlayerHubUpgradeSighting sighting in hubUpgradeSightings)
		{
			if(sighting.Type == type)
				count++;
		}
		
		return count;
	}
	
	public void RecordHubUpgradeSighting(eHubUpgradeType type)
	{
		PlayerHubUpgradeSighting sighting = new PlayerHubUpgradeSighting(type);
		hubUpgradeSightings = ListUtil.AddToArray(hubUpgradeSightings, sighting);
	}

	/// <summary>
	/// Returns how many user portal upgrade sightings of this type have been appended, found by a
	/// full scan.
	/// </summary>
	public int GetNumUserPortalUpgradeSightings(eUserPortalUpgradeType type)
	{
		int count = 0;
		foreach(PlayerUserPortalUpgradeSighting sighting in userPortalUpgradeSightings)
		{
			if(sighting.Type == type)
				count++;
		}
		
		return count;
	}
	
	public void RecordUserPortalUpgradeSighting(eUserPortalUpgradeType type)
	{
		PlayerUserPortalUpgradeSighting sighting = new PlayerUserPortalUpgradeSighting(type);
		userPortalUpgradeSightings = ListUtil.AddToArray(userPortalUpgradeSightings, sighting);
	}
	
	/// <summary>
	/// Its body is empty, so nothing passed to it is written anywhere.
	/// </summary>
	void Log( System.Object output )
	{
	}
}

/// <summary>
/// One recorded threat sighting, stored in XML as an element with a "type" attribute.
/// </summary>
public class PlayerThreatSighting
{
	/// <summary>
	/// Written as an XML attribute rather than a child element, so the saved form is a single
	/// element per sighting.
	/// </summary>
	[XmlAttribute("type")]
	public eThreatType Type;
	public PlayerThreatSighting(eThreatType zType)
	{
		Type = zType;
	}
	/// <summary>
	/// XmlSerializer needs this parameterless constructor; the Obsolete attribute makes the
	/// compiler warn if game code calls it directly instead of the typed constructor.
	/// </summary>
	[Obsolete("For Xml Serialization Only!")]
	public PlayerThreatSighting()
	{

	}
}

/// <summary>
/// Same layout as the threat sighting, for dialogue characters.
/// </summary>
public class PlayerCharacterSighting
{
	[XmlAttribute("type")]
	public eDialogueCharacter Type;
	public PlayerCharacterSighting(eDialogueCharacter zType)
	{
		Type = zType;
	}
	[Obsolete("For Xml Serialization Only!")]
	public PlayerCharacterSighting()
	{
		
	}
}

/// <summary>
/// Same layout as the threat sighting, for traffic types.
/// </summary>
public class PlayerTrafficSighting
{
	[XmlAttribute("type")]
	public eTrafficType Type;
	public PlayerTrafficSighting(eTrafficType zType)
	{
		Type = zType;
	}
	[Obsolete("For Xml Serialization Only!")]
	public PlayerTrafficSighting()
	{
		
	}
}

/// <summary>
/// Same layout as the threat sighting, for tower types.
/// </summary>
public class PlayerTowerSighting
{
	[XmlAttribute("type")]
	public eTowerType Type;
	public PlayerTowerSighting(eTowerType zType)
	{
		Type = zType;
	}
	[Obsolete("For Xml Serialization Only!")]
	public PlayerTowerSighting()
	{
		
	}
}

/// <summary>
/// Same layout as the threat sighting, for tower upgrade types.
/// </summary>
public class PlayerTowerUpgradeSighting
{
	[XmlAttribute("type")]
	public eTowerUpgradeType Type;
	public PlayerTowerUpgradeSighting(eTowerUpgradeType zType)
	{
		Type = zType;
	}
	[Obsolete("For Xml Serialization Only!")]
	public PlayerTowerUpgradeSighting()
	{
		
	}
}

/// <summary>
/// Same layout as the threat sighting, for hub upgrade types.
/// </summary>
public class PlayerHubUpgradeSighting
{
	[XmlAttribute("type")]
	public eHubUpgradeType Type;
	public PlayerHubUpgradeSighting(eHubUpgradeType zType)
	{
		Type = zType;
	}
	[Obsolete("For Xml Serialization Only!")]
	public PlayerHubUpgradeSighting()
	{
		
	}
}

/// <summary>
/// Same layout as the threat sighting, for user portal upgrade types.
/// </summary>
public class PlayerUserPortalUpgradeSighting
{
	[XmlAttribute("type")]
	public eUserPortalUpgradeType Type;
	public PlayerUserPortalUpgradeSighting(eUserPortalUpgradeType zType)
	{
		Type = zType;
	}
	/// <summary>
	/// XmlSerializer needs this parameterless constructor; the Obsolete attribute warns any direct
	/// caller.
	/// </summary>
	[Obsolete("For Xml Serialization Only!")]
	public PlayerUserPortalUpgradeSighting()
	{
		
	}
}
