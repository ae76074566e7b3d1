/*
 * Activates an assigned enemy when a CheckEnableFirst trigger reaches this checker.
 */
using UnityEngine;

public class CheckShowEnemy : MonoBehaviour
{

    public GameObject Enemy;
    private BoxCollider2D boxcolider;
    // Use this for initialization
    void Start()
    {
        boxcolider = GetComponent<BoxCollider2D>();
        if (Enemy != null)
        {
            // Start moves the checker onto the enemy, so activation happens where the enemy
            // stands.
            transform.position = Enemy.transform.position;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckEnableFirst":
                if (Enemy != null)
                {
                Enemy.SetActive(true);
                }
                // The collider is switched off even when no enemy is assigned, so the check fires
                // once.
                boxcolider.enabled = false;
                break;
        }

    }
}
