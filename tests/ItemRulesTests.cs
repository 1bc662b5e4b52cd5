/*
 * Checks the item rules through ActorManager and ItemsManager. Weight has to move between the bag
 * and the worn slots without being counted twice. A sale pays a fifth of the stack's value, and a
 * purchase goes through when the money matches the price exactly. The suit is locked on during a
 * range of main-quest stages. Artefacts fill four slots, and they come off with the suit. Counts
 * are set directly on the managers, and the inventory is then opened so that it builds its entries
 * from those counts.
 */
using Xunit;

/// <summary>The item rules the bag rests on: weights, prices, the quest lock and the slots.</summary>
public class ItemRulesTests
{
    /// <summary>
    /// Adds the bag weight to the weight of every slot. Moving an item between the bag and a slot
    /// must leave this sum unchanged.
    /// </summary>
    static float Carried(ActorManager am)
    {
        return am.invWeight + am.stashOutfWeight + am.stashWpnWeight + am.stashDetecWeigth
            + am.stashArt1Weight + am.stashArt2Weight + am.stashArt3Weight + am.stashArt4Weight;
    }

    /// <summary>
    /// Setting an entry's value to 1 and waiting one short step is how these tests use or select an
    /// item. It returns play, so more steps can be chained.
    /// </summary>
    static Play Use(Play play, string entry)
    {
        return play.Do("set " + entry + " 1", "wait 0.05");
    }

    [Fact]
    public void WeightMovesBetweenBagAndSlotsAndIsCountedOnce()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ActorManager am = Play.AM;
            Play.IM.listOutfCount[0] = 1;
            Play.IM.listOutfCount[1] = 1;
            // Open, close and reopen: the reopened bag is rebuilt from the counts set just above.
            play.Do("click btn_BtnInv", "wait 0.05", "click btn_BtnInv", "click btn_BtnInv", "wait 0.05");
            // Reopened, the bag is counted afresh: 2.7 kg of supplies, 3 + 5 kg of suits.
            Assert.Equal(0.107f, am.invWeight, 4);
            float carried = Carried(am);

            // The jacket goes back onto a jacket already in the bag; the suit comes back as a new entry.
            Use(play, "outf2(Clone)");
            // The worn jacket joins the jacket stack already in the bag, which now holds 2, and
            // the total weight stays the same.
            Assert.Equal(2, Play.Get<ItemOutf>("outf1(Clone)").count);
            Assert.Equal(carried, Carried(am), 4);
            play.Do("click cell_outf", "wait 0.05");
            Assert.NotNull(Play.Find("outf2(Clone)"));
            Assert.Equal(carried, Carried(am), 4);
            // With the suit taken off, the outfit slot carries no weight, and its 5 kg is back in
            // the bag.
            Assert.Equal(0f, am.stashOutfWeight);
            play.NoErrors();
        }
    }

    [Fact]
    public void SalesPayAFifthOfTheStackAndExactMoneyBuys()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Do("click p.sidor", "click btn_trade", "wait 0.05");
            // Three rounds at 2 RU: 6 / 5 = 1, though the window shows no price for one round (2 / 5 = 0).
            play.Do("set equip5(Clone) 2", "set items_count_slider 3",
                "click btn_sell_drop", "wait 0.05");
            // 1000 + 1 = 1001 money, and the rounds go from 40 to 40 − 3 = 37.
            Assert.Equal(1001, Play.AM.money);
            Assert.Equal(37, Play.IM.listEquipCount[4]);

            Play.AM.money = 600;
            // With exactly the price in hand, 600 − 600 leaves 0, and the trader's weapon lands in
            // the bag as listWpnCount[1].
            Use(play, "_wpn2(Clone)").Do("click btn_sell_drop", "wait 0.05");
            Assert.Equal(0, Play.AM.money);
            Assert.Equal(1, Play.IM.listWpnCount[1]);
            play.NoErrors();
        }
    }

    [Fact]
    public void TheSuitStaysOnAtQuestStages45To48()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Play.IM.listOutfCount[1] = 1;
            play.Do("click btn_BtnInv", "wait 0.05");
            // Both ends of the locked range are tried. Putting the suit on from the bag and
            // clicking the worn slot each give the same refusal, and each leaves the jacket on
            // (idOutf 1, armour 0.1).
            foreach (int stage in new[] { 45, 48 })
            {
                Play.QM.mainQuest = stage;
                Use(play, "outf2(Clone)");
                Assert.Equal("Эта броня нужна для прикрытия от «Монолита».", Play.Text("txt_log"));
                play.Do("click btn_CloseWindow", "click cell_outf", "wait 0.05");
                Assert.Equal("Эта броня нужна для прикрытия от «Монолита».", Play.Text("txt_log"));
                play.Do("click btn_CloseWindow");
                Assert.Equal(1, Play.IM.idOutf);
                Assert.Equal(0.1f, Play.AM.armor);
                Assert.NotNull(Play.Find("outf2(Clone)"));
            }

            // Stage 49 is past the range, so the suit goes on and no log window appears.
            Play.QM.mainQuest = 49;
            Use(play, "outf2(Clone)");
            Assert.Equal(2, Play.IM.idOutf);
            Assert.Null(Play.Find("txt_log"));
            play.NoErrors();
        }
    }

    [Fact]
    public void ArtefactsTakeTheFirstFreeOfFourSlotsAndComeOffWithTheSuit()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ItemsManager im = Play.IM;
            ActorManager am = Play.AM;
            im.listArtCount[2] = 5;
            play.Do("click btn_BtnInv", "wait 0.05");
            for (int i = 0; i < 5; i++)
                Use(play, "art3(Clone)");
            // Four slots: the fifth stays in the bag and adds nothing.
            Assert.Equal(new[] { 3, 3, 3, 3 }, new[] { im.idArt1, im.idArt2, im.idArt3, im.idArt4 });
            // Four slots take four artefacts, and 5 − 4 = 1 stays in the bag.
            Assert.Equal(1, im.listArtCount[2]);
            Assert.Equal(1, Play.Get<ItemArt>("art3(Clone)").count);
            // Each artefact adds 0.05 to the carrying limit and 0.006 to radBuff: 0.6 + 4 × 0.05 =
            // 0.8, and 4 × 0.006 = 0.024.
            Assert.Equal(0.8f, am.invMaxWeight, 4);
            Assert.Equal(0.024f, am.radBuff, 4);

            // Emptying the second cell lowers the limit to 0.8 − 0.05 = 0.75. The next artefact
            // fills that gap, because it takes the first free slot.
            play.Do("click cell_art2", "wait 0.05");
            Assert.Equal(0, im.idArt2);
            Assert.Equal(0.75f, am.invMaxWeight, 4);
            Use(play, "art3(Clone)");
            Assert.Equal(3, im.idArt2);

            // Taking off the suit takes the artefacts off first.
            play.Do("click cell_outf", "wait 0.05");
            Assert.Equal(0, im.idArt1 + im.idArt2 + im.idArt3 + im.idArt4);
            Assert.Equal(5, im.listArtCount[2]);
            // Once the suit and all four artefacts are off, the limit falls back to 0.6 and the
            // radiation bonus to 0.
            Assert.Equal(0.6f, am.invMaxWeight, 4);
            Assert.Equal(0f, am.radBuff, 4);
            play.NoErrors();
        }
    }
}
