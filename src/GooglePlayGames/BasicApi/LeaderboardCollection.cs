/*
 * Chooses which leaderboard collection to show: public or social.
 */
namespace GooglePlayGames.BasicApi {
	public enum LeaderboardCollection {
		Public = 1,
		Social = 2,
	}
}
