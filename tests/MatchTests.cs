/*
 * Checks the rules of "InGame UI" that lie outside combat: the clock text, income, the dragon
 * cycle, message timing, lane picks, unit prices, shop upgrades and the two team cameras. Blue is
 * driven by keys and red by buttons. money1 belongs to blue, as BmoneyText and the shop show, and
 * money2 to red. Spent is money2 minus money1, so income earned alike by both teams leaves it
 * unchanged; a blue purchase raises it by the price and a red purchase lowers it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The match clock, income, dragon cycle, messages, lanes, spawners, shop and cameras.
/// </summary>
public class MatchTests
{
    /// <summary>
    /// Pressing G costs blue 30, taking Spent from 0 to 30.
    /// </summary>
    static int Spent => Play.Game.money2 - Play.Game.money1;

    [Fact]
    public void ClockShowsMinutesAndSeconds()
    {
        Play.Load("InGame UI");
        // Run(75) is 4500 frames and shows 01:15. About 605.5 s in total shows 10:05, so part
        // seconds are dropped.
        Runner.Run(75);
        Assert.Equal("Time\n01:15", Play.Text("timeText"));
        Runner.Run(530.5f);
        Assert.Equal("Time\n10:05", Play.Text("timeText"));
    }

    [Fact]
    public void BothTeamsEarnAndTheShopShowsBluesMoney()
    {
        Play.Load("InGame UI");
        // Both teams start at 501 and hold 521 after 60 frames, 20 more each.
        Assert.Equal(501, Play.Game.money1);
        Runner.Run(1);
        // At 60 frames a second the income comes every third frame.
        Assert.Equal(521, Play.Game.money1);
        Assert.Equal(521, Play.Game.money2);
        Play.Click("RKnightButton");
        Play.Press(KeyCode.P);
        Runner.Run(0.05f);
        // One frame later both labels show the current money, and the shop's label copies blue's.
        Assert.Equal("" + Play.Game.money1, Play.Text("BmoneyText"));
        Assert.Equal("" + Play.Game.money2, Play.Text("RmoneyText"));
        Assert.Equal(Play.Text("BmoneyText"), Play.Text("shopMoneyText"));
    }

    [Fact]
    public void DragonsComeEachMinuteAndGoWithTheLanesBackToMid()
    {
        Play.Load("InGame UI");
        Runner.Run(60);
        // At one minute the Team2 dragon stands at (-60, 60) and the Team1 dragon at (260, 140).
        Play.Near(-60, 60, Play.Named("Albinocannon(Clone)").Single(g => g.CompareTag("Team2")).transform.position);
        Play.Near(260, 140, Play.Named("Albinocannon(Clone)").Single(g => g.CompareTag("Team1")).transform.position);
        Assert.Equal("Dragon Spawned", Play.Text("BMessageText"));
        Assert.Equal("Dragon Spawned", Play.Text("RMessageText"));
        Play.Press(KeyCode.I);
        Play.Click("ExtButton");
        Assert.Equal("Dragon Selected", Play.Text("BStateMessage"));
        // 35 s after the dragons spawn, both teams are warned that 20 s remain; 20 s later both
        // dragons and ExtButton are gone.
        Runner.Run(35);
        Assert.Equal("Dragon will disappear in 20 seconds", Play.Text("BMessageText"));
        Assert.Equal("Dragon will disappear in 20 seconds", Play.Text("RMessageText"));
        Runner.Run(20);
        Assert.Empty(Play.Named("Albinocannon(Clone)"));
        Assert.False(GameObject.Find("ExtButton"));
        Play.Press(KeyCode.G);
        Play.Click("RKnightButton");
        // New units start at (12, 12) and (188, 188), the mid-lane starts seen elsewhere, even
        // though the dragon was selected before.
        Play.Near(12, 12, Play.Named("BlueMouse(Clone)").Single().transform.position);
        Play.Near(188, 188, Play.Named("RedMouse(Clone)").Single().transform.position);
        Runner.Run(5);
        // About two minutes into play a new pair of dragons has appeared.
        Assert.Equal(2, Play.Named("Albinocannon(Clone)").Count);
    }

    [Fact]
    public void MessagesGreetThenWarnTheTeamShortOfMoney()
    {
        Play.Load("InGame UI");
        Assert.Equal("Game Start", Play.Text("BMessageText"));
        Assert.Equal("Game Start", Play.Text("RMessageText"));
        Runner.Run(2);
        // "Game Start" shows at load and is cleared within 2 s.
        Assert.Equal("", Play.Text("BMessageText"));
        // With blue's money at 0 a G press fails. The warning shows for blue only: it is still
        // there 115 frames after the press and gone 12 frames later.
        Play.Game.money1 = 0;
        Play.Press(KeyCode.G);
        Runner.Run(1.9f);
        Assert.Equal("You have not enough money!", Play.Text("BMessageText"));
        Assert.Equal("", Play.Text("RMessageText"));
        Runner.Run(0.2f);
        Assert.Equal("", Play.Text("BMessageText"));
    }

    [Fact]
    public void LaneKeysPickBluesLaneAndLaneClicksPickRedsOnly()
    {
        Play.Load("InGame UI");
        // T sets blue's lane to top before any red click. A red knight then goes mid, BotButton
        // switches red to bottom, and a second knight goes bottom near (200, 185).
        Play.Press(KeyCode.T);
        Assert.Equal("Top Selected", Play.Text("BStateMessage"));
        Play.Click("RKnightButton");
        Play.Click("BotButton");
        Assert.Equal("Bot Selected", Play.Text("RStateMessage"));
        Play.Click("RKnightButton");
        Play.Press(KeyCode.G);
        // The blue unit still starts on top at (0, 15), so red's lane buttons leave blue's lane
        // alone.
        Play.Near(0, 15, Play.Named("BlueMouse(Clone)").Single().transform.position);
        GameObject[] red = Play.Named("RedMouse(Clone)").ToArray();
        Play.Near(188, 188, red[0].transform.position, 1);
        Play.Near(200, 185, red[1].transform.position, 1);
    }

    [Fact]
    public void SpawnersChargeEachTeamAndSendTheUnitDownItsLane()
    {
        Play.Load("InGame UI");
        Play.Press(KeyCode.G);
        // The running totals give the prices: G 30, H 130, J 80. The red guardian then lowers
        // Spent by 80.
        Assert.Equal(30, Spent);
        Play.Press(KeyCode.H);
        Assert.Equal(160, Spent);
        Play.Press(KeyCode.J);
        Assert.Equal(240, Spent);
        Play.Click("RGuardianButton");
        Assert.Equal(160, Spent);
        Assert.Single(Play.Named("BlueShooter(Clone)"));
        Assert.Single(Play.Named("BlueGuardian(Clone)"));
        Play.Near(188, 188, Play.Named("RedGuardian(Clone)").Single().transform.position);
        GameObject mouse = Play.Named("BlueMouse(Clone)").Single();
        Assert.Equal(5, mouse.GetComponent<Knight>().Damage);
        // The mouse must come within 0.3 of any of the four first waypoints within 10 s.
        Transform[] firstPoints = Enumerable.Range(1, 4).Select(k => GameObject.Find("BWayPoints/MidWayPoint (" + k + "1)").transform).ToArray();
        Play.Until(() => firstPoints.Any(p => Vector3.Distance(p.position, mouse.transform.position) < 0.3f), 10);
    }

    [Fact]
    public void ShopSellsUpgradesThatLaterUnitsCarry()
    {
        Play.Load("InGame UI");
        // Two minutes build up money. P opens the shop, and the six keys together cost blue 2300.
        Runner.Run(120);
        int before = Spent;
        Play.Press(KeyCode.P);
        foreach (KeyCode key in new[] { KeyCode.LeftBracket, KeyCode.RightBracket, KeyCode.Semicolon, KeyCode.Quote, KeyCode.Period, KeyCode.Slash }) Play.Press(key);
        Assert.Equal(2300, Spent - before);
        Assert.Equal(new[] { 1, 1, 1 }, Play.Game.Dcount.Take(3));
        Assert.Equal(new[] { 100, 50, 150 }, Play.Game.Hcount.Take(3));
        // The red attack button raises the same Dcount[2] to 2 and costs red 400, taking Spent -
        // before from 2300 to 1900.
        Play.Click("RGuardianAttackButton");
        Assert.Equal(2, Play.Game.Dcount[2]);
        Assert.Equal(1900, Spent - before);
        Play.Press(KeyCode.Escape);
        Assert.False(GameObject.Find("ShopPanel"));
        Play.Press(KeyCode.G);
        GameObject mouse = Play.Named("BlueMouse(Clone)").Single();
        // With the shop closed, the next blue mouse carries 5 + 1 damage and 100 + 100 hit points,
        // both as HP and StartHP.
        Assert.Equal(6, mouse.GetComponent<Knight>().Damage);
        Assert.Equal(200, mouse.GetComponent<Monster>().HP);
        Assert.Equal(200, mouse.GetComponent<Monster>().StartHP);
    }

    [Fact]
    public void ShopKeysDoNothingWhileTheShopIsClosed()
    {
        Play.Load("InGame UI");
        Play.Press(KeyCode.LeftBracket);
        Play.Press(KeyCode.Slash);
        // While the shop is closed, shop keys spend nothing and leave the counters at 0.
        Assert.Equal(0, Spent);
        Assert.Equal(0, Play.Game.Dcount[0]);
        Assert.Equal(0, Play.Game.Hcount[2]);
    }

    [Fact]
    public void APurchaseShortOfMoneyBuysNothing()
    {
        Play.Load("InGame UI");
        Play.Game.money1 = Play.Game.money2 = 20;
        Play.Press(KeyCode.G);
        Play.Click("RShooterButton");
        Play.Press(KeyCode.P);
        Play.Press(KeyCode.LeftBracket);
        Play.Click("RGuardianDefenseButton");
        // Every attempt costs more than 20, so no unit spawns and no counter moves; money can only
        // have grown by income.
        Assert.Empty(Play.Named("BlueMouse(Clone)"));
        Assert.Empty(Play.Named("RedShooter(Clone)"));
        Assert.Equal(0, Play.Game.Dcount[0]);
        Assert.Equal(0, Play.Game.Hcount[2]);
        Assert.True(Play.Game.money1 >= 20 && Play.Game.money2 >= 20);
        // Both teams get the warning: blue's is checked 126 frames on, and red's 120 frames after
        // that.
        Runner.Run(2.1f);
        Assert.Equal("You have not enough money!", Play.Text("BMessageText"));
        Runner.Run(2);
        Assert.Equal("You have not enough money!", Play.Text("RMessageText"));
    }

    [Fact]
    public void BlueCameraPansWithWasdAndJumpsToFiveViews()
    {
        Play.Load("InGame UI");
        Runner.Run(1, KeyCode.W, KeyCode.D);
        Transform camera = GameObject.Find("BCamera").transform;
        // Holding W and D for 60 frames moves the blue camera from (92, 93) to (192, 193), 100 a
        // second on each axis.
        Play.Near(192, 193, camera.position);
        Play.Press(KeyCode.Alpha2);
        Assert.Equal("Top Camera", Play.Text("BCameraText"));
        Runner.Run(1, KeyCode.D);
        // Alpha2 to Alpha5 jump to the named views, and panning moves along different world axes
        // per view; D in the top view ends at (-684, 14).
        Play.Near(-684, 14, camera.position);
        Play.Press(KeyCode.Alpha3);
        Assert.Equal("Bottom Camera", Play.Text("BCameraText"));
        Runner.Run(1, KeyCode.D);
        Play.Near(189.5f, -693.2f, camera.position);
        Play.Press(KeyCode.Alpha4);
        Assert.Equal("Blue Team Camera", Play.Text("BCameraText"));
        Runner.Run(1, KeyCode.W);
        Play.Near(484, 479, camera.position);
        Play.Press(KeyCode.Alpha5);
        Assert.Equal("Red Team Camera", Play.Text("BCameraText"));
        Play.Near(-269, -264, camera.position);
        Play.Press(KeyCode.Alpha1);
        Assert.Equal("Main Camera", Play.Text("BCameraText"));
        // Alpha1 returns the camera to (92, 93), where the main view starts.
        Play.Near(92, 93, camera.position);
    }

    [Fact]
    public void RedCameraPansWithTheArrowsAndJumpsToFiveViews()
    {
        Play.Load("InGame UI");
        Runner.Run(1, KeyCode.UpArrow, KeyCode.LeftArrow);
        Transform camera = GameObject.Find("RCamera").transform;
        // Up and Left move the red camera from (92, 93) to (-8, 193), while the blue camera stays
        // put.
        Play.Near(-8, 193, camera.position);
        Play.Near(92, 93, GameObject.Find("BCamera").transform.position);
        // The keypad digits do for red what the Alpha digits do for blue; from the Blue Team view,
        // Up reaches (484, 479) as it does for blue.
        Play.Press(KeyCode.Keypad2);
        Assert.Equal("Top Camera", Play.Text("RCameraText"));
        Runner.Run(1, KeyCode.RightArrow);
        Play.Near(-10.5f, 926, camera.position);
        Play.Press(KeyCode.Keypad3);
        Assert.Equal("Bottom Camera", Play.Text("RCameraText"));
        Runner.Run(1, KeyCode.RightArrow);
        Play.Near(927, 214, camera.position);
        Play.Press(KeyCode.Keypad4);
        Assert.Equal("Blue Team Camera", Play.Text("RCameraText"));
        Runner.Run(1, KeyCode.UpArrow);
        Play.Near(484, 479, camera.position);
        Play.Press(KeyCode.Keypad5);
        Assert.Equal("Red Team Camera", Play.Text("RCameraText"));
        Play.Press(KeyCode.Keypad1);
        Assert.Equal("Main Camera", Play.Text("RCameraText"));
        Play.Near(92, 93, camera.position);
    }
}
