using Xunit;

/// <summary>An entry's description window.</summary>
public class DescriptionTests
{
    [Fact]
    public void TheDescriptionShowsTheItemAndClosesOnATap()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Play.IM.listWpnCount[2] = 2;
            play.Do("click btn_BtnInv", "wait 0.05", "set wpn3(Clone) 2", "wait 0.05");
            Assert.Equal("inv(Clone)", Play.Find("desc_wpn(Clone)").transform.parent.name);
            Assert.Equal("АКС-74У", Play.Text("wpn_name"));
            Assert.Equal("Оружие.", Play.Text("wpn_desc"));
            Assert.Equal("3 <color=#CDBE96>кг (Общий вес</color> 6 <color=#CDBE96>кг)</color>", Play.Text("wpn_weight"));
            // This runtime prints floats to the last digit (30.000002 where the engine shows 30).
            Assert.Equal(30, float.Parse(Play.Text("wpn_damage")), 3);
            Assert.Equal(60, float.Parse(Play.Text("wpn_delay")), 3);
            Assert.Equal(60, float.Parse(Play.Text("wpn_dispersion")), 3);
            play.Do("click desc_wpn(Clone)", "wait 0.05");
            Assert.Null(Play.Find("desc_wpn(Clone)"));

            // Ammo cannot be used: its first choice is the description.
            play.Do("set equip5(Clone) 1", "wait 0.05");
            Assert.Equal("Патроны 9x18", Play.Text("equip_name"));
            play.NoErrors();
        }
    }
}
