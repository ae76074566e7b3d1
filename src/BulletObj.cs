/*
 * Drives a pooled projectile launched from the player. StartBuillet activates it, places it
 * slightly right of the given transform, and sends it down and to the right. It also schedules
 * HidenObj to deactivate and reset it after 1.2 seconds. Trigger and collision handlers check the
 * tag of the hit object and of its parent. Depending on the tag, the projectile bounces with a
 * fixed up-right velocity, explodes through StartAnim, or deactivates an enemy. hidenbullet
 * performs the same reset on demand and drops the pending timer.
 */
using UnityEngine;

public class BulletObj : MonoBehaviour 
{
    public Rigidbody2D _rigi;
    /// <summary>
    /// Taken from the object tagged "Player" at Start, and left null if none exists, in which case
    /// Showlbscore does nothing.
    /// </summary>
    private EventPlayer evPlayer;
    public GameObject _particle;
    private GameObject eff;
    private Animator animControl;
    private Sprite defaultSprite;
    private SpriteRenderer sp;
    void Start()
    {
        this.animControl = this.GetComponent<Animator>();
        this.sp = this.GetComponent<SpriteRenderer>();
        // The sprite at Start is kept so a reset can undo sprite changes made by the explosion
        // animation.
        defaultSprite = this.sp.sprite;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if(player != null)
        {
            this.evPlayer = player.GetComponent<EventPlayer>();
        }
    }

    public void StartBuillet(Transform Player_trans)
    {
        this.gameObject.SetActive(true);
        this._rigi.isKinematic = false;
        // Starts 0.11 units to the right of the given transform, at its height and depth.
        this.transform.position = new Vector3(Player_trans.position.x + 0.11f,Player_trans.position.y,Player_trans.position.z);
        this._rigi.velocity = new Vector3(1.9f,-0.7f,0f);
        // Cancelling first stops an earlier pending hide from cutting a relaunched shot short.
        CancelInvoke("HidenObj");
        Invoke("HidenObj",1.2f);
    }
    private void HidenObj()
    {
        this.gameObject.SetActive(false);
        // The reset uses local position, so the projectile returns to its parent's origin.
        this.transform.localPosition = new Vector3(0f,0f,0f);
        this._rigi.isKinematic = true;
        // Clears the FreezePosition set by StartAnim, so the next launch can move.
        this._rigi.constraints = RigidbodyConstraints2D.None;
        this.sp.sprite = this.defaultSprite;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        switch(other.gameObject.tag)
        {
            case "Tile_Ground":
                {
                   StartAnim();
                }
                break;
            case "BoxCheckRight":
                {
                    StartAnim();
                }  
                break;
            case "Flag01":
                    {
                        StartAnim();
                    }  
                    break;
             case "Flag02":
                    {
                        StartAnim();
                    }  
                    break;
             case "Flag03":
                    {
                        StartAnim();
                    }  
                    break;
             case "Flag04":
                    {
                        StartAnim();
                    }  
                    break;
             case "Flag05":
                    {
                        StartAnim();
                    }  
                    break;
            case "Tile_Box":
                {
                    StartAnim();
                }  
                break;
        }
        // This second switch checks the parent's tag, so a ground tile's child collider makes the
        // projectile bounce and a box tile's child makes it explode.
        switch(other.transform.parent.tag)
        {
            case "Tile_Ground":
                {
                    // The fixed velocity (2.5, 0.9) sends it up and to the right, which gives the
                    // bounce.
                    this._rigi.velocity = new Vector3(2.5f,0.9f,0f);
                }
                break;
            case "Tile_Box":
                {
                    StartAnim();
                }
                break;

        }
    }
    /// <summary>
    /// The solid-contact cases bounce off bricks, question boxes, ground and "ResetRemove", and
    /// explode on Bowser, bullets and box tiles.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        switch(other.gameObject.tag)
        {
            case "ResetRemove":
                {
                    this._rigi.velocity = new Vector3(2.5f,0.9f,0f);
                }
                break;
            case "Bowser":
                {
                    StartAnim();
                }
                break;
            case "BoxBrick":
                {
                    this._rigi.velocity = new Vector3(2.5f,0.9f,0f);
                }
                break;
            case "BoxQuest":
                {
                    this._rigi.velocity = new Vector3(2.5f,0.9f,0f);
                }
                break;
            case "Bullet":
                {
                    StartAnim();
                }
                break;
            case "Tile_Box":
                {
                    StartAnim();
                }
                break;
            case "Enemy":
                {
                    // The enemy is switched off, and the projectile keeps its motion.
                    other.gameObject.SetActive(false);
                }   
                break;
            case "Tile_Ground":
                {
                    this._rigi.velocity = new Vector3(2.5f,0.9f,0f);
                }
                break;
        }
        switch(other.transform.parent.tag)
        {
            case "Tile_Ground":
                {
                    this._rigi.velocity = new Vector3(2.5f,0.9f,0f);
                }
                break;
            case "Tile_Box":
                {
                    StartAnim();
                }
                break;
        }
    }
    public void StartAnim()
    {
        // Freezing position holds the projectile in place while the "BulletExplosive" animation
        // plays.
        this._rigi.constraints = RigidbodyConstraints2D.FreezePosition;
        this.animControl.Play("BulletExplosive");
    }
    /// <summary>
    /// Does the same reset as HidenObj, but also cancels the scheduled one, so it can end a shot
    /// early.
    /// </summary>
    public void hidenbullet()
    {
        CancelInvoke("HidenObj");
        this.transform.localPosition = new Vector3(0f,0f,0f);
        this.gameObject.SetActive(false);
        this._rigi.isKinematic = true;
        this._rigi.constraints = RigidbodyConstraints2D.None;
        this.sp.sprite = this.defaultSprite;
    }
    /// <summary>
    /// Converts the score to text and forwards it to the player's label display at the given
    /// position.
    /// </summary>
    public void Showlbscore(int upscore,Vector2 tran)
    {
        if(this.evPlayer != null)
        {
            this.evPlayer.Showlbscore(upscore + string.Empty,tran);
        }
    }

}
