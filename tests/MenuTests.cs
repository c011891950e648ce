using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menus, the comic and the result: their objects built as their scenes hold them.
public class MenuTests
{
    public MenuTests()
    {
        Scenes.Setup();
        PlayerPrefs.DeleteAll();
        Host.Load(0);
    }

    [Fact]
    public void VersionLabelShowsTheVersion()
    {
        Text_Ver label = new GameObject("Text_Ver").AddComponent<Text_Ver>();
        label.Ver_Show = label.gameObject.AddComponent<Text>();
        Host.Step(Scenes.Dt);
        Assert.Equal("Alien Trash 1.0", label.Ver_Show.text);
    }

    [Fact]
    public void ResetSaveDeletesEverySavedValueWhenItWakes()
    {
        PlayerPrefs.SetInt("CoinC", 500);
        PlayerPrefs.SetString("Save_Name0", "Ann");
        new GameObject("DELECTALL").AddComponent<DELECTALL>();
        Host.Step(Scenes.Dt);
        Assert.Equal(0, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal("", PlayerPrefs.GetString("Save_Name0"));
    }

    [Fact]
    public void ResultSavesTheScoreCoinsAndAchievements()
    {
        PlayerPrefs.SetInt("Score", 100);
        PlayerPrefs.SetInt("CoinC", 5);
        PlayerPrefs.SetInt("MAXSCORE", 4500);
        MainScript.Score = 600;
        MainScript.MAXCombo = 20;
        MainScript.isWin = false;
        Host.Load(3);
        Host.Step(Scenes.Dt);
        Assert.Equal("BEST  600", Scenes.Result.Show.text);
        Assert.Equal("SCORE : 600", Scenes.Result.Reward.text);
        Assert.Equal(65, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal(5100, PlayerPrefs.GetInt("MAXSCORE"));
        Assert.Equal(new[] { 1, 0, 1, 1, 0 }, new[] { 5, 6, 14, 11, 12 }.Select(n => PlayerPrefs.GetInt("ACHI_" + n)));
        Assert.True(Scenes.Result.GG.activeSelf);
        Assert.False(Scenes.Result.Success.activeSelf);

        MainScript.isWin = true;
        Host.Load(3);
        Host.Step(Scenes.Dt);
        Assert.True(Scenes.Result.Success.activeSelf);
        Assert.Equal("BEST  600", Scenes.Result.Show.text);
    }
}
