/*
 * Keeps a brick's Animator off from Start, and shows the top, top plane and bottom parts when a
 * CheckEnableFirst trigger arrives.
 */
using UnityEngine;

public class CheckShowBoxBrick : MonoBehaviour
{
    public GameObject sptop;
    public GameObject bottom;
    public GameObject sptopplane;
    private BoxCollider2D boxcoll2d;
    private Animator _animator;
	void Start ()
	{
	    boxcoll2d=GetComponent<BoxCollider2D>();
        _animator = GetComponent<Animator>();
        _animator.enabled = false;
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckEnableFirst":
                sptopplane.SetActive(true);
                sptop.SetActive(true);
                bottom.SetActive(true);
                // Disabling its own collider means the reveal happens only once.
                boxcoll2d.enabled = false;
                break;
        }
    }
}
