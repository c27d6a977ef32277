using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads one of the example's scenes with the game's statics as a new start leaves them.
public abstract class SceneTest
{
    protected SceneTest(string scene)
    {
        Program.Register();
        Player.showingPicture = false;
        Player.horizontalInput = Player.verticalInput = 0;
        Player.playerPosition = Player.picturePosition = new Vector3();
        EnemySpawn.spawnisActive = false;
        EnemySpawn2.spawnIsActive = false;
        UnityEngine.Random.InitState(1);
        Input.mousePosition = new Vector3(400, 300);
        Engine.render = null;
        Engine.Load(scene);
    }

    protected static GameObject Find(string name) => Engine.Objects().FirstOrDefault(o => o.name == name);

    protected static List<GameObject> FindAll(string name) => Engine.Objects().Where(o => o.name == name).ToList();

    protected static void Run(string line) => Program.Run(line);

    protected static Vector3 PlayerAt => Find("Player").transform.position;

    protected static float Distance(Vector3 a, Vector3 b) => ((Vector2)(a - b)).magnitude;

    // Holds the axes toward the point until the player is there.
    protected static void WalkTo(float x, float y)
    {
        float dx = x - PlayerAt.x, dy = y - PlayerAt.y, most = Math.Max(Math.Abs(dx), Math.Abs(dy));
        Run(FormattableString.Invariant($"move {dx / most} {dy / most} {(int)Math.Round(most / 0.1f)}"));
    }

    // Runs frames until the condition holds; fails after the given number.
    protected static void WaitFor(Func<bool> condition, int frames)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < frames, "condition not met in " + frames + " frames");
            Run("wait 1");
        }
    }
}
