/*
 * Covers the menu, credits, game over and win scenes by pressing keys and checking the scene
 * Engine reports afterward. Play redirects Console.Out to a StringWriter for a whole scripted
 * session, so the printed trace can be searched.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    public ScreenTests() : base("Main Menu")
    {
    }

    static string Play(string input)
    {
        TextWriter screen = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Play(new StringReader(input));
        // The original writer is put back so later output reaches the console.
        Console.SetOut(screen);
        return output.ToString();
    }

    [Fact]
    public void MainMenuStartsTheGameWithW()
    {
        string output = Play("press W\n");
        // The trace prints each scene name in brackets. It lists the Text object and its message
        // before the next scene's header.
        Assert.Contains("[Main Menu]\n  Text (0.00, 0.00, 0.00) \"Loading...\"\n[SampleScene]\n", output);
        Assert.Equal("SampleScene", Engine.scene);
    }

    [Fact]
    public void CreditsOpenWithQAndReturnWithE()
    {
        string output = Play("jump\npress Q\npress E\n");
        // An unknown command prints an error, and the session goes on to Q and E.
        Assert.Contains("error: not a command: jump\n", output);
        Assert.Contains("[Credits]\n  Text (0.00, 0.00, 0.00) \"Loading...\"\n[Main Menu]\n", output);
        Assert.Equal("Main Menu", Engine.scene);
    }

    [Fact]
    public void GameOverAndWinReturnToTheMenuWithQ()
    {
        foreach (string scene in new[] { "GameOver", "Win" })
        {
            Engine.Load(scene);
            Text text = Find("Text").GetComponent<Text>();
            Run("press Q");
            // Q shows "Loading..." on the scene's text as it returns to the menu.
            Assert.Equal("Loading...", text.text);
            Assert.Equal("Main Menu", Engine.scene);
        }
    }
}
