// Stand-in for OneSignal, a push service: nothing is registered anywhere. EndInit keeps the
// settings and the opened handler, and the host hands a tapped notification to Open.
using System;
using System.Collections.Generic;

public class OneSignal
{
    static Action<OSNotificationOpenedResult> opened;
    static Dictionary<string, bool> settings;
    Action<OSNotificationOpenedResult> handler;
    Dictionary<string, bool> chosen;

    public static OneSignal StartInit(string appId) => new OneSignal();

    public OneSignal HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
    {
        this.handler = handler;
        return this;
    }

    public OneSignal Settings(Dictionary<string, bool> settings)
    {
        chosen = settings;
        return this;
    }

    public void EndInit()
    {
        opened = handler;
        settings = chosen;
    }

    /// <summary>The host's side: the user taps a notification that carries this launch URL.</summary>
    public static void Open(string launchURL) => opened?.Invoke(new OSNotificationOpenedResult
    {
        notification = new OSNotification { payload = new OSNotificationPayload { launchURL = launchURL } }
    });
}

public class OSNotificationOpenedResult { public OSNotification notification; }
public class OSNotification { public OSNotificationPayload payload; }
public class OSNotificationPayload { public string launchURL; }
