/*
 * Drives game scenes through text commands (`Do`, `Menu`, `Match`, `Fire`) and checks the
 * resulting state by reading shown objects, texts, bar fills, scripts, the log and the current
 * scene. Each test sets the rule it names: buy popups gating progress, turn order, win and loss,
 * blast damage, shot paths, weapons, the power meter, the bomb bounce, store payment and login.
 * Tests that loop call `Commands.Start` before each round, then open a menu or match again.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityStandardAssets._2D;
using Xunit;

// The rules that the jobs rest on, grouped by part.
public class RuleTests : Play
{
    [Fact]
    public void WhatIsNotBoughtOpensThePopupAndGoesNoFurther()
    {
        // Dragging the panel to -600 and clicking next picks a character that has not been bought,
        // so the buy popup opens instead of level selection.
        Menu("newgame");
        Do("join 1", "rpc twoplayerconected", "drag panel -600", "run 1", "click playersilectionscreept nextBtn");
        Assert.True(Shown("playersilectionscreept.buypopup"));
        Assert.Equal("santy", Text("playersilectionscreept.objectname"));
        Assert.False(Shown("levelselection"));
        // Declining and dragging back to 0 picks a character that needs no purchase, so the popup
        // stays shut; but with the name "team 0 player" an error shows and level selection still
        // does not open.
        Do("click playersilectionscreept.yesnobtn nobtn", "drag panel 0", "run 1", "rpc updatenameBteam \"team 0 player\"", "click playersilectionscreept nextBtn");
        Assert.False(Shown("playersilectionscreept.buypopup"));
        Assert.True(Shown("error") && !Shown("levelselection"));
        // The error hides again within 3.1 seconds.
        Do("run 3.1");
        Assert.False(Shown("error"));
        // With the name "team 1 player", next reaches level selection.
        Do("rpc updatenameBteam \"team 1 player\"", "click playersilectionscreept nextBtn", "click levelselection level5btn");
        Assert.Equal("beach", Text("levelsilection.objectname"));
        Do("click levelselection level2btn");
        Assert.Equal("dessert", Text("levelsilection.objectname"));
        // An unbought level opens its popup and holds back the loading image; accepting it goes to
        // the store scene.
        Assert.True(Shown("levelsilection.buypopup") && !Shown("loadingimg"));
        Do("click levelsilection.yesnobtn yesbtn");
        Assert.Equal("store", Scene);
    }

    [Fact]
    public void TurnsAlternateWrapAndGiveControlsOnlyToTheLocalPlayer()
    {
        // Playing as player 1, no unit is enabled and no angle button shows before the first turn.
        Match(1);
        gamemaneger gm = Script<gamemaneger>("_GM");
        Assert.False(Shown("anglebtn"));
        Assert.DoesNotContain(gm.teamAList, u => u.GetComponent<sPlayerdata>().enabled);
        Assert.DoesNotContain(gm.teamBList, u => u.GetComponent<sPlayerdata>().enabled);
        // After one 30.1-second wait, the log shows team A's turn at index 1; only the second team
        // A unit is enabled, and the angle button appears.
        Do("run 30.1");
        Assert.Contains("tuarn A Aturnno-- 1", Log);
        Assert.True(Shown("anglebtn"));
        Assert.Equal(new[] { false, true, false }, gm.teamAList.ConvertAll(u => u.GetComponent<sPlayerdata>().enabled));
        // Three more waits reach team B's index 0, so player 1 loses the angle button.
        Do("run 30.1", "run 30.1", "run 30.1");
        Assert.Contains("tuarn B Bturnno-- 0", Log);
        Assert.False(Shown("anglebtn"));
        // A killed unit is destroyed and leaves both the list and the count, and its health bar
        // empties; team A stays at 3.
        Do("rpc deadtheplayer teamBplayer1");
        Assert.Equal(2, gm.TeamBmemburs);
        Assert.Equal(new[] { "teamBplayer2", "teamBplayer3" }, gm.teamBList.ConvertAll(u => u.name));
        Assert.Null(Obj("teamBplayer1"));
        Assert.Equal(0, Fill("t2pl1heltbar"));
        Assert.Equal(3, gm.TeamAmemburs);
    }

    [Fact]
    public void ATeamAtZeroEndsTheGameWithEachSidesText()
    {
        // Killing all of team B is a win for player 1 and a loss for player 2, each with its own
        // text and sound.
        foreach (int player in new[] { 1, 2 })
        {
            Commands.Start();
            Match(player);
            Do("rpc deadtheplayer teamBplayer1", "rpc deadtheplayer teamBplayer2", "rpc deadtheplayer teamBplayer3", "run 30.1");
            Assert.Equal(player == 1 ? "YOU WIN" : "YOU LOSE", Text("winertext"));
            Assert.True(Script<AudioSource>(player == 1 ? "gamewin" : "gamelose").isPlaying);
        }
    }

    [Fact]
    public void AnOpponentWhoLeavesLoses()
    {
        Match(2);
        // When the other player leaves, the one who stays wins, then returns to the main menu
        // after 4.1 seconds.
        Do("leave");
        Assert.Equal("YOU WIN", Text("winertext"));
        Assert.Equal("other player left the game ", Text("winercomptext"));
        Do("run 4.1");
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void ABlastCostsOneFifthOnceInTwoSecondsAndTheFourthKills()
    {
        Match(1);
        GameObject unit = Obj("teamAplayer1");
        Blast(unit);
        // Worked numbers: 1 becomes 0.8; an immediate second blast leaves 0.8; two blasts 2
        // seconds apart give 0.6 then 0.4; the next blast destroys the unit.
        Assert.Equal(0.8f, Fill("pl1heltbar"), 3);
        Blast(unit);
        Assert.Equal(0.8f, Fill("pl1heltbar"), 3);
        Do("run 2");
        Blast(unit);
        Do("run 2");
        Blast(unit);
        Assert.Equal(0.4f, Fill("pl1heltbar"), 3);
        Assert.NotNull(Obj("teamAplayer1"));
        Do("run 2");
        Blast(unit);
        Assert.Null(Obj("teamAplayer1"));
        gamemaneger gm = Script<gamemaneger>("_GM");
        // The list keeps no null or dead entry, and the count equals the list length.
        Assert.DoesNotContain(gm.teamAList, u => u == null || u.name == "teamAplayer1");
        Assert.Equal(gm.teamAList.Count, gm.TeamAmemburs);
    }

    /// <summary>
    /// Spawns the bullet's explosion prefab on the unit, then runs 0.04 seconds so the hit
    /// registers.
    /// </summary>
    void Blast(GameObject unit)
    {
        Object.Instantiate(Script<gamemaneger>("_GM").buletobj.GetComponent<bulet>().explosionPrefab, unit.transform.position, Quaternion.identity);
        Do("run 0.04");
    }

    [Fact]
    public void AShotPassesItsShooterAndExplodesOnAnotherUnitOrAPlatform()
    {
        Match(1);
        // At speed 0.5, the shot explodes between x 5 and 5.6 and logs teamBplayer3 as hit.
        Do("rpc buletspeedset 0.5", "rpc efect", "run 1");
        Transform blast = Obj("explosionPrefab(Clone)").transform;
        Assert.InRange(blast.position.x, 5, 5.6f);
        Assert.Contains("player name----teamBplayer3", Log);
        // At speed 0, the blast lands left and low, below y 0.3.
        Do("run 2.1", "rpc buletspeedset 0", "rpc efect", "run 1");
        Assert.Contains(Host.All<Transform>(), t => t.name == "explosionPrefab(Clone)" && t.position.x < -3 && t.position.y < 0.3f);
    }

    [Fact]
    public void APortalSendsAShotOnOnce()
    {
        Match(1);
        Do("run 30.1", "click lesergunbtn lesergunsilect");
        // After 1.2 seconds the laser shot is back within x 0 to 10.
        Fire(40, 306, 0.5f);
        Transform shot = Obj("missilobj(Clone)").transform;
        Do("run 1.2");
        Assert.InRange(shot.position.x, 0, 10);
    }

    [Fact]
    public void EachPracticeWeaponFiresItsOwnShot()
    {
        Menu("prectice");
        // Each row pairs a weapon's button command with the prefab its shot should spawn.
        string[,] weapons = { { "lesergunbtn lesergunsilect", "missilobj" }, { "launcherbtn rocketlauncher", "bottellobj" }, { "canonbtn canonsilect", "buletobj" } };
        for (int i = 0; i < 3; i++)
        {
            Do("click " + weapons[i, 0]);
            Fire(500, 400, 0.2f, "angelbtn");
            Assert.True(Shown(weapons[i, 1] + "(Clone)"));
        }
    }

    [Fact]
    public void PowerMeterTurnsAtZeroAndAtOne()
    {
        Menu("prectice");
        sgamemaneger gm = Script<sgamemaneger>("_GM");
        Do("click shootbtn pwrbtnpress");
        // Pressing shoot starts the meter below zero.
        Assert.True(gm.pawrgen < 0);
        float top = 0;
        // 110 steps of 0.02 seconds make 2.2 seconds: the meter peaks between 1 and 1.02, falls
        // back to 0.9–0.95, and is saved as "boletpawer".
        for (int i = 0; i < 110; i++)
        {
            Do("run 0.02");
            top = System.Math.Max(top, gm.pawrgen);
        }
        Assert.InRange(top, 1, 1.02f);
        Assert.InRange(gm.pawrgen, 0.9f, 0.95f);
        Assert.Equal(gm.pawrgen, PlayerPrefs.GetFloat("boletpawer"));
    }

    [Fact]
    public void TheBombBouncesOnceAndExplodesOnTheSecondPlatform()
    {
        foreach (float hold in new[] { 1.0f, 1.2f })
        {
            Commands.Start();
            // Seed 2 makes the bomb's path repeat on every round.
            UnityEngine.Random.source = new System.Random(2);
            Menu("prectice");
            Do("run 2", "click launcherbtn rocketlauncher");
            Fire(580, 420, hold, "angelbtn");
            Do("run 4");
            GameObject blast = GameObject.Find("explosionPrefab(Clone)");
            // Held for 1.0 seconds, there is no blast after 4 seconds; held for 1.2 seconds, the
            // bomb explodes between x 10 and 12.
            if (hold == 1.0f)
                Assert.Null(blast);
            else
                Assert.InRange(blast.transform.position.x, 10, 12);
        }
    }

    [Fact]
    public void StorePaysOnlyWhenATestSwitchesItToPaying()
    {
        UnityPurchasing.PayForTests(true);
        try
        {
            Menu("IAPstorefun");
            Do("click MyStoreClass purchasebtn");
            Assert.Equal("done prchase", Text("txt4"));
        }
        finally
        {
            // Turned off in finally, so later tests never pay, even if an assertion fails.
            UnityPurchasing.PayForTests(false);
        }
    }

    [Fact]
    public void ACancelledLoginKeepsTheLoggedOutPanels()
    {
        Menu("FBlogin");
        // With cancel on, both login scripts stay logged out and show their logged-out panels.
        Do("fb cancel on", "click FBscript FBlogin", "click facebscreept fblogin");
        Assert.False(FB.IsLoggedIn);
        Assert.True(Shown("FBscript.dialogLoggedOut") && !Shown("FBscript.dialogLoggedin"));
        Assert.True(Shown("dialogelogedout") && !Shown("dialogelogedin"));
        Assert.Contains("FB is not logged in", Log);
    }
}
