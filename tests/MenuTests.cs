using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menus, the comic and the result: their objects built as their scenes hold them.
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts in scene 0 with no saved
    /// values.
    /// </summary>
    public MenuTests()
    {
        Scenes.Setup();
        PlayerPrefs.DeleteAll();
        Host.Load(0);
    }

    static T Button<T>(string name, int scene) where T : MonoBehaviour, new()
    {
        GameObject button = new GameObject(name);
        button.AddComponent<AudioSource>();
        T script = button.AddComponent<T>();
        // The button scripts share no base type here, so the fields are set by name; for a type
        // without them GetField gives null and SetValue throws.
        typeof(T).GetField("Audio").SetValue(script, new AudioClip(0.1f));
        typeof(T).GetField("SceneNum").SetValue(script, scene);
        // One step runs the new script's Start before the test clicks.
        Host.Step(Scenes.Dt);
        return script;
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
    public void StageSelectOpensAPlanetOnlyOnceTheOneBeforeIsCleared()
    {
        PlayerPrefs.SetInt("Stage_0", 1);
        for (int i = 1; i <= 10; i++)
        {
            GameObject planet = new GameObject("Btn_Stage" + i);
            planet.AddComponent<Image>();
            planet.AddComponent<Button>();
        }
        new GameObject("ShowPlanet").AddComponent<ShowPlanet>();
        Host.Step(Scenes.Dt);
        GameObject open = GameObject.Find("Btn_Stage1"), locked = GameObject.Find("Btn_Stage2");
        Assert.True(open.GetComponent<Button>().interactable);
        Assert.Equal("星球按鈕_1", open.GetComponent<Image>().sprite.name);
        Assert.False(locked.GetComponent<Button>().interactable);
        Assert.Equal("alpha", locked.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void StageButtonResetsTheRunAndOpensTheComicWhenItsSoundIsOver()
    {
        MainScript.Score = 9;
        MainScript.TimeL = 5;
        ShakeManager.ShakeLevel = 50;
        Btn_StageSelect stage = Scenes.StageButton(4);
        Host.Step(Scenes.Dt);
        // A click resets the run and sets planet, story and speed at once, before any scene
        // changes.
        stage.Onclick();
        Assert.True(stage.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, MainScript.Score);
        Assert.Equal(0, MainScript.TimeL);
        Assert.Equal(0, ShakeManager.ShakeLevel);
        Assert.Equal(4, MainScript.Surounding);
        Assert.Equal(4, MainScript.WhatStory);
        Assert.Equal(180, MainScript.BasicSpeed);
        // Six frames are too few for the click sound to end; by eighteen the comic scene, 8, is
        // loaded.
        Play.Frames(6);
        Assert.Equal(0, Host.Scene);
        Play.Frames(12);
        Assert.Equal(8, Host.Scene);
    }

    [Fact]
    public void EndlessModePlaysARandomPlanetWithNoCountOrTime()
    {
        new GameObject("Canvas");
        Btn_DifficultSelect endless = Button<Btn_DifficultSelect>("Btn_Endless", 2);
        endless.hard = 200;
        endless.Onclick();
        Play.Frames(2);
        Assert.Equal(2, Host.Scene);
        Assert.True(MainScript.isInter);
        // Endless mode picks a planet in 1..10 and sets no count or time, so both labels stay
        // empty.
        Assert.InRange(MainScript.Surounding, 1, 10);
        Assert.Equal(200, MainScript.BasicSpeed);
        Play.Frames(60);
        Assert.Equal("", Scenes.Main.textshow2.text);
        Assert.Equal("", Scenes.Main.textShow.text);
    }

    [Fact]
    public void StoryButtonPlaysTheTutorialUntilItIsCleared()
    {
        Button<Btn_SceneTrans>("Btn_Story", 5).StoryClick();
        Play.Frames(10);
        Assert.Equal(8, Host.Scene);
        Assert.Equal(0, MainScript.WhatStory);
        Assert.Equal(0, MainScript.Surounding);

        Host.Load(0);
        PlayerPrefs.SetInt("Stage_0", 1);
        // Once the tutorial is cleared, the story button goes straight to its own scene, 5,
        // instead of the comic.
        Button<Btn_SceneTrans>("Btn_Story", 5).StoryClick();
        Play.Frames(10);
        Assert.Equal(5, Host.Scene);
    }

    [Fact]
    public void MenuButtonLoadsItsSceneWhenItsSoundIsOver()
    {
        Btn_SceneTrans button = Button<Btn_SceneTrans>("Btn_Store", 6);
        button.Onclick();
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        Play.Frames(10);
        Assert.Equal(6, Host.Scene);
    }

    [Fact]
    public void MenuMusicStopsWhenAPlayStarts()
    {
        BGM.BGMcheck = 0;
        GameObject music = new GameObject("BGM");
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<BGM>();
        Btn_StageSelect stage = Scenes.StageButton(1);
        Host.Step(Scenes.Dt);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        stage.Onclick();
        Host.Step(Scenes.Dt);
        Assert.False(music.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, BGM.BGMcheck);
    }

    [Fact]
    public void ComicTurnsAPageATapAndTheTutorialFollowsItsTenthPage()
    {
        Scenes.Start(0);
        Assert.Equal("0_0", Scenes.Comic.PlayStory.sprite.name);
        Play.Frames(30);
        // After 30 frames the tap arrow is partly faded.
        Assert.InRange(Scenes.Comic.Arrow.GetComponent<SpriteRenderer>().color.a, 0.4f, 0.6f);
        for (int i = 1; i <= 9; i++)
            Scenes.Click();
        Assert.Equal("0_9", Scenes.Comic.PlayStory.sprite.name);
        // The tenth tap passes the last page of story 0 and starts the tutorial in scene 2.
        Scenes.Click();
        Scenes.Frame();
        Assert.Equal(2, Host.Scene);
    }

    [Fact]
    public void ComicStoryThatRunsOutOfPagesGoesOnAndTheLastEndsTheGame()
    {
        Scenes.Start(3);
        Assert.Equal("3_0", Scenes.Comic.PlayStory.sprite.name);
        // Story 3 has a single page, so one tap goes on to the game.
        Scenes.Click();
        Scenes.Frame();
        Assert.Equal(2, Host.Scene);

        PlayerPrefs.SetInt("Stage_0", 1);
        Scenes.Start(0);
        // With the tutorial cleared, story 0 opens at page 10 and one tap goes to scene 7.
        Assert.Equal("0_10", Scenes.Comic.PlayStory.sprite.name);
        Scenes.Click();
        Assert.Equal(7, Host.Scene);

        // Story 11 is the last, and its tap goes back to scene 0.
        MainScript.WhatStory = 11;
        Host.Load(8);
        Scenes.Frame();
        Assert.Equal("11_0", Scenes.Comic.PlayStory.sprite.name);
        Scenes.Click();
        Assert.Equal(0, Host.Scene);
    }

    [Fact]
    public void LoadingScreenFillsItsBarAndLoadsTheNextScene()
    {
        MainScript.SceneIndex = 3;
        GameObject loading = Object.Instantiate(Resources.Load("Sprite/Loading"), new GameObject("Canvas").transform) as GameObject;
        // The fill starts at 0, so one step must both fill it and load the scene held in
        // SceneIndex.
        loading.GetComponent<Image>().fillAmount = 0;
        Host.Step(Scenes.Dt);
        Assert.Equal(1, loading.GetComponent<Image>().fillAmount);
        Assert.Equal(3, Host.Scene);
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
        // Best takes the run's 600 over the saved 100.
        Assert.Equal("BEST  600", Scenes.Result.Show.text);
        Assert.Equal("SCORE : 600", Scenes.Result.Reward.text);
        // Coins: 5 + 600 / 10 = 65. MAXSCORE adds the run: 4500 + 600 = 5100.
        Assert.Equal(65, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal(5100, PlayerPrefs.GetInt("MAXSCORE"));
        Assert.Equal(new[] { 1, 0, 1, 1, 0 }, new[] { 5, 6, 14, 11, 12 }.Select(n => PlayerPrefs.GetInt("ACHI_" + n)));
        Assert.True(Scenes.Result.GG.activeSelf);
        Assert.False(Scenes.Result.Success.activeSelf);

        MainScript.isWin = true;
        Host.Load(3);
        Host.Step(Scenes.Dt);
        // Loaded again with isWin set, Success shows, and the best stays 600.
        Assert.True(Scenes.Result.Success.activeSelf);
        Assert.Equal("BEST  600", Scenes.Result.Show.text);
    }

    [Fact]
    public void LeaderboardShowsTheTopEightAndPutsANewScoreInItsPlace()
    {
        // Board scores run from 80 down to 10 in steps of ten.
        for (int i = 0; i < 8; i++)
        {
            PlayerPrefs.SetString("Save_Name" + i, "P" + i);
            PlayerPrefs.SetInt("Save_Score" + i, 80 - 10 * i);
        }
        BoardText board = new GameObject("Board").AddComponent<BoardText>();
        // Every public field of BoardText gets its own Text, which covers Name1 to Num8.
        foreach (FieldInfo field in typeof(BoardText).GetFields())
            field.SetValue(board, board.gameObject.AddComponent<Text>());
        Btn_NameButton name = new GameObject("Btn_Name").AddComponent<Btn_NameButton>();
        name.InputName = name.gameObject.AddComponent<InputField>();
        name.InputName.text = "Zed";
        name.ScoreShow = name.gameObject.AddComponent<Text>();
        name.NameShow = name.gameObject.AddComponent<Text>();
        name.InputUI = new GameObject("InputUI");
        Host.Step(Scenes.Dt);
        Assert.Equal("P0", board.Name1.text);
        Assert.Equal("10", board.Num8.text);

        MainScript.Score = 55;
        // 55 goes below 60, into slot 3; the rest move down one and 10 drops off, leaving 20 in
        // slot 7.
        name.OnClick();
        Assert.Equal("Zed", PlayerPrefs.GetString("Save_Name3"));
        Assert.Equal(55, PlayerPrefs.GetInt("Save_Score3"));
        Assert.Equal("P3", PlayerPrefs.GetString("Save_Name4"));
        Assert.Equal(20, PlayerPrefs.GetInt("Save_Score7"));
        // Entering a name moves the input UI to y = -1000.
        Assert.Equal(-1000, name.InputUI.transform.position.y);
    }

    [Fact]
    public void RematchResetsTheRunAndReloadsTheGame()
    {
        new GameObject("Canvas");
        Btn_SceneTrans rematch = Button<Btn_SceneTrans>("Btn_Rematch", 0);
        MainScript.SceneIndex = 2;
        MainScript.Score = 40;
        MainScript.TrashCount = 7;
        ShakeManager.ShakeLevel = 90;
        rematch.Rematch();
        Host.Step(Scenes.Dt);
        Assert.Equal(2, Host.Scene);
        Assert.Equal(0, MainScript.Score);
        Assert.Equal(0, MainScript.TrashCount);
        Assert.Equal(0, ShakeManager.ShakeLevel);
    }

    [Fact]
    public void AchievementsWrapAroundAndPayOnceWhenClaimed()
    {
        AchiShow achi = new GameObject("AchiShow").AddComponent<AchiShow>();
        achi.Name = achi.gameObject.AddComponent<Text>();
        achi.Text = achi.gameObject.AddComponent<Text>();
        achi.Price = achi.gameObject.AddComponent<Text>();
        Image mark = new GameObject("成就尚未解鎖").AddComponent<Image>();
        Host.Step(Scenes.Dt);
        Assert.Equal("1. 菜鳥飛碟愛好者", achi.Name.text);
        Assert.Equal("Price : 500", achi.Price.text);
        achi.OnclickL();
        Host.Step(Scenes.Dt);
        // Going left from the first achievement wraps to the 22nd; going right brings it back.
        Assert.StartsWith("22. ", achi.Name.text);
        achi.OnclickR();
        achi.OnClickAchi();
        // Claiming an achievement that is not unlocked pays nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("CoinC"));

        PlayerPrefs.SetInt("ACHI_1", 1);
        PlayerPrefs.SetFloat("MAXCOIN", 600);
        achi.OnClickAchi();
        // Claimed twice, it pays its 500 once and marks itself 2.
        achi.OnClickAchi();
        Host.Step(Scenes.Dt);
        Assert.Equal(500, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal(2, PlayerPrefs.GetInt("ACHI_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ACHI_19"));
        Assert.Equal("成就", mark.sprite.name);
        Assert.Equal("", achi.Price.text);
    }

    [Fact]
    public void StoreSnapsToAUfoSellsItForCoinsAndChoosesItForPlay()
    {
        GameObject panel = new GameObject("Panel");
        Image[] ufos = new Image[7];
        for (int i = 0; i < 7; i++)
        {
            GameObject ufo = new GameObject("UFO_" + (i + 1));
            ufo.transform.SetParent(panel.transform);
            // The UFOs sit 200 apart down the panel, so a panel at y = 200 centres the second one.
            ufo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -200 * i);
            ufos[i] = ufo.AddComponent<Image>();
        }
        Image trade = new GameObject("Btn_Trade").AddComponent<Image>();
        StoreScrolling store = new GameObject("Store").AddComponent<StoreScrolling>();
        store.Panel = panel.GetComponent<RectTransform>();
        store.Center = new GameObject("Center").GetComponent<RectTransform>();
        store.Ufo = ufos;
        store.price = store.gameObject.AddComponent<Text>();
        Host.Step(Scenes.Dt);
        Assert.Equal("UFO_3", ufos[1].sprite.name);
        Assert.Equal("SOLD OUT !", store.price.text);

        store.Panel.anchoredPosition = new Vector2(0, 170);
        Play.Frames(120);
        // From 170 the panel snaps to 200, the second UFO, which is priced at 2,500.
        Assert.Equal(200, store.Panel.anchoredPosition.y, 0);
        Assert.Equal("Price : 2,500", store.price.text);
        Assert.Equal("解鎖", trade.sprite.name);
        PlayerPrefs.SetInt("CoinC", 2499);
        store.OnClick();
        // One coin short buys nothing.
        Assert.Equal(2499, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal(0, PlayerPrefs.GetInt("UFO_1"));

        PlayerPrefs.SetInt("CoinC", 3000);
        store.OnClick();
        // 3000 - 2500 = 500 left, and the bought UFO shows its own sprite.
        Assert.Equal(500, PlayerPrefs.GetInt("CoinC"));
        Assert.Equal("UFO_2", ufos[1].sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("ACHI_1"));
        // Start runs again so that UFOHAVE reflects the purchase.
        store.gameObject.SendMessage("Start");
        Assert.Equal(2, PlayerPrefs.GetInt("UFOHAVE"));
        store.OnClick();
        // A click on an owned UFO chooses it as the ship for the next play.
        Assert.Equal("UFO_2", Play.Game(1).Player.sprite.name);
        // UFONum is static and outlives the test, so it is set back to 1.
        MainScript.UFONum = 1;
    }

    [Fact]
    public void CoinsLabelShowsTheSavedCoins()
    {
        PlayerPrefs.SetInt("CoinC", 1234);
        ShowCoin coins = new GameObject("Coin").AddComponent<ShowCoin>();
        coins.CoinShow = coins.gameObject.AddComponent<Text>();
        Host.Step(Scenes.Dt);
        Assert.Equal("1234", coins.CoinShow.text);
    }

    [Fact]
    public void DropDownMenuSlidesItsButtonsDownAndBackUp()
    {
        RectTransform[] buttons = new RectTransform[5];
        for (int i = 0; i < 5; i++)
        {
            buttons[i] = new GameObject((i + 1).ToString()).GetComponent<RectTransform>();
            // All five start at y = 300, where closing the menu must put them back.
            buttons[i].anchoredPosition = new Vector2(180, 300);
        }
        DropDownMenu menu = new GameObject("Menu").AddComponent<DropDownMenu>();
        Host.Step(Scenes.Dt);
        menu.Onclick();
        Play.Frames(120);
        Assert.True(buttons[0].anchoredPosition.y < 220);
        Assert.True(buttons[4].anchoredPosition.y < buttons[3].anchoredPosition.y);
        menu.OnClick2();
        Play.Frames(120);
        Assert.All(buttons, b => Assert.Equal(300, b.anchoredPosition.y));
    }

    [Fact]
    public void MenuSkyTakesATimeOfDayAndItsCloudsDriftLeftAndGo()
    {
        BackGroundCloud sky = new GameObject("Sky").AddComponent<BackGroundCloud>();
        sky.canvas = new GameObject("Canvas").AddComponent<Canvas>();
        sky.BackgroundImg = new GameObject("BackGround");
        sky.BackgroundImg.AddComponent<SpriteRenderer>();
        sky.CloudImg = Host.Prefab(new GameObject("Cloud"));
        sky.CloudImg.AddComponent<SpriteRenderer>();
        sky.CloudImg.AddComponent<TrashData>();
        Play.Frames(360);
        // The sky takes one of three time-of-day sprites.
        Assert.Contains(sky.BackgroundImg.GetComponent<SpriteRenderer>().sprite.name, new[] { "早", "傍", "晚" });
        GameObject cloud = GameObject.Find("Cloud0");
        float x = cloud.transform.position.x;
        Play.Frames(60);
        // In 60 frames the cloud drifts about 75 to the left.
        Assert.InRange(cloud.transform.position.x, x - 76, x - 74);
        Play.Frames(600);
        // After 600 more frames the cloud is destroyed.
        Assert.False(cloud);
    }
}
