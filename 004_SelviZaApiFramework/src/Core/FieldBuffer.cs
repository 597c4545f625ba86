/*
 * Pairs a byte array with a start offset into it, and is marked serializable.
 */
using System;

namespace SelviZa.ApiFramework.Core
{
	[Serializable]
	public struct FieldBuffer
	{
		public byte[] Buffer;
		public int Start;

		public FieldBuffer( byte[] buffer, int start)
		{
			Buffer = buffer;
			Start = start;
		}
	}
}
