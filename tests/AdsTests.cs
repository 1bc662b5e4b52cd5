using System.Linq;
using Xunit;

public class AdsTests
{
    [Fact]
    // The interstitial shown on death is checked with death itself (VitalsTests).
    public void EachRewardedViewPaysOnce()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            int money = Play.AM.money;
            play.Do("click btn_BtnPDA", "wait 0.1", "click btn_RewardVideo");
            Assert.Equal(money + 500, Play.AM.money);
            Assert.Equal("ПОЛУЧЕНО 500 RU", Play.Text("txt_log_pda"));
            // The next view is a new ad, which pays through the handler moved to it.
            play.Do("click btn_RewardVideo");
            Assert.Equal(money + 1000, Play.AM.money);
            Assert.Equal(2, play.Output.Count(l => l.StartsWith("ad: rewarded")));
            play.NoErrors();
        }
    }
}
