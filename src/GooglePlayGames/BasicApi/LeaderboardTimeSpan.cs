/*
 * Period a leaderboard covers: daily, weekly or all time.
 */
namespace GooglePlayGames.BasicApi {
	public enum LeaderboardTimeSpan {
		Daily = 1,
		Weekly = 2,
		AllTime = 3,
	}
}
