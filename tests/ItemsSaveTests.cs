/*
 * Changes artefact and equipment counts, the detector id and a cell flag, and writes them with
 * SaveItems. The test then reloads the kordon scene and checks that a new ItemsManager reads back
 * those values, along with the untouched weapon id 1.
 */
using Xunit;

public class ItemsSaveTests
{
    // BinaryFormatter round trip: what SaveItems writes, a fresh ItemsManager.Start reads back.
    [Fact]
    public void SavedCountsAndIdsComeBackOnTheNextLoad()
    {
        using (Play play = new Play().NewGame())
        {
            ItemsManager im = Play.IM;
            im.listArtCount[3] = 2;
            im.listEquipCount[14] = 5;
            im.idDetec = 2;
            im.activeCellArt2 = false;
            im.SaveItems();

            play.Load("kordon");
            ItemsManager loaded = Play.IM;
            Assert.NotSame(im, loaded);
            Assert.Equal(2, loaded.listArtCount[3]);
            Assert.Equal(5, loaded.listEquipCount[14]);
            Assert.Equal(2, loaded.idDetec);
            Assert.False(loaded.activeCellArt2);
            Assert.Equal(1, loaded.idWpn);
            play.NoErrors();
        }
    }
}
