// Stand-in for in-app billing (not the store itself): every purchase answers unpaid and grants
// nothing.
using UnityEngine;

public class Purchaser
{
    public static readonly Purchaser Instance = new Purchaser();

    public void BuyProductID(int index)
    {
        Debug.Log("Store purchase of product " + index + " not made: unpaid");
    }
}
