/*
 * Checks, one script at a time, what the level's block, coin, fireball and marker scripts change
 * when handed the messages physics would send. The asserts cover the ControlManager counters, the
 * score label, the sound lines printed by the NGUITools stub, animator triggers and states, and
 * which objects are on. Each test works on the inherited level through the LevelTest helpers
 * HeadHit, Touch, Solid, Control, Label and Output. Positions and velocities are compared as
 * strings, which works because the Vector stubs always format with two decimals in the invariant
 * culture.
 */
using UnityEngine;
using Xunit;

public class JobTests : LevelTest
{
    [Fact]
    public void BackgroundPanelJumpsThreePanelsAhead()
    {
        level.background.SendMessage("OnTriggerEnter2D", level.hidenObjMarker);
        // From -1280, one marker moves the panel to 2560, that is -1280 + 3 × 1280.
        Assert.Equal("(2560.00, 120.00, 0.00)", level.background.transform.localPosition.ToString());
    }

    [Fact]
    public void CloudDriftsAndIsRecycledAhead()
    {
        // The body is added with zero velocity, so this drift must come from the Start pass in
        // Level.
        Assert.Equal("(-0.05, 0.00)", level.cloud.GetComponent<Rigidbody2D>().velocity.ToString());
        level.cloud.SendMessage("OnTriggerEnter2D", level.hidenObjMarker);
        Vector3 at = level.cloud.transform.localPosition;
        // The cloud is recycled to x 1220 and keeps its z of 5. Its y is random, so it is only
        // checked against the range 0 to 200.
        Assert.Equal((1220f, 5f), (at.x, at.z));
        Assert.InRange(at.y, 0f, 200f);
    }

    [Fact]
    public void QuestionBlockPaysACoinWithALabelAboveIt()
    {
        HeadHit(level.question);
        Assert.Equal((1, 200), (Control.coin, Control.score));
        Assert.Equal("200", Label.text);
        // The block sits at (1, 1, 0), so the label shows 0.2 above it.
        Assert.Equal("(1.00, 1.20, 0.00)", Label.transform.position.ToString());
        Assert.Contains("sound: eatcoin", Output);
        Assert.Equal("ToGetCoin", level.question.GetComponentInParent<Animator>().trigger);
        Assert.True(level.question.CheckMushroom.activeSelf);
        Assert.True(Solid(level.question));
    }

    [Fact]
    public void MultiCoinBlockPaysOnEachHitUpToItsCount()
    {
        HeadHit(level.multiCoin);
        Assert.Equal((1, 200, "200"), (Control.coin, Control.score, Label.text));
        Assert.Equal("PlayHiden", level.multiCoin.GetComponentInParent<Animator>().trigger);
        Assert.Contains("sound: eatcoin", Output);
        // Not solid while coins remain; after the fourth hit the sprite is "boxused" and the block
        // is solid.
        Assert.False(Solid(level.multiCoin));
        for (int hit = 0; hit < 3; hit++)
        {
            HeadHit(level.multiCoin);
        }
        // Four hits in all against a count of three: 3 coins and 3 × 200 = 600, so the last hit
        // pays nothing.
        Assert.Equal((3, 600), (Control.coin, Control.score));
        Assert.Equal("boxused", level.multiCoin.Topsprite.sprite.name);
        Assert.True(Solid(level.multiCoin));
    }

    [Fact]
    public void HiddenBlockShowsItselfWhenTouchedFromBelow()
    {
        // The hidden-block counter is static and survives scene loads, so the test compares
        // against the count before the touch, not a fixed number.
        int revealed = ControlManager.GetBoxHiden();
        Touch(level.hidden, -1f);
        Assert.True(level.hidden.spritop.activeSelf && level.hidden.spTopPlane.activeSelf);
        // Only the trigger goes off; its sibling sprites under the root stay on.
        Assert.False(level.hidden.gameObject.activeSelf);
        Assert.Equal(revealed + 1, ControlManager.GetBoxHiden());
        Assert.Equal((1, 200), (Control.coin, Control.score));
        Assert.Contains("sound: box", Output);
        Assert.Contains("sound: eatcoin", Output);
    }

    [Fact]
    public void BigPlayerBreaksTheBrick()
    {
        level.player.stateIsSmall = false;
        HeadHit(level.brick);
        Assert.Equal("KickBoxbrick", level.brick.GetComponentInParent<Animator>().trigger);
        Assert.True(level.brick.CheckMushroom.activeSelf);
        Assert.Contains("sound: boxbrick", Output);
        Assert.True(Control.effBoxBrick.activeSelf);
        // The effect appears at the brick's root position, x 3 and y 1.
        Assert.Equal("(3.00, 1.00, 0.00)", Control.effBoxBrick.transform.position.ToString());
        Assert.False(level.brick.spritop.enabled);
        // A broken brick scores 100, not the coin's 200.
        Assert.Equal(("100", 100), (Label.text, Control.score));
    }

