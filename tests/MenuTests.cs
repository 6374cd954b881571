using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BootShowsTheMainMenuAfterTheSplash()
	{
		GameHandler gh = Start.ToMainMenu();
		Assert.True(Start.Logged("Save file did not exist!"));
		Assert.Equal(myNamespace.GameState.MAIN_MENU, gh.CurrentState);
		Assert.Null(EngineHost.Find("SplashHandler"));
	}
}
