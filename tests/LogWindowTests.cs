using UnityEngine;
using Xunit;

public class LogWindowTests
{
    [Fact]
    public void ClosingALogShutsItAndAfterDeathReturnsToTheMenu()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Do("click svalka");
            Assert.NotNull(Play.Find("log_window(Clone)"));
            play.Do("click btn_CloseWindow", "wait 0.1");
            Assert.Null(Play.Find("log_window(Clone)"));
            Assert.Equal("kordon", EngineHost.ActiveSceneName);

            Play.AM.hp = -1;
            play.Do("wait 0.1");
            Assert.Equal("Игра окончена.", Play.Text("txt_log"));
            play.Do("click btn_CloseWindow", "wait 0.1");
            Assert.Equal("menu", EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }
}
