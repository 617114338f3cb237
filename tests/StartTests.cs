using Xunit;

public class StartTests : TestGame
{
    [Fact]
    public void StartSignsInAndShowsTheBottomBar()
    {
        Player.Start(UnityEngine.Application.persistentDataPath);
        Assert.Equal("0%", Label("LoadingLabel"));
        StartGame();
        Assert.NotNull(Find("BottomBar/menu"));
        Assert.False(string.IsNullOrEmpty(CommonNativaDataManager.Instance.UserID));
        Assert.NotNull(UserDataManager.Instance.mRemoteConfig);
    }
}
