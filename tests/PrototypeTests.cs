/*
 * Plays the "Prototype" scene, with a tower, a castle, bugs and units. The tower's trigger locks
 * on a bug and fires bullets that leave impacts on it and follow their target, then lets go. Units
 * close in, deal damage on polls and drop targets that walk away. Each case waits frame by frame
 * and checks positions, hit points and which objects still exist.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PrototypeTests
{
    [Fact]
    public void TowerShootsTheBugThatEntersAndTheCastleTakesTheEnemy()
    {
        Play.Load("Prototype");
        Transform[] points = GameObject.Find("Way").GetComponent<Way>().points;
        // The way's points are Point0 to Point2, in that order.
        Assert.Equal(new[] { "Point0", "Point1", "Point2" }, points.Select(p => p.name));
        TowerTrigger trigger = GameObject.Find("TowerTrigger").GetComponent<TowerTrigger>();
        GameObject bug = GameObject.Find("EnemyBug"), enemy = GameObject.Find("Enemy");
        // For up to 600 frames no bullet exists before lockE is set; once it is set, the locked
        // target must be the bug.
        for (int i = 0; i < 600 && !trigger.lockE; i++)
        {
            Assert.Empty(Play.Named("Bullet(Clone)"));
            Runner.Run(0);
        }
        Assert.Equal(bug, trigger.curTarget);
        Play.Until(() => Play.Named("Bullet(Clone)").Any(), 1);
        GameObject bullet = Play.Named("Bullet(Clone)").Single();
        // The first bullet starts near (20, 8) on x and z.
        Play.Near(20, 8, bullet.transform.position);
        Play.Until(() => Play.Named("BulletImpact(Clone)").Any(), 2);
        GameObject impact = Play.Named("BulletImpact(Clone)").Single();
        // An impact is made a child of the bug it hit, so it moves with it.
        Assert.Equal(bug.transform, impact.transform.parent);
        // The bullet is gone within 12 frames and the impact within 168 more.
        Runner.Run(0.2f);
        Assert.False(bullet);
        Runner.Run(2.8f);
        Assert.False(impact);
        Play.Until(() => !trigger.lockE, 10);
        // The lock ends with the bug at x 29 to 31.
        Assert.InRange(bug.transform.position.x, 29, 31);
        // The enemy is last seen within 1 of (40, 37) before it goes.
        Play.Near(40, 37, Play.UntilGone(enemy, 20), 1);
        // Past z 39.5 the bug stops; a second later it still exists and hasn't moved at all.
        Play.Until(() => bug.transform.position.z > 39.5f, 10);
        Vector3 end = bug.transform.position;
        Runner.Run(1);
        Assert.True(bug);
        Assert.Equal(end, bug.transform.position);
    }

    [Fact]
    public void TheTowerTakesTheNextBugInsideAndABulletGoesWithItsTarget()
    {
        Play.Load("Prototype");
        TowerTrigger trigger = GameObject.Find("TowerTrigger").GetComponent<TowerTrigger>();
        GameObject bug = GameObject.Find("EnemyBug");
        // A copy placed 5 further back along x becomes the target within 10 s, for both the
        // trigger and its twr.
        GameObject next = Object.Instantiate(bug, bug.transform.position - new Vector3(5, 0, 0), Quaternion.identity);
        Play.Until(() => trigger.curTarget == next, 10);
        Assert.Equal(next.transform, trigger.twr.target);
        Play.Until(() => Play.Named("Bullet(Clone)").Any(b => b.GetComponent<bulletTower>().target == next.transform), 1);
        GameObject bullet = Play.Named("Bullet(Clone)").Last();
        // Two frames after the copy is destroyed, the bullet that followed it is gone too.
        Object.Destroy(next);
        Runner.Run(0);
        Runner.Run(0);
        Assert.False(bullet);
    }

    /// <summary>
    /// Each poll counts 0.1 s: units close in a unit a poll and the Shooter hits on its third; a
    /// target that leaves before the hit is let go.
    /// </summary>
    [Fact]
    public void PolledUnitsKeepTimeAndLetGoOfATargetThatLeaves()
    {
        Play.Load("Prototype");
        Monster mouse = GameObject.Find("Mouse").GetComponent<Monster>(), tanker = GameObject.Find("Guardian").GetComponent<Monster>();
        Play.Until(() => tanker.HP < 300, 1);
        // The first hit on the Guardian takes 15, from 300 to 285, with the Mouse within 3 of it.
        Assert.Equal(285, tanker.HP);
        Assert.InRange(Vector3.Distance(mouse.transform.position, tanker.transform.position), 0, 3);
        Runner.Run(0.1f);
        float hp = tanker.HP;
        // After 6 frames the Guardian is moved 60 along z. Over the next 30 frames it takes
        // nothing more and the Mouse stays unhurt.
        tanker.transform.position += new Vector3(0, 0, 60);
        Runner.Run(0.5f);
        Assert.Equal(hp, tanker.HP);
        Assert.Equal(100, mouse.HP);
    }

    [Fact]
    public void SingleKindUnitsHuntEachOtherUntilOneSideIsDead()
    {
        Play.Load("Prototype");
        Runner.Run(1);
        // After a second, Mouse2 stands at (-22.9, -22.9).
        Play.Near(-22.9f, -22.9f, GameObject.Find("Mouse2").transform.position);
        GameObject tanker = GameObject.Find("Guardian");
        Monster[] team1 = { GameObject.Find("Mouse").GetComponent<Monster>(), GameObject.Find("Shooter").GetComponent<Monster>(), GameObject.Find("Mouse2").GetComponent<Monster>() };
        var hits = new HashSet<string>();
        // Damage texts seen on each frame are gathered until the Guardian goes, and every value
        // must be 5, 10, 15 or 20.
        Play.Until(() =>
        {
            hits.UnionWith(Play.Named("DamageText(Clone)").Select(g => g.GetComponent<Text>().text));
            return !tanker;
        }, 30);
        Assert.Subset(hits, new HashSet<string> { "5", "10", "15", "20" });
        // Team 1 loses only its Mouse, and the kill leaves money1 at 13.
        Assert.False(team1[0]);
        Assert.True(team1[1] && team1[2]);
        Assert.Equal(13, Play.Game.money1);
        // No damage text remains 18 frames later.
        Runner.Run(0.3f);
        Assert.Empty(Play.Named("DamageText(Clone)"));
    }
}
