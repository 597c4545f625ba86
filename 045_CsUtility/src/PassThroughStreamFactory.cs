using SelviZa.ApiFramework.Core;

namespace CsUtility
{
    /// <summary>
    /// The default helper that simply returns the original stream.
    /// </summary>
    class PassThroughStreamFactory : IWrapPropertyStream
    {
        /// <summary>
        /// Generates a pass-through wrapper on the specified stream.
        /// </summary>
        /// <param name="s">
        /// Stream to wrap.
        /// </param>
        /// <returns>
        /// Stream used in the Source/Filter propertyset.
        /// </returns>
        public PropertyStream Wrap(PropertyStream s)
        {
            // The stream is returned unchanged, so it is not copied or disposed here.
            return s;
        }
    }
}
