using System;

public sealed partial class Play
{
	/// <summary>
	/// Starts the program again on this save folder, as a second launch would. zBeforeFirstFrame
	/// runs once the boot objects are made and awake, before the first frame.
	/// </summary>
	public void Restart(bool zFrontend, Action zBeforeFirstFrame = null)
	{
		GameHost.Start(new HostOptions { Frontend = zFrontend, SaveFolder = SaveFolder });
		if (zBeforeFirstFrame != null)
		{
			zBeforeFirstFrame();
		}
		GameHost.Boot();
		GameHost.RunFrames(30);
	}

	public string SaveFile(string zName)
	{
		return System.IO.Path.Combine(SaveFolder, zName);
	}
}
