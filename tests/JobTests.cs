/*
 * Plays the game from its first scene through the helpers of the Play base class and checks each
 * job the game should do. Each test reaches a screen with Menu or Match, then drives it with text
 * commands passed to Do, such as clicks, drags, slider moves, input axes, network calls and
 * running time. It then asserts on the scene name, shown objects, texts, bar fills, saved
 * PlayerPrefs values and the log. Where a test plays twice, Commands.Start comes between the
 * passes, and engine state such as PlayerPrefs or Random.source is set directly on the stub
 * classes before a run.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityStandardAssets._2D;
using Xunit;

// One test for each job of shared/GUIDE.md, played from the start.
public class JobTests : Play
{
    [Fact]
    public void IntroPlayLoadsTheMenu()
    {
        Do("click introscreencode playBtn");
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void MenuPlaysMusicAtSavedVolumeAndEachButtonLoadsItsScene()
    {
        // With 0.6 saved, the menu music is expected at that volume rather than the value of 1
        // that the settings and tutorial tests see when nothing is saved.
        PlayerPrefs.SetFloat("musicvol", 0.6f);
        Do("click introscreencode playBtn");
        Assert.Equal("gamemusic shown at (0.00, 0.00, 0.00) volume 0.60 playing", Commands.Show(Obj("gamemusic")));
        // Each row pairs a menu button's name, spelled as the scene spells it, with the scene that
        // button must load.
        string[,] buttons = { { "newgame", "DemoWorker-Scene" }, { "prectice", "prectice" }, { "seting", "settingscreensetting" },
            { "tutorialbtn", "tutorial" }, { "FBlogin", "facebooklog" }, { "IAPstorefun", "store" } };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            // Called before each button so that every press starts from the same point, as before
            // every second pass in these tests.
            Commands.Start();
            Menu(buttons[i, 0]);
            Assert.Equal(buttons[i, 1], Scene);
        }
    }

    [Fact]
    public void SettingsStartAtSavedVolumesAndSaveWhatTheSlidersSay()
    {
        Menu("seting");
        // Nothing is saved yet, so both volumes are expected at their top value of 1.
        Assert.Equal(1, Script<AudioSource>("gamemusic").volume);
        Assert.Equal(1, PlayerPrefs.GetFloat("sfxvol"));
        Commands.Start();
        PlayerPrefs.SetFloat("musicvol", 0.3f);
        PlayerPrefs.SetFloat("sfxvol", 0.8f);
        Menu("seting");
        Assert.Equal(0.3f, Script<UnityEngine.UI.Slider>("volumecntrol").value);
        Assert.Equal(0.8f, Script<UnityEngine.UI.Slider>("sfxvolumecntrol").value);
        // Sliding alone must save and apply both volumes; the click on clicsfx is then expected to
        // set SFXsound playing at the new 0.4.
        Do("slide volumecntrol 0.7", "slide sfxvolumecntrol 0.4", "click setting clicsfx");
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("musicvol"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("sfxvol"));
        Assert.Equal(0.7f, Script<AudioSource>("gamemusic").volume);
        Assert.Equal(0.4f, Script<AudioSource>("SFXsound").volume);
        Assert.True(Script<AudioSource>("SFXsound").isPlaying);
        Do("click setting backbtn");
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void TutorialPagesThroughThenSkipLeavesAtOnce()
    {
        Menu("tutorialbtn");
        Assert.Equal(1, Script<AudioSource>("gamemusic").volume);
        Do("click tutorial next");
        Assert.True(Shown("img2") && !Shown("img1"));
        Do("click tutorial next");
        Assert.True(Shown("img3") && !Shown("img2"));
        // The third next leaves the last page and returns to the menu; skip is expected to do the
        // same from the first page.
        Do("click tutorial next");
        Assert.Equal("mainmenu", Scene);
        Do("click mainmenuscreept tutorialbtn", "click tutorial skipbtn");
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void LoadingImageShowsOneOfThirteenTips()
    {
        Menu("newgame");
        hints tip = Script<hints>("loadingimg");
        HashSet<string> seen = new HashSet<string>();
        // 400 draws are taken; a tip that never comes up in them, or a fourteenth text, breaks the
        // count of 13.
        for (int i = 0; i < 400; i++)
        {
            tip.loadhint();
            seen.Add(Text("hinttxt"));
        }
        Assert.Equal(13, seen.Count);
    }

    [Fact]
    public void FacebookMenuThroughTheManagerLogsInAndShares()
    {
        Menu("FBlogin");
        Assert.True(Shown("FBscript.dialogLoggedOut") && !Shown("FBscript.dialogLoggedin"));
        // The fb command sets the user who logs in, id 42 named Dana, whose name the logged-in
        // dialog must greet.
        Do("fb user 42 Dana", "click FBscript FBlogin");
        Assert.True(Shown("FBscript.dialogLoggedin") && !Shown("FBscript.dialogLoggedOut"));
        Assert.Equal("Hi, Dana", Text("FBscript.dialogusername"));
        Assert.NotNull(Script<UnityEngine.UI.Image>("FBscript.dialogprofilpic").sprite);
        Do("click FBscript Fbshare", "click FBscript invite", "click FBscript chalenge");
        Assert.Contains("sucsses on share", Log);
        Assert.Contains("sucsses on invite", Log);
        Assert.Contains("come and play with me", Log);
        Do("click FBscript backbtn");
        Assert.Equal("mainmenu", Scene);
        Commands.Start();
        // With no app link, invite is expected to log a message instead of inviting.
        FB.AppLink = null;
        Menu("FBlogin");
        Do("click FBscript FBlogin", "click FBscript Fbshare", "click FBscript invite");
        // Two shares are expected, one from each pass, so the log keeps running across
        // Commands.Start.
        Assert.Equal(2, Log.Split("sucsses on share").Length - 1);
        Assert.Contains("no app link to invite", Log);
    }

    [Fact]
    public void FacebookMenuDirectLogsInSharesTwiceAndInvites()
    {
        Menu("FBlogin");
        Assert.True(!Shown("dialogelogedin") && Shown("dialogelogedout"));
        Do("fb user 42 Dana", "click facebscreept fblogin");
        Assert.True(Shown("dialogelogedin") && !Shown("dialogelogedout"));
        Assert.Equal("HI, Dana", Text("facebscreept.dialogusername"));
        Assert.NotNull(Script<UnityEngine.UI.Image>("facebscreept.dialogprofilpic").sprite);
        Do("click facebscreept Fbshare", "click facebscreept FbINshare", "click facebscreept invite", "click facebscreept chalenge");
        // Here both share buttons post within the one pass, so the count of two is reached before
        // the restart.
        Assert.Equal(2, Log.Split("sucsses on share").Length - 1);
        Assert.Contains("sucsses on invite", Log);
        Assert.Contains("Come and play with me", Log);
        Do("click facebscreept backbtn");
        Assert.Equal("mainmenu", Scene);
        Commands.Start();
        FB.AppLink = null;
        Menu("FBlogin");
        Do("click facebscreept fblogin", "click facebscreept invite");
        Assert.Contains("no app link to invite", Log);
    }

    [Fact]
    public void FacebookLoginAskingEmailAndFriendsLogsTheGrants()
    {
        Menu("FBlogin");
        // Cancel on makes the login fail with the cancel message; after cancel off, the log must
        // list the user id and then each granted permission on its own line.
        Do("fb cancel on", "click fbnew1 FBlogin");
        Assert.Contains("User cancelled login", Log);
        Do("fb cancel off", "fb user 42 Dana", "click fbnew1 FBlogin");
        Assert.Contains("42\npublic_profile\nemail\nuser_friends\n", Log);
    }

    [Fact]
    public void StoreInitialisesAndAnUnpaidPurchaseSaysItFailed()
    {
        Menu("IAPstorefun");
        // Texts are matched exactly as the game writes them, trailing space included.
        Assert.Equal("inislised ", Text("txt2"));
        Do("click MyStoreClass purchasebtn");
        Assert.Equal("prachase ckiked", Text("txt1"));
        // With no payment made, the purchase is expected to fail with the reason PaymentDeclined.
        Assert.Equal("prchase fail PaymentDeclined", Text("txt4"));
        // The panel is dragged to -700 but must settle at -600 after a second, compared to zero
        // decimal places.
        Do("drag panel -700", "run 1");
        Assert.Equal(-600, Obj("panel").transform.position.x, 0);
    }

    [Fact]
    public void OnlineSetUpPlacesBothTeamsAndStartsTheTurns()
    {
        Menu("newgame");
        Do("join 1");
        // Joining must show the loading image, which stays up until the match begins.
        Assert.True(Shown("loadingimg"));
        // A drag to -310 must settle at -300, the same kind of bound as the store panel's.
        Do("rpc twoplayerconected", "drag panel -310", "run 1");
        Assert.Equal(-300, Obj("panel").transform.position.x, 0);
        Do("drag panel 0", "run 1", "rpc updatenameBteam \"team 1 player\"", "click playersilectionscreept nextBtn");
        Assert.True(Shown("levelselection") && !Shown("playersilectionscreept"));
        HashSet<string> picked = new HashSet<string>();
        // Twenty random picks must land on both stages and on nothing else.
        for (int i = 0; i < 20; i++)
        {
            Do("click levelselection rendomebtn");
            picked.Add(PlayerPrefs.GetString("levelname"));
        }
        Assert.Equal(new HashSet<string> { "stage0", "stage1" }, picked);
        Do("click levelselection level0btn");
        Assert.True(Shown("stage0(Clone)"));
        // Team 0's three units must stand at x = -8 + 2i, that is at -6, -4 and -2.
        for (int i = 1; i <= 3; i++)
            Assert.Equal(new[] { -8f + 2 * i }, Units("team 0 player" + i + "(Clone)"));
        for (int i = 1; i <= 3; i++)
            Do("spawn \"team 1 player" + i + "\" " + 2 * i + " 1.5", "rpc namupdatsB \"team 1 player" + i + "\"");
        Do("rpc playerredybool", "run 7.1");
        Assert.False(Shown("loadingimg"));
        gamemaneger gm = Script<gamemaneger>("_GM");
        Assert.Equal(new[] { "teamAplayer1", "teamAplayer2", "teamAplayer3" }, gm.teamAList.ConvertAll(u => u.name));
        Assert.Equal(new[] { "teamBplayer1", "teamBplayer2", "teamBplayer3" }, gm.teamBList.ConvertAll(u => u.name));
        // Team B's graphics must be mirrored with an x scale of -1, while team A's keep 1.
        Assert.Equal(-1, gm.teamBList[0].transform.Find("grafics").localScale.x);
        Assert.Equal(1, gm.teamAList[0].transform.Find("grafics").localScale.x);
        Assert.Equal(Obj("pl2heltbar"), gm.teamAList[1].GetComponent<playerscreept>().plheltbar.gameObject);
        // Team B is expected to move first, with a log line for its turn and a timer showing 30.
        Assert.Contains("tuarn B Bturnno-- 1", Log);
        Assert.Equal("TIME: 30", Text("timertext"));
    }

    [Fact]
    public void OnlineTurnsTradeShotsUntilATeamIsGone()
    {
        Match(1);
        Assert.False(Shown("anglebtn"));
        // After the remote effect, t2pl3heltbar must show 0.8, compared to three decimals.
        Do("rpc waitandwatchfunction", "rpc buletspeedset 0.5", "rpc efect", "run 0.5");
        Assert.Equal(0.8f, Fill("t2pl3heltbar"), 3);
        // The aim button, hidden during team B's turn, must be back 2.6 seconds later.
        Do("run 2.6");
        Assert.True(Shown("anglebtn"));
        Do("click lesergunbtn lesergunsilect");
        Fire(700, 420, 0.5f);
        Assert.True(Shown("missilobj(Clone)"));
        // Killing all three team B units must show the win texts within 3.1 seconds, and the game
        // must return to the menu 4.1 seconds after that.
        Do("rpc deadtheplayer teamBplayer1", "rpc deadtheplayer teamBplayer2", "rpc deadtheplayer teamBplayer3", "run 3.1");
        Assert.Equal("YOU WIN", Text("winertext"));
        Assert.Equal("You Killed Them All ", Text("winercomptext"));
        Do("run 4.1");
        Assert.Equal("mainmenu", Scene);
        Commands.Start();
        // A second match checks the store button from inside the game.
        Match(1);
        Do("click _GM gotostore");
        Assert.Equal("store", Scene);
    }

    [Fact]
    public void ParallaxLayersMoveAgainstTheCamera()
    {
        Match(1);
        // The camera is dragged 6 units right; both layers must end left of 0, with the foreground
        // farther left than the background.
        Do("drag \"Main Camera\" 6", "run 0.5");
        float back = Obj("background").transform.position.x, front = Obj("forgraund").transform.position.x;
        Assert.True(back < 0 && front < back);
    }

    [Fact]
    public void PracticeDummyHitScoresTenAndBringsANewDummy()
    {
        // A fixed seed makes the engine's Random, and so the dummy's placing, the same on every
        // run.
        UnityEngine.Random.source = new System.Random(2);
        Menu("prectice");
        GameObject first = GameObject.Find("dummy(Clone)");
        Do("run 2", "click lesergunbtn lesergunsilect");
        Fire(700, 240, 1.8f, "angelbtn");
        // Turning pointer tracking on and then off must still leave the aiming arrow shown.
        Do("click angelbtn mausetracon", "click angelbtn mausetracof");
        Assert.True(Shown("targetarow(Clone)"));
        Do("run 2");
        // The hit must show 10 in the timer text and replace the first dummy, which must now
        // compare equal to null.
        Assert.Equal("TIME: 10", Text("timertext"));
        Assert.True(first == null && Shown("dummy(Clone)"));
        Do("click _GM backbtn");
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void PracticePlayerRunsCrouchesJumpsAndLosesHealth()
    {
        Menu("prectice");
        Transform player = Obj("player").transform;
        Do("axis Horizontal 1", "run 0.5");
        float run = player.position.x;
        Do("key LeftControl down", "run 0.5", "key LeftControl up", "axis Horizontal 0");
        // After half a second at full axis the player must be past x = 4; crouched for the next
        // half second, it must cover less than half that distance.
        Assert.True(run > 4 && player.position.x - run < run / 2);
        Do("button Jump", "run 0.2");
        // 0.2 seconds after the jump the player must be above a height of 1.5.
        Assert.True(player.position.y > 1.5f);
        // An explosion made at the player's own position must take 0.2 off the health bar.
        Object.Instantiate(Script<sgamemaneger>("_GM").buletobj.GetComponent<sbulet>().explosionPrefab, player.position, Quaternion.identity);
        Do("run 0.1");
        Assert.Equal(0.8f, Fill("plheltbar"), 3);
        // Two seconds of running left must bring the health bar to 0.
        Do("axis Horizontal -1", "run 2");
        Assert.Equal(0, Fill("plheltbar"));
    }

    [Fact]
    public void RobotWalksUpAimsAndFiresEveryFiveSeconds()
    {
        Menu("prectice");
        Transform robot = Obj("robot").transform, enemy = Obj("simpelenimy").transform;
        Do("run 1");
        // After one second the robot must stand at x = 12 to two places, and the enemy must be
        // right of -12 on the z = 0 plane.
        Assert.Equal(12, robot.position.x, 2);
        Assert.True(enemy.position.x > -12 && enemy.position.z == 0);
        Do("axis Horizontal 0.5", "run 0.6", "axis Horizontal 0", "run 1");
        // Pushing the axis for 0.6 seconds must move the robot left of 11.5.
        Assert.True(robot.position.x < 11.5f);
        Do("run 10.2");
        // By now 12.8 seconds have run in all, and exactly two bullets or explosions must exist.
        Assert.Equal(2, Host.All<Transform>().FindAll(t => t.name == "buletobj(Clone)" || t.name == "explosionPrefab(Clone)").Count);
    }

    [Fact]
    public void LavaBallRisesEveryThreeSecondsAndExplodes()
    {
        Match(1, "stage1");
        // Waits up to 160 steps of 0.02 seconds, 3.2 seconds in all, for the first ball.
        for (int i = 0; i < 160 && Obj("lavabal(Clone)") == null; i++)
            Do("run 0.02");
        Transform ball = Obj("lavabal(Clone)").transform;
        float y = ball.position.y;
        Do("run 0.5");
        // Half a second later the ball must have risen more than 2 units.
        Assert.True(ball.position.y > y + 2);
        Do("run 0.6");
        Assert.Null(Obj("lavabal(Clone)"));
        // The explosion must appear at x = -9.
        Assert.Contains(Host.All<Transform>(), t => t.name == "explosionPrefab(Clone)" && t.position.x == -9);
        // No ball is back 2.9 seconds after the first one appeared (0.5 + 0.6 + 1.8), but one must
        // be back by 3.1 seconds, which fits a three-second cycle.
        Do("run 1.8");
        Assert.Null(Obj("lavabal(Clone)"));
        Do("run 0.2");
        Assert.NotNull(Obj("lavabal(Clone)"));
    }

    [Fact]
    public void FreeGunFollowsThePointerShowsTheArrowAndFires()
    {
        Menu("prectice");
        // By the stub camera, 700 pixels lies 5 units right of the camera's centre at 1/60 unit
        // per pixel; the expected -14.04 degrees is a drop of one unit for every four across.
        Do("mouse 700 300");
        Assert.Equal(-14.04f, Mathf.Atan2(Obj("gun").transform.right.y, Obj("gun").transform.right.x) * Mathf.Rad2Deg, 1);
        Do("mouse 700 300 down");
        Assert.True(Shown("targetarow(Clone)"));
        // Releasing the button must fire, so the log must hold shoot and a bullet must exist.
        Do("mouse 700 300 up");
        Assert.Contains("shoot", Log);
        Assert.True(Shown("buletobj(Clone)"));
    }

    [Fact]
    public void HoldCounterSwingsBetweenZeroAndHundred()
    {
        Menu("prectice");
        buttontest counter = Script<buttontest>("buttontest");
        Do("click buttontest cnt", "run 2");
        // After two seconds held the counter must read 99; after 0.1 seconds more, a click on
        // cntaaa and one further second, it must read 96.
        Assert.Equal(99, counter.vvv);
        Do("run 0.1", "click buttontest cntaaa", "run 1");
        Assert.Equal(96, counter.vvv);
    }

    /// <summary>
    /// Lists the x position of every transform with this name, one entry per object, so duplicates
    /// show up as extra entries.
    /// </summary>
    static List<float> Units(string name)
    {
        return Host.All<Transform>().FindAll(t => t.name == name).ConvertAll(t => t.position.x);
    }
}
