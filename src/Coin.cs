/*
 * Collects the coin when a collider tagged CheckMushroom touches it. The coin is hidden, the coin
 * sound plays, one coin is added and a 200 score label is shown at the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckMushroom":
                this.gameObject.SetActive(false);
                //sound effect
                MonoSingleton<AudioControler>.Instance.PlaySoundBoxEatcoin();
                MonoSingleton<ControlManager>.Instance.UpCoin(1);
                MonoSingleton<ControlManager>.Instance.Showlbscore(200, transform.position);
                break;
        }
    }
}
