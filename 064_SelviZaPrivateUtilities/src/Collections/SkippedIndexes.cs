using System.Collections.Generic;

namespace SelviZa.PrivateUtilities.Collections
{
	/// <summary>
	/// Finds the indexes of a stream that never arrived. Indexes are expected in ascending order;
	/// every index below the highest one set so far that was not set counts as skipped.
	/// </summary>
	public class SkippedIndexes
	{
		private readonly bool[] _Set;
		private int _Checked;
		private int _End;
		private bool _Done;

		public SkippedIndexes(int count)
		{
			_Set = new bool[count];
		}

		/// <summary>Marks an index as arrived.</summary>
		public void SetIndex(int index)
		{
			_Set[index] = true;
			if (index > _End)
			{
				_End = index;
			}
		}

		/// <summary>No more indexes will arrive: all indexes not set are now skipped.</summary>
		public void SetDone()
		{
			_Done = true;
		}

		/// <summary>
		/// The skipped indexes not returned before, in ascending order: those below the highest index
		/// set, or, after <see cref="SetDone"/>, all that are left.
		/// </summary>
		public IList<int> GetSkippedIndexes()
		{
			int end = _Done ? _Set.Length : _End;
			var answer = new List<int>();
			for (int i = _Checked; i < end; i++)
			{
				if (!_Set[i])
				{
					answer.Add(i);
				}
			}
			if (end > _Checked)
			{
				_Checked = end;
			}
			return answer;
		}
	}
}
