using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A map point's window, and the actions it offers when the actor stands on it.</summary>
public class MapPointsTests
{
    [Fact]
    public void APointShowsItsWindowAndNearItsActionsWork()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // The actor starts 0.16 from the bunker: near enough to talk and trade; it has no camp.
            play.Do("click p.sidor");
            Assert.Equal("Сидорович", Play.Text("txt_char"));
            Assert.NotNull(Play.Find("btn_trade"));
            Assert.Null(Play.Find("btn_camp"));
            play.Do("click btn_ExitBg", "wait 0.05");

            // Far away: the texts only.
            play.Do("click p.novice_village");
            Assert.Equal("Деревня новичков", Play.Text("txt_loc_name"));
            Assert.Equal("Место в Зоне, отмеченное в ПДА.", Play.Text("txt_loc_desc"));
            Assert.Equal("Сталкеры", Play.Text("txt_loc_control"));
            Assert.Equal("imagePoint p.novice_village", Play.Get<Image>("img_loc").sprite.name);
            Assert.Null(Play.Find("btn_camp"));
            Assert.Null(Play.Find("btn_char"));
            play.Do("click btn_LocInfoImg");
            Assert.Null(Play.Find("img_loc"));
            play.Do("click btn_LocInfoImg");
            Assert.NotNull(Play.Find("img_loc"));
            play.Do("click btn_ExitBg", "wait 0.05");
            Assert.Null(Play.Find("point_window(Clone)"));

            // On the point: camp (it has an owner) and talk (it has a character).
            Play.ActorTo("p.novice_village");
            play.Do("click p.novice_village");
            Assert.Equal("Волк", Play.Text("txt_char"));
            Assert.Null(Play.Find("btn_trade"));
            play.Do("click btn_camp", "wait 0.05");
            Assert.NotNull(Play.Find("dialog_window(Clone)"));
            play.EndDialog().Do("wait 0.05", "click btn_char", "wait 0.05");
            Assert.NotNull(Play.Find("dialog_window(Clone)"));
            play.EndDialog().Do("click btn_ExitBg");

            // Trade opens the trader and closes the window; search without a detector says so.
            Play.ActorTo("p.sidor");
            play.Do("click p.sidor", "click btn_trade", "wait 0.05");
            Assert.NotNull(Play.Find("trader(Clone)"));
            Assert.Null(Play.Find("point_window(Clone)"));
            play.Do("click btn_inv_close");
            Play.ActorTo("p.anomaly");
            play.Do("click p.anomaly", "click btn_art", "wait 0.05");
            Assert.Equal("Для поиска артефактов необходим детектор!", Play.Text("txt_log"));
            play.NoErrors();
        }
    }
}
