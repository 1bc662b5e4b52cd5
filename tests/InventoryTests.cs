/*
 * Opens the inventory from the HUD of a freshly started game, checks the actor card (money, name,
 * group, armour, dispersion, health, icons) and the bag stacks with their total weight, then
 * closes the window with the same button. The Sprite helper turns each Image into its sprite name,
 * so an icon is checked by the list and index it came from.
 */
using UnityEngine.UI;
using Xunit;

/// <summary>The inventory window opened and closed from the HUD.</summary>
public class InventoryTests
{
    static string Sprite(string name)
    {
        return Play.Get<Image>(name).sprite.name;
    }

    [Fact]
    public void TheBagShowsTheActorAndWhatItHolds()
    {
        using (Play play = new Play().NewGame("Меченый").EndDialog())
        {
            play.Do("click btn_BtnInv", "wait 0.05");
            Assert.Equal("1000", Play.Text("txt_money"));
            Assert.Equal("Меченый", Play.Text("actorName"));
            Assert.Equal("Вольный сталкер", Play.Text("groupName"));
            Assert.Equal("10", Play.Text("txt_outf_armor"));
            // The jacket's armour of 0.1 shows as 10 on the text and sets the slider to the same
            // 10.
            Assert.Equal(10, Play.Get<Slider>("slider_outf_armor").value, 3);
            Assert.Equal("70", Play.Text("txt_wpn_dispersion"));
            Assert.Equal("100", Play.Text("actorHp"));
            Assert.Equal("listRankIco[0]", Sprite("rank"));
            Assert.Equal("listActorIco[8]", Sprite("ico"));
            Assert.Equal("listOutfSprite[0]", Sprite("cell_outf"));
            Assert.Equal("listWpnSprite[0]", Sprite("cell_wpn"));

            // The bag: 40 rounds, two medkits, an antirad, two loaves; 2.7 kg with 4 kg on the body.
            Assert.Equal("40", Play.Get<ItemEquip>("equip5(Clone)").countTxt.text);
            Assert.Equal("2", Play.Get<ItemEquip>("equip15(Clone)").countTxt.text);
            Assert.NotNull(Play.Find("equip18(Clone)"));
            Assert.NotNull(Play.Find("equip19(Clone)"));
            // One child for each kind of item, so the two medkits and the two loaves each count
            // once: four stacks in all.
            Assert.Equal(4, Play.Find("inventory").transform.childCount);
            // The 2.7 kg in the bag plus the 4 kg on the body gives 6.7; the limit follows in a
            // colour tag.
            Assert.Equal("6.7 кг <color=#CDBE96>(max 60 кг)</color>", Play.Text("txtInvWeight"));

            // The button that opened the window also shuts it, and the inventory instance is
            // destroyed.
            play.Do("click btn_BtnInv", "wait 0.05");
            Assert.Null(Play.Find("inv(Clone)"));
            play.NoErrors();
        }
    }
}
