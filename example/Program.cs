/*
 * Plays one fixed sequence against a single Level. Each step calls on one script the message that
 * physics would deliver: trigger enter, collision enter or smart trigger stay. After each step it
 * prints coins, score, the label and which objects are on, and Time.Tick stands in for passing
 * time so that delayed calls run. State carries from step to step, so the counts keep adding up
 * and the order of steps matters.
 */
using System;
using CreativeSpore.SmartColliders;
using UnityEngine;

// The player runs through one small level; each step sends the messages that Unity's physics
// would, moves the clock, and prints what the project's code changed.
Level level = new Level();
ControlManager control = level.control;
void Say(string what) => Console.WriteLine(what);
void Score() => Say($"  coins {control.coin}, score {control.score}, label \"{level.player.lbscore.text}\" at {level.player.lbscore.transform.position}");
// activeInHierarchy, so an object whose parent is off also reads "off".
string On(GameObject obj) => obj.name + (obj.activeInHierarchy ? " on" : " off");

Say("Question block (coin), head hit:");
// The head collider is what the blocks receive on a head hit; the body is used for the hidden
// block's touch.
level.question.SendMessage("OnTriggerEnter2D", level.head);
Score();
Say($"  animator \"{level.question.GetComponentInParent<Animator>().trigger}\", {On(level.question.CheckMushroom)}, solid {!level.question.GetComponent<BoxCollider2D>().isTrigger}");
Say("The coin above it, touched by CheckMushroom:");
// The collider is passed directly, so the coin is reached whether or not CheckMushroom's object is
// on.
level.coin.SendMessage("OnTriggerEnter2D", level.question.CheckMushroom.GetComponent<Collider2D>());
Score();
Say($"  {On(level.coin.gameObject)}");
// Runs whatever Invoke or coroutine step falls due within the next 0.3 seconds, then shows
// CheckMushroom's state.
Time.Tick(0.3f);
Say($"0.3 s later: {On(level.question.CheckMushroom)}");

Say($"Multi-coin block ({level.multiCoin.GetNumerCoin} coins), four head hits:");
// The block holds three coins, so four hits show both the paying hits and the spent block.
for (int hit = 0; hit < 4; hit++)
{
    level.multiCoin.SendMessage("OnTriggerEnter2D", level.head);
    Score();
}
Say($"  sprite {level.multiCoin.Topsprite.sprite.name}, solid {!level.multiCoin.GetComponent<BoxCollider2D>().isTrigger}");

Say("Hidden block, touched from below:");
// A normal of (0, -1, 0) stands for the player's body touching the block from below.
level.hidden.SendMessage("OnSmartTriggerStay2D", new SmartContactPoint { normal = new Vector3(0f, -1f, 0f), otherCollider = level.body });
Score();
Say($"  {On(level.hidden.spritop)}, {On(level.hidden.spTopPlane)}, {On(level.hidden.gameObject)}, revealed {ControlManager.GetBoxHiden()}");

Say("The player grows; brick, head hit:");
// Set before the hit, because the brick reacts to the player's size.
level.player.stateIsSmall = false;
level.brick.SendMessage("OnTriggerEnter2D", level.head);
Score();
Say($"  effect at {control.effBoxBrick.transform.position}, {On(control.effBoxBrick)}, top sprite shown {level.brick.spritop.enabled}");
Time.Tick(0.4f);
Say($"0.4 s later: {On(level.brick.transform.parent.gameObject)}");

Say("Fireball right from the player:");
level.bullet.StartBuillet(level.player.transform);
Rigidbody2D rigi = level.bullet._rigi;
Say($"  at {level.bullet.transform.position}, velocity {rigi.velocity}");
level.bullet.SendMessage("OnTriggerEnter2D", level.groundTile);
Say($"  ground: velocity {rigi.velocity}");
// Collision2D just wraps the enemy's collider; the bullet reads the enemy's object through it.
level.bullet.SendMessage("OnCollisionEnter2D", new Collision2D(level.enemy));
Say($"  enemy: {On(level.enemy.gameObject)}");
level.bullet.SendMessage("OnTriggerEnter2D", level.wall);
Say($"  wall: {rigi.constraints}, animator \"{level.bullet.GetComponent<Animator>().state}\"");
Time.Tick(1.2f);
Say($"1.2 s later: {On(level.bullet.gameObject)} at local {level.bullet.transform.localPosition}, kinematic {rigi.isKinematic}, {rigi.constraints}");

Say("Fireball left from the player:");
level.bulletLeft.StartBuillet(level.player.transform);
rigi = level.bulletLeft._rigi;
Say($"  at {level.bulletLeft.transform.position}, velocity {rigi.velocity}");
level.bulletLeft.SendMessage("OnTriggerEnter2D", level.groundTile);
Say($"  ground: velocity {rigi.velocity}");
// The right fireball's collider serves as "another fireball" here; it is passed directly, whatever
// its state.
level.bulletLeft.SendMessage("OnCollisionEnter2D", new Collision2D(level.bullet.GetComponent<Collider2D>()));
Say($"  another fireball: {On(level.bulletLeft.gameObject)} at local {level.bulletLeft.transform.localPosition}");

Say("Markers:");
Say($"  {On(level.enemyCheck.Enemy)}, its check moved to {level.enemyCheck.transform.position}");
// The same marker goes to three different scripts, each reacting in its own way.
foreach (Component target in new Component[] { level.background, level.cloud, level.question })
{
    target.SendMessage("OnTriggerEnter2D", level.hidenObjMarker);
}
Say($"  BoxCheckHidenObj: background at {level.background.transform.localPosition}, cloud at {level.cloud.transform.localPosition} moving {level.cloud.GetComponent<Rigidbody2D>().velocity}, {On(level.question.transform.parent.gameObject)}");
level.reveal.SendMessage("OnTriggerEnter2D", level.enableFirstMarker);
level.enemyCheck.SendMessage("OnTriggerEnter2D", level.enableFirstMarker);
Say($"  CheckEnableFirst: {On(level.reveal.sptop)}, {On(level.reveal.bottom)}, {On(level.reveal.sptopplane)}, {On(level.enemyCheck.Enemy)}");
// The cleaner is handed the multi-coin block's trigger collider, which it switches off.
level.cleaner.SendMessage("OnTriggerEnter2D", level.multiCoin.GetComponent<Collider2D>());
Say($"  item cleaner: {On(level.multiCoin.gameObject)}");
level.demo.SendMessage("OnTriggerEnter2D", level.endBoxMarker);
Say($"  CheckEndBox: {On(level.demo.gameObject)}");
