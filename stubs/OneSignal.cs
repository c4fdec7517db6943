// Stand-in for the OneSignal push notification SDK, written from the game's calls. It keeps the
// settings it is given; no notification ever arrives, so the opened-notification handler is never called.
using System;

public class OneSignal
{
    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static OSInFocusDisplayOption inFocusDisplayType;
    public static string AppId;
    public static NotificationOpened OpenedHandler;

    public static UnityBuilder StartInit(string appId)
    {
        return new UnityBuilder { appId = appId };
    }

    public class UnityBuilder
    {
        internal string appId;
        NotificationOpened opened;

        public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
        {
            opened = handler;
            return this;
        }

        public void EndInit()
        {
            AppId = appId;
            OpenedHandler = opened;
            Console.WriteLine("Push notifications set up for " + appId);
        }
    }
}

public class OSNotificationOpenedResult { }
