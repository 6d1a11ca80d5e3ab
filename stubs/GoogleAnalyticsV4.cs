// Stand-in for the analytics service: a logged screen is printed.
using System;

public class GoogleAnalyticsV4
{
    public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogScreen(string title)
    {
        Console.WriteLine("analytics: " + title);
    }
}
