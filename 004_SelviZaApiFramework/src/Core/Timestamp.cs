using System;
using System.Globalization;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Represents a timestamp in UTC time. <see cref="Stamp"/> always contains UTC time.
	/// </summary>
	[Serializable]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Timestamp", TypeCategory.Timestamp)]
	public sealed class Timestamp : ISerializable, ICloneable, IEquatable<Timestamp>, IComparable<Timestamp>
	{
		/// <summary>
		/// Keeps exactly milliseconds and a literal Z. This matches the truncation done in the
		/// constructor, so the text holds the whole stored value.
		/// </summary>
		private const string _FormatString = "yyyy-MM-ddTHH:mm:ss.fffZ";

		private readonly DateTime _Stamp;

		/// <summary>
		/// Initializes a new instance of the <see cref="Timestamp"/> class.
		/// </summary>
		/// <param name="utcTicks">The UTC ticks.</param>
		public Timestamp(long utcTicks)
		{
			// Truncated to whole milliseconds so that the serialized text, which keeps only
			// milliseconds, reads back to an equal value.
			_Stamp = new DateTime(ToMs(utcTicks), DateTimeKind.Utc);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Timestamp"/> class.
        /// </summary>
        /// <param name="dateTime">The date and time.</param>
        public Timestamp(DateTime dateTime)
			: this(dateTime.ToUniversalTime().Ticks)
		{
		}

        private Timestamp(SerializationInfo info, StreamingContext context)
		{
			string date = info.GetString("stamp");

			// A time on the first day of year 1 is moved forward a day before parsing and back
			// afterwards. This keeps the round trip through local time from falling below
			// DateTime.MinValue.
			if(date.StartsWith("0001-01-01"))
			{
				date = date.Replace("0001-01-01", "0001-01-02");

				DateTime temp = DateTime.Parse(date, CultureInfo.InvariantCulture);
				temp = temp.ToUniversalTime();
				_Stamp = temp.AddDays(-1);
			}
			else
			{
				_Stamp = DateTime.Parse(date, CultureInfo.InvariantCulture).ToUniversalTime();
			}
		}
		/// <summary>
		/// Gets the UTC stamp in UTC.
		/// </summary>
		/// <value>The stamp.</value>
		public DateTime Stamp
		{
			get
			{
				// Rebuilt from the ticks so the Kind is always Utc.
				return new DateTime(_Stamp.Ticks, DateTimeKind.Utc);
			}
		}

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>This instance, as timestamps are immutable.</returns>
        public object Clone()
		{
			return this;
		}

        /// <summary>
        /// Compares this timestamp to another one.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>The relative order of the two stamps.</returns>
        public int CompareTo(Timestamp other)
		{
			if (object.ReferenceEquals(other, this))
            {
				return 0;
            }
            // A null argument throws rather than sorting before other values.
            if (other == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("other");
            }

			return _Stamp.CompareTo(other._Stamp);
		}

        /// <summary>
        /// Determines whether the specified <see cref="Timestamp"/> is equal to the current one.
        /// </summary>
        /// <param name="other">The <see cref="Timestamp"/> to compare with the current one.</param>
        /// <returns>
        /// true if the specified <see cref="Timestamp"/> is equal to the current one; otherwise, false.
        /// </returns>
        public bool Equals(Timestamp other)
		{
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (other != null)
            {
                return other._Stamp.Equals(_Stamp);
            }
			return false;
		}

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			string date = _Stamp.ToString(_FormatString, CultureInfo.InvariantCulture);
			info.AddValue("stamp", date);
		}

        /// <summary>
        /// Truncates the ticks to whole milliseconds.
        /// </summary>
        /// <param name="ticks">The ticks.</param>
        /// <returns>The truncated ticks.</returns>
        private static long ToMs(long ticks)
		{
			// Integer division drops the sub-millisecond part, so 12,345,678 ticks become
			// 12,340,000.
			ticks /= TimeSpan.TicksPerMillisecond;
			ticks *= TimeSpan.TicksPerMillisecond;

			return ticks;
		}
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(Object obj)
		{
			return Equals(obj as Timestamp);
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return _Stamp.GetHashCode();
		}
		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _Stamp.ToString(_FormatString);
		}
	}
}
