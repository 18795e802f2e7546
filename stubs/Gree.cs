// Stand-in for the sign-in and leaderboard service (Gree): a local user named by GREE_USER (default: the machine's
// user name), scores kept per board in memory, the dashboard written as lines. Every answer comes on a later frame,
// as a service's would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Gree
{
	public class User
	{
		public string id;
		public string userName;
	}

	public static class Platform
	{
		internal static User signedIn;
		internal static Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

		public static User GetLocalUser()
		{
			return signedIn;
		}

		internal static void Reset()
		{
			signedIn = null;
			boards.Clear();
		}
	}

	public static class Authorizer
	{
		public static void Login( Action<User> callback )
		{
			Engine.Later( () =>
			{
				string name = Environment.GetEnvironmentVariable( "GREE_USER" ) ?? Environment.UserName;
				Platform.signedIn = new User { id = name.ToLowerInvariant(), userName = name };
				callback( Platform.signedIn );
			} );
		}

		public static void Logout( Action<User> callback )
		{
			Engine.Later( () =>
			{
				User user = Platform.signedIn;
				Platform.signedIn = null;
				callback( user );
			} );
		}
	}

	public class Score
	{
		string board;
		long value;

		public Score( string leaderboardId, long value )
		{
			board = leaderboardId;
			this.value = value;
		}

		// Keeps the signed-in user's best score on the board.
		public void ReportScore( Action<bool> callback )
		{
			Engine.Later( () =>
			{
				User user = Platform.signedIn;
				if ( user != null )
				{
					if ( !Platform.boards.ContainsKey( board ) )
					{
						Platform.boards[ board ] = new Dictionary<string, long>();
					}
					long best;
					Platform.boards[ board ].TryGetValue( user.userName, out best );
					Platform.boards[ board ][ user.userName ] = Math.Max( best, value );
				}
				callback( user != null );
			} );
		}
	}

	public static class Dashboard
	{
		static Action closed;

		// Writes the board named by "leaderboard_id", best first; the dashboard closes on a later frame.
		public static void Launch( Hashtable param )
		{
			string board = (string)param[ "leaderboard_id" ];
			Console.WriteLine( "leaderboard " + board );
			Dictionary<string, long> scores;
			if ( Platform.boards.TryGetValue( board, out scores ) )
			{
				foreach ( KeyValuePair<string, long> entry in scores.OrderByDescending( s => s.Value ) )
				{
					Console.WriteLine( "  " + entry.Key + " " + entry.Value );
				}
			}
			Action callback = closed;
			if ( callback != null )
			{
				Engine.Later( callback );
			}
		}

		public static void SetCallback( Action callback )
		{
			closed = callback;
		}
	}

	public class Achievement : IAchievement
	{
		// The stand-in holds no achievements.
		public static void LoadAchievements( int from, int to, Action<IAchievement[]> callback )
		{
			Engine.Later( () => callback( new IAchievement[ 0 ] ) );
		}
	}
}
