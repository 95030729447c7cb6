/*
 * Drives the "InGame UI" scene through Play and Runner and checks combat by what it leaves behind:
 * hit points, damage text, health bars, animator states, money and which objects remain. Each case
 * loads a fresh scene and spawns units with the G key for blue or RKnightButton for red. It then
 * steps frames until an expected hit or removal, and asserts exact amounts and frame timing. Money
 * is read through Lead, blue's money1 minus red's money2, so income that both teams earn alike
 * cancels out and only kills move it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Units, cannons, buildings and dragons fighting in "InGame UI".
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Lead rises when blue is paid and falls when red is paid; a kill paying red 13 takes it from
    /// 0 to -13.
    /// </summary>
    static int Lead => Play.Game.money1 - Play.Game.money2;

    [Fact]
    public void UnitsFightTheirWayDownTheLaneAndGoAtItsEnd()
    {
        Play.Load("InGame UI");
        Play.Click("RKnightButton");
        GameObject red = Play.Named("RedMouse(Clone)").Single();
        // Each G press is followed by 30 frames, so the five blue units walk the lane half a
        // second apart.
        for (int i = 0; i < 5; i++)
        {
            Play.Press(KeyCode.G);
            Runner.Run(0.5f);
        }
        GameObject blue = Play.Named("BlueMouse(Clone)").First();
        Play.Until(() => red.GetComponent<Monster>().HP < 100, 20);
        // The red unit's loss is a multiple of 5, the damage a blue mouse carries.
        Assert.Equal(0, red.GetComponent<Monster>().HP % 5);
        // The first hit on Red_cannon must come from a blue unit between 14 and 15 away.
        Reach("Red_cannon", 15);
        Play.Until(() => !GameObject.Find("Red_cannon"), 40);
        Reach("Red_Buildingcannon", 20);
        Play.Until(() => !GameObject.Find("Red_Buildingcannon"), 40);
        // First() picks the earliest-made blue unit still in the scene, and its last position
        // before it goes must be within 0.5 of (200, 200) on x and z.
        Play.Near(200, 200, Play.UntilGone(blue, 60));
    }

    /// <summary>
    /// The first blue unit to hit the target stands within reach of it, and not much nearer.
    /// </summary>
    static void Reach(string target, float reach)
    {
        // The target's hit points before any hit are the baseline. On the first frame they drop,
        // the nearest blue unit is measured, and it must be between reach - 1 and reach away.
        CannonHP health = GameObject.Find(target).GetComponent<CannonHP>();
        float full = health.HP;
        Play.Until(() => health.HP < full, 40);
        float nearest = Play.Named("BlueMouse(Clone)").Min(g => Vector3.Distance(g.transform.position, health.transform.position));
        Assert.InRange(nearest, reach - 1, reach);
    }

    [Fact]
    public void AUnitLetsGoOfAnEnemyThatLeavesItsRangeBeforeTheHit()
    {
        Play.Load("InGame UI");
        Play.Click("RKnightButton");
        Play.Press(KeyCode.G);
        GameObject red = Play.Named("RedMouse(Clone)").Single(), blue = Play.Named("BlueMouse(Clone)").Single();
        Play.Until(() => Vector3.Distance(red.transform.position, blue.transform.position) <= 10, 20);
        // After 6 more frames the red unit is moved 100 along z, out of range; its HP is still 100
        // after 18 further frames, so the blue unit's pending hit was dropped.
        Runner.Run(0.1f);
        red.transform.position += new Vector3(0, 0, 100);
        Runner.Run(0.3f);
        Assert.Equal(100, red.GetComponent<Monster>().HP);
    }

    [Fact]
    public void CannonHitsTheNearestEnemyUnitEveryHalfSecondAndMore()
    {
        Play.Load("InGame UI");
        Play.Click("RKnightButton");
        Monster red = Play.Named("RedMouse(Clone)").Single().GetComponent<Monster>();
        Play.Until(() => red.HP < 100, 40);
        // The first hit takes 8. Run(0.55f) is 33 frames with no second hit, and 3 more frames
        // bring it, so the next hit lands 34 to 36 frames after the first.
        Assert.Equal(92, red.HP);
        Runner.Run(0.55f);
        Assert.Equal(92, red.HP);
        Runner.Run(0.05f);
        Assert.Equal(84, red.HP);
        Assert.Equal(150, GameObject.Find("Red_cannon").GetComponent<CannonHP>().HP);
    }

    [Fact]
    public void AHitUnitShowsTheDamageAndDiesPayingOnce()
    {
        Play.Load("InGame UI");
        Play.Click("RKnightButton");
        GameObject red = Play.Named("RedMouse(Clone)").Single();
        Play.Until(() => red.GetComponent<Monster>().HP < 100, 40);
        // One hit of 8 shows one damage text reading 8 and sets the bar's fill to 92 / 100 = 0.92,
        // compared to three decimals.
        Assert.Equal("8", Play.Named("DamageText(Clone)").Single().GetComponent<Text>().text);
        Assert.Equal(0.92f, red.GetComponent<Monster>().HPBar.GetComponent<Image>().fillAmount, 3);
        Runner.Run(0.3f);
        // The damage text is gone 18 frames later.
        Assert.Empty(Play.Named("DamageText(Clone)"));
        int lead = Lead;
        Play.Until(() => red.GetComponent<Monster>().HP <= 0, 10);
        // At death the animator state is 3 and blue is paid 13, so Lead moves by +13.
        Assert.Equal(3, red.GetComponent<Animator>().GetInteger("MOUSEAnimState"));
        Assert.Equal(lead + 13, Lead);
        // The dead unit still exists after 69 frames and is gone within 3 more, so its removal is
        // delayed by between 1.15 s and 1.2 s.
        Runner.Run(1.15f);
        Assert.True(red);
        Runner.Run(0.05f);
        Assert.False(red);
        // Lead is unchanged after the removal, so the kill paid only once.
        Assert.Equal(lead + 13, Lead);
    }

    [Fact]
    public void LosingTheBuildingEndsTheMatchForBothTeams()
    {
        Play.Load("InGame UI");
        for (int i = 0; i < 5; i++)
        {
            Play.Click("RKnightButton");
            Runner.Run(0.5f);
        }
        CannonHP cannon = GameObject.Find("Blue_cannon").GetComponent<CannonHP>();
        Play.Until(() => cannon.HP < 150, 30);
        // The bar's fill equals HP / 150 exactly, as floats.
        Assert.Equal(cannon.HP / 150, cannon.HPBar.GetComponent<Image>().fillAmount);
        int lead = Lead;
        Play.Until(() => cannon.HP <= 0, 30);
        // Losing Blue_cannon pays red 500, so Lead falls by 500.
        Assert.Equal(lead - 500, Lead);
        Play.Until(() => GameObject.Find("ResultPanel"), 60);
        Assert.False(GameObject.Find("MainPanel"));
        Assert.Equal("Defeated!", Play.Text("BResultText"));
        Assert.Equal("Victory!", Play.Text("RResultText"));
    }

    [Fact]
    public void KillsPayTheOtherTeamOnce()
    {
        Play.Load("InGame UI");
        // A minute of play makes the dragons appear; the one tagged Team2 is picked below.
        Runner.Run(60);
        Play.Press(KeyCode.G);
        Monster mouse = Play.Named("BlueMouse(Clone)").Single().GetComponent<Monster>();
        CannonHP cannon = GameObject.Find("Red_cannon").GetComponent<CannonHP>();
        CannonHP dragon = Play.Named("Albinocannon(Clone)").Single(g => g.CompareTag("Team2")).GetComponent<CannonHP>();
        int lead = Lead;
        // Each target is damaged past zero twice, but only the first kill pays. The mouse pays red
        // 13, then the cannon pays blue 500 and the dragon pays blue 1500, so Lead ends at -13 +
        // 500 + 1500 = +1987.
        mouse.GetDamage(100);
        mouse.GetDamage(100);
        Assert.Equal(lead - 13, Lead);
        cannon.GetDamage(150);
        cannon.GetDamage(150);
        Assert.Equal(lead + 487, Lead);
        dragon.GetDamage(400);
        dragon.GetDamage(400);
        Assert.Equal(lead + 1987, Lead);
    }

    [Fact]
    public void DragonWakesThenHitsUnitsInRange()
    {
        Play.Load("InGame UI");
        Runner.Run(60);
        Play.Press(KeyCode.I);
        Play.Press(KeyCode.G);
        GameObject mouse = Play.Named("BlueMouse(Clone)").Single();
        GameObject dragon = Play.Named("Albinocannon(Clone)").Single(g => g.CompareTag("Team2"));
        Animator anim = dragon.GetComponent<Animator>();
        // The dragon's state turns to 1 while the mouse is 20 to 40 away.
        Play.Until(() => anim.GetInteger("AlbinoAnimState") == 1, 20);
        float distance = Vector3.Distance(mouse.transform.position, dragon.transform.position);
        Assert.InRange(distance, 20, 40);
        Monster health = mouse.GetComponent<Monster>();
        Play.Until(() => health.HP < 100, 10);
        Assert.Equal(2, anim.GetInteger("AlbinoAnimState"));
        // Each dragon hit takes 20: 80 after the first, and 60 within 36 more frames, while the
        // state stays 2.
        Assert.Equal(80, health.HP);
        Runner.Run(0.3f);
        Assert.Equal(2, anim.GetInteger("AlbinoAnimState"));
        Runner.Run(0.3f);
        Assert.Equal(60, health.HP);
        CannonHP dragonHealth = dragon.GetComponent<CannonHP>();
        float hit = dragonHealth.HP;
        Play.Until(() => dragonHealth.HP < hit, 1);
        // The mouse hits the dragon for 5. The 17 frames after its first hit bring none and the
        // 18th brings the next, so its hits are exactly 0.3 s apart.
        Runner.Run(0.28f);
        Assert.Equal(hit - 5, dragonHealth.HP);
        Runner.Run(0.02f);
        Assert.Equal(hit - 10, dragonHealth.HP);
    }
}
