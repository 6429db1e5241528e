using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts OneSignal so that a tapped notification opens its launch URL.
/// </summary>
public class Notification : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
          .HandleNotificationOpened(HandleNotificationOpened)
           .Settings(new Dictionary<string, bool>() {
            {"kOSSettingsAutoPrompt", true},
            {"kOSSettingsInAppLaunchURL", true}
          })
         .EndInit();
    }

    // Gets called when the player opens the notification.
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        // launchURL is empty when the notification carries no link; then nothing is opened.
        string url = result.notification.payload.launchURL;
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }
}
