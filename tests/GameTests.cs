using System.Linq;
using UnityEngine;
using Xunit;

// The game scene (MainScript and the scripts that it joins), played as the example plays it.
public class GameTests
{
    public GameTests()
    {
        // Saved values outlive a test, so stage results from one test never reach the next.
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
        // Ten frames must move the UFO sideways with no input at all.
        Play.Frames(10);
        Assert.NotEqual(x, main.Player.transform.position.x);

        // The key is read in one frame and the piece lands in the next, so the counts are checked
        // after both frames.
        Scenes.Frame(KeyCode.Space);
        Scenes.Frame();
        Assert.Equal(1, MainScript.TrashCount);
        Assert.Equal("Left : \n29", main.textshow2.text);
        // A score of 1 shows in its last digit only; S2, above the first non-zero digit, shows the
        // sprite named alpha.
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
        // The first Z holds the piece in hand and brings a new one; the second Z swaps the two
        // back.
        Assert.Equal(first, main.TrashRep.sprite.name);
        Scenes.Frame(KeyCode.Z);
        Assert.Equal(first, main.TrashPic.sprite.name);
        Assert.Equal(second, main.TrashRep.sprite.name);
    }

    [Fact]
    public void ScoreShowsEveryDigitFromTheFirstNonZero()
    {
        MainScript main = Play.Game(1);
        // 10203 spreads over S5 to S1, highest digit first; its inner zeros still show because a
        // non-zero digit stands above them.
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
        // On planet 4 the oldest piece is gone within 160 frames; the same wait on planet 1 keeps
        // it.
        Play.Frames(160);
        Assert.Null(GameObject.Find("Trash1"));
        Assert.NotNull(GameObject.Find("Trash2"));
        Assert.Equal("Left : \n29", main.textshow2.text);
        Assert.StartsWith("Time : \n116.", main.textShow.text);

        main = Play.Game(1);
        Play.Drop(main.Cattle);
        Play.Frames(160);
        Assert.NotNull(GameObject.Find("Trash1"));
    }

    [Fact]
    public void CountedPlanetIsClearedAtNoneLeftAndTimedOnlyOnesWhenTheTimeRunsOut()
    {
        MainScript main = Play.Game(1);
        // Thirty landings use up planet 1's count of 30, which wins.
        for (int i = 0; i < 30; i++)
            Play.Drop(main.Cattle);
        Scenes.Frame();
        Assert.Equal(3, Host.Scene);
        Assert.True(MainScript.isWin);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage_1"));

        Play.Game(3);
        // Sixty one-second steps outlast the clock: timed-only planet 3 then loses, and planet 2
        // wins.
        Play.Frames(60, 1);
        Assert.Equal(3, Host.Scene);
        Assert.False(MainScript.isWin);
        Assert.Equal(0, PlayerPrefs.GetInt("Stage_3"));

        Play.Game(2);
        Play.Frames(60, 1);
        Assert.Equal(3, Host.Scene);
        Assert.True(MainScript.isWin);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage_2"));
    }

    [Fact]
    public void TutorialTeachesItsLessonsInOrderAndClearingItOpensPlanetOne()
    {
        MainScript main = Play.Game(0);
        SpriteRenderer lesson = main.Teach.GetComponent<SpriteRenderer>();
        Assert.Equal("教學關_手機_1", lesson.sprite.name);
        Assert.Null(GameObject.Find("歪斜值"));
        Assert.Equal("Ladder", main.TrashPic.sprite.name);
        Scenes.Frame(KeyCode.Space);
        Scenes.Frame();
        Assert.Equal("教學關_電腦_2", lesson.sprite.name);
        // Each click drops a piece; the lesson changes only once five are down.
        while (MainScript.TrashCount < 5)
        {
            Scenes.Click();
            Scenes.Frame();
        }
        Assert.Equal("LadderB", main.TrashPic.sprite.name);
        Scenes.Frame();
        Assert.Equal("教學關_手機_3", lesson.sprite.name);
        Scenes.Frame(KeyCode.Z);
        Assert.Equal("教學關_手機_4", lesson.sprite.name);
        Scenes.Frame(KeyCode.Space);
        Assert.Equal(3, Host.Scene);
        Assert.True(MainScript.isWin);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage_0"));
    }

