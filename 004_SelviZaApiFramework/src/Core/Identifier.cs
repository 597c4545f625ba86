using System;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;
using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Core
{
   /// <summary>
   /// An identifier of a container of objects (a "table", for relational database admirers). Evaluated by identity,
   /// but the string value is accessible. Identifiers are not expected to change - hence they're treated as value types.
   /// </summary>
   [Serializable]
   [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", TypeCategory.Identifier)]
   public sealed class Identifier : ICloneable, IEquatable<Identifier>, IComparable<Identifier>
   {
      /// <summary>
      /// Only the escaped form is serialized. The plain form is rebuilt from it after
      /// deserialization, so the two forms cannot disagree.
      /// </summary>
      [NonSerialized]
      private string mId;

      private string mEscapedId;

      [OnDeserialized]
      private void SetId(StreamingContext context)
      {
         // This runs once the fields are restored, so mEscapedId is already set here.
         this.mId = UriEscape.ConstructStringForm(this.mEscapedId);
      }

      #region identifier management

      public Identifier(string id)
      {
         // The scan decides which form the caller passed. NeedsEscapes is checked first, so input
         // that both needs escapes and contains escape sequences is taken as plain text and
         // escaped again.
         var result = UriEscape.Scan(id);
         if (result.NeedsEscapes)
         {
            this.mId = id;
            this.mEscapedId = UriEscape.ConstructEscapedForm(id);
         }
         else if (result.HasEscapes)
         {
            // The input is already escaped and nothing needs escaping, so it is decoded for the
            // plain form.
            this.mId = UriEscape.ConstructStringForm(id);
            this.mEscapedId = id;
         }
         else
         {
            // Neither condition holds, so both forms share one string.
            this.mId = id;
            this.mEscapedId = id;
         }
      }

      /// <summary>
      /// This goes through the scanning constructor, so a string that looks escaped is decoded
      /// rather than kept literally.
      /// </summary>
      public static implicit operator Identifier(string s)
      {
         return new Identifier(s);
      }

      public Identifier(string id, bool isEscaped)
      {
         // Escaped input that still holds characters needing escapes is rejected instead of being
         // guessed at.
         if (isEscaped)
         {
            var result = UriEscape.Scan(id);
            if (result.NeedsEscapes)
            {
               throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("id");
            }
         }

         if (isEscaped)
         {
            this.mId = UriEscape.ConstructStringForm(id);
            this.mEscapedId = id;
         }
         else
         {
            // Unlike the one-argument constructor, input declared plain is never decoded, even if
            // it contains escape sequences.
            this.mId = id;
            this.mEscapedId = UriEscape.ConstructEscapedForm(id);
         }
      }

      /// <summary>
      /// Gets the string representation.
      /// </summary>
      public string Id
      {
         get { return mId; }
      }


      /// <summary>
      /// Gets the XML escaped string representation.
      /// </summary>
      public string EscapedForm
      {
         get { return mEscapedId; }
      }

      #endregion

      #region Identifier Members

      /// <summary>
      /// Gets the identifier's string representation.
      /// </summary>
      /// <returns>The identifier's string representation.</returns>
      public override string ToString()
      {
         return this.mId;
      }

      #endregion

      #region IEquatable<Identifier> methods

      public override int GetHashCode()
      {
         // The hash uses Id, matching Equals, so equal identifiers hash alike whatever their
         // escaped form.
         return this.mId.GetHashCode();
      }

      /// <summary>
      /// Tests identity equality.  Two Identifier instances are considered identity
      /// equal iff:
      /// <list type="bullet">
      /// <item>they are the same reference</item>
      /// <item>they have the same string representation, as returned by <see cref="Id"/></item>
      /// </list>
      /// </summary>
      /// <param name="obj">The other object to test.</param>
      /// <returns><b>True</b> if the specified instance is an Identifier, and has an <see cref="Id">id</see>
      /// equal to the <see cref="Id">id</see> of this instance.
      /// </returns>
      public override bool Equals(object obj)
      {
         return this.Equals(obj as Identifier);
      }

      /// <summary>
      /// Tests for identity equality.  Two Identifier instances are considered identity
      /// equal iff:
      /// <list type="bullet">
      /// <item>they are the same reference</item>
      /// <item>they have the same string representation, as returned by <see cref="Id"/></item>
      /// </list>
      /// </summary>
      /// <param name="other">The other instance to test.</param>
      /// <returns><b>True</b> iff <i>other</i> is identity equal.</returns>
      public bool Equals(Identifier other)
      {
         if (Object.ReferenceEquals(other, this)) return true;
         if (other == null) return false;
         // string.Equals is ordinal and case-sensitive.
         return (other.mId.Equals(this.mId));
      }

      #endregion

      #region IComparable<Identifier> Members

      /// <summary>
      /// Compares the identifier to another identifier.  The comparison is made using ordinary
      /// ordinal comparison of the strings, using <see cref="EscapedForm"/> for both identifiers.
      /// In other words:
      /// <code>
      ///    return this.EscapedForm.CompareTo(other.EscapedForm);
      /// </code>
      /// </summary>
      /// <remarks>
      /// This has the effect of treating <see cref="EscapedForm"/> as a primary key for the identifier.<br/>
      /// <b>Rationale</b>: sorting should usually have nothing to do with translation, which is what escaped
      /// encoding is usually used for.
      /// </remarks>
      /// <param name="other">Another instance to compare to.</param>
      /// <returns>Negative, 0, or positive, depending on if this identifier is "less than", "equal to", or
      /// "greater than" the other instance.</returns>
      /// <exception cref="NullArgumentException">if <i>other</i> is null.</exception>
      public int CompareTo(Identifier other)
      {
         if (Object.ReferenceEquals(other, this)) return 0;
         // A null argument throws instead of sorting first. Only the same-reference case above
         // returns 0 without a check.
         if (other == null)
         {
            throw SyroNo<NullArgumentException>.ConstructFromResource(
               StringTable.IdentifierComparedToNull);
         }
         // Ordering uses the escaped form, while Equals and GetHashCode use Id.
         return this.mEscapedId.CompareTo(other.mEscapedId);
      }

      #endregion

      #region ICloneable Members

      /// <summary>
      /// Creates a shallow copy. I.e. returns instance of <see cref="Identifier"/> that refers
      /// to the same string.
      /// </summary>
      /// <remarks>
      /// <para>Why is this useful, when the instance is immutable?  Because it avoids re-evaluating
      /// the escapes each time.</para>
      /// </remarks>
      /// <returns>Another <see cref="Identifier"/>, which is based on the same string.</returns>
      public object Clone()
      {
         // Both strings are shared by reference, so no escape scan is repeated.
         return this.MemberwiseClone();
      }

      #endregion
   }


   /// <summary>
   /// Thrown to indicate that an identifier doesn't exist in the given context.
   /// </summary>
   [SerializableAttribute]
   [global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
   public class NoSuchIdentifierException : IllegalArgumentException
   {
      #region Constructors

      /// <summary>
      /// Default (parameterless) constructor.
      /// </summary>
      public NoSuchIdentifierException()
      {
      }

      /// <summary>
      /// Constructor taking      a message parameter.
      /// </summary>
      /// <param name="message">The exception's informative message.</param>
      public NoSuchIdentifierException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Constructor taking      a message parameter, and list of <i>inner</i> exceptions.
      /// </summary>
      /// <param name="message">The exception's informative message.</param>
      /// <param name="innerException">An exception thrown while processing this one.</param>
      public NoSuchIdentifierException(string message, Exception innerException)
         : base(message, innerException)
      {
      }

      /// <summary>
      /// Deserialization constructor.
      /// </summary>
      protected NoSuchIdentifierException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      #endregion

     
   }
}
