using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.UISample.Controls.Progress
{
    /// <summary>
    /// Class used to pass progress.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        int _PercentComplete;
        ProgressState _State;
        string _Message;

        /// <summary>
        /// ProgressEventArgs constructor to display a percent complete.
        /// </summary>
        /// <param name="percentComplete">Percent complete parameter.</param>
        public ProgressEventArgs(int percentComplete)
        {
            // Stored as given; values below 0 or above 100 are not clamped.
            _PercentComplete = percentComplete;

            // Any positive value counts as running; 0 or a negative value reports Started, so 0 is
            // never reported as InProgress.
            if (percentComplete > 0)
            {
                _State = ProgressState.InProgress;
            }
            else
            {
                _State = ProgressState.Started;
            }

            // Empty rather than null so readers of Message need no null check for this
            // constructor.
            _Message = "";
        }

        /// <summary>
        /// ProgressEventArgs constructor to display a state not equal to ProgressState.InProgress.
        /// </summary>
        public ProgressEventArgs(ProgressState state)
        {
            // Percent is zero whatever the state, including Completed, so a completed event
            // carries 0 here.
            _PercentComplete = 0;
            _State = state;
            _Message = "";
        }

        /// <summary>
        /// ProgressEventArgs constructor to display a message.
        /// </summary>
        public ProgressEventArgs(ProgressState state, string message)
        {
            // _PercentComplete is left at its default of 0, and message is stored as given, so it
            // may be null.
            _State = state;
            _Message = message;
        }

        /// <summary>
        /// Property to get the percent complete.
        /// </summary>
        public int PercentComplete
        {
            get { return _PercentComplete; }
        }

        /// <summary>
        /// Property to return the progress state of the event.
        /// </summary>
        public ProgressState State
        {
            get { return _State; }
        }

        /// <summary>
        /// Property to return the message of the event.
        /// </summary>
        public String Message
        {
            get { return _Message; }
        }
    }
}
