/*
 * Opens the inventory and works the count window on a stack of two loaves. It checks a partial
 * drop, a close without a choice, and a last drop that removes the entry. The window's slider,
 * count label and title are read back, along with stock, weight and money.
 */
using Xunit;

/// <summary>The count window that drops (or sells, or takes) part of a stack.</summary>
public class SellDropTests
{
    [Fact]
    public void TheWindowDropsTheChosenCountAndTheEmptyEntryGoes()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Do("click btn_BtnInv", "wait 0.05");
            float weight = Play.AM.invWeight;
            // Asking the slider for 5 on a stack of 2 must leave its maximum and its label at 2.
            play.Do("set equip19(Clone) 3", "set items_count_slider 5", "wait 0.05");
            Assert.Equal(2, Play.Get<UnityEngine.UI.Slider>("items_count_slider").maxValue);
            Assert.Equal("2", Play.Text("txt_count_items"));
            Assert.Equal("Выбросить <color=#C3AF41>(Хлеб)</color>", Play.Text("txt_sell_drop"));
            play.Do("set items_count_slider 1", "click btn_sell_drop", "wait 0.05");
            Assert.Null(Play.Find("sell_drop_window(Clone)"));
            Assert.Equal("1", Play.Get<ItemEquip>("equip19(Clone)").countTxt.text);
            Assert.Equal(1, Play.IM.listEquipCount[18]);
            // Dropping 1 of 2 leaves 1 and lowers the carried weight by 0.003, checked to four
            // places.
            Assert.Equal(weight - 0.003f, Play.AM.invWeight, 4);

            // Closed without a choice: nothing changes.
            play.Do("set equip19(Clone) 3", "click btn_CloseSellDrop", "wait 0.05");
            Assert.Null(Play.Find("sell_drop_window(Clone)"));
            Assert.Equal(1, Play.IM.listEquipCount[18]);

            // Confirming again without moving the slider removes the last one and the entry
            // itself. Money stays at 1000, so this is a drop and not a sale.
            play.Do("set equip19(Clone) 3", "click btn_sell_drop", "wait 0.05");
            Assert.Null(Play.Find("equip19(Clone)"));
            Assert.Equal(0, Play.IM.listEquipCount[18]);
            Assert.Equal(1000, Play.AM.money);
            play.NoErrors();
        }
    }
}
