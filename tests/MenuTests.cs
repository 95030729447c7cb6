using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartButtonStartsTheMatchAndTheResultPanelGoesBackToTheMenu()
    {
        Play.Load("Main UI");
        Play.Click("StartButton");
        Runner.Run(0);
        Assert.Equal("Time\n00:00", Play.Text("timeText"));
        Play.Game.ResultDisplay(true);
        Play.Click("MainMenuButton");
        Assert.True(GameObject.Find("StartButton"));
        Assert.False(GameObject.Find("Canvas").GetComponent<GameControler>());
    }

    [Fact]
    public void QuitButtonEndsTheProgram()
    {
        Play.Load("Main UI");
        Play.Click("QuitButton");
        Assert.True(Runner.Quit);
    }
}
