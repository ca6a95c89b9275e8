/*
 * Callback signature for reporting progress on an id, with a success callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(
        string id, double progress, Action<bool> callback);
}
