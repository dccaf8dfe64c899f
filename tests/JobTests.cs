using UnityEngine;
using Xunit;

public class JobTests : Play
{
    [Fact]
    public void Jump()
    {
        Level(1);
        Host.Wait(0.2f);
        Host.Trigger("Enter", "Circle1", "Player");
        Transform hero = Find("Player").transform;
        Assert.Same(Find("Circle1").transform, hero.parent);
        Vector3 before = hero.position;
        Host.Wait(1);
        Assert.Equal(1.2f, hero.position.magnitude, 2);
        Assert.True((hero.position - before).magnitude > 1, "carried round by the circle");
        Assert.Equal(0, Vector3.Dot(hero.up, hero.position.normalized) - 1, 3);
        Vector3 up = hero.up;
        Host.Tap();
        Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
        Assert.Same(Find("BG").transform, hero.parent);
        Assert.False(body.isKinematic);
        Assert.True(PlayerController._instrance.isJump);
        Assert.Equal(120 * 0.02f * up.x, body.velocity.x, 2);
        NoErrors();
    }
}
