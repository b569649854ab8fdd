/*
 * Drives the frontend into a Twitter share that never logs in, and checks that the connection page
 * moves from loading to a failure message and closes on Ok.
 */
using Xunit;

public class ShareTests
{
	private const string Share = Play.Map + "Share/";

	[Fact]
	public void ATwitterShareWithThePluginSignedOutShowsItsFailure()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			lPlay.Click(Play.Map + "Main/Share");
			lPlay.Frames(2);
			lPlay.Click(Share + "Twitter");
			Assert.True(lPlay.IsOn(Share + "Connection/Page/Loading"));

			// The login never comes; it times out after 15 s.
			Assert.True(lPlay.Until(() => lPlay.IsOn(Share + "Connection/Page/Ok"), 900));
			// Besides the page text, the singleton's login state must record the failure, and no
			// Tweeted screen may appear.
			Assert.Equal(eShareState.FAILED, TwitterShare.Instance.loginSucceeded);
			Assert.Equal("Sharing failed. Please try again later.", lPlay.Label(Share + "Connection/Page/Text"));
			Assert.False(lPlay.IsOn(Share + "Connection/Page/Loading"));
			Assert.False(lPlay.IsOn(Share + "Tweeted"));

			lPlay.Click(Share + "Connection/Page/Ok");
			Assert.False(lPlay.IsOn(Share + "Connection/Page"));
		}
	}
}
