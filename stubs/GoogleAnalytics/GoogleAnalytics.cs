// Stand-in for the Google Analytics plugin (not the real service): each hit is printed.
using UnityEngine;

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title) => Debug.Log("analytics screen " + title);

    public void LogEvent(string eventCategory, string eventAction) => Debug.Log("analytics event " + eventCategory + "/" + eventAction);
}
