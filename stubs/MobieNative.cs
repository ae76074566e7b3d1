// Stand-in for the native games-services bridge (achievements): there is no games service here,
// so UnlookAchievement prints the id it is given.
public class MobieNative : MonoSingleton<MobieNative>
{
    /// <summary>The achievement for five revealed hidden blocks.</summary>
    public static string getboxhiden5 = "getboxhiden5";

    public void UnlookAchievement(string id)
    {
        System.Console.WriteLine("achievement: " + id);
    }
}
