using UnityEngine;

/// <summary>
/// Sits on the player object (tag "Player"); its "TopPlayer" head trigger is a child.
/// </summary>
public class EventPlayer : MonoBehaviour
{
    public bool stateIsSmall = true;
    public TextMesh lbscore;

    /// <summary>
    /// Shows the text as a score label at that place.
    /// </summary>
    public void Showlbscore(string score, Vector3 pos)
    {
        this.lbscore.text = score;
        this.lbscore.transform.position = pos;
        this.lbscore.gameObject.SetActive(true);
    }
}
