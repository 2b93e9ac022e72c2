/*
 * Video capture target: file or stream, with -1 meaning unknown.
 */
namespace GooglePlayGames.BasicApi {
	public enum VideoCaptureMode {
		Unknown = -1,
		File = 0,
		Stream = 1,
	}
}
