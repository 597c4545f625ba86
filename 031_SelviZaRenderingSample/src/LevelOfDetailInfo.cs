using System;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// Describes one level of detail of a renderable: how many elements it draws there and the
	/// error that level allows.
	/// </summary>
	public class LevelOfDetailInfo
	{
		private readonly Int32 _ElementCount;
		private readonly Single _Error;

		public LevelOfDetailInfo(Int32 elementCount, Single error)
		{
			_ElementCount = elementCount;
			_Error = error;
		}

		public override string ToString()
		{
			return StringTable.LevelOfDetailInfoFormat(_ElementCount, _Error);
		}
	}
}
