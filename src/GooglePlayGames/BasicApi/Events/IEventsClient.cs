/*
 * Client for game events: fetches all events or one event, from cache or network, each result
 * arriving in a callback with a ResponseStatus; it also increments an event by a step count.
 */
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events {
	public interface IEventsClient {
		void FetchAllEvents(GooglePlayGames.BasicApi.DataSource source, System.Action<GooglePlayGames.BasicApi.ResponseStatus, System.Collections.Generic.List<GooglePlayGames.BasicApi.Events.IEvent>> callback);
		void FetchEvent(GooglePlayGames.BasicApi.DataSource source, string eventId, System.Action<GooglePlayGames.BasicApi.ResponseStatus, GooglePlayGames.BasicApi.Events.IEvent> callback);
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
