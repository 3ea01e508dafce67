/*
 * Models a context segment by name and type, with a list of explicit members (DimensionKey), a
 * list of typed members (ContextRef), its node, its line and two flags. Matches decides whether
 * two segments are equivalent, and GetMembers and GetExplicitMembers return the same list.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	
	public class Segment
	{
		public virtual java.util.List GetMembers() { return GetExplicitMembers(); }

		private System.String NameV;
		private java.util.List ExplicitMembersV;
		private java.util.List TypedMembersV;
		private bool mergedV;
		private net.sf.saxon.om.NodeInfo nodeV;
		private System.String TypeV;
		private int LineV;
		private bool CFV;

		public Segment()
		{
			TypedMembersV = new java.util.ArrayList();
			this.ExplicitMembersV = new java.util.ArrayList();
			// The type starts as "", so GetSegmentType and the type comparison in Matches see an
			// empty string rather than null until SetSegmentType is called.
			this.TypeV = System.String.Empty;
		}

		/// <summary>
		/// Two segments match when both names are null, or when names and types are equal, member
		/// counts agree, each explicit member of this equals some explicit member of b, and each
		/// typed member finds a partner. Example: name "s", type "" and no members on both sides
		/// returns true at once; names "s" and "t" return false; one null name returns false.
		/// </summary>
		public virtual bool Matches(Segment b)
		{
			if (this.GetName() != null && b.GetName() != null && java.lang.String.instancehelper_equals(this.GetName(), (System.Object) b.GetName()) && java.lang.String.instancehelper_equals(GetSegmentType(), (System.Object) b.GetSegmentType()))
			{
				if (GetExplicitMembers().size() != b.GetExplicitMembers().size() || b.GetDimensions().size() != this.GetDimensions().size())
				{
					return false;
				}
				if (GetExplicitMembers().size() == 0 && b.GetExplicitMembers().size() == 0 && b.GetDimensions().size() == 0 && this.GetDimensions().size() == 0)
				{
					return true;
				}
				try
				{
					int i = 0;
					while (i < GetExplicitMembers().size())
					{
						int j = 0;
						int k = 0;
						while (k < b.GetExplicitMembers().size())
						{
							// DimensionKey.Equals decides each match; the inner loop stops at the
							// first hit, and j records whether a hit was found.
							if (((DimensionKey) GetExplicitMembers().get(i)).Equals((System.Object) b.GetExplicitMembers().get(k)))
							{
								j = 1;
								break;
							}
							k++;
						}
						if (j == 0)
						{
							return false;
						}
						i++;
					}
					// All explicit members match; the typed members are compared below.
				}
				catch (System.Exception)
				{
				}
				// An exception thrown in the explicit-member loop is caught without effect, and
				// checking continues with the typed members here.
				try
				{
					int i = 0;
					// Pairing is not one-to-one: the counts were compared above, but one typed
					// member of b can serve as the partner for several members of this.
					while (i < GetDimensions().size())
					{
						int j = 0;
						while (j < b.GetDimensions().size())
						{
							// Each typed member of this segment must have the dimension and value of
							// some typed member of b; order does not matter.
							ContextRef member = (ContextRef) GetDimensions().get(i);
							ContextRef other = (ContextRef) b.GetDimensions().get(j);
							if (System.String.Equals(member.GetPeriod(), other.GetPeriod()) && System.String.Equals(member.GetScenario(), other.GetScenario()))
							{
								break;
							}
							j++;
						}
						// j only reaches b's count when no break happened, meaning no partner was
						// found for this member.
						if (j == b.GetDimensions().size())
						{
							return false;
						}
						i++;
					}
				}
				catch (System.Exception)
				{
				}
			}
			else
			{
				// Reached when a name is null or when names or types differ. Two null names fall
				// through to true; every other case returns false, including equal names with
				// different types.
				if (GetName() == null && b.GetName() != null)
				{
					return false;
				}
				if (GetName() != null && b.GetName() == null)
				{
					return false;
				}
				if (GetName() != null && b.GetName() != null)
				{
					return false;
				}
			}
			return true;
		}
		
		public virtual java.util.List GetDimensions()
		{
			return TypedMembersV;
		}
		public virtual System.String GetName()
		{
			return NameV;
		}
		public virtual java.util.List GetExplicitMembers()
		{
			return ExplicitMembersV;
		}
		public virtual System.String GetSegmentType()
		{
			return TypeV;
		}
		public virtual int GetLine()
		{
			return LineV;
		}
		public virtual bool IsValid()
		{
			return mergedV;
		}
		public virtual void SetValid(bool b)
		{
			mergedV = b;
		}
		public virtual bool IsDirty()
		{
			return CFV;
		}
		public virtual void SetDirty(bool b)
		{
			CFV = b;
		}
		public virtual void SetName(System.String str)
		{
			NameV = str;
		}
		public virtual void SetSegmentType(System.String str)
		{
			TypeV = str;
		}
		public virtual void SetLine(int i)
		{
			LineV = i;
		}
		public override System.String ToString()
		{
			return new java.lang.StringBuilder().append("Segment - name: ").append(GetName()).append(" - type: ").append(GetSegmentType()).append(" - arrExplicitMember: ").append((System.Object) GetExplicitMembers()).append(" - Line: ").append(GetLine()).toString();
		}
		public virtual void SetNode(net.sf.saxon.om.NodeInfo ni)
		{
			nodeV = ni;
		}
	}
}
