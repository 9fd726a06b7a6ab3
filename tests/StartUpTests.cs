using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartUpTests
{
    // J1: the loading bar fills over 5 s of game time, then the desktop loads.
    [Fact]
    public void LoadingBarFillsThenDesktopLoads()
    {
        Play.Start(0);
        Play.Do("wait 2.5");
        Assert.Equal(0.5f, Play.Get<Image>("Loading Bar").fillAmount, 0.02f);
        Play.Do("wait 2.6");
        Assert.NotNull(Object.FindObjectOfType<GameEvents>());
        Assert.Null(Play.Find("Loading Bar"));
    }
}
