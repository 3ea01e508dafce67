/*
 * Holds one explicit member of a segment: dimension, member and value strings, a label, a priority
 * number and an attribute map. Segment.Matches calls Equals on these keys when it checks explicit
 * members.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	
	public class DimensionKey
	{
		private System.String ExplicitMemberV;
		private java.util.HashMap ExMemberAttributesHash;
		private System.String MemberValueV;
		private System.String DimensionTypeV;
		private System.String MemberXML_Attibute;
		private int ExplicitMemberLine;

		public virtual System.String GetDimension()
		{
			return this.ExplicitMemberV;
		}
		public virtual System.String GetMember()
		{
			return this.MemberValueV;
		}
		public virtual System.String GetValue()
		{
			return DimensionTypeV;
		}

		public DimensionKey()
		{
			ExMemberAttributesHash = new java.util.HashMap();
		}
		
		public virtual void SetDimension(System.String a)
		{
			ExplicitMemberV = a;
		}
		
		public virtual void SetMember(System.String a)
		{
			MemberValueV = a;
		}
		public virtual void SetValue(System.String str)
		{
			DimensionTypeV = str;
		}

		/// <summary>
		/// Folds label, member, dimension and value with the 31 multiplier, counts null as 0 and
		/// lets int overflow wrap. Two keys with the same four strings get the same hash whatever
		/// their priority or attributes.
		/// </summary>
		public override int GetHashCode()
		{
			int prime = 1;
			prime = 31 * prime + (MemberXML_Attibute != null?java.lang.String.instancehelper_hashCode(MemberXML_Attibute):0);
			prime = 31 * prime + (MemberValueV != null?java.lang.String.instancehelper_hashCode(MemberValueV):0);
			prime = 31 * prime + (ExplicitMemberV != null?java.lang.String.instancehelper_hashCode(ExplicitMemberV):0);
			prime = 31 * prime + (DimensionTypeV != null?java.lang.String.instancehelper_hashCode(DimensionTypeV):0);
			return prime;
		}
		
		public virtual void SetLabel(System.String str)
		{
			MemberXML_Attibute = str;
		}
		
		public virtual int GetPriority()
		{
			return ExplicitMemberLine;
		}
		
		public virtual void SetPriority(int i)
		{
			ExplicitMemberLine = i;
		}
		
		/// <summary>
		/// Hands out the map created in the constructor, which no method replaces, so callers add
		/// attributes through this reference.
		/// </summary>
		public virtual java.util.HashMap GetAttributes()
		{
			return ExMemberAttributesHash;
		}
	}
}
