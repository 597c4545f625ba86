using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ScanningModel.CodecsFramework
{
    /// <summary>
    /// Opens record streams over the byte streams of an <see cref="IStreamingProperties"/>, whose
    /// bytes are packed records of its property type.
    /// </summary>
    public class ServerPropertyStreamOpener : IServerPropertyStreamOpener
    {
        /// <summary>
        /// Owned by this opener and disposed with it.
        /// </summary>
        private readonly IStreamingProperties _Streamer;

        /// <summary>
        /// The constructor of this opener.
        /// </summary>
        /// <param name="streamer">The source of the byte streams.</param>
        public ServerPropertyStreamOpener(IStreamingProperties streamer)
        {
            _Streamer = streamer;
        }

        /// <summary>
        /// The type of the streamed records.
        /// </summary>
        public TypeInfo PropertyType
        {
            get { return _Streamer.PropertyType; }
        }

        /// <summary>
        /// Opens a new record stream for the location; each call starts at the first record.
        /// </summary>
        public ServerPropertyStream OpenStream(Identifier location)
        {
            PropertyStream s = new StreamPropertyStream(_Streamer.PropertyType, _Streamer.OpenStream(location));
            return new PropertyStreamServerPropertyStream(s);
        }

        /// <summary>
        /// Returns an opener over a copy of the source.
        /// </summary>
        public object Clone()
        {
            return new ServerPropertyStreamOpener((IStreamingProperties)_Streamer.Clone());
        }

        /// <summary>
        /// Releases the source.
        /// </summary>
        public void Dispose()
        {
            _Streamer.Dispose();
        }
    }
}
