/*
 * Platform hooks the Play Games layer relies on: building a platform configuration from client
 * settings, creating a token client, loading player stats through a callback and positioning
 * popups.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames {
	internal interface IClientImpl {
		PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);
		GooglePlayGames.TokenClient CreateTokenClient(bool reset);
		void GetPlayerStats(System.IntPtr apiClientPtr, System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
		void SetGravityForPopups(System.IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
	}
}
