/*
 * Checks "Main UI": Start loads the match, its result panel leads back to the menu, and Quit sets
 * Runner.Quit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartButtonStartsTheMatchAndTheResultPanelGoesBackToTheMenu()
    {
        Play.Load("Main UI");
        Play.Click("StartButton");
        Play.Click("RShooterButton");
        Assert.Equal("Time\n00:00", Play.Text("timeText"));
        Play.Near(188, 188, Play.Named("RedShooter(Clone)").Single().transform.position);
        // Showing a result lets MainMenuButton reload the menu, where Play.Game is false.
        Play.Game.ResultDisplay(true);
        Play.Click("MainMenuButton");
        Assert.True(GameObject.Find("StartButton"));
        Assert.False(Play.Game);
    }

    [Fact]
    public void QuitButtonEndsTheProgram()
    {
        Play.Load("Main UI");
        Play.Click("QuitButton");
        Assert.True(Runner.Quit);
    }
}
