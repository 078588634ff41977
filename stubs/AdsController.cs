// Stand-in for the game's ad layer (interstitials and banners), which is not rebuilt here:
// it prints what an ad would do.
public class AdsController
{
    public static AdsController instance = new AdsController();

    public void ShowIntertestial() => System.Console.WriteLine("ad: interstitial");

    public void ShowBannerTR() => System.Console.WriteLine("ad: banner top right");
}
