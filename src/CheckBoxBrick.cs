/*
 * Breaks a brick box when a large player hits it from below and only bumps it for a small one.
 * Every TopPlayer hit plays the kick animation and pulses CheckMushroom. A large player also gets
 * sound, effect and score, and the parent is removed 0.4 s later.
 */
using UnityEngine;
using System.Collections;

public class CheckBoxBrick : MonoBehaviour {

    public AudioClip soundBoxbrick;
    private Animator animControl;
    private BoxCollider2D boxcolider;
    public GameObject CheckMushroom;
    public SpriteRenderer spritop;
    public bool oneplayanim = true;
    public int EatScore=100;//luu điểm của score trong box


    void Start()
    {
        animControl = GetComponentInParent<Animator>();
        boxcolider = GetComponent<BoxCollider2D>();
      
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "BoxCheckHidenObj":
                // A BoxCheckHidenObj trigger removes the whole brick at once, without any score.
                this.transform.parent.gameObject.SetActive(false);
                break;
            case "Player":
                break;
            case "TopPlayer":
                if (oneplayanim == true)
                {
                    animControl.SetTrigger("KickBoxbrick");
                    var eventPlayer = other.transform.parent.GetComponent<EventPlayer>();
                    CheckMushroom.SetActive(true);
                    Invoke("EnableCheckMushroom", 0.3f);
                    
                    // For a small player oneplayanim stays true, so the brick can be bumped any
                    // number of times.
                    if (eventPlayer.stateIsSmall == false)
                    {
                        NGUITools.PlaySound(soundBoxbrick);
                        // Cleared before the delay, so another hit during the 0.4 s wait gives no
                        // second score.
                        oneplayanim = false;
       
                        MonoSingleton<ControlManager>.Instance.ShowEffBoxBrick(this.transform.position);

                        // The top sprite disappears at once while the parent object stays for
                        // another 0.4 s.
                        spritop.enabled = false;

                        eventPlayer.Showlbscore(EatScore + string.Empty, this.transform.position);
                        MonoSingleton<ControlManager>.Instance.UpScore(EatScore);
                        StartCoroutine(HidenObj());
                    }
                    else
                    {
                        ///play sound hitblockenemy
                        MonoSingleton<AudioControler>.Instance.PlaySoundBox();
                    }
                }
                break;
        }

    }
    IEnumerator HidenObj()
    {
        yield return new WaitForSeconds(0.4f);
        this.transform.parent.gameObject.SetActive(false);
    }
    void EnableCheckMushroom()
    {
        CheckMushroom.SetActive(false);
    }
}
