// Stand-in for the AdMob banner script, which is not rebuilt here: it prints what an ad would do.
public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();

    public void HideBannerView() => System.Console.WriteLine("ad: banner hidden");
}
