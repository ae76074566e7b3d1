/*
 * Moves this object right when a collider tagged BoxCheckHidenObj enters its 2D trigger; other
 * tags are ignored.
 */
using UnityEngine;

public class BackgroundEvent : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "BoxCheckHidenObj":
                // Only x changes, by 1280 * 3 = 3840 local units; y is kept.
                this.transform.localPosition = new Vector2(this.transform.localPosition.x + 1280 * 3, this.transform.localPosition.y);
                break;
        }
    }
}
