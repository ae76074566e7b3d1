using UnityEngine;

/// <summary>
/// Keeps the coins and the score, shows score labels and the brick-break effect, and counts the
/// revealed hidden blocks.
/// </summary>
public class ControlManager : MonoSingleton<ControlManager>
{
    public int coin;
    public int score;
    public GameObject effBoxBrick;
    private static int countBoxHiden;

    public void UpCoin(int upcoin)
    {
        this.coin += upcoin;
    }
    public void UpScore(int upscore)
    {
        this.score += upscore;
    }
    /// <summary>
    /// Adds the score and shows it as a label at that place through the player's EventPlayer.
    /// </summary>
    public void Showlbscore(int upscore, Vector3 pos)
    {
        UpScore(upscore);
        GameObject.FindGameObjectWithTag("Player").GetComponent<EventPlayer>().Showlbscore(upscore + string.Empty, pos);
    }
    public void ShowEffBoxBrick(Vector3 pos)
    {
        this.effBoxBrick.transform.position = pos;
        this.effBoxBrick.SetActive(true);
    }
    public static void UpBoxHiden()
    {
        countBoxHiden += 1;
    }
    public static int GetBoxHiden()
    {
        return countBoxHiden;
    }
}
