using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// This is the primary interface to the events API in Play Games and provided
    /// access to query and update game events.
    ///
    /// See <a href="https://developers.google.com/games/services/android/events">
    /// https://developers.google.com/games/services/android/events</a> for more information.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves all visible events.  If <code>Fetch_Cache_Or_Network</code> is specified
        /// as the data source the locally cached events will be returned.  If the cached events
        /// are not available the server will be queried.  If <code>FORCE_RELOAD</code> is
        /// specified a fresh copy of the events will be retrieved from the server.
        /// </summary>
        ///
        /// <remarks>
        /// The callback will contain the status (<code>ResponseStatus.Success</code>,
        /// <code>ResponseStatus.SuccessWithStale</code>,
        /// <code>ResponseStatus.NotAuthorized</code>,
        /// <code>ResponseStatus.InternalError</code>)
        /// and the list of events.  Note that if the events are not available the event list
        /// could be null.
        /// </remarks>
        ///
        /// <param name="source">The data source for the events.</param>
        /// <param name="callback">The callback invoked with the result.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Retrieves a specific event. If <code>Fetch_Cache_Or_Network</code> is specified
        /// as the data source the locally cached events will be returned.  If the cached event
        /// is not available the server will be queried.  If <code>FORCE_RELOAD</code> is
        /// specified a fresh copy of the event will be retrieved from the server.
        /// </summary>
        ///
        /// <remarks>
        /// The callback will contain the status (<code>ResponseStatus.Success</code>,
        /// <code>ResponseStatus.SuccessWithStale</code>,
        /// <code>ResponseStatus.NotAuthorized</code>,
        /// <code>ResponseStatus.InternalError</code>,
        /// <code>ResponseStatus.ResponseStatus.ResourceNotFound</code>) and the
        /// event.  Note that if the event is not available the event could be null.
        /// </remarks>
        ///
        /// <param name="source">The data source for the events.</param>
        /// <param name="eventId">The event id to be retrieved.</param>
        /// <param name="callback">The callback invoked with the result.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event.  This mutates the local copy of the event and will
        /// be synchronized to the server in the near future
        /// </summary>
        /// <param name="eventId">Event identifier to increment.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
