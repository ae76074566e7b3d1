/*
 * Handles a question box hit from below, which pays out once. Start caches the Animator from this
 * object or an ancestor, and the box's own BoxCollider2D. OnTriggerEnter2D reacts to a "TopPlayer"
 * contact by briefly enabling CheckMushroom and making the box solid. It then plays a sound and an
 * animation and either awards a coin with a floating score or reveals the item chosen in
 * ChooseItem. A "BoxCheckHidenObj" contact hides the whole parent box instead.
 */
using UnityEngine;

public class Boxquestion : MonoBehaviour
{
    public GameObject redmushRoom;
    public GameObject  greenmushRoom;
    public GameObject FlowerItem;
    public GameObject StarItem;
    public GameObject CheckMushroom;
    public enum IsItem
    {
        Mushroom,GreenMushroom,Star,Coin
    }
    /// <summary>
    /// Only Coin creates its reward in code; the other choices activate a preassigned scene object.
    /// </summary>
    public IsItem ChooseItem = IsItem.Coin;
    private Animator animControl;
    private BoxCollider2D boxcolider;
    /// <summary>
    /// Points for a coin box, shown as label text: 200 plus string.Empty becomes "200".
    /// </summary>
    private int EatScore = 200;
    /// <summary>
    /// Set false on the first hit from above and never set back here, so a box pays out once.
    /// </summary>
    public bool oneplayanim = true;
    void Start()
    {
        this.animControl = this.GetComponentInParent<Animator>();
        this.boxcolider = this.GetComponent<BoxCollider2D>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        switch(other.tag)
        {
            case "BoxCheckHidenObj":
                {
                    // Deactivates the parent object, which also turns off this child and its
                    // collider.
                    this.transform.parent.gameObject.SetActive(false);
                }
                break;
            case "Player":
                break;
            case "TopPlayer":
                if(this.oneplayanim)
                {
                    this.oneplayanim = false;
                    // CheckMushroom is active for 0.3 seconds, and then the Invoke call turns it
                    // off.
                    this.CheckMushroom.SetActive(true);
                    Invoke("EnableCheckMushroom",0.3f);
                    // Turning off trigger mode makes the box solid after it is used, so later
                    // contacts stop arriving here as trigger events.
                    this.boxcolider.isTrigger = false;
                    // The EventPlayer is read from the parent of the touching collider, so the
                    // "TopPlayer" collider must sit under the object that carries EventPlayer.
                    EventPlayer eventPlayer = other.transform.parent.gameObject.GetComponent<EventPlayer>();
                    switch(this.ChooseItem)
                    {
                        case IsItem.Coin:
                            {
                                MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin();
                                this.animControl.SetTrigger("ToGetCoin");
                                MonoSingleton<ControlManager>.Instance.UpCoin(1);
                                MonoSingleton<ControlManager>.Instance.UpScore(this.EatScore);
                                // The label is placed 0.2 units above the box's parent position.
                                eventPlayer.Showlbscore(this.EatScore + string.Empty, new Vector3(this.transform.parent.position.x,this.transform.parent.position.y + 0.2f,this.transform.parent.position.z));
                            }
                            break;
                        case IsItem.Star:
                            {
                                MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                                this.animControl.SetTrigger("Box_Kick");
                                this.StarItem.SetActive(true);
                            }    
                            break;
                        case IsItem.GreenMushroom:
                            MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                            this.animControl.SetTrigger("Box_Kick");
                            this.greenmushRoom.SetActive(true);
                            break;
                        case IsItem.Mushroom:
                            {
                                MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                                // A small player gets the red mushroom, and any other state gets
                                // the flower.
                                if(eventPlayer.stateIsSmall)
                                {
                                    this.animControl.SetTrigger("Box_Kick");
                                    this.redmushRoom.SetActive(true);
                                }
                                else
                                {
                                    this.animControl.SetTrigger("Box_Kick");
                                   this.FlowerItem.SetActive(true);
                                }
                            }
                            break;

                    }  
                }
                break;
        }
    }
    /// <summary>
    /// Runs through the 0.3-second Invoke in OnTriggerEnter2D.
    /// </summary>
    private void EnableCheckMushroom()
    {
        this.CheckMushroom.SetActive(false);
    }
}
