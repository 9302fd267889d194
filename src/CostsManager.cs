using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wallet and the vehicle unlocks, kept in PlayerPrefs like the rest of the game's state.
/// </summary>
public static class CostsManager
{
    /// <summary>
    /// Every showroom vehicle with its price and the rewarded videos that unlock it.
    /// </summary>
    static readonly Dictionary<string, int[]> Vehicles = new Dictionary<string, int[]>
    {
        { "WheelChair", new[] { 0, 0 } },
        { "DustBin", new[] { 1500, 2 } },
        { "BathTub", new[] { 2000, 2 } },
        { "DashingCar", new[] { 5000, 4 } },
        { "GoKarting", new[] { 4000, 3 } },
        { "GrillBody", new[] { 3000, 3 } },
        { "JCB", new[] { 8000, 5 } },
        { "KidKart", new[] { 2500, 2 } },
        { "MarketTrolly", new[] { 3000, 3 } },
        { "MonsterSkateBoard", new[] { 6000, 4 } },
        { "OfficeChair", new[] { 2500, 2 } },
        { "RodeBody", new[] { 4500, 3 } },
        { "RoundChair", new[] { 2000, 2 } },
        { "ShopTrolly", new[] { 3500, 3 } },
        { "SkateBoard", new[] { 3000, 3 } },
        { "Sofa", new[] { 4000, 3 } },
        { "Stretcher", new[] { 3500, 3 } },
        { "Toilet", new[] { 3000, 2 } },
        { "TrashBoxLarge", new[] { 5000, 4 } },
        { "TrashCart", new[] { 4500, 3 } },
        { "WoodenBody", new[] { 7000, 5 } },
        { "Train", new[] { 10000, 5 } }
    };

    public static int GetAvaliableCash()
    {
        return PlayerPrefs.GetInt("Cash", 0);
    }

    public static void AddCash(int Amount)
    {
        PlayerPrefs.SetInt("Cash", GetAvaliableCash() + Amount);
    }

    public static void DeductCash(int Amount)
    {
        PlayerPrefs.SetInt("Cash", GetAvaliableCash() - Amount);
    }

    /// <summary>
    /// A name the table does not hold costs nothing and needs no video.
    /// </summary>
    public static int GetVehiclesCost(string Name)
    {
        return Vehicles.ContainsKey(Name) ? Vehicles[Name][0] : 0;
    }

    public static int GetVideoCount(string Name)
    {
        return PlayerPrefs.GetInt(Name + "Videos", Vehicles.ContainsKey(Name) ? Vehicles[Name][1] : 0);
    }

    /// <summary>
    /// One rewarded video watched for the vehicle; the last one unlocks it.
    /// </summary>
    public static void DecrementVideoCount(string Name)
    {
        int Count = GetVideoCount(Name) - 1;
        PlayerPrefs.SetInt(Name + "Videos", Count);
        if (Count <= 0)
        {
            UnLockVehicle(Name);
        }
    }

    public static void UnLockVehicle(string Name)
    {
        PlayerPrefs.SetInt(Name + "Unlocked", 1);
    }

    public static bool IsVehicle(string Name)
    {
        return Vehicles.ContainsKey(Name);
    }

    public static bool IsVUnLocked(string Name)
    {
        return PlayerPrefs.GetInt(Name + "Unlocked") == 1;
    }
}
