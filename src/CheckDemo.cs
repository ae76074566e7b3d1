/*
 * Switches this object off the first time it touches a trigger tagged CheckEndBox; ShowBox does
 * nothing.
 */
using UnityEngine;

public class CheckDemo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckEndBox":
                this.gameObject.SetActive(false);
                break;
        }
    }
    public void ShowBox()
    {
    }
}
