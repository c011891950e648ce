using System.Linq;
using UnityEngine;
using Xunit;

// The game scene (MainScript and the scripts that it joins), played as the example plays it.
public class GameTests
{
    public GameTests()
    {
        Scenes.Setup();
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void PlayingAStageDropsAndStacksPieces()
    {
        MainScript main = Play.Game(1);
        Assert.True(main.DCLICK.activeSelf);
        Assert.Equal("Left : \n30", main.textshow2.text);
        float x = main.Player.transform.position.x;
        Play.Frames(10);
        Assert.NotEqual(x, main.Player.transform.position.x);

        Scenes.Frame(KeyCode.Space);
        Scenes.Frame();
        Assert.Equal(1, MainScript.TrashCount);
        Assert.Equal("Left : \n29", main.textshow2.text);
        Assert.Equal("1", main.S1.sprite.name);
        Assert.Equal("alpha", main.S2.sprite.name);
    }

    [Fact]
    public void ZHoldsThePieceInHandAndSwapsItWithTheHeldOne()
    {
        MainScript main = Play.Game(1);
        string first = main.TrashPic.sprite.name;
        Scenes.Frame(KeyCode.Z);
        Scenes.Frame();
        string second = main.TrashPic.sprite.name;
        Assert.Equal(first, main.TrashRep.sprite.name);
        Scenes.Frame(KeyCode.Z);
        Assert.Equal(first, main.TrashPic.sprite.name);
        Assert.Equal(second, main.TrashRep.sprite.name);
    }

    [Fact]
    public void ScoreShowsEveryDigitFromTheFirstNonZero()
    {
        MainScript main = Play.Game(1);
        MainScript.Score = 10203;
        Scenes.Frame();
        Assert.Equal(new[] { "1", "0", "2", "0", "3" }, new[] { main.S5, main.S4, main.S3, main.S2, main.S1 }.Select(s => s.sprite.name));
    }

    [Fact]
    public void EatingPlanetEatsTheOldestPieceAndItsClockRuns()
    {
        MainScript main = Play.Game(4);
        Play.Drop(main.Cattle);
        Play.Drop(main.Mose);
        Play.Frames(160);
        Assert.Null(GameObject.Find("Trash1"));
        Assert.NotNull(GameObject.Find("Trash2"));
        Assert.Equal("Left : \n29", main.textshow2.text);
        Assert.StartsWith("Time : \n116.", main.textShow.text);
    }

    [Fact]
    public void EachLandingPlaysTheSoundOfItsComboCountOnce()
    {
        MainScript main = Play.Game(1);
        AudioSource plain = GameObject.Find("Sound0").GetComponent<AudioSource>();
        AudioSource combo = GameObject.Find("Sound1").GetComponent<AudioSource>();
        Play.Drop(main.Cattle);
        Scenes.Frame();
        Assert.True(plain.isPlaying);
        plain.Stop();
        Play.Frames(10);
        Assert.False(plain.isPlaying);
        Play.Drop(main.Mose, 1);
        Scenes.Frame();
        Assert.True(combo.isPlaying);
        Assert.False(plain.isPlaying);
    }
}
