namespace SelviZa.UISample.Framework
{
    using System;
    using System.Xml.XPath;

    #region MvcDataModel

    /// <summary>
    ///   Base implementation of IDataModel interface.
    /// </summary>
    public abstract class MvcDataModel : IDataModel
    {
        #region public methods/properties

        /// <summary>
        ///   Raised when model has changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        ///   Configures the data model object.
        /// </summary>
        /// <param name="configDoc">Xml document defining the configuration.</param>
        public virtual void Configure(IXPathNavigable configDoc)
        {
            // do all your configuration here
        }

        #endregion

        #region protected methods

        /// <summary>
        ///   Raises ChangedEvent.
        /// </summary>
        protected void FireChangedEvent()
        {
            // Subscribers receive null event data, not EventArgs.Empty. Handlers must not
            // dereference the second argument.
            const EventArgs e = null;

            // Without this check, raising the event with no subscribers would throw
            // NullReferenceException.
            if (Changed != null)
            {
                // Handlers run synchronously on the caller's thread, in subscription order. An
                // exception in one handler stops the rest and passes up to the code that called
                // FireChangedEvent.
                Changed(this, e);
            }
        }

        #endregion
    }

    #endregion
}
