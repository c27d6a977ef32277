/*
 * Checks the enemies of SampleScene by driving it through the host's text commands, mostly one
 * frame at a time, and sampling positions, sprite alpha, the active object list and the scene name
 * between frames. Chasers are found by the clone name that Instantiate gives them. A death shows
 * as the chaser leaving Engine.Objects while an EnemyExplosion(Clone) appears at its last
 * position. WalkTo is given the origin, within the 3.5-unit reach of the safe zone, or (6, 0),
 * outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChaserTests : SceneTest
{
    public ChaserTests() : base("SampleScene")
    {
    }

    // Runs the frames and returns the frame in which each new chaser appeared, checking that it stands at the spawner.
    static List<int> Spawns(int frames, HashSet<GameObject> seen)
    {
        List<int> spawns = new List<int>();
        for (int frame = 0; frame < frames; frame++)
        {
            Run("wait 1");
            // seen.Add is true only for an object not seen before, so each chaser is counted once,
            // in the frame it first shows. Positions are compared as two-decimal strings.
            foreach (GameObject chaser in FindAll("Chaser(Clone)").Where(seen.Add))
            {
                Assert.Equal(Find("EnemySpawn").transform.position.ToString(), chaser.transform.position.ToString());
                spawns.Add(frame);
            }
        }
        return spawns;
    }

    [Fact]
    public void ChasersComeFromTheCirclingSpawnerOnlyWhileThePlayerIsOutOfTheSafeZone()
    {
        HashSet<GameObject> seen = new HashSet<GameObject>();
        Assert.Empty(Spawns(150, seen));
        Vector3 spawner = Find("EnemySpawn").transform.position;
        // After 150 frames the spawner is expected 150 degrees round its 12-unit circle: x = 12
        // cos 150° ≈ -10.39 and y = 6, checked to two decimals.
        Assert.Equal(12 * MathF.Cos(MathF.PI * 150 / 180), spawner.x, 2);
        Assert.Equal(12 * MathF.Sin(MathF.PI * 150 / 180), spawner.y, 2);
        WalkTo(6, 0);
        // Chasers made during the walk are marked as seen, so only later ones count.
        seen.UnionWith(FindAll("Chaser(Clone)"));
        List<int> spawns = Spawns(250, seen);
        Assert.True(spawns.Count >= 2);
        // 100 frames of Time.deltaTime 0.02 make 2 seconds between spawns.
        Assert.Equal(100, spawns[1] - spawns[0]);
        WalkTo(0, 0);
        Run("wait 5");
        Assert.Empty(Spawns(250, seen));
    }

    static GameObject FirstChaser()
    {
        WalkTo(6, 0);
        WaitFor(() => Find("Chaser(Clone)") != null, 100);
        return Find("Chaser(Clone)");
    }

    /// <summary>
    /// Points from the chaser toward the player in the xy plane, scaled by 1 over their distance.
    /// </summary>
    static Vector3 Facing(GameObject chaser) => ((Vector2)(PlayerAt - chaser.transform.position)) * (1 / Distance(PlayerAt, chaser.transform.position));

    [Fact]
    public void ChaserTurnsTowardThePlayerAndFollows()
    {
        Run("mouse 0 0");
        GameObject chaser = FirstChaser();
        Vector3 up = chaser.transform.up;
        // The z of this cross product is zero only when up points along Facing. The test wants its
        // size at least halved after 30 frames.
        float aim = Vector3.Cross(Facing(chaser), up).z;
        float distance = Distance(PlayerAt, chaser.transform.position);
        Run("wait 30");
        Assert.True(Math.Abs(Vector3.Cross(Facing(chaser), chaser.transform.up).z) < Math.Abs(aim) / 2);
        Run("wait 30");
        Assert.True(Distance(PlayerAt, chaser.transform.position) < distance - 2);
    }

    // Runs frames until the chaser is gone and checks that an explosion stands where it was, gone after about 40 frames.
    static void ExplodesAt(GameObject chaser, Action eachFrame, int frames)
    {
        for (int i = 0; Engine.Objects().Contains(chaser); i++)
        {
            // Fails if the chaser outlives the given frame count.
            Assert.True(i < frames);
            Run("wait 1");
            eachFrame();
        }
        // The chaser keeps its transform after it leaves the scene, so its last position can still
        // be read.
        GameObject explosion = FindAll("EnemyExplosion(Clone)").Last();
        Assert.Equal(chaser.transform.position.ToString(), explosion.transform.position.ToString());
        // The explosion is present after 39 more frames and gone after 41, so it ends in its 40th
        // or 41st frame.
        Run("wait 39");
        Assert.Contains(explosion, Engine.Objects());
        Run("wait 2");
        Assert.DoesNotContain(explosion, Engine.Objects());
    }

    [Fact]
    public void PowerDrivesAChaserOffSeeThroughAndTheEleventhHitKillsIt()
    {
        GameObject chaser = FirstChaser();
        SpriteRenderer sprite = chaser.transform.GetComponentInChildren<SpriteRenderer>();
        WaitFor(() => sprite.color.a < 1, 300);
        Assert.Equal(0.4f, sprite.color.a, 3);
        float distance = Distance(PlayerAt, chaser.transform.position);
        Run("wait 20");
        Assert.True(Distance(PlayerAt, chaser.transform.position) > distance + 1);
        WaitFor(() => sprite.color.a == 1, 41);
        distance = Distance(PlayerAt, chaser.transform.position);
        Run("wait 30");
        Assert.True(Distance(PlayerAt, chaser.transform.position) < distance - 1);
        // The first hit, already seen as the drop to 0.4, counts as one; each later fall of alpha
        // between frames adds a hit.
        int hits = 1;
        float alpha = 1;
        ExplodesAt(chaser, () =>
        {
            hits += sprite.color.a < alpha ? 1 : 0;
            alpha = sprite.color.a;
        }, 2000);
        Assert.Equal(11, hits);
    }

    [Fact]
    public void ChaserInTheSafeZoneBacksOffFasterUntilItDies()
    {
        GameObject chaser = FirstChaser();
        WalkTo(0, 0);
        // 3.5 is the safe zone's radius 3 plus the chaser's 0.5, the distance at which their
        // colliders first touch.
        WaitFor(() => Distance(chaser.transform.position, new Vector3()) < 3.5f, 300);
        float step = 0;
        Vector3 at = chaser.transform.position;
        ExplodesAt(chaser, () =>
        {
            float moved = Distance(at, chaser.transform.position);
            // Each frame's move must be at least the previous one, within 0.001, so the chaser
            // never slows while it backs off.
            Assert.True(moved > step - 0.001f);
            step = moved;
            at = chaser.transform.position;
        }, 100);
        // 0.18 units a frame is 9 units a second at 0.02 seconds a frame.
        Assert.True(step > 0.18f);
    }

    [Fact]
    public void EachTouchOfThePuddleBringsOneEnemy2AboveItsSpawner()
    {
        for (int touch = 1; touch <= 2; touch++)
        {
            // Going back to (-4, -4), about 2.83 from the puddle's center, ends the contact, so
            // the next approach is a fresh touch.
            WalkTo(-4, -4);
            while (FindAll("Enemy2(Clone)").Count < touch)
            {
                Run("move -1 -1 1");
            }
            // Each Enemy2 appears at (6, -6), 8 units above the EnemySpawn2 object at (6, -14).
            Assert.Equal("(6.00, -6.00, 0.00)", FindAll("Enemy2(Clone)").Last().transform.position.ToString());
            Run("wait 20");
            // After 20 more frames there is still one Enemy2 per touch.
            Assert.Equal(touch, FindAll("Enemy2(Clone)").Count);
        }
    }

    [Fact]
    public void EachChaserThatRunsIntoThePlayerCostsAHeartUntilGameOver()
    {
        Run("mouse 0 0");
        GameObject[] hearts = Enumerable.Range(0, 5).Select(i => Find("HeartSprite" + i)).ToArray();
        WalkTo(6, 0);
        List<int> shown = new List<int> { 0 };
        WaitFor(() =>
        {
            // This is the index of the first active heart, so hearts lost in order step it through
            // 0, 1, 2, 3, 4. A -1, from all five hidden, would fail the final check.
            int heart = Array.FindIndex(hearts, h => h.activeSelf);
            if (heart != shown.Last())
            {
                shown.Add(heart);
            }
            return Engine.scene == "GameOver";
        }, 3000);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, shown);
    }
}
