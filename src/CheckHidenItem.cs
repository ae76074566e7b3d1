/*
 * Deactivates any object tagged Coin, BoxQuest or BoxCheck that touches this trigger and ignores
 * every other tag.
 */
using UnityEngine;

public class CheckHidenItem : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "Coin":
                other.gameObject.SetActive(false);
                break;
            case "BoxQuest":
                other.gameObject.SetActive(false);
                break;
            case "BoxCheck":
                other.gameObject.SetActive(false);
                break;
        }
    }

}
