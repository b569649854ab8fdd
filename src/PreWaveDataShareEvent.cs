/*
 * A plain carrier of public per-wave lists and counts, with no behaviour or validation of its own.
 */
using System.Collections.Generic;

public class PreWaveDataShareEvent
{
	public List<eUserDevice> userDevicesInWave;
	public List<eUserUniform> userUniformsInWave;
	public List<eThreatType> hackerSpawnList;
	public int productivityGlobulesInWave;
	public int securityGlobulesInWave;
	public int maxProductivityInWave;
	public int maxSecurityInWave;
}
