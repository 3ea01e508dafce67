/*
 * Holds one typed member of a segment: a dimension and value pair, an entity id, the Saxon node it
 * was read from, a line index and an attribute map.
 */
using System;

namespace synobex.xbrl.validator.dao
{
	[Serializable]
	public class ContextRef
	{
		private System.String TypedMemberV;
		private java.util.HashMap TypedMemberAttributesHash;
		private System.String MemberTypeV;
		private System.String MemberXML_AttributeV;
		private System.String MemberXML_Attribute;
		private net.sf.saxon.om.NodeInfo MemberNodeInfoV;
		private int TypedMemberLineV;
		
		public virtual System.String GetPeriod()
		{
			return this.MemberTypeV;
		}

		public ContextRef()
		{
			TypedMemberAttributesHash = new java.util.HashMap();
		}
		
		public virtual System.String GetEntityId()
		{
			return TypedMemberV;
		}
		public virtual void SetEntityId(System.String a)
		{
			TypedMemberV = a;
		}
		
		public virtual void SetPeriod(System.String str)
		{
			MemberTypeV = str;
		}
		
		/// <summary>
		/// Mixes the node, period, entity id and scenario with the 31 multiplier, with null as
		/// zero. Int overflow wraps silently. Equals is not overridden; Segment.Matches compares
		/// typed members by dimension (GetPeriod) and value (GetScenario).
		/// </summary>
		public override int GetHashCode()
		{
			int prime = 1;
			prime = 31 * prime + (MemberNodeInfoV != null?MemberNodeInfoV.GetHashCode():0);
			prime = 31 * prime + (MemberXML_AttributeV != null?java.lang.String.instancehelper_hashCode(MemberXML_AttributeV):0);
			prime = 31 * prime + (MemberTypeV != null?java.lang.String.instancehelper_hashCode(MemberTypeV):0);
			prime = 31 * prime + (TypedMemberV != null?java.lang.String.instancehelper_hashCode(TypedMemberV):0);
			prime = 31 * prime + (MemberXML_Attribute != null?java.lang.String.instancehelper_hashCode(MemberXML_Attribute):0);
			return prime;
		}
		public virtual void SetScenario(System.String str)
		{
			MemberXML_Attribute = str;
		}
		
		public virtual System.String GetScenario()
		{
			return MemberXML_Attribute;
		}
		
		public virtual net.sf.saxon.om.NodeInfo GetNode()
		{
			return MemberNodeInfoV;
		}
		
		public virtual void SetNode(net.sf.saxon.om.NodeInfo ni)
		{
			MemberNodeInfoV = ni;
		}
		
		/// <summary>
		/// Stays 0 until SetIndex is called.
		/// </summary>
		public virtual int GetIndex()
		{
			return TypedMemberLineV;
		}
		
		public virtual void SetIndex(int i)
		{
			TypedMemberLineV = i;
		}
		
		/// <summary>
		/// Returns the map created in the constructor; the class has no setter for it, so entries
		/// are added through this reference.
		/// </summary>
		public virtual java.util.HashMap GetAttributes()
		{
			return TypedMemberAttributesHash;
		}
	}
}
