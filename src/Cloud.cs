/*
 * Moves a cloud slowly left at 0.05 units per second and wraps it back round.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

    private Rigidbody2D rigi2d;
	// Use this for initialization
	void Start () {
        rigi2d = GetComponent<Rigidbody2D>();
        rigi2d.velocity = new Vector3(-0.05f, 0, 0);
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "BoxCheckHidenObj":
                // On BoxCheckHidenObj the cloud jumps 1720 local units right and takes a random
                // height from 0 to 200.
                transform.localPosition = new Vector3(transform.localPosition.x + 1720, Random.Range(0f, 200f), transform.localPosition.z);
            break;
        }
    }
}
