/*
 * Reveals a hidden question box when a SmartColliders contact meets it from the matching side. It
 * then shows the visible top parts, switches this checker off and hands out the item chosen in
 * ChooseItem, which defaults to Coin. Each reveal also raises a static count of hidden boxes
 * found, and that count unlocks an achievement at five.
 */
using UnityEngine;
using CreativeSpore.SmartColliders;

public class BoxQuestionHidenCheck : MonoBehaviour
{

    public enum IsItem
    {
        Mushroom,
        GreenMushroom,
        Star,
        Coin
    }

    public GameObject redmushRoom;
    public GameObject greenmushRoom;
    public GameObject FlowerItem;
    public GameObject StarItem;
    private Animator animControl;
    private BoxCollider2D boxcolider;
    public GameObject spritop;
    public bool oneplayanim = true;
    public GameObject spTopPlane;
    public IsItem ChooseItem = IsItem.Coin;

    void Start()
    {
        animControl = GetComponentInParent<Animator>();
        boxcolider= GetComponent<BoxCollider2D>();

    }

    void OnSmartTriggerStay2D(SmartContactPoint smartContactPoint)
    {
        // With up (0,1), a normal of (0,-1) gives -1 and reveals the box, while a sideways normal
        // gives 0 and does nothing. Only contacts whose normal points against the box's up axis
        // count.
        float dot = Vector3.Dot(this.transform.up, smartContactPoint.normal);
      
        if (dot < 0F)
        {
            spTopPlane.SetActive(true);
            spritop.SetActive(true);
            // Deactivating stops further Stay callbacks, so the reveal happens once, but the rest
            // of this call still runs to its end.
            this.gameObject.SetActive(false);
            //play sound set off box
            MonoSingleton<AudioControler>.Instance.PlaySoundBox();
            ControlManager.UpBoxHiden();
            // The test uses equality, so the unlock is requested only when the count is exactly
            // five, not again for later boxes.
            if (ControlManager.GetBoxHiden() == 5)
            {
                MonoSingleton<MobieNative>.Instance.UnlookAchievement(MobieNative.getboxhiden5);
            } 
            switch (ChooseItem)
            {
                case IsItem.Coin:
                    //up coin +200 score
                    MonoSingleton<ControlManager>.Instance.UpCoin(1);
                    // A coin box adds one coin and 200 score directly, with no item object to
                    // collect.
                    MonoSingleton<ControlManager>.Instance.UpScore(200);
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin();
                    break;

                case IsItem.Star:
                    //up sprite star , highspeed for player
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                    
                    StarItem.SetActive(true);

                    break;

                case IsItem.GreenMushroom:
                    //up sprite greenmushroom ,highspeed and life  for player
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                    greenmushRoom.SetActive(true);
                    
                      break;

                case IsItem.Mushroom:
                    //up sprite redmushroom ,highspeed and life  for player
                    MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatRedMushroom();
                    // Unlike BoxHidenCheck, EventPlayer is read from the contacting collider's own
                    // object, not its parent. A small player gets the red mushroom and a large one
                    // the flower.
                    var eventPlayer = smartContactPoint.otherCollider.gameObject.GetComponent<EventPlayer>();
                    if (eventPlayer.stateIsSmall)
                    {
                        redmushRoom.SetActive(true);
                    }
                    else
                    {
                        FlowerItem.SetActive(true);
                    }
                    
            
                        break;
            }
        }

    }
    void EnableCheckMushroom()
    {

    }
}
