/*
 * Discount offer panel that animates its children in on every enable, fills the old and new price
 * texts, and buys the discounted product on request.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Weekend : MonoBehaviour
{
    public GameObject[] anims;
    public Text OldAmount;
    public Text NewAmount;
    public Text External;

    void OnEnable()
    {
         
            // Each child starts 0.15 s after the previous one, so three children begin at 0, 0.15
            // and 0.3 s.
            float f = 0;
        for (int index = 0; index < anims.Length; index++)
        {
            iTween.ScaleFrom(anims[index], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", f, "easeType", iTween.EaseType.easeOutBack));
            f += 0.15f;
        }

        // Prices are read from PlayerPrefs keyed by product id, and the text shows BUY until a
        // price is stored.
        OldAmount.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id.ToString(), "BUY");
        NewAmount.text= PlayerPrefs.GetString(AdsManager.Instance.productIds[8].id.ToString(), "BUY");
        External.text = AdsManager.Instance.discountDescription;
    }

    

    public void OnNewAmountClick()
    {
        Purchaser.Instance.BuyProductID(8); 
        gameObject.SetActive(false);
    }

    public void OnBackButtonClick()
    {
        gameObject.SetActive(false);
    }
}
