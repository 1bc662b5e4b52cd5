/*
 * Starts a new game, reads the opening dialogue to its end, then uses the quick-item buttons
 * through typed clicks. After each use it checks the actor's stats, the stock left, the count
 * label and the printed sound line.
 */
using Xunit;

public class QuickItemsTests
{
    [Fact]
    public void QuickButtonsUseTheMedkitAndAntiradTillTheyRunOut()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ItemsManager im = Play.IM;
            Play.AM.hp = 30;
            Play.AM.rad = 30;
            // From hp 30 and rad 30, the first slot is expected to leave 80 and 20, that is +50 hp
            // and -10 rad, checked to one decimal place.
            play.Do("click btn_UseQuickItem_1", "wait 0.04");
            Assert.Equal(80f, Play.AM.hp, 1);
            Assert.Equal(20f, Play.AM.rad, 1);
            Assert.Equal(1, im.listEquipCount[14]);
            Assert.Equal("1", Play.Text("txt_apt1"));
            Assert.True(play.Printed("sound: sPlayerInv plays listSoundInv[4]"));

            play.Do("click btn_UseQuickItem_4", "wait 0.04");
            Assert.Equal(0f, Play.AM.rad);
            Assert.Equal("0", Play.Text("txt_arad"));
            Assert.True(play.Printed("sound: sPlayerInv plays listSoundInv[6]"));

            // Empty slots do nothing.
            float hp = Play.AM.hp;
            // The clicks come after that stock has run out, so hp must hold to two decimals and
            // both counts stay zero.
            play.Do("click btn_UseQuickItem_2", "click btn_UseQuickItem_4");
            Assert.Equal(hp, Play.AM.hp, 2);
            Assert.Equal(0, im.listEquipCount[15]);
            Assert.Equal(0, im.listEquipCount[17]);
            play.NoErrors();
        }
    }
}
