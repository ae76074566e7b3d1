using UnityEngine;

/// <summary>
/// Holds only a coin count; nothing in this class reads it.
/// </summary>
public class CheckBoxMultiCoin : MonoBehaviour
{
    public int numGetCoin;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
    
	// Update is called once per frame
	void Update ()
	{
	
	}
}
