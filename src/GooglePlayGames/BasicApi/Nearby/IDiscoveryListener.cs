/*
 * Receives Nearby notices when an endpoint is found or lost.
 */
namespace GooglePlayGames.BasicApi.Nearby {
	public interface IDiscoveryListener {
		void OnEndpointFound(GooglePlayGames.BasicApi.Nearby.EndpointDetails discoveredEndpoint);
		void OnEndpointLost(string lostEndpointId);
	}
}
