/*
 * Clicking a map location from the start point opens a log window. Closing it destroys the window,
 * and the kordon scene stays loaded.
 */
using UnityEngine;
using Xunit;

public class LogWindowTests
{
    [Fact]
    // After death the same button returns to the menu (VitalsTests).
    public void ClosingALogShutsItAndStaysOnTheMap()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Do("click svalka");
            Assert.NotNull(Play.Find("log_window(Clone)"));
            play.Do("click btn_CloseWindow", "wait 0.1");
            Assert.Null(Play.Find("log_window(Clone)"));
            Assert.Equal("kordon", EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }
}
