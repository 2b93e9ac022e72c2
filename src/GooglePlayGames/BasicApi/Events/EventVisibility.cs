/*
 * Whether a game event is hidden or revealed to the player.
 */
namespace GooglePlayGames.BasicApi.Events {
	public enum EventVisibility {
		Hidden = 1,
		Revealed = 2,
	}
}
