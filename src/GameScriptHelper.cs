/// <summary>
/// Decides whether a wait-until-time point has been reached. Any later wave passes. In the same
/// wave, the check passes once the elapsed time reaches WaveTime, and a WaveTime of 0 passes as
/// soon as that wave is current.
/// </summary>
public static class GameScriptHelper
{
	public static bool WaitUntilTimeIsSatisfied(WaitUntilTimeScriptCommand zWaitUntilTimeScriptCommand, IWaveTimeProvider zWaveTimeProvider)
	{
        if (zWaveTimeProvider.CurrentWaveIndex > zWaitUntilTimeScriptCommand.WaveIndex)
        {
            return true;
        }
        else if (zWaveTimeProvider.CurrentWaveIndex == zWaitUntilTimeScriptCommand.WaveIndex)
        {
            if (zWaitUntilTimeScriptCommand.WaveTime == 0.0f)
            {
                return true;
            }
            return zWaveTimeProvider.CurrentWaveTime >= zWaitUntilTimeScriptCommand.WaveTime;
        }

		return false;
	}
}
