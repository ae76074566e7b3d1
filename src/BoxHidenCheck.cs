/*
 * Handles a hit from below on a box. A trigger tagged TopPlayer briefly switches on the
 * CheckMushroom object and then either pays out coins one hit at a time or releases one power-up.
 * Afterwards the box turns solid and shows a changed top sprite. The oneplayanim flag and the
 * collider's isTrigger state are the shared switches: once oneplayanim is false, the box ignores
 * every later hit.
 */
using UnityEngine;

//script gắn vào các bóng overlay của box đập
public class BoxHidenCheck : MonoBehaviour {

    public SpriteRenderer Topsprite;
    public Sprite spritechange;
    private Animator animControl;
    private BoxCollider2D boxcolider;
    public GameObject CheckMushroom;
    public GameObject Redmushroom;
    public GameObject Greenmushroom;
    public GameObject Star;
    public GameObject Flower;
    /// <summary>
    /// Hits already paid out in coin mode. It is reset to zero in Start and compared against
    /// GetNumerCoin on each hit.
    /// </summary>
    private int countkick;
    public int GetNumerCoin;
    public bool oneplayanim = true;
    public IsItem IschooseItem;
    /// <summary>
    /// Score label shown above the box for each coin hit; the power-up cases show no score here.
    /// </summary>
    private int EatScore = 200;//luu điểm của loại item

    public enum IsItem
    {
        Coin,
        Mushroom,//cây nấm nhỏ
        Greenmushroom,
        Star,
    }
    void Start()
    {
       // The Animator is on the parent object, so the "PlayHiden" trigger animates the whole box
       // rather than this trigger child.
       animControl = GetComponentInParent<Animator>();
       boxcolider = GetComponent<BoxCollider2D>();
       countkick = 0;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if ((oneplayanim == true) && (other.tag == "TopPlayer"))
        {
            // On every accepted hit, whatever the item, CheckMushroom stays active for 0.3 s
            // before EnableCheckMushroom switches it off again. Coin objects react to colliders
            // tagged CheckMushroom.
            CheckMushroom.SetActive(true);
            Invoke("EnableCheckMushroom", 0.3f);
            switch (IschooseItem)
            {
                case IsItem.Coin:
                    // In coin mode with GetNumerCoin 3, hits one and two each give a coin. The
                    // third hit gives the last coin and locks the box. If GetNumerCoin is 0 or
                    // less, no coin is paid and the box never locks.
                    if (countkick < GetNumerCoin)
                    {
                        animControl.SetTrigger("PlayHiden");
                        countkick += 1;
                        ///play sound
                        MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin();
                        MonoSingleton<ControlManager>.Instance.UpCoin(1);
                        MonoSingleton<ControlManager>.Instance.Showlbscore(EatScore, transform.position);

                        if (countkick == GetNumerCoin)
                        {
                            Topsprite.sprite = spritechange;
                            // Making the collider solid turns the spent box into a plain block.
                            // The return ends the handler here.
                            boxcolider.isTrigger = false;
                            oneplayanim = false;
                            return;
                        }
                    }
                    break;

                case IsItem.Mushroom:
                    ///play sound
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                    boxcolider.isTrigger = false;
                    oneplayanim = false;
                    // EventPlayer is read from the parent of the TopPlayer collider. A small
                    // player gets the red mushroom; any other player gets the flower.
                    var eventPlayer=other.transform.parent.gameObject.GetComponent<EventPlayer>();
                    
                    if (eventPlayer.stateIsSmall)
                    {
                        Redmushroom.SetActive(true);
                    }
                    else
                    {
                        Flower.SetActive(true);
                    }
                    Topsprite.sprite = spritechange;
                    boxcolider.isTrigger = false;
                    break;

                case IsItem.Star:
                    ///play sound
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                    boxcolider.isTrigger = false;
                    oneplayanim = false;
                    Star.SetActive(true);
                    Topsprite.sprite = spritechange;
                    boxcolider.isTrigger = false;
                    break;
                case IsItem.Greenmushroom:
                    ///play sound
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                    boxcolider.isTrigger = false;
                    oneplayanim = false;
                    Greenmushroom.SetActive(true);
                    Topsprite.sprite = spritechange;
                    boxcolider.isTrigger = false;
                    break;

            }
        }
       
    }
    void EnableCheckMushroom()
    {
        CheckMushroom.SetActive(false);
    }
}
