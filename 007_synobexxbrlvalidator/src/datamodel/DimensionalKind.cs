/*
 * Defines eight dimensional kinds as a Java-style enum on java.lang.Enum, covering dimensions,
 * QNames and QName expressions, link and arc roles, members, axes and variables. The static
 * constructor builds each constant with a lowercase name and an ordinal from 0 to 7 and fills
 * allValues in that order. values returns a copy of the array, and valueOf looks a constant up by
 * its lowercase name.
 */
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using System;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.datamodel
{
  [Serializable]
  [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
  [SourceFile(null)]
  internal sealed class DimensionalKind : java.lang.Enum
  {
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind Dimension;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind QName;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind QNameExpression;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind LinkRole;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind Member;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind ArcRole;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind Axis;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static DimensionalKind Variable;
    /// <summary>
    /// Kept in ordinal order, so allValues[4] is Member and allValues[7] is Variable.
    /// </summary>
    [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
    private static DimensionalKind[] allValues;

    /// <summary>
    /// The body is empty; calling it makes sure the static constructor has filled every constant
    /// before any of them is read.
    /// </summary>
    [SpecialName]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EnsureInitialized()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private DimensionalKind(string name, int ordinal)
      : base(name, ordinal)
    {
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Each constant is built exactly once here, so reference equality (==) is enough to compare
    /// two DimensionalKind values.
    /// </summary>
    static DimensionalKind()
    {
      DimensionalKind.Dimension = new DimensionalKind("dimension", 0);
      DimensionalKind.QName = new DimensionalKind("qname", 1);
      DimensionalKind.QNameExpression = new DimensionalKind("qnameexpression", 2);
      DimensionalKind.LinkRole = new DimensionalKind("linkrole", 3);
      DimensionalKind.Member = new DimensionalKind("member", 4);
      DimensionalKind.ArcRole = new DimensionalKind("arcrole", 5);
      DimensionalKind.Axis = new DimensionalKind("axis", 6);
      DimensionalKind.Variable = new DimensionalKind("variable", 7);
      DimensionalKind.allValues = new DimensionalKind[8]
      {
        DimensionalKind.Dimension,
        DimensionalKind.QName,
        DimensionalKind.QNameExpression,
        DimensionalKind.LinkRole,
        DimensionalKind.Member,
        DimensionalKind.ArcRole,
        DimensionalKind.Axis,
        DimensionalKind.Variable
      };
    }

    /// <summary>
    /// Copies allValues into a new array of the same length, so changes a caller makes to the
    /// result never reach the shared array.
    /// </summary>
    public static DimensionalKind[] values()
    {
      DimensionalKind[] source = DimensionalKind.allValues;
      int length = source.Length;
      DimensionalKind[] copy = new DimensionalKind[length];
      ByteCodeHelper.arraycopy_fast((Array) source, 0, (Array) copy, 0, length);
      return copy;
    }

    /// <summary>
    /// Looks up by the lowercase name string: "qnameexpression" yields QNameExpression, while
    /// "QNameExpression" is not found and java.lang.Enum.valueOf throws IllegalArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DimensionalKind valueOf(string name)
    {
      return (DimensionalKind) java.lang.Enum.valueOf(ByteCodeHelper.getClassFromTypeHandle(typeof (DimensionalKind).TypeHandle), name);
    }
  }
}
