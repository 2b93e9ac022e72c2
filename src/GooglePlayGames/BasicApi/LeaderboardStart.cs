/*
 * Chooses where leaderboard results begin: top scores or the player.
 */
namespace GooglePlayGames.BasicApi {
	public enum LeaderboardStart {
		TopScores = 1,
		PlayerCentered = 2,
	}
}