    [Fact]
    public void CheckMushroomCollectsTheCoin()
    {
        level.coin.SendMessage("OnTriggerEnter2D", level.question.CheckMushroom.GetComponent<Collider2D>());
        Assert.False(level.coin.gameObject.activeSelf);
        Assert.Contains("sound: eatcoin", Output);
        Assert.Equal((1, 200, "200"), (Control.coin, Control.score, Label.text));
    }

    [Fact]
    public void FireballRightFliesBouncesAndBursts()
    {
        level.bullet.StartBuillet(level.player.transform);
        Rigidbody2D rigi = level.bullet._rigi;
        Assert.True(level.bullet.gameObject.activeSelf);
        // The player is at the origin, so the fireball starts 0.11 to its right.
        Assert.Equal("(0.11, 0.00, 0.00)", level.bullet.transform.position.ToString());
        Assert.Equal("(1.90, -0.70)", rigi.velocity.ToString());
        level.bullet.SendMessage("OnTriggerEnter2D", level.groundTile);
        Assert.Equal("(2.50, 0.90)", rigi.velocity.ToString());
        level.bullet.SendMessage("OnCollisionEnter2D", new Collision2D(level.enemy));
        Assert.False(level.enemy.gameObject.activeSelf);
        level.bullet.SendMessage("OnTriggerEnter2D", level.wall);
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, rigi.constraints);
        Assert.Equal("BulletExplosive", level.bullet.GetComponent<Animator>().state);
        level.bullet.Showlbscore(100, new Vector2(5f, 1f));
        Assert.Equal(("100", "(5.00, 1.00, 0.00)"), (Label.text, Label.transform.position.ToString()));
    }

    [Fact]
    public void FireballLeftFliesBouncesAndGoesBackOnAnotherFireball()
    {
        level.bulletLeft.StartBuillet(level.player.transform);
        Rigidbody2D rigi = level.bulletLeft._rigi;
        Assert.Equal("(-0.11, 0.00, 0.00)", level.bulletLeft.transform.position.ToString());
        Assert.Equal("(-1.90, -0.70)", rigi.velocity.ToString());
        level.bulletLeft.SendMessage("OnTriggerEnter2D", level.groundTile);
        Assert.Equal("(-2.50, 0.90)", rigi.velocity.ToString());
        level.bulletLeft.SendMessage("OnCollisionEnter2D", new Collision2D(level.bullet.GetComponent<Collider2D>()));
        // Hitting another fireball sends this one back to the pool: off, at local zero and
        // kinematic again.
        Assert.False(level.bulletLeft.gameObject.activeSelf);
        Assert.Equal("(0.00, 0.00, 0.00)", level.bulletLeft.transform.localPosition.ToString());
        Assert.True(rigi.isKinematic);
        Time.Tick(0.5f);
        level.bulletLeft.StartBuillet(level.player.transform);
        Time.Tick(1f);
        // After a return and a relaunch, the second flight must still be on a second later.
        Assert.True(level.bulletLeft.gameObject.activeSelf);
    }

    [Fact]
    public void ItemCleanerTurnsOffCoinsAndBoxesOnly()
    {
        level.cleaner.SendMessage("OnTriggerEnter2D", level.coin.GetComponent<Collider2D>());
        level.cleaner.SendMessage("OnTriggerEnter2D", level.multiCoin.GetComponent<Collider2D>());
        level.cleaner.SendMessage("OnTriggerEnter2D", level.enemy);
        Assert.False(level.coin.gameObject.activeSelf || level.multiCoin.gameObject.activeSelf);
        // An enemy handed to the cleaner stays on; only the coin and the block are switched off.
        Assert.True(level.enemy.gameObject.activeSelf);
    }

    [Fact]
    public void BlockRevealShowsItsSpritesOnce()
    {
        // The reveal's Animator is already off after the Start pass, before any marker arrives.
        Assert.False(level.reveal.GetComponent<Animator>().enabled);
        level.reveal.SendMessage("OnTriggerEnter2D", level.enableFirstMarker);
        Assert.True(level.reveal.sptop.activeSelf && level.reveal.bottom.activeSelf && level.reveal.sptopplane.activeSelf);
        Assert.False(level.reveal.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void EnemyCheckWakesItsEnemy()
    {
        // Level built the check at the origin, so this position shows that Start moved it to the
        // Koopa.
        Assert.Equal("(6.00, 0.50, 0.00)", level.enemyCheck.transform.position.ToString());
        level.enemyCheck.SendMessage("OnTriggerEnter2D", level.enableFirstMarker);
        Assert.True(level.enemyCheck.Enemy.activeSelf);
        Assert.False(level.enemyCheck.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void DemoCheckTurnsOffAtTheEndBox()
    {
        level.demo.SendMessage("OnTriggerEnter2D", level.endBoxMarker);
        // The end-box marker switches off the demo check's own object.
        Assert.False(level.demo.gameObject.activeSelf);
    }
}
