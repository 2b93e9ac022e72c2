/*
 * Video capture quality levels, with -1 meaning unknown.
 */
namespace GooglePlayGames.BasicApi {
	public enum VideoQualityLevel {
		Unknown = -1,
		SD = 0,
		HD = 1,
		XHD = 2,
		FullHD = 3,
	}
}
