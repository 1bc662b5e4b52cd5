/*
 * Gives the actor items by raising bag counts in ItemsManager, uses them through "set" commands on
 * bag entries, then reads back the slot ids and ActorManager stats each use changes. Clicking the
 * stash cells undoes the slots, returning items to the bag counts and resetting those stats. A
 * second test taps an empty artefact cell.
 */
using UnityEngine.UI;
using Xunit;

/// <summary>«Use» on a bag entry, and the stash cells that take the items off again.</summary>
public class ItemUseTests
{
    [Fact]
    public void UsedItemsGoIntoTheirSlotsAndTheCellsPutThemBack()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ItemsManager im = Play.IM;
            ActorManager am = Play.AM;
            im.listOutfCount[1] = 1;
            im.listWpnCount[2] = 1;
            im.listEquipCount[0] = 1;
            im.listArtCount[0] = 1;
            // A low starting hp leaves room for the medkit's heal to show: 40 goes to 90.
            am.hp = 40;
            play.Do("click btn_BtnInv", "wait 0.05");

            // The suit replaces the jacket, which goes back to the bag.
            play.Do("set outf2(Clone) 1", "wait 0.05");
            // Entry names are one above their list index: outf2 is counted in listOutfCount[1],
            // equip15 in listEquipCount[14].
            Assert.Equal(2, im.idOutf);
            Assert.Equal(0.25f, am.armor);
            Assert.Equal(0.7f, am.invMaxWeight);
            // The label shows armour as a percentage, so 0.25 reads "25".
            Assert.Equal("25", Play.Text("txt_outf_armor"));
            Assert.Null(Play.Find("outf2(Clone)"));
            Assert.NotNull(Play.Find("outf1(Clone)"));

            // The rifle: its stats, ammo and magazine; the pistol back in the bag.
            play.Do("set wpn3(Clone) 1", "wait 0.05");
            Assert.Equal(3, im.idWpn);
            Assert.Equal(0.3f, am.damage);
            Assert.Equal(0.4f, am.dispersion);
            Assert.Equal(6, im.idAmmo);
            Assert.Equal(30, im.magazineSize);
            // The ammo picture follows the weapon's idAmmo of 6, not a fixed sprite.
            Assert.Equal("listEquipSprite[6]", Play.Get<Image>("img_ammo").sprite.name);
            Assert.NotNull(Play.Find("wpn1(Clone)"));

            // A medkit is eaten; the detector and the artefact take their slots.
            float weight = am.invWeight;
            play.Do("set equip15(Clone) 1");
            Assert.Equal(90, am.hp);
            // The medkit's weight leaves the bag with it, 0.005, compared to four places.
            Assert.Equal(weight - 0.005f, am.invWeight, 4);
            Assert.Equal(1, im.listEquipCount[14]);
            Assert.Equal("1", Play.Get<ItemEquip>("equip15(Clone)").countTxt.text);
            play.Do("set equip1(Clone) 1");
            Assert.Equal(1, im.idDetec);
            Assert.Equal(0.01f, am.stashDetecWeigth);
            play.Do("set art1(Clone) 1", "wait 0.05");
            Assert.Equal(1, im.idArt1);
            Assert.Equal(0.003f, am.radBuff);
            Assert.Equal("listArtSprite[0]", Play.Get<Image>("cell_art1").sprite.name);

            // Each cell puts its item back (the suit's would take the artefacts off too).
            play.Do("click cell_art1", "wait 0.05");
            Assert.Equal(0, im.idArt1);
            Assert.Equal(0f, am.radBuff);
            play.Do("click cell_outf", "click cell_wpn", "click cell_detec", "wait 0.05");
            Assert.Equal(0, im.idOutf + im.idWpn + im.idDetec);
            // With no suit the base stats remain: 0.01 armour and a 0.6 carry limit.
            Assert.Equal(0.01f, am.armor);
            Assert.Equal(0.6f, am.invMaxWeight);
            Assert.Equal(0f, am.damage);
            Assert.Equal(new[] { 1, 1 }, new[] { im.listOutfCount[1], im.listWpnCount[2] });
            Assert.Equal(1, im.listEquipCount[0]);
            Assert.Equal(1, im.listArtCount[0]);
            Assert.Equal("noneTexture", Play.Get<Image>("cell_art1").sprite.name);
            Assert.Equal(0f, am.stashOutfWeight + am.stashWpnWeight + am.stashDetecWeigth + am.stashArt1Weight);
            play.NoErrors();
        }
    }

    [Fact]
    public void TappingAnEmptyArtefactCellOnlyPlaysItsSound()
    {
        using (Play play = new Play().NewGame())
        {
            play.Do("click btn_BtnInv", "click cell_art1");
            // The empty cell plays only its sound; no slot changes.
            Assert.True(play.Printed("sound: sPlayerInv plays listSoundInv[5]"));
            Assert.Equal(0, Play.IM.idArt1);
            play.NoErrors();
        }
    }
}
