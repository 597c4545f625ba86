using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.UISample.Controls.Progress
{
    /// <summary>
    /// Interface to be shared between windows and controls that support IVProgressMonitor.
    /// </summary>
    public interface IDisplayProgress
    {
        /// <summary>
        /// Public Interface to the ProgressMonitor.
        /// </summary>
        IVProgressMonitor ProgressMonitor { get; set; }

        /// <summary>
        /// Public Interface to the TrackedTask.
        /// </summary>
        String TrackedTask { get; set; }

        /// <summary>
        /// Public Interface to the PercentComplete.
        /// </summary>
        int PercentComplete { get; set; }

        /// <summary>
        /// Public Interface for UpdateProgress() method.
        /// </summary>
        void UpdateProgress();

        /// <summary>
        /// Public Interface to display the progress bar.
        /// </summary>
        void ShowProgressBar();

        /// <summary>
        /// Public Interface to hide the progress bar.
        /// </summary>
        void HideProgressBar();
    }
}
