/*
 * Builds one level's objects in code on a freshly emptied scene and sets on each script the fields
 * it reads. It then sends Start to every active object and finally parks the two fireballs. Each
 * block script sits on a trigger child under a root that holds the Animator and the top sprite.
 * The block's items are siblings of that trigger under the same root. Every GameObject joins the
 * static scene list when it is constructed, so the Start pass must come after all objects exist or
 * later ones would be missed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part for one small level: builds in code what a scene would hold (the player, the
/// managers and one of each block, item, fireball and marker, wired as their scripts read them),
/// then calls Start on each. Sprites and clips are blank placeholders with names.
/// </summary>
public class Level
{
    public readonly EventPlayer player;
    /// <summary>
    /// The player's own collider, handed over as otherCollider for touches; head is the separate
    /// child collider that blocks treat as a head hit.
    /// </summary>
    public readonly Collider2D body;
    public readonly Collider2D head;
    public readonly ControlManager control;
    public readonly Boxquestion question;
    public readonly BoxHidenCheck multiCoin;
    public readonly CheckBoxBrick brick;
    public readonly BoxQuestionHidenCheck hidden;
    public readonly Coin coin;
    public readonly BulletObj bullet;
    public readonly BulletObjLeft bulletLeft;
    public readonly Collider2D groundTile;
    public readonly Collider2D wall;
    public readonly Collider2D enemy;
    public readonly BackgroundEvent background;
    public readonly Cloud cloud;
    public readonly CheckHidenItem cleaner;
    public readonly CheckShowBoxBrick reveal;
    public readonly CheckShowEnemy enemyCheck;
    public readonly CheckDemo demo;
    public readonly Collider2D hidenObjMarker;
    public readonly Collider2D enableFirstMarker;
    public readonly Collider2D endBoxMarker;

    public Level()
    {
        // The scene list and the clock are static, so this clearing is what keeps objects and
        // pending calls from an earlier Level out of FindObjectOfType, FindGameObjectWithTag and
        // Time.Tick.
        SceneManager.LoadScene("Level");
        // Tagged "Player" because ControlManager.Showlbscore finds the EventPlayer through
        // FindGameObjectWithTag("Player").
        player = Make("Player", null, "Player").AddComponent<EventPlayer>();
        body = player.gameObject.AddComponent<BoxCollider2D>();
        head = Make("TopPlayer", player, "TopPlayer").AddComponent<BoxCollider2D>();
        player.lbscore = Make("lbscore", null).AddComponent<TextMesh>();
        // The label stays off until EventPlayer.Showlbscore sets its text and position and
        // switches it on.
        player.lbscore.gameObject.SetActive(false);

        // MonoSingleton.Instance looks the manager up with FindObjectOfType on each read. Creating
        // it here makes that lookup return this object, with its effect set, rather than a new
        // empty one.
        control = Make("ControlManager", null).AddComponent<ControlManager>();
        // The manager has no parent, so Item puts the effect under the manager itself, at the
        // origin. ShowEffBoxBrick's world position then equals the local one.
        control.effBoxBrick = Item("EffBoxBrick", control);
        AudioControler audio = Make("AudioControler", null).AddComponent<AudioControler>();
        // The clip names are what the NGUITools stub prints, giving the "sound: eatcoin" lines
        // that the tests look for.
        audio.soundBoxEatcoin = new AudioClip { name = "eatcoin" };
        audio.soundBoxEatRedMushroom = new AudioClip { name = "redmushroom" };
        audio.soundBox = new AudioClip { name = "box" };

        question = Block<Boxquestion>("BoxQuestion", 1f);
        // The script sits on the trigger child, so Item places these beside it under the block
        // root, where they start switched off.
        question.redmushRoom = Item("RedMushroom", question);
        question.greenmushRoom = Item("GreenMushroom", question);
        question.FlowerItem = Item("Flower", question);
        question.StarItem = Item("Star", question);
        question.CheckMushroom = Item("CheckMushroom", question);
        // Tagged and given a collider so it can be passed to the coin as the touching collider, as
        // the coin step in Program and the tests do.
        question.CheckMushroom.tag = "CheckMushroom";
        question.CheckMushroom.AddComponent<BoxCollider2D>();

        multiCoin = Block<BoxHidenCheck>("BoxMultiCoin", 2f);
        // The trigger child has no SpriteRenderer, so the search climbs to the root and finds the
        // "box" sprite that the tests later expect to become "boxused".
        multiCoin.Topsprite = multiCoin.GetComponentInParent<SpriteRenderer>();
        multiCoin.spritechange = new Sprite { name = "boxused" };
        multiCoin.Redmushroom = Item("RedMushroom", multiCoin);
        multiCoin.Greenmushroom = Item("GreenMushroom", multiCoin);
        multiCoin.Flower = Item("Flower", multiCoin);
        multiCoin.Star = Item("Star", multiCoin);
        multiCoin.CheckMushroom = Item("CheckMushroom", multiCoin);
        // With three coins, the first three head hits pay 1 coin and 200 each. The tests expect 3
        // coins and 600 after four hits, so the fourth pays nothing.
        multiCoin.GetNumerCoin = 3;

        brick = Block<CheckBoxBrick>("BoxBrick", 3f);
        brick.spritop = brick.GetComponentInParent<SpriteRenderer>();
        brick.soundBoxbrick = new AudioClip { name = "boxbrick" };
        brick.CheckMushroom = Item("CheckMushroom", brick);

        hidden = Block<BoxQuestionHidenCheck>("BoxQuestionHiden", 4f);
        hidden.redmushRoom = Item("RedMushroom", hidden);
        hidden.greenmushRoom = Item("GreenMushroom", hidden);
        hidden.FlowerItem = Item("Flower", hidden);
        hidden.StarItem = Item("Star", hidden);
        // Here spritop and spTopPlane are GameObjects beside the trigger. Switching the trigger
        // off therefore leaves them free to show.
        hidden.spritop = Item("SpriteTop", hidden);
        hidden.spTopPlane = Item("SpriteTopPlane", hidden);

        coin = Make("Coin", null, "Coin").AddComponent<Coin>();
        coin.gameObject.AddComponent<BoxCollider2D>();
        // Placed at (1, 1.3), just above the question block, whose root is at (1, 1).
        coin.transform.localPosition = new Vector3(1f, 1.3f, 0f);

        // Each call makes its own BulletPool parent at the origin. The test expects a returned
        // fireball's local position to be (0, 0, 0) under that pool.
        bullet = Bullet<BulletObj>("Bullet");
        bullet._rigi = bullet.GetComponent<Rigidbody2D>();
        bulletLeft = Bullet<BulletObjLeft>("BulletLeft");
        bulletLeft._rigi = bulletLeft.GetComponent<Rigidbody2D>();
        // The "Tile_Ground" tag sits on the Ground parent, not on the tile, while the wall and the
        // enemy carry their own tags.
        groundTile = Make("GroundTile", Make("Ground", null, "Tile_Ground").transform).AddComponent<BoxCollider2D>();
        wall = Make("Wall", Make("Walls", null).transform, "BoxCheckRight").AddComponent<BoxCollider2D>();
        enemy = Make("Goomba", Make("Enemies", null).transform, "Enemy").AddComponent<BoxCollider2D>();

        background = Make("Background", null).AddComponent<BackgroundEvent>();
        background.transform.localPosition = new Vector3(-1280f, 120f, 0f);
        cloud = Make("Cloud", null).AddComponent<Cloud>();
        cloud.gameObject.AddComponent<Rigidbody2D>();
        cloud.transform.localPosition = new Vector3(-500f, 150f, 5f);
        cleaner = Make("CheckHidenItem", null).AddComponent<CheckHidenItem>();
        reveal = Make("CheckShowBoxBrick", null).AddComponent<CheckShowBoxBrick>();
        reveal.gameObject.AddComponent<BoxCollider2D>();
        reveal.gameObject.AddComponent<Animator>();
        reveal.sptop = Item("SpriteTop", reveal);
        reveal.bottom = Item("Bottom", reveal);
        reveal.sptopplane = Item("SpriteTopPlane", reveal);
        enemyCheck = Make("CheckShowEnemy", null).AddComponent<CheckShowEnemy>();
        enemyCheck.gameObject.AddComponent<BoxCollider2D>();
        // The Koopa is built switched off, at (6, 0.5). The tests expect Start to move the check
        // there and the marker to switch the enemy on.
        enemyCheck.Enemy = Make("Koopa", null, "Enemy");
        enemyCheck.Enemy.transform.localPosition = new Vector3(6f, 0.5f, 0f);
        enemyCheck.Enemy.SetActive(false);
        demo = Make("CheckDemo", null).AddComponent<CheckDemo>();

        hidenObjMarker = Make("BoxCheckHidenObj", null, "BoxCheckHidenObj").AddComponent<BoxCollider2D>();
        enableFirstMarker = Make("CheckEnableFirst", null, "CheckEnableFirst").AddComponent<BoxCollider2D>();
        endBoxMarker = Make("CheckEndBox", null, "CheckEndBox").AddComponent<BoxCollider2D>();

        // FindObjectsOfType and SendMessage skip inactive objects, so the switched-off items, the
        // label and the Koopa get no Start. Distinct keeps an object with several scripts from
        // getting Start more than once, because SendMessage already reaches every MonoBehaviour on
        // it.
        foreach (GameObject obj in Object.FindObjectsOfType<MonoBehaviour>().Select(b => b.gameObject).Distinct())
        {
            obj.SendMessage("Start");
        }
        // The fireballs wait in their pool until the player fires them.
        bullet.gameObject.SetActive(false);
        // Turned off only after the Start pass; an object switched off earlier would have been
        // neither found nor messaged.
        bulletLeft.gameObject.SetActive(false);
    }

    /// <summary>A block root (Animator, top sprite) at that x, holding the script on its trigger.</summary>
    private static T Block<T>(string name, float x) where T : Component
    {
        GameObject root = Make(name, null, "BoxQuest");
        // The root is at (x, 1), and the trigger child keeps local (0, 0, 0). For the question
        // block at x = 1, the block is therefore at (1, 1, 0).
        root.transform.localPosition = new Vector3(x, 1f, 0f);
        root.AddComponent<Animator>();
        root.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "box" };
        GameObject check = Make(name + "Check", root.transform, "BoxCheck");
        // Blocks start as triggers; the tests read "solid" as isTrigger being false after a hit.
        check.AddComponent<BoxCollider2D>().isTrigger = true;
        return check.AddComponent<T>();
    }

    private static T Bullet<T>(string name) where T : Component
    {
        GameObject bullet = Make(name, Make("BulletPool", null).transform, "Bullet");
        // Starts kinematic, and a fireball that returns to the pool is expected to be kinematic
        // again.
        bullet.AddComponent<Rigidbody2D>().isKinematic = true;
        bullet.AddComponent<Animator>();
        bullet.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "fireball" };
        bullet.AddComponent<BoxCollider2D>();
        return bullet.AddComponent<T>();
    }

    /// <summary>An item or sprite that waits, switched off, beside the owner's object.</summary>
    private static GameObject Item(string name, Component owner)
    {
        // For a script on a block trigger this is the block root; for an object with no parent it
        // is the object itself. Because items are siblings rather than children of the trigger,
        // turning the trigger off leaves them active in the hierarchy.
        GameObject item = Make(name, owner.transform.parent ?? owner.transform);
        item.SetActive(false);
        return item;
    }

    private static GameObject Make(string name, Component parent, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        // Parenting keeps the local position, so callers set localPosition after Make, relative to
        // the new parent.
        obj.transform.parent = parent?.transform;
        return obj;
    }
}
