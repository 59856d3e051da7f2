using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void FirstLaunchHasThreeLevelsAndOpensTheStartPanel()
    {
        Assert.Equal(3, Game.currenMaxLevel);
        Assert.Equal("StartPanel", PlayerPrefs.GetString("OpenPanel"));
        Assert.True(UI.panels[0].activeSelf);
        Assert.False(UI.panels[1].activeSelf);
    }
}
