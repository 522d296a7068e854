// Stand-in for the ad service (ADManager): no network and no ads. Each call prints one line
// naming it and keeps which banners show, so that the example's `show` can list them.
using System;
using System.Collections.Generic;

public class ADManager
{
    public static readonly ADManager Instance = new ADManager();

    public readonly SortedSet<string> shown = new SortedSet<string>();

    void Show(string banner, string call) { Console.WriteLine("ad: " + call); shown.Add(banner); }
    void Hide(string banner, string call) { Console.WriteLine("ad: " + call); shown.Remove(banner); }

    public void ShowBannerSmart() { Show("BannerSmart", "ShowBannerSmart"); }
    public void HideBannerSmart() { Hide("BannerSmart", "HideBannerSmart"); }
    public void ShowBannerTopLeft() { Show("BannerTopLeft", "ShowBannerTopLeft"); }
    public void HideBannerTopLeft() { Hide("BannerTopLeft", "HideBannerTopLeft"); }
    public void ShowBannerTopLeftLarge() { Show("BannerTopLeftLarge", "ShowBannerTopLeftLarge"); }
    public void HideBannerTopLeftLarge() { Hide("BannerTopLeftLarge", "HideBannerTopLeftLarge"); }
    public void ShowBannerTopRight() { Show("BannerTopRight", "ShowBannerTopRight"); }
    public void HideBannerTopRight() { Hide("BannerTopRight", "HideBannerTopRight"); }
    public void ShowBannerTopRightLarge() { Show("BannerTopRightLarge", "ShowBannerTopRightLarge"); }
    public void HideBannerTopRightLarge() { Hide("BannerTopRightLarge", "HideBannerTopRightLarge"); }

    public void Exit() { Console.WriteLine("ad: Exit"); }
    public void BackPress() { Console.WriteLine("ad: BackPress"); }
    public void Cleared() { Console.WriteLine("ad: Cleared"); }
    public void Failed() { Console.WriteLine("ad: Failed"); }
}
