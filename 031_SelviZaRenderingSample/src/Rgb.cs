using System;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// A colour of three 8-bit channels.
	/// </summary>
	public struct Rgb
	{
		/// <summary>
		/// The readonly channels make the struct immutable. Each channel ranges from 0 to 255.
		/// </summary>
		private readonly Byte _Red;
		private readonly Byte _Green;
		private readonly Byte _Blue;

		public Rgb(Byte red, Byte green, Byte blue)
		{
			_Red = red;
			_Green = green;
			_Blue = blue;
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

		public override string ToString()
		{
			return StringTable.RgbFormat(_Red, _Green, _Blue);
		}
	}
}
