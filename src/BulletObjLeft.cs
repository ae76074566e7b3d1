/*
 * Drives a reusable bullet that travels left. StartBuillet launches it from the player, and
 * contacts then either bounce it up and left or freeze it while an explosion plays. HidenObj or
 * hidenbullet put it back, inactive and kinematic, at its local origin. A 1.2 s timer ends any
 * shot that never explodes, and Showlbscore passes score labels on to the player's EventPlayer
 * found at Start.
 */
using UnityEngine;

public class BulletObjLeft : MonoBehaviour
{
    public Rigidbody2D _rigi;
    private EventPlayer evPlayer;
    public GameObject _particle;
    private GameObject eff;
    private Animator animControl;
    /// <summary>
    /// Sprite cached at Start and restored on every reset, so a new shot does not begin on a frame
    /// left by the explosion animation.
    /// </summary>
    private Sprite defaultSprite;
    private SpriteRenderer sp;

    void Start()
    {
        animControl = GetComponent<Animator>();
        sp = GetComponent<SpriteRenderer>();
        
        defaultSprite = sp.sprite;
        // evPlayer stays null if no object tagged Player exists when Start runs, and Showlbscore
        // depends on it.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            evPlayer = player.GetComponent<EventPlayer>();

        }
    }
    public void StartBuillet(Transform Player_trans)
    {
        this.gameObject.SetActive(true);
        _rigi.isKinematic = false;
        // Spawns 0.11 units left of the player at the same height and depth, then fires left and
        // slightly downward.
        this.transform.position = new Vector3(Player_trans.position.x-0.11f, Player_trans.position.y, Player_trans.position.z);
        _rigi.velocity = new Vector3(-1.9f, -0.7f, 0f);
        // Cancelling first means that firing again restarts the full 1.2 s lifetime, so an older
        // timer cannot cut the new shot short.
        CancelInvoke("HidenObj");
        Invoke("HidenObj",1.2f);
    }
    void HidenObj()
    {
      
            this.gameObject.SetActive(false);
            this.transform.localPosition = new Vector3(0, 0, 0);
            _rigi.isKinematic = true;
            _rigi.constraints = RigidbodyConstraints2D.None;
            sp.sprite = defaultSprite;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Walls, flags and Tile_Box objects stop the shot. The parent-tag switch below is checked
        // as well, so one contact can match in both.
        switch (other.gameObject.tag)
        {
            case "BoxCheckRight":
                StartAnim();
                break;
            case "Flag01":
                StartAnim();
                break;
            case "Flag02":
                StartAnim();
                break;
            case "Flag03":
                StartAnim();
                break;
            case "Flag04":
                StartAnim();
                break;
            case "Flag05":
                StartAnim();
                break;
            case "Tile_Box":
                StartAnim();
                break;
        }
        switch (other.transform.parent.tag)
        {
            case "Tile_Ground":
                // Ground under a parent tagged Tile_Ground kicks the bullet to (-2.5, 0.9), faster
                // leftward and now upward, which gives the bounce.
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "Tile_Box":
                   StartAnim();
                 break;
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        switch (other.gameObject.tag)
        {
            case "ResetRemove":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "BoxBrick":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "BoxQuest":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "Tile_Box":
                StartAnim();
                break;
            case "Tile_Ground":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "Bullet":
               
                // Contact with another bullet sends this one back to its origin, inactive and
                // kinematic.
                this.transform.localPosition = new Vector3(0, 0, 0);
             
                this.gameObject.SetActive(false);
                _rigi.isKinematic = true;
                break;
            case "Enemy":
                // Enemies are removed by deactivating them, and the bullet keeps going.
                other.gameObject.SetActive(false);
                break;
        }
        switch (other.transform.parent.tag)
        {
            case "Tile_Ground":
                _rigi.velocity = new Vector3(-2.5f, 0.9f, 0f);
                break;
            case "Tile_Box":
                StartAnim();
                break;
        }
    }
    public void StartAnim()
    {
        // Freezing the position holds the bullet in place while "BulletExplosive" plays. Both
        // reset methods clear this constraint.
        _rigi.constraints = RigidbodyConstraints2D.FreezePosition;
        animControl.Play("BulletExplosive");

    }
    /// <summary>
    /// Does the same reset as HidenObj but also cancels the pending HidenObj timer, so the reset
    /// does not run twice.
    /// </summary>
    void hidenbullet()
    {
        CancelInvoke("HidenObj");

        this.transform.localPosition = new Vector3(0, 0, 0);
        this.gameObject.SetActive(false);
        _rigi.isKinematic = true;
        _rigi.constraints = RigidbodyConstraints2D.None;
        sp.sprite = defaultSprite;
    }
   
    public void Showlbscore(int upscore, Vector2 tran)
    {
        // Adding string.Empty turns the score into text, so 100 becomes "100".
        evPlayer.Showlbscore(upscore + string.Empty, tran);
    }
}
