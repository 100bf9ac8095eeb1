/*
 * Boolean and null value nodes for the SimpleJSON tree, plus a static JSON.Parse entry point that
 * forwards to JSONNode.Parse.
 */
namespace SimpleJSON {
using System;
using System.Text;
using System.IO;

#region Value (bool, int, float, double, string)

// Value of a bool
public class JSONBool : JSONNode
{
    bool m_Data;

    public JSONBool(bool aData)
    {
        m_Data = aData;
    }
    /// <summary>
    /// An unparseable string leaves m_Data at its default of false, because the Value setter
    /// ignores failed parses.
    /// </summary>
    public JSONBool(string aData)
    {
        Value = aData;
    }

    public override JSONNodeType Tag { get { return JSONNodeType.Boolean; } }
    public override bool IsBoolean { get { return true; } }
    public override string Value {
        // bool.ToString gives "True" or "False", capitalised, unlike the lowercase JSON text
        // written below.
        get { return m_Data.ToString(); }
        set {
            bool val;
            // bool.TryParse accepts "true" or "false" in any letter case; any other text keeps the
            // current value.
            if (bool.TryParse(value, out val))
                m_Data = val;
        }
    }
    public override bool AsBool {
        get { return m_Data; }
        set { m_Data = value; }
    }

    public override void Serialize (System.IO.BinaryWriter aWriter)
    {
        // The binary form is the type tag byte followed by one bool byte.
        aWriter.Write((byte)JSONNodeType.Boolean);
        aWriter.Write(m_Data);
    }
    internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
    {
        aSB.Append(m_Data ? "true" : "false");
    }
    public override bool Equals(object obj)
    {
        // Only a boxed bool can compare equal; any other object, including another JSONBool,
        // returns false.
        if (obj == null) return false;
        if (obj is bool)
            return m_Data == (bool)obj;
        return false;
    }
    public override int GetHashCode()
    {
        return m_Data.GetHashCode();
    }
}
// Represents a null value in JSON.
public class JSONNull : JSONNode
{
  public JSONNull() {}

  public override JSONNodeType Tag { get { return JSONNodeType.NullValue; } }
  public override bool IsNull { get { return true; } }
  /// <summary>
  /// Reads always return "null" and writes are dropped, so a JSONNull carries no state.
  /// </summary>
  public override string Value {
      get { return "null"; }
      set { /* Ignore */ }
  }

  public override bool AsBool {
      get { return false; }
      set { /* Ignore */ }
  }

  public override bool Equals(object obj)
  {
      // Every JSONNull equals every other one, which matches the constant hash code of 0 below.
      if (object.ReferenceEquals(this, obj))
          return true;
      return (obj is JSONNull);
  }
  public override int GetHashCode()
  {
      return 0;
  }

  public override void Serialize (System.IO.BinaryWriter aWriter)
  {
    // Only the tag byte is written, since a null has no payload.
    aWriter.Write((byte)JSONNodeType.NullValue);
  }
  internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
  {
      aSB.Append("null");
  }
}
#endregion Value (bool, int, float, double, string)
public static class JSON
{
    public static JSONNode Parse(string aJSON)
    {
        return JSONNode.Parse(aJSON);
    }
}
}
