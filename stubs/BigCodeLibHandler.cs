// Stand-in for a native toast-and-share plug-in (not the plug-in itself): requests are only printed.
using UnityEngine;

public class BigCodeLibHandler
{
    public static readonly BigCodeLibHandler Instance = new BigCodeLibHandler();

    public void ShowToast(string text)
    {
        Debug.Log("Toast: " + text);
    }

    public void FBShare(string text)
    {
        Debug.Log("Share to Facebook: " + text);
    }
}
