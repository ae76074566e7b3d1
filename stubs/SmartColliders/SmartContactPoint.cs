// Stand-in for the SmartColliders package (a Unity asset that can't be had here): the contact
// that a smart collider hands to OnSmartTriggerStay2D.
using UnityEngine;

namespace CreativeSpore.SmartColliders
{
    public class SmartContactPoint
    {
        public Vector3 normal;
        public Collider2D otherCollider;
    }
}
