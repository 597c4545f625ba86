/*
 * Holds a point's size byte and attribute bits and compares by both values, so equal tags share
 * one dictionary entry.
 */
using SelviZa.ApiFramework.Core;

namespace CsUtility {
  public class Tag {
    private readonly byte _Size;
    private readonly byte _Attributes;

    public Tag(byte size, byte attributes) {
      _Size = size;
      _Attributes = attributes;
    }


    /// <summary>
    /// Bit 1 marks normals, bit 0 marks showing them, and bit 2 marks hidden points.
    /// </summary>
    public bool HasNormals {
      get {
        return (_Attributes & (0x2 << 0)) != 0;
      }
    }

    public bool ShowNormals {
      get {
        return (_Attributes & (0x1 << 0)) != 0;
      }
    }

    public bool IsHidden {
      get {
        return (_Attributes & (0x1 << 2)) != 0;
      }
    }

    public float PointSize {
      get {
        return this._Size;
      }
    }

    public override bool Equals(object obj) {
      Tag other = obj as Tag;
      if (other == null) {
        return false;
      }
      return other._Size == this._Size && other._Attributes == this._Attributes;
    }

    /// <summary>
    /// The size fills the low byte and the attributes fill the next byte, so every pair gets a
    /// distinct code.
    /// </summary>
    public override int GetHashCode() {
      int code = this._Size;
      code |= (this._Attributes) << 8;
      return code;
    }

  }
}
