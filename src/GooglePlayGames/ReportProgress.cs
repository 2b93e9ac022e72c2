/*
 * Reports progress for an id, then calls back with a bool.
 */
using GooglePlayGames.Native.PInvoke;
using UnityEngine;

namespace GooglePlayGames {
	internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
