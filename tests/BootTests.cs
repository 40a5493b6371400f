using Xunit;

public class BootTests
{
	[Fact]
	public void LoadingScreenGivesWayToTitleThenMainMenu()
	{
		var s = new Session();
		s.Run("wait 3; wait 2");
		Assert.Contains("screen LoadingScreen", s.Output.Split("> wait 3")[0]);
		Assert.Contains("log: Ad: banner shown", s.Output);
		Assert.Contains("log: Analytics: LoadedGame", s.Output);
		Assert.Contains("screen TitlePage", s.After("wait 3"));
		Assert.Contains("screen MainMenu: [Play] [Info] [LeaderBoard] [Settings]", s.After("wait 2"));
	}
}
