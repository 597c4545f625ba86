using System;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// A colour of three 8-bit channels and an 8-bit alpha.
	/// </summary>
	public struct Rgba
	{
		private readonly Byte _Red;
		private readonly Byte _Green;
		private readonly Byte _Blue;
		private readonly Byte _Alpha;

		public Rgba(Byte red, Byte green, Byte blue, Byte alpha)
		{
			_Red = red;
			_Green = green;
			_Blue = blue;
			_Alpha = alpha;
		}

		public Byte Red
		{
			get { return _Red; }
		}

		public Byte Green
		{
			get { return _Green; }
		}

		public Byte Blue
		{
			get { return _Blue; }
		}

		/// <summary>
		/// The red channel as a fraction from 0 to 1.
		/// </summary>
		public Single RedFloat
		{
			get { return _Red / 255.0f; }
		}

		public Single GreenFloat
		{
			get { return _Green / 255.0f; }
		}

		public Single BlueFloat
		{
			get { return _Blue / 255.0f; }
		}

		/// <summary>
		/// The colour without its alpha.
		/// </summary>
		public Rgb Rgb
		{
			get { return new Rgb(_Red, _Green, _Blue); }
		}

		public override string ToString()
		{
			return StringTable.RgbaFormat(_Red, _Green, _Blue, _Alpha);
		}
	}
}
