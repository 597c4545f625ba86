namespace PceSampleApp
{
    /// <summary>
    /// A tutorial Rgb 
    /// </summary>
    public struct TutorialRgb
    {
        /// <summary>
        /// Each channel is one byte, so values run from 0 to 255.
        /// </summary>
        private byte _Red;
        private byte _Green;
        private byte _Blue;

        /// <summary>
        /// Gets or sets red intensity value.
        /// </summary>
        public byte Red
        {
            get { return _Red; }
            set { _Red = value; }
        }

        /// <summary>
        /// Gets or sets green intensity value.
        /// </summary>
        public byte Green
        {
            get { return _Green; }
            set { _Green = value; }
        }

        /// <summary>
        /// Gets or sets blue intensity value.
        /// </summary>
        public byte Blue
        {
            get { return _Blue; }
            set { _Blue = value; }
        }
    }
}
