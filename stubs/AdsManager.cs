// Stand-in for the ad service and its remote settings (not the service itself): no ad is shown.
// A rewarded video counts as watched at once, and its reward is handed to the game's own code as
// the service's reward callback does.
using System.Collections.Generic;
using UnityEngine;

public enum ReachedPage
{
    Menu,
    InGame,
    LevelComplete,
    LevelFail
}

public enum RewardType
{
    Coins,
    DoubleReward,
    Unlock
}

public class AdsManager
{
    public class Product
    {
        public string id;
    }

    public static readonly AdsManager Instance = new AdsManager();

    const int FreeCash = 500;

    public float nextButtonDelay = 0;
    public float levelCompleteAdDelay = 2;
    public float levelFailAdDelay = 2;
    public List<int> rateLevels = new List<int> { 2, 6, 12 };
    public List<int> shareLevels = new List<int> { 3, 8, 15 };
    public bool IsRated = false;
    public bool isDiscountOn = true;
    public string discountDescription = "Weekend offer: every vehicle at half price";
    public Product[] productIds =
    {
        new Product { id = "cash_small" }, new Product { id = "unlock_all_vehicles" }, new Product { id = "cash_medium" },
        new Product { id = "cash_large" }, new Product { id = "bunch_of_six" }, new Product { id = "remove_ads" },
        new Product { id = "cash_huge" }, new Product { id = "starter_pack" }, new Product { id = "unlock_all_vehicles_offer" }
    };

    public void ShowToast(string text)
    {
        Debug.Log("Ads toast: " + text);
    }

    public void ShowMoreGames()
    {
        Debug.Log("Ads more games");
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int level)
    {
        Debug.Log("Ads status " + page + " level " + level + " after " + delay + " s");
    }

    public void ShowRewardedVideo(RewardType type)
    {
        Debug.Log("Ads rewarded video watched: " + type);
        LevelCompleteHandler complete = LevelCompleteHandler.instance && LevelCompleteHandler.instance.gameObject.activeInHierarchy ? LevelCompleteHandler.instance : null;
        tryAgainHandler tryAgain = tryAgainHandler.instance && tryAgainHandler.instance.gameObject.activeInHierarchy ? tryAgainHandler.instance : null;
        switch (type)
        {
            case RewardType.DoubleReward:
                if (complete)
                {
                    complete.DoubleRewardCal();
                    complete.UpdateLCTotalCash();
                    complete.DoubleRewardInterOff();
                }
                else if (tryAgain)
                {
                    CostsManager.AddCash(100);
                    tryAgain.UpdateLFCash();
                    tryAgain.DoubleRewardInterOff();
                }
                break;
            case RewardType.Coins:
                CostsManager.AddCash(FreeCash);
                if (complete)
                {
                    complete.UpdateLCTotalCash();
                }
                if (tryAgain)
                {
                    tryAgain.UpdateLFCash();
                }
                break;
            case RewardType.Unlock:
                CostsManager.DecrementVideoCount(ThirdPersonController.MYSTRING);
                break;
        }
    }
}
