/*
 * States of the video capture overlay, with -1 meaning unknown.
 */
namespace GooglePlayGames.BasicApi {
	public enum VideoCaptureOverlayState {
		Unknown = -1,
		Shown = 1,
		Started = 2,
		Stopped = 3,
		Dismissed = 4,
	}
}
