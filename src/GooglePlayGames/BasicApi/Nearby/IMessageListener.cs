/*
 * Receives Nearby messages (endpoint id, bytes, reliability flag) and disconnect notices.
 */
namespace GooglePlayGames.BasicApi.Nearby {
	public interface IMessageListener {
		void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
		void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}
}