    [Fact]
    public void LandingScoresNamesCombosAndShakesByTheDistanceOnEitherSide()
    {
        MainScript main = Play.Game(1);
        GameObject first = Play.Drop(main.Cattle);
        Assert.Equal("Trash1", first.name);
        Assert.Equal("Tagged", first.tag);
        Assert.Equal(1, MainScript.Score);
        Play.Drop(main.Mose, 2);
        Assert.True(MainScript.isCombo);
        // The second landing, 2 to the right, is a combo and adds 2: 1 + 2 = 3.
        Assert.Equal(3, MainScript.Score);
        Assert.Equal(0, ShakeManager.ShakeLevel);
        Play.Drop(main.Tri, -40);
        // A 40-unit offset on either side adds 80: 0 + 80 = 80, then 160; the 2-unit offset added
        // nothing.
        Assert.Equal(80, ShakeManager.ShakeLevel);
        GameObject fourth = Play.Drop(main.Settle, 40);
        Assert.Equal(160, ShakeManager.ShakeLevel);
        Assert.Equal("Trash4", fourth.name);
        // The two off-centre landings add 1 each, with no combo: 3 + 2 = 5.
        Assert.Equal(5, MainScript.Score);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, GameObject.Find("Trash3").GetComponent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void RockSmashesThePieceBelowExceptPoopAndTheFloorLoses()
    {
        MainScript main = Play.Game(1);
        Play.Drop(main.Poop);
        GameObject onPoop = Play.Drop(main.Rock);
        Assert.Equal(2, MainScript.TrashCount);
        // A rock on poop leaves it standing, so both count.
        Assert.Equal(0, onPoop.GetComponent<TrashData>().index);
        GameObject cattle = Play.Drop(main.Cattle);
        GameObject rock = Play.Drop(main.Rock);
        Scenes.Frame();
        // The rock destroys the cattle below it: the count stays at 3 and the rock takes the name
        // Trash3.
        Assert.False(cattle);
        Assert.Equal(3, MainScript.TrashCount);
        Assert.Equal("Trash3", rock.name);
        Assert.Equal(9, rock.GetComponent<TrashData>().index);

        // Even with isWin set, a piece that lands 200 off the stack reaches the floor and ends the
        // play as a loss.
        MainScript.isWin = true;
        Play.Drop(main.Tri, 200);
        Scenes.Frame();
        Assert.Equal(3, Host.Scene);
        Assert.False(MainScript.isWin);
    }

    [Fact]
    public void ComboShowsWhileItsBarLastsAndKeepsTheBest()
    {
        MainScript main = Play.Game(1);
        Play.Drop(main.Cattle);
        Play.Drop(main.Mose, 3);
        Scenes.Frame();
        Assert.Equal("1   Combo", Scenes.Combo.ComboText.text);
        Assert.Equal("Perfect !", Scenes.Combo.ComboPerfect.text);
        Play.Frames(180);
        Assert.Equal(0.55, Scenes.Combo.ComboFill.fillAmount, 2);
        Play.Drop(main.Tri, -3);
        Scenes.Frame();
        Assert.Equal(0.77, Scenes.Combo.ComboFill.fillAmount, 2);
        Assert.Equal("2   Combo", Scenes.Combo.ComboText.text);
        Play.Frames(360);
        // Once the bar runs out the combo ends, but the best count, 2, is kept.
        Assert.False(MainScript.isCombo);
        Assert.Equal(2, MainScript.MAXCombo);
        Assert.Equal("", Scenes.Combo.ComboText.text);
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
        // Stopped by hand, so the check below shows that the same landing never plays its sound
        // again.
        plain.Stop();
        Play.Frames(10);
        Assert.False(plain.isPlaying);
        Play.Drop(main.Mose, 1);
        Scenes.Frame();
        Assert.True(combo.isPlaying);
        Assert.False(plain.isPlaying);
    }

    [Fact]
    public void StackWobblesFromEightyAndCollapsesPastFiveHundred()
    {
        MainScript main = Play.Game(1);
        UnityEngine.UI.Image bar = GameObject.Find("ShakeFill").GetComponent<UnityEngine.UI.Image>();
        Play.Drop(main.Cattle);
        Play.Drop(main.Mose, 45);
        GameObject third = Play.Drop(main.Tri, -45);
        Scenes.Frame();
        Assert.Equal(0.54, bar.fillAmount, 3);
        float x = third.transform.position.x;
        Play.Frames(30);
        Assert.NotEqual(x, third.transform.position.x);
        Play.Drop(main.Settle, 45);
        Play.Drop(main.Trash, -45);
        // Two more 45-unit offsets pass the limit and end the play within two frames.
        Play.Frames(2);
        Assert.Equal(3, Host.Scene);
    }

    [Fact]
    public void CameraFollowsTheTopPieceFromTheFourthOn()
    {
        MainScript main = Play.Game(1);
        Transform camera = main.maincamera.transform;
        for (int i = 0; i < 3; i++)
            Play.Drop(main.Cattle);
        Play.Frames(30);
        // With three pieces the camera stays at its starting height of 384.
        Assert.Equal(384, camera.position.y);
        Play.Drop(main.Cattle);
        Play.Frames(120);
        // From the fourth piece on, the camera sits 200 above the top piece and the background
        // follows it.
        Assert.Equal(MainScript.Target.position.y + 200, camera.position.y, 0);
        Assert.Equal(camera.position.y, GameObject.Find("BackGround").transform.position.y);
    }
}
