// Stand-in for the interstitial ad service: counts and prints each ad it is asked for; shows nothing and reaches no network.
public class AdMobManager
{
    public static AdMobManager _AdMobInstance = new AdMobManager();
    public int shown;

    public void showInterstitial()
    {
        shown++;
        UnityEngine.MonoBehaviour.print("Interstitial ad " + shown);
    }
}
