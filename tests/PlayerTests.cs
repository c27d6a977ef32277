/*
 * Checks player movement, facing, pose, camera follow, and the mouse-driven Power and HeartIcon
 * objects. It feeds commands through Run and reads transforms and sprite colours. Shown reports
 * which of the four pose objects currently exist, so exactly one name is expected after each step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    public PlayerTests() : base("SampleScene")
    {
    }

    /// <summary>
    /// If two poses existed, this would return "RunUp IddleUp" and fail the equality.
    /// </summary>
    static string Shown() => string.Join(" ", new[] { "RunUp", "RunDown", "IddleUp", "IddleDown" }.Where(name => Find(name) != null));

    [Fact]
    public void PlayerMovesFacesAndAnimatesWithTheCameraOnIt()
    {
        Run("move 1 0 10");
        Run("wait 5");
        // Ten frames moving right, then five idle, leave x at 1, which is 0.1 per frame.
        Assert.Equal(1f, PlayerAt.x, 3);
        // The camera sits on the player's x and y at z = -10. Both are compared as strings, so
        // they match at ToString's rounding.
        Assert.Equal(new Vector3(PlayerAt.x, PlayerAt.y, -10).ToString(), Find("Main Camera").transform.position.ToString());
        Transform body = Find("Body").transform;
        Run("move -1 0 3");
        // Facing is the sign of the body's x scale.
        Assert.True(body.localScale.x < 0);
        Run("move 1 0 3");
        Assert.True(body.localScale.x > 0);
        Run("move 0 1 3");
        Assert.Equal("RunUp", Shown());
        // One frame without input turns the run pose into the idle pose.
        Run("wait 1");
        Assert.Equal("IddleUp", Shown());
        Run("move 0 -1 3");
        Assert.Equal("RunDown", Shown());
        Run("wait 1");
        Assert.Equal("IddleDown", Shown());
    }

    [Fact]
    public void PowerFollowsTheMouseAndClicksCycleItsColour()
    {
        Run("mouse 600 300");
        Transform power = Find("Power").transform;
        Run("wait 2");
        float x = power.position.x;
        Run("wait 1");
        // Power moves 0.2 per frame in x and, with the mouse at (600, 300), settles within 0.25 of
        // (4, 0).
        Assert.Equal(x + 0.2f, power.position.x, 3);
        Run("wait 20");
        Assert.True(Distance(power.position, new Vector3(4, 0)) <= 0.25f);
        SpriteRenderer sprite = power.GetComponent<SpriteRenderer>();
        Run("click 0");
        Assert.Equal(Color.yellow, sprite.color);
        // Click 0 sets yellow. Each click 1 then steps through a five-colour cycle back to white.
        foreach (Color color in new[] { Color.white, Color.red, Color.blue, Color.green, Color.yellow, Color.white })
        {
            Run("click 1");
            Assert.Equal(color, sprite.color);
        }
    }

    [Fact]
    public void HeartIconPointsAwayFromTheMouse()
    {
        Run("move 1 0 10");
        Run("mouse 600 400");
        Run("wait 2");
        Vector3 up = Find("HeartIcon").transform.up;
        // The icon's up vector is (-2, -1)/√5, a unit vector.
        Assert.Equal(-2 / System.MathF.Sqrt(5), up.x, 3);
        Assert.Equal(-1 / System.MathF.Sqrt(5), up.y, 3);
    }
}
