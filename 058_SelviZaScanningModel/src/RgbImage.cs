using System;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.Cyclone;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Images;
using SelviZa.ScanningModel.CodecsFramework;

namespace SelviZa.ScanningModel
{
    /// <summary>
    /// Raster data containing regular grid RGB colours
    /// </summary>
    /// <remarks>
    /// There is one image per module, and the position in the set of modules corresponds to the
    /// camera used to take the image, and the direction will be set so that the module can
    /// be visualised in 3D.
    /// As implied in the definition of a Raster Data, the images consists of a fixed marged
    /// around the module's real image and a number of mask bits per pixel pertaining to this area.
    /// This enables the use of this class with a model:Image.
    /// </remarks>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class RgbImage : StreamPropertyContainer, IRRgbImage
    {
        /// <summary>
        /// The type expected from the source, and the type returned by the GetRowMajorRgb method
        /// </summary>
        private static readonly TypeInfo _ExpectedType;

        static RgbImage()
        {
            _ExpectedType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            _ExpectedType.AddField(SelviZa.PointCloudEngine.WellKnownFields.ColorProperty);
        }

        /// <summary>
        /// Number of columns of RGB colours 
        /// </summary>
        private readonly Int32 _Width;

        /// <summary>
        /// Number of rows of RGB colours 
        /// </summary>
        private readonly Int32 _Height;

        /// <summary>
        /// Linear iterator over all the module's pre-calibrated pixel values
        /// </summary>
        private readonly IStreamingProperties _RawStreamer;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RgbImage(IStreamingProperties streamer, Int32 width, Int32 height, Identifier location, NVElementaryNamedValues intrinsicMetadata)
            : base(new ServerPropertyStreamOpener(streamer), location, intrinsicMetadata)
        {
            try
            {
                TypeInfo type = streamer.PropertyType;
                // Accepts either the colour type built in the static constructor or plain NVRgb
                // records.
                if (!_ExpectedType.Equals(type) && !TypeInfoFactory.GetTypeInfo(typeof(NVRgb)).Equals(type))
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("streamer");
                }
                if (width <= 0)
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("width");
                }
                if (height <= 0)
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("height");
                }

                _RawStreamer = streamer;
                _Width = width;
                _Height = height;
            }
            catch
            {
                // Releases what the base constructor opened before rethrowing, since the caller
                // never gets the object to dispose.
                Dispose(true);
                GC.SuppressFinalize(this);

                throw;
            }
        }

        /// <summary>
        /// Gives access to a linear iterator over the module's pre-calibrated pixel values and configuration parameters.
        /// </summary>
        /// <returns>Iterator.</returns>
        /// <remarks>
        /// <para>This is typically faster than calling the GetColor method.</para>
        /// <para>Reads through the rows of the image in row-major order.</para>
        /// <para>Pixel values contain RGB colours in the colour format is [0x??RRGGBB]
        /// with one byte for the red, one for the green, one for the blue.</para>
        /// <para>It is likely that the size of the iterator won't match the size of the image
        /// (only the nonempty tiles are included) so that the caller need to set the color of all pixels
        /// to 0 before reading rows from the iterator.</para>
        /// </remarks>
        /// <threadsafety>Always use a lock around this call or the Iterator.</threadsafety>
        public IVUniformIterator<NVRgb> GetRowMajorRgb()
        {
            PropertyStream s;
            ServerPropertyStream sps;
            LocalUniformIterator<NVRgb> ui;

            // The lock only covers opening the stream and building the iterator; iterating
            // afterwards is not locked here.
            lock (Lock)
            {
                CheckDisposed();
                // Each call opens a new stream, so iterators are independent and each starts at
                // the first pixel.
                s = new StreamPropertyStream(_RawStreamer.PropertyType, _RawStreamer.OpenStream(Location));
                sps = new PropertyStreamServerPropertyStream(s);
                IRemoteUniformIterator proxy = new StreamUniformIterator<NVRgb>(sps);
                ui = new LocalUniformIterator<NVRgb>(sps.StreamedType, proxy);
            }
            return ui;
        }

        /// <summary>
        /// Number of rows of pixels
        /// </summary>
        public Int32 Height
        {
            get { return _Height; }
        }

        /// <summary>
        /// Number of columns of pixels
        /// </summary>
        public Int32 Width
        {
            get { return _Width; }
        }

    }
}
