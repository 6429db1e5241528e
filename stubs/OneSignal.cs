// Stand-in for OneSignal, a push service: nothing is registered anywhere. EndInit keeps the
// settings and the opened handler, and the host hands a tapped notification to Open.
using System;
using System.Collections.Generic;

public class OneSignal
{
    static OneSignal started;
    Action<OSNotificationOpenedResult> handler;
    Dictionary<string, bool> settings;

    public static OneSignal StartInit(string appId) => new OneSignal();

    public OneSignal HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
    {
        this.handler = handler;
        return this;
    }

    public OneSignal Settings(Dictionary<string, bool> settings)
    {
        this.settings = settings;
        return this;
    }

    public void EndInit() => started = this;

    /// <summary>The host's side: the user taps a notification that carries this launch URL.</summary>
    public static void Open(string launchURL) => started?.handler(new OSNotificationOpenedResult
    {
        notification = new OSNotification { payload = new OSNotificationPayload { launchURL = launchURL } }
    });
}

public class OSNotificationOpenedResult { public OSNotification notification; }
public class OSNotification { public OSNotificationPayload payload; }
public class OSNotificationPayload { public string launchURL; }
