// Stand-in for the analytics helper: the analytics server can't be had, so nothing is sent anywhere; each page and
// event is written as a line instead. The address given to Settings is kept, never called.
using System;

public static class GoogleAnalyticsHelper
{
	static string account;
	static string domain;

	public static void Settings( string accountId, string domainName )
	{
		account = accountId;
		domain = domainName;
	}

	public static void LogPage( string page )
	{
		Console.WriteLine( "analytics page " + page );
	}

	public static void LogEvent( string category, string action, string label, string name, int value )
	{
		Console.WriteLine( "analytics event " + category + "/" + action + "/" + label + "/" + name + " " + value );
	}
}
