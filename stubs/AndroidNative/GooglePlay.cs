// Stand-in for the Android plug-in's game-services sign-in and leaderboards: a local player signs in,
// and each board keeps its best score in memory.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Sign-in states.</summary>
public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

/// <summary>Names of the sign-in events.</summary>
public static class GooglePlayConnectionEvents
{
	public const string PLAYER_CONNECTED = "PLAYER_CONNECTED";
}

/// <summary>Signs in a local player.</summary>
public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	private GPConnectionState _state = GPConnectionState.STATE_DISCONNECTED;

	/// <summary>The current instance's state; a fresh instance starts disconnected.</summary>
	public static GPConnectionState state
	{
		get { return instance._state; }
	}

	/// <summary>Signs in the local player and sends PLAYER_CONNECTED.</summary>
	public void connect()
	{
		_state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Sign-in: local player signed in");
		dispatch(GooglePlayConnectionEvents.PLAYER_CONNECTED, null);
	}
}

/// <summary>Leaderboards kept in memory: each board's best score.</summary>
public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

	/// <summary>Records the score when it beats the board's best.</summary>
	public void submitScore(string leaderboardId, long score)
	{
		long best;
		if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
		{
			bestScores[leaderboardId] = score;
		}
		Debug.Log("Leaderboards: submit " + score + " to " + leaderboardId);
	}

	/// <summary>The board's best score, or 0 when none was submitted.</summary>
	public long GetBestScore(string leaderboardId)
	{
		long best;
		return bestScores.TryGetValue(leaderboardId, out best) ? best : 0;
	}

	/// <summary>Print the boards (the second in place of the leaderboard screen).</summary>
	public void loadLeaderBoards()
	{
		LogBoards("loaded");
	}

	public void showLeaderBoardsUI()
	{
		LogBoards("shown");
	}

	private void LogBoards(string title)
	{
		Debug.Log("Leaderboards: " + title + " (" + bestScores.Count + ")");
		foreach (KeyValuePair<string, long> board in bestScores)
		{
			Debug.Log("  " + board.Key + ": " + board.Value);
		}
	}
}
