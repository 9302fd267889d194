// Stand-in for a native toast-and-share plug-in (not the plug-in itself): requests are only printed.
using UnityEngine;

public class CaltaVoLibHandler
{
    public static readonly CaltaVoLibHandler Instance = new CaltaVoLibHandler();

    public void ShowToast(string text)
    {
        Debug.Log("Toast: " + text);
    }

    public void FBShare(string text)
    {
        Debug.Log("Share to Facebook: " + text);
    }

    public void WhatsAppShare(string text)
    {
        Debug.Log("Share to WhatsApp: " + text);
    }
}
