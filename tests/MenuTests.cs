using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void VersionLabelShowsTheVersion()
    {
        Host.Load(0);
        Text_Ver label = new GameObject("Text_Ver").AddComponent<Text_Ver>();
        label.Ver_Show = label.gameObject.AddComponent<Text>();
        Host.Step(0.02f);
        Assert.Equal("Alien Trash 1.0", label.Ver_Show.text);
    }

    [Fact]
    public void ResetSaveDeletesEverySavedValueWhenItWakes()
    {
        Host.Load(0);
        PlayerPrefs.SetInt("CoinC", 500);
        PlayerPrefs.SetString("Save_Name0", "Ann");
        new GameObject("DELECTALL").AddComponent<DELECTALL>();
        Host.Step(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal("", PlayerPrefs.GetString("Save_Name0"));
    }
}
