/*
 * Defines eighteen kinds of XBRL attribute as a Java-style enum on java.lang.Enum, ranging from
 * type, label and id through period and balance to test, boundary, scheme, pattern and minimum.
 * The static constructor creates every constant once, with a lowercase name and an ordinal from 0
 * to 17, and then fills allValues in that same order. values gives callers a copy of that array,
 * and valueOf maps a lowercase name string back to its constant.
 */
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.datamodel
{
  [Serializable]
  [SourceFile(null)]
  [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
  internal sealed class XbrlAttributeKind : java.lang.Enum
  {
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Type;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Label;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Title;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Id;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Balance;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind PeriodType;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Strict;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Value;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Test;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Date;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Time;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Boundary;
    /// <summary>
    /// This constant is of type XbrlAttributeKind, so it never equals DimensionalKind.Variable,
    /// even though both have the name "variable".
    /// </summary>
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Variable;
    /// <summary>
    /// Like Variable, this constant is distinct from DimensionalKind.Dimension; a name alone does
    /// not tell the two enums apart.
    /// </summary>
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Dimension;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Location;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Scheme;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Pattern;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static XbrlAttributeKind Minimum;
    /// <summary>
    /// Indexed by ordinal: allValues[0] is Type, allValues[9] is Date and allValues[17] is Minimum.
    /// The array length of 18 must match the number of constants.
    /// </summary>
    [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
    private static XbrlAttributeKind[] allValues;

    /// <summary>
    /// An empty static method; calling it is enough to make the static constructor run before any
    /// constant is used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static void EnsureInitialized()
    {
    }

    /// <summary>
    /// Takes a name and an ordinal. Since it is private, the eighteen constants built in the static
    /// constructor are the only instances.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private XbrlAttributeKind(string name, int ordinal)
      : base(name, ordinal)
    {
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Constructors run in declaration order, so the ordinals count up from 0 with no gaps. Adding
    /// a constant in the middle shifts every later ordinal and the matching index in allValues.
    /// </summary>
    static XbrlAttributeKind()
    {
      // The name "type" is the string that valueOf matches and that name() returns, not the field
      // name Type.
      XbrlAttributeKind.Type = new XbrlAttributeKind("type", 0);
      XbrlAttributeKind.Label = new XbrlAttributeKind("label", 1);
      XbrlAttributeKind.Title = new XbrlAttributeKind("title", 2);
      XbrlAttributeKind.Id = new XbrlAttributeKind("id", 3);
      XbrlAttributeKind.Balance = new XbrlAttributeKind("balance", 4);
      // The name is all lowercase, "periodtype", so valueOf("periodType") does not match this
      // constant.
      XbrlAttributeKind.PeriodType = new XbrlAttributeKind("periodtype", 5);
      XbrlAttributeKind.Strict = new XbrlAttributeKind("strict", 6);
      XbrlAttributeKind.Value = new XbrlAttributeKind("value", 7);
      XbrlAttributeKind.Test = new XbrlAttributeKind("test", 8);
      XbrlAttributeKind.Date = new XbrlAttributeKind("date", 9);
      XbrlAttributeKind.Time = new XbrlAttributeKind("time", 10);
      XbrlAttributeKind.Boundary = new XbrlAttributeKind("boundary", 11);
      XbrlAttributeKind.Variable = new XbrlAttributeKind("variable", 12);
      XbrlAttributeKind.Dimension = new XbrlAttributeKind("dimension", 13);
      XbrlAttributeKind.Location = new XbrlAttributeKind("location", 14);
      XbrlAttributeKind.Scheme = new XbrlAttributeKind("scheme", 15);
      XbrlAttributeKind.Pattern = new XbrlAttributeKind("pattern", 16);
      XbrlAttributeKind.Minimum = new XbrlAttributeKind("minimum", 17);
      // The array lists the constants in the same order as their ordinals, so
      // values()[k].ordinal() equals k for k from 0 to 17.
      XbrlAttributeKind.allValues = new XbrlAttributeKind[18]
      {
        XbrlAttributeKind.Type,
        XbrlAttributeKind.Label,
        XbrlAttributeKind.Title,
        XbrlAttributeKind.Id,
        XbrlAttributeKind.Balance,
        XbrlAttributeKind.PeriodType,
        XbrlAttributeKind.Strict,
        XbrlAttributeKind.Value,
        XbrlAttributeKind.Test,
        XbrlAttributeKind.Date,
        XbrlAttributeKind.Time,
        XbrlAttributeKind.Boundary,
        XbrlAttributeKind.Variable,
        XbrlAttributeKind.Dimension,
        XbrlAttributeKind.Location,
        XbrlAttributeKind.Scheme,
        XbrlAttributeKind.Pattern,
        XbrlAttributeKind.Minimum
      };
    }

    /// <summary>
    /// Copies the eighteen entries into a new array on each call; writing into the returned array
    /// leaves allValues unchanged.
    /// </summary>
    public static XbrlAttributeKind[] values()
    {
      XbrlAttributeKind[] source = XbrlAttributeKind.allValues;
      int length = source.Length;
      XbrlAttributeKind[] copy = new XbrlAttributeKind[length];
      ByteCodeHelper.arraycopy_fast((Array) source, 0, (Array) copy, 0, length);
      return copy;
    }

    /// <summary>
    /// Goes through java.lang.Enum.valueOf with this type's class. An exact lowercase name such as
    /// "minimum" returns Minimum; any other string throws IllegalArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XbrlAttributeKind valueOf(string name)
    {
      return (XbrlAttributeKind) java.lang.Enum.valueOf(ByteCodeHelper.getClassFromTypeHandle(typeof (XbrlAttributeKind).TypeHandle), name);
    }
  }
}
