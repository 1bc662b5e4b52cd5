using UnityEngine;
using Xunit;

public class ActorBulletTests
{
    // No prefab carries Actor_bullet; a plain object turned a quarter round flies up.
    [Fact]
    public void ABulletFliesAlongItsOwnXAxisAtItsSpeed()
    {
        using (Play play = new Play())
        {
            GameObject go = new GameObject("actor_bullet");
            go.transform.rotation = Quaternion.Euler(0, 0, 90);
            go.AddComponent<Actor_bullet>().bullet_speed = 2;
            play.Do("wait 1");
            Assert.Equal(0f, go.transform.position.x, 3);
            Assert.Equal(2f, go.transform.position.y, 3);
            play.NoErrors();
        }
    }
}
