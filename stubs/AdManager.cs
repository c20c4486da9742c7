// Stand-in for the ad service: it shows no ad and only says that one was asked for.
using System;

public static class AdManager
{
    public static void showAdMobAd() => Console.WriteLine("AdManager: an ad was asked for");
}
