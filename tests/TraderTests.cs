using Xunit;

/// <summary>The trader of kordon - meeting, buying, selling and leaving.</summary>
public class TraderTests
{
    static int Count(string entry)
    {
        return Play.Get<ItemEquip>(entry).count;
    }

    [Fact]
    public void TheTraderSellsBuysAndKeepsHisStockForTheVisit()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // The actor starts at Sidorovich's bunker.
            play.Do("click p.sidor", "click btn_trade", "wait 0.05");
            Assert.NotNull(Play.Find("inv(Clone)"));
            Assert.Equal("Сидорович", Play.Text("txt_name_trader"));
            Assert.True(play.Printed("aPlayerCharacters plays"));
            int medkits = Count("_equip15(Clone)"), rounds = Count("_equip5(Clone)");
            Assert.InRange(medkits, 2, 5);
            Assert.True(rounds >= 120 && rounds <= 420 && rounds % 60 == 0, "rounds " + rounds);
            Assert.Equal(1, Count("_equip1(Clone)"));
            Assert.Equal(1, Play.Get<ItemWpn>("_wpn2(Clone)").count);

            // Buying takes the price and adds the item and its weight once.
            float weight = Play.AM.invWeight;
            play.Do("set _wpn2(Clone) 1", "wait 0.05");
            Assert.Equal("<color=#C3AF41>600</color> RU", Play.Text("txt_price"));
            play.Do("click btn_sell_drop", "wait 0.05");
            Assert.Equal(400, Play.AM.money);
            Assert.Equal("400", Play.Text("txt_money"));
            Assert.Equal(1, Play.IM.listWpnCount[1]);
            Assert.NotNull(Play.Find("wpn2(Clone)"));
            Assert.Null(Play.Find("_wpn2(Clone)"));
            Assert.Equal(weight + 0.03f, Play.AM.invWeight, 4);

            // Too little money: refused, nothing bought.
            play.Do("set _outf2(Clone) 1", "click btn_sell_drop", "wait 0.05");
            Assert.Equal("Недостаточно денег", Play.Text("txt_log"));
            Assert.Equal(400, Play.AM.money);
            Assert.Equal(0, Play.IM.listOutfCount[1]);
            play.Do("click btn_CloseWindow");

            // Selling from the bag pays a fifth of the price: two loaves at 50 give 20.
            play.Do("set equip19(Clone) 3", "set items_count_slider 2",
                "click btn_sell_drop", "wait 0.05");
            Assert.Equal(420, Play.AM.money);
            Assert.Equal(0, Play.IM.listEquipCount[18]);

            // Leaving hides him with a farewell; meeting again shows the same stock.
            play.Output.Clear();
            play.Do("click btn_inv_close", "wait 0.05");
            Assert.Null(Play.Find("trader(Clone)"));
            Assert.Null(Play.Find("inv(Clone)"));
            Assert.True(play.Printed("aPlayerCharacters plays"));
            play.Do("click p.sidor", "click btn_trade", "wait 0.05");
            Assert.Equal(medkits, Count("_equip15(Clone)"));
            Assert.Equal(rounds, Count("_equip5(Clone)"));
            Assert.Null(Play.Find("_wpn2(Clone)"));
            play.NoErrors();
        }
    }
}
