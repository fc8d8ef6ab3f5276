// Stand-ins for the game's ad services: a ready instance each, showing no ad and printing one line a call.
using System;

public class AdsController
{
    public static AdsController instance = new AdsController();
    public void ShowBannerTL() => Console.WriteLine("ad ShowBannerTL");
    public void ShowIntertestial() => Console.WriteLine("ad ShowIntertestial");
}

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();
    public void HideBannerView() => Console.WriteLine("ad HideBannerView");
}

public class UnityAdsHelper
{
    public static UnityAdsHelper instance = new UnityAdsHelper();
    public void ShowAd() => Console.WriteLine("ad ShowAd");
}
