/*
 * Drives the sample scene with scripted command lines to check the four small pictures: where they
 * appear, what happens when the player walks onto one, and how carrying them scores. Pictures and
 * their enlarged views are paired by the shared index into the two name arrays. The helper See
 * walks onto a picture, waits for its enlarged view, and then waits for that view to close. This
 * lets the scoring test chain four pickups in a row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PictureTests : SceneTest
{
    static readonly string[] pictures = { "PictureRed(Clone)", "PictureGreen(Clone)", "PictureBlue(Clone)", "PictureYellow(Clone)" };
    /// <summary>
    /// Entry i is the enlarged view expected after touching pictures[i], so index 0 (red) pairs
    /// with BigPicture3.
    /// </summary>
    static readonly string[] bigPictures = { "BigPicture3(Clone)", "BigPicture2(Clone)", "BigPicture1(Clone)", "BigPicture4(Clone)" };

    public PictureTests() : base("SampleScene")
    {
    }

    [Fact]
    public void FourPicturesArePlacedOnceEachAtItsOwnCentre()
    {
        // There are five candidate centres for four pictures. A picture counts as at a centre when
        // it is within 1 unit on both axes, so one at (6.5, 0.3) maps to index 1.
        Vector3[] centres = { new Vector3(0, 7), new Vector3(7, 0), new Vector3(-7, 0), new Vector3(0, -7), new Vector3(7, 7) };
        Run("wait 1");
        List<Vector3> placed = pictures.Select(name => Find(name).transform.position).ToList();
        int[] centreOf = placed.Select(at => System.Array.FindIndex(centres, c => System.Math.Abs(at.x - c.x) <= 1 && System.Math.Abs(at.y - c.y) <= 1)).ToArray();
        Assert.DoesNotContain(-1, centreOf);
        // Four distinct indices mean no two pictures share a centre.
        Assert.Equal(4, centreOf.Distinct().Count());
        Run("wait 20");
        // After 20 more frames there are still exactly four Picture-tagged objects.
        Assert.Equal(4, Engine.Objects().Count(o => o.tag == "Picture"));
    }

    // Touches the picture, checks what the player is shown, and waits until it is gone.
    static void See(int picture)
    {
        GameObject touched = Find(pictures[picture]);
        WalkTo(touched.transform.position.x, touched.transform.position.y);
        WaitFor(() => Player.showingPicture, 20);
        Run("wait 1");
        Transform shown = Find(bigPictures[picture]).transform;
        // The enlarged view is centred on the player's x to one decimal place.
        Assert.Equal(PlayerAt.x, shown.position.x, 1);
        float scale = shown.localScale.x;
        Vector3 at = PlayerAt;
        // While the picture is shown, 150 frames of movement input must leave the player in place
        // as the view's scale grows.
        Run("move 1 1 150");
        Assert.True(shown.localScale.x > scale);
        Assert.Equal(at.ToString(), PlayerAt.ToString());
        WaitFor(() => !Player.showingPicture, 60);
        Run("wait 1");
        Assert.Null(Find(bigPictures[picture]));
    }

    [Fact]
    public void TouchedPictureIsShownWhileThePlayerStopsAndChasersBackOff()
    {
        Run("wait 1");
        GameObject red = Find(pictures[0]);
        WalkTo(red.transform.position.x, red.transform.position.y);
        WaitFor(() => Player.showingPicture, 20);
        // The chaser is spawned 4 units below the player. It must end more than 1 unit farther
        // away after 20 frames.
        GameObject chaser = Object.Instantiate((GameObject)Resources.Load("Prefabs/Chaser"), PlayerAt + new Vector3(0, -4), Quaternion.identity);
        Run("wait 1");
        float distance = Distance(chaser.transform.position, PlayerAt);
        Run("wait 20");
        Assert.True(Distance(chaser.transform.position, PlayerAt) > distance + 1);
        Object.Destroy(chaser);
        // Once the picture closes, movement input moves the player again.
        WaitFor(() => !Player.showingPicture, 200);
        Vector3 at = PlayerAt;
        Run("move 1 0 10");
        Assert.NotEqual(at.ToString(), PlayerAt.ToString());
    }

    [Fact]
    public void CarriedPicturesScoreOnceInTheSafeZoneAndFourWin()
    {
        Object.Destroy(Find("EnemySpawn"));
        Run("wait 1");
        for (int i = 0; i < 4; i++)
        {
            See(i);
            // Walking to (0, 0) with the picture seen removes the small picture. The score then
            // equals pictures delivered, i + 1.
            WalkTo(0, 0);
            Run("wait 2");
            Assert.Null(Find(pictures[i]));
            Assert.Equal(i + 1, SafeZoneDestroy.score);
        }
        Assert.Equal("Win", Engine.scene);
        // From Win, Q leads to Main Menu and W from there restarts SampleScene.
        Run("press Q");
        Run("press W");
        Run("wait 1");
        Assert.Equal("SampleScene", Engine.scene);
    }
}
