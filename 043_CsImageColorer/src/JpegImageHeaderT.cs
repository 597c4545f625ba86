using System;
using System.Runtime.InteropServices;
using static SelviZa.Cyclone.Utils.HxiCom;

namespace CsImageColorer
{
    /// <summary>
    /// Pixel layout: four, three or one channel.
    /// </summary>
    public enum Colorformat
    {
        FormatRgba,
        FormatRgb,
        FormatBw
    }

    /// <summary>
    /// JpegHeader structure
    /// </summary>
    /// <remarks>NOTE: This structure needs to be obfuscator-proof. Be extremely careful when making changes.</remarks>
    [System.Reflection.Obfuscation(Exclude = true,ApplyToMembers=true)]
    public struct JpegImageHeaderT
    {
        public Int32 headerSize;										    // 12 for this struct, allows for size expansion and version checking
        /// <summary>
        /// Fixed 32-character inline buffer; longer strings are truncated when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string headerVersion;							            //headerversion 0 for dX-Data File System

        public SYSTEMTIME DateTimeUTC;					// Start of the scan (surface capture)
        public Int32 scannerSerialNumber;                                   // System number
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string scannerFWversion;						                // FW V. X.X.XX.;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public float[] kinParameters;							            // Position and orientation of normal & laser camera
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public float[] camLensParameters;							        // Parameters for distortion correction and colortable (RRRRGGGGBBXXXXXXXXF)
        public float tiltLevelAngleL;						                // Inset vertical offset of the Long Range Camera
        public float tiltLevelAngleQ;						                // Inset vertical offset of the Night Range Camera
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private Int32[] reserved1;		                                    // Nothing at the moment

        public Int16 numTiles;							                    // Number of tiles     
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] tileSize;								            // Tile size
        public Int32 woiWidth;									            // Width of image data portion
        public Int32 woiHeight;									            // Height of image data portion
        public Int32 intergrationTime;						                // [0.1 ms]
        public float rawAzAngle;							                // Azimut laser position when scan was started
        public float rawElAngle;							                // Elevation laser position when scan was started
        public float idealAzAngle;							                // Azimut angle in units "Viewfinder Azimut deg. resolution multiple ticks"
        public float idealElAngle;							                // Elevation angle in units "Viewfinder Elevation deg multiple ticks"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        private long[] reserved2;					                        // Nothing at the moment
        /// <summary>
        /// C# char is two bytes and is marshalled according to the struct CharSet, which changes
        /// the size of this field.
        /// </summary>
        public char mirrorSettings;                                         // Mirror settings of the scanner (m|-, M|-, -|p, -|P
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string reserved3;					                        // Filler bytes to make structure a multiple of 4
    };


}
