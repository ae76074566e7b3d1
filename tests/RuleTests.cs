/*
 * Checks the example level's rules for blocks, fireballs and the enemy check by sending Unity
 * messages, advancing the shared clock with Time.Tick and reading the printed console text.
 * LevelTest builds a fresh level for each test and supplies the head-hit and touch helpers. The
 * ControlManager count of revealed hidden blocks is static, so it carries over from one test to
 * the next. Each timed rule is checked by ticking to just before its deadline and then just past
 * it, which pins down when the timer fires.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests : LevelTest
{
    [Fact]
    public void BlocksPayOnceAndGoOffAtTheMarker()
    {
        // The second head hit must not pay again: one coin and 200 points, not two coins and 400.
        HeadHit(level.question);
        HeadHit(level.question);
        Assert.Equal((1, 200), (Control.coin, Control.score));
        // The brick breaks only for a big player. The first break adds 100 points (200 to 300),
        // and the second hit on the broken brick adds nothing.
        level.player.stateIsSmall = false;
        HeadHit(level.brick);
        HeadHit(level.brick);
        Assert.Equal(300, Control.score);
        // Hitting the hidden-object marker turns off the block's parent, not only the block
        // itself.
        level.question.SendMessage("OnTriggerEnter2D", level.hidenObjMarker);
        Assert.False(level.question.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void MultiCoinBlockWithNoCoinsOnlyFlashes()
    {
        // With zero coins left, the hit gives no coin and no score. It still shows CheckMushroom
        // and leaves the top sprite as "box" rather than "boxused".
        level.multiCoin.GetNumerCoin = 0;
        HeadHit(level.multiCoin);
        Assert.Equal((0, 0), (Control.coin, Control.score));
        Assert.True(level.multiCoin.CheckMushroom.activeSelf);
        Assert.Equal("box", level.multiCoin.Topsprite.sprite.name);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MushroomBlocksGiveByPlayerSize(bool small)
    {
        level.player.stateIsSmall = small;
        level.question.ChooseItem = Boxquestion.IsItem.Mushroom;
        level.multiCoin.IschooseItem = BoxHidenCheck.IsItem.Mushroom;
        level.hidden.ChooseItem = BoxQuestionHidenCheck.IsItem.Mushroom;
        // The hidden block is touched with normal -1, which counts as a hit from below. The same
        // mushroom setting gives a red mushroom to a small player and a flower to a big one.
        HeadHit(level.question);
        HeadHit(level.multiCoin);
        Touch(level.hidden, -1f);
        Assert.Equal((small, !small), (level.question.redmushRoom.activeSelf, level.question.FlowerItem.activeSelf));
        Assert.Equal((small, !small), (level.multiCoin.Redmushroom.activeSelf, level.multiCoin.Flower.activeSelf));
        Assert.Equal((small, !small), (level.hidden.redmushRoom.activeSelf, level.hidden.FlowerItem.activeSelf));
        Assert.Equal("Box_Kick", level.question.GetComponentInParent<Animator>().trigger);
        Assert.Equal("boxused", level.multiCoin.Topsprite.sprite.name);
        Assert.Contains("sound: redmushroom", Output);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ItemBlocksShowTheirItem(bool star)
    {
        level.question.ChooseItem = star ? Boxquestion.IsItem.Star : Boxquestion.IsItem.GreenMushroom;
        level.multiCoin.IschooseItem = star ? BoxHidenCheck.IsItem.Star : BoxHidenCheck.IsItem.Greenmushroom;
        level.hidden.ChooseItem = star ? BoxQuestionHidenCheck.IsItem.Star : BoxQuestionHidenCheck.IsItem.GreenMushroom;
        HeadHit(level.question);
        HeadHit(level.multiCoin);
        Touch(level.hidden, -1f);
        Assert.True((star ? level.question.StarItem : level.question.greenmushRoom).activeSelf);
        Assert.True((star ? level.multiCoin.Star : level.multiCoin.Greenmushroom).activeSelf);
        Assert.True((star ? level.hidden.StarItem : level.hidden.greenmushRoom).activeSelf);
        // After giving an item, the multi-coin block becomes solid and shows the used sprite. No
        // coins or score are paid.
        Assert.True(Solid(level.multiCoin));
        Assert.Equal("boxused", level.multiCoin.Topsprite.sprite.name);
        Assert.Equal((0, 0), (Control.coin, Control.score));
    }

    [Fact]
    public void SmallPlayerOnlyBumpsTheBrick()
    {
        // A small player's hit plays "box" but not "boxbrick". The brick is not scored and is
        // still present a second later.
        HeadHit(level.brick);
        Assert.Contains("sound: box", Output);
        Assert.DoesNotContain("boxbrick", Output);
        Assert.True(level.brick.spritop.enabled);
        Assert.Equal(0, Control.score);
        Time.Tick(1f);
        Assert.True(level.brick.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void HiddenBlockTouchedFromAboveStaysHidden()
    {
        int revealed = ControlManager.GetBoxHiden();
        // A normal of +1 means the contact came from above. The block stays hidden and the reveal
        // count does not change.
        Touch(level.hidden, 1f);
        Assert.True(level.hidden.gameObject.activeSelf);
        Assert.False(level.hidden.spritop.activeSelf);
        Assert.Equal(revealed, ControlManager.GetBoxHiden());
    }

    [Fact]
    public void AchievementComesOnTheFifthReveal()
    {
        // The count lives as long as the game; other tests have revealed blocks before this one.
        typeof(ControlManager).GetField("countBoxHiden", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        for (int reveal = 0; reveal < 4; reveal++)
        {
            // Each of the four reveals is made on a block that is switched back on first, so every
            // touch counts as a fresh reveal.
            level.hidden.gameObject.SetActive(true);
            Touch(level.hidden, -1f);
        }
        Assert.DoesNotContain("achievement", Output);
        level.hidden.gameObject.SetActive(true);
        Touch(level.hidden, -1f);
        Assert.Contains("achievement: " + MobieNative.getboxhiden5, Output);
    }

    [Fact]
    public void TimersHideCheckMushroomAndTheBrokenBrick()
    {
        level.player.stateIsSmall = false;
        HeadHit(level.question);
        HeadHit(level.multiCoin);
        HeadHit(level.brick);
        // After 0.29 s all three CheckMushroom objects are still on. By 0.31 s they are off, and
        // the broken brick's parent goes off between 0.31 s and 0.41 s.
        Time.Tick(0.29f);
        Assert.True(level.question.CheckMushroom.activeSelf && level.multiCoin.CheckMushroom.activeSelf && level.brick.CheckMushroom.activeSelf);
        Time.Tick(0.02f);
        Assert.False(level.question.CheckMushroom.activeSelf || level.multiCoin.CheckMushroom.activeSelf || level.brick.CheckMushroom.activeSelf);
        Assert.True(level.brick.transform.parent.gameObject.activeSelf);
        Time.Tick(0.1f);
        Assert.False(level.brick.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void FireballGoesBackToThePoolAfterItsTime()
    {
        level.bullet.StartBuillet(level.player.transform);
        level.bullet.StartAnim();
        // The fireball returns to the pool between 1.19 s and 1.21 s. It comes back at the origin,
        // kinematic, with no constraints and the "fireball" sprite.
        Time.Tick(1.19f);
        Assert.True(level.bullet.gameObject.activeSelf);
        Time.Tick(0.02f);
        Assert.False(level.bullet.gameObject.activeSelf);
        Assert.Equal("(0.00, 0.00, 0.00)", level.bullet.transform.localPosition.ToString());
        Assert.Equal((true, RigidbodyConstraints2D.None), (level.bullet._rigi.isKinematic, level.bullet._rigi.constraints));
        Assert.Equal("fireball", level.bullet.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void HidenbulletCancelsThePoolTimer()
    {
        level.bulletLeft.StartBuillet(level.player.transform);
        Time.Tick(0.5f);
        // Hiding the fireball at 0.5 s and launching it again at 1.0 s must leave the new shot
        // active at 1.5 s. That holds only if nothing left over from the first launch turns it
        // off.
        level.bulletLeft.SendMessage("hidenbullet");
        Assert.False(level.bulletLeft.gameObject.activeSelf);
        Time.Tick(0.5f);
        level.bulletLeft.StartBuillet(level.player.transform);
        Time.Tick(0.5f);
        Assert.True(level.bulletLeft.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyCheckWithNoEnemyOnlyTurnsItsColliderOff()
    {
        level.enemyCheck.Enemy = null;
        level.enemyCheck.transform.position = new Vector3(1f, 2f, 0f);
        // Start is sent by hand so that the enemy check runs its setup with no enemy. The marker
        // hit must then leave its position unchanged and only disable its collider.
        level.enemyCheck.SendMessage("Start");
        level.enemyCheck.SendMessage("OnTriggerEnter2D", level.enableFirstMarker);
        Assert.Equal("(1.00, 2.00, 0.00)", level.enemyCheck.transform.position.ToString());
        Assert.False(level.enemyCheck.GetComponent<BoxCollider2D>().enabled);
    }
}
