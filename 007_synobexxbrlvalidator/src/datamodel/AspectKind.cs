/*
 * Defines a fixed set of ten aspect kinds as a Java-style enum built on java.lang.Enum: concept
 * properties, two filter combinators and two measure choices. The static constructor creates each
 * constant once, with a lowercase name string and an ordinal from 0 to 9, and then stores them in
 * that same order in allValues. values hands out a copy of that array, and valueOf finds a
 * constant by its lowercase name through java.lang.Enum.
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
  [SourceFile(null)]
  [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
  internal sealed class AspectKind : java.lang.Enum
  {
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind ConceptName;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind ConceptPeriodType;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind ConceptBalance;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind ConceptCustomAttribute;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind ConceptDataType;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind ConceptSubstitutionGroup;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind AndFilter;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind OrFilter;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind GeneralMeasures;
    [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
    public static AspectKind SingleMeasure;
    /// <summary>
    /// Holds the constants in ordinal order, so index i is the constant whose ordinal is i; for
    /// example, index 6 is AndFilter and index 9 is SingleMeasure.
    /// </summary>
    [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
    private static AspectKind[] allValues;

    /// <summary>
    /// Has an empty body, so calling it only makes sure the static constructor has run, because C#
    /// runs an explicit static constructor before the first access to any static member.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static void EnsureInitialized()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private AspectKind(string name, int ordinal)
      : base(name, ordinal)
    {
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// The name strings are lowercase and so differ from the field names. Ordinals follow
    /// declaration order, and compareTo and values() both use that order.
    /// </summary>
    static AspectKind()
    {
      AspectKind.ConceptName = new AspectKind("conceptname", 0);
      AspectKind.ConceptPeriodType = new AspectKind("conceptperiodtype", 1);
      AspectKind.ConceptBalance = new AspectKind("conceptbalance", 2);
      AspectKind.ConceptCustomAttribute = new AspectKind("conceptcustomattribute", 3);
      AspectKind.ConceptDataType = new AspectKind("conceptdatatype", 4);
      AspectKind.ConceptSubstitutionGroup = new AspectKind("conceptsubstitutiongroup", 5);
      AspectKind.AndFilter = new AspectKind("andfilter", 6);
      AspectKind.OrFilter = new AspectKind("orfilter", 7);
      AspectKind.GeneralMeasures = new AspectKind("generalmeasures", 8);
      AspectKind.SingleMeasure = new AspectKind("singlemeasure", 9);
      // This array must list the constants in the same order as their ordinals, or values() would
      // no longer match ordinal().
      AspectKind.allValues = new AspectKind[10]
      {
        AspectKind.ConceptName,
        AspectKind.ConceptPeriodType,
        AspectKind.ConceptBalance,
        AspectKind.ConceptCustomAttribute,
        AspectKind.ConceptDataType,
        AspectKind.ConceptSubstitutionGroup,
        AspectKind.AndFilter,
        AspectKind.OrFilter,
        AspectKind.GeneralMeasures,
        AspectKind.SingleMeasure
      };
    }

    /// <summary>
    /// Returns a fresh copy on each call, so a caller that writes into the result cannot change
    /// allValues or what later callers see.
    /// </summary>
    public static AspectKind[] values()
    {
      AspectKind[] source = AspectKind.allValues;
      int length = source.Length;
      AspectKind[] copy = new AspectKind[length];
      ByteCodeHelper.arraycopy_fast((Array) source, 0, (Array) copy, 0, length);
      return copy;
    }

    /// <summary>
    /// Matches the constructor's name string exactly: valueOf("singlemeasure") returns
    /// SingleMeasure, while valueOf("SingleMeasure") throws IllegalArgumentException, as
    /// java.lang.Enum.valueOf does for a name it does not know.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static AspectKind valueOf(string name)
    {
      return (AspectKind) java.lang.Enum.valueOf(ByteCodeHelper.getClassFromTypeHandle(typeof (AspectKind).TypeHandle), name);
    }
  }
}
