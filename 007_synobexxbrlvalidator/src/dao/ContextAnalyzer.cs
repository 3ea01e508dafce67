/*
 * Represents one XBRL context (its id, entity, segment, period, source XML node and line) and
 * gathers dimension data from its segment and entity into lists or maps that the caller supplies.
 * The Build methods read the segment first and then call the matching entity-level helper. As a
 * result, segment entries come before entity entries in lists and are overwritten by them in maps.
 * IsUsgaapEqual decides whether two contexts are equivalent and loosens the comparison when only
 * one side carries dimensions. Each dimension and comparison method except BuildDimensions logs
 * its entry and exit at INFO level through the shared static logger.
 */
using IKVM.Attributes;
using ikvm.runtime;
using java.io;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using org.apache.log4j;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace synobex.xbrl.validator.dao
{
	[Serializable]
	[SourceFile(null)]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class ContextAnalyzer : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private static Logger log;

		private XQItem item;

		private string id;

		private Entity context;

		private Segment segment;

		private Period period;

		private NodeInfo xmlNode;

		private int line;

		private HashSet entries;

		private bool marked;

		private HashMap dimensions;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		// Puts the member-to-value pair of each non-null explicit member into dimensionMap, so a
		// repeated member keeps the last value seen. Then it appends the period of every entry in
		// the entity's dimensions list that has one. A null explicit-member list is skipped; the
		// dimensions list is read without that check.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void FillDimensionMap(Entity entity, HashMap dimensionMap, List periods)
		{
			log.log(Level.INFO, (object)"Entering getDimensionMap method, of Context");
			if (entity.GetAttributes().GetExplicitMembers() != null)
			{
				for (int num = 0; num < entity.GetAttributes().GetExplicitMembers().size(); num++)
				{
					if (entity.GetAttributes().GetExplicitMembers().get(num) != null)
					{
						string member = ((DimensionKey)entity.GetAttributes().GetExplicitMembers().get(num)).GetMember();
						string value = ((DimensionKey)entity.GetAttributes().GetExplicitMembers().get(num)).GetValue();
						dimensionMap.put(member, value);
					}
				}
			}
			for (int num = 0; num < entity.GetAttributes().GetDimensions().size(); num++)
			{
				string member = ((ContextRef)entity.GetAttributes().GetDimensions().get(num)).GetPeriod();
				if (member != null)
				{
					periods.add(member);
				}
			}
			log.log(Level.INFO, (object)"Exiting getDimensionMap method, of Context");
		}

		// Walks the same data as FillDimensionMap but appends to parallel lists. A null member and
		// a null value are each dropped on their own, so the two lists can end up with different
		// lengths, and an index in one need not match the same index in the other.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CollectDimensions(Entity entity, List members, List values, List periods)
		{
			log.log(Level.INFO, (object)"Entering getDimension method, of Context");
			if (entity.GetAttributes().GetExplicitMembers() != null)
			{
				for (int num = 0; num < entity.GetAttributes().GetExplicitMembers().size(); num++)
				{
					if (entity.GetAttributes().GetExplicitMembers().get(num) != null)
					{
						string member = ((DimensionKey)entity.GetAttributes().GetExplicitMembers().get(num)).GetMember();
						string value = ((DimensionKey)entity.GetAttributes().GetExplicitMembers().get(num)).GetValue();
						if (member != null)
						{
							members.add(member);
						}
						if (value != null)
						{
							values.add(value);
						}
					}
				}
			}
			for (int num = 0; num < entity.GetAttributes().GetDimensions().size(); num++)
			{
				string member = ((ContextRef)entity.GetAttributes().GetDimensions().get(num)).GetPeriod();
				if (member != null)
				{
					periods.add(member);
				}
			}
			log.log(Level.INFO, (object)"Exiting getDimension method, of Context");
		}

		public virtual Segment GetSegment()
		{
			return segment;
		}

		// Returns a new list holding the value of each non-null explicit member, in list order,
		// including values that are themselves null. An absent explicit-member list gives an empty
		// result.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List GetDimensionTextContent(Entity entity)
		{
			log.log(Level.INFO, (object)"Entering getDimensiontextContent method, of Context");
			ArrayList arrayList = new ArrayList();
			if (entity.GetAttributes().GetExplicitMembers() != null)
			{
				for (int num = 0; num < entity.GetAttributes().GetExplicitMembers().size(); num++)
				{
					if (entity.GetAttributes().GetExplicitMembers().get(num) != null)
					{
						arrayList.add(((DimensionKey)entity.GetAttributes().GetExplicitMembers().get(num)).GetValue());
					}
				}
			}
			log.log(Level.INFO, (object)"Exiting getDimensiontextContent method, of Context");
			return arrayList;
		}

		public virtual Period GetPeriod()
		{
			return period;
		}

		public virtual Entity GetContext()
		{
			return context;
		}

		public virtual int GetLine()
		{
			return line;
		}

		static ContextAnalyzer()
		{
			log = Logger.getLogger(ikvm.@internal.ClassLiteral<ContextAnalyzer>.Value);
		}

		// A new instance gets empty, non-null segment, entity and period objects, so the getters
		// and IsUsgaapEqual can use them before any setter runs. The id starts as "", while item
		// and the XML node stay null.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContextAnalyzer()
		{
			item = null;
			entries = new HashSet();
			marked = false;
			dimensions = new HashMap();
			id = "";
			segment = new Segment();
			context = new Entity();
			period = new Period();
		}

		public virtual string GetId()
		{
			return id;
		}

		public virtual void SetId(string id)
		{
			this.id = id;
		}

		public virtual void SetSegment(Segment segment)
		{
			this.segment = segment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder(java.lang.String.valueOf((object)id)).append(" - Line: ").append(GetLine()).toString();
		}

		public virtual void SetPeriod(Period period)
		{
			this.period = period;
		}

		public virtual void SetContext(Entity context)
		{
			this.context = context;
		}

		// Fills the caller's lists in this order: segment explicit members, then segment period
		// refs, then the entity's data via CollectDimensions. For example, a segment member A with
		// value x plus an entity member B with value y leaves members as [A, B] and values as [x,
		// y]. The returned list is a new one that nothing here adds to, so results must be read
		// from the lists passed in.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List BuildDimensions(Segment segment, Entity entity, List members, List values, List periods)
		{
			ArrayList arrayList = new ArrayList();
			int num;
			if (segment.GetExplicitMembers().size() > 0)
			{
				for (num = 0; num < segment.GetExplicitMembers().size(); num++)
				{
					string text = ((DimensionKey)segment.GetExplicitMembers().get(num)).GetMember();
					string text2 = ((DimensionKey)segment.GetExplicitMembers().get(num)).GetValue();
					if (text != null)
					{
						members.add(text);
					}
					if (text2 != null)
					{
						values.add(text2);
					}
				}
			}
			if (segment.GetDimensions().size() > 0)
			{
				for (num = 0; num < segment.GetDimensions().size(); num++)
				{
					string text = ((ContextRef)segment.GetDimensions().get(num)).GetPeriod();
					if (text != null)
					{
						periods.add(text);
					}
				}
			}
			CollectDimensions(entity, members, values, periods);
			return arrayList;
		}

		// Puts the segment's pairs in first and the entity's pairs after, so the entity wins on a
		// shared member: segment A to x and entity A to y leave A mapped to y. The same map object
		// that was passed in is returned.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual HashMap BuildDimensionMap(Segment segment, Entity entity, HashMap dimensionMap, List periods)
		{
			log.log(Level.INFO, (object)"Entering getDimensionMap method, of Context");
			int num;
			if (segment.GetExplicitMembers().size() > 0)
			{
				for (num = 0; num < segment.GetExplicitMembers().size(); num++)
				{
					string member = ((DimensionKey)segment.GetExplicitMembers().get(num)).GetMember();
					string value = ((DimensionKey)segment.GetExplicitMembers().get(num)).GetValue();
					dimensionMap.put(member, value);
				}
			}
			if (segment.GetDimensions().size() > 0)
			{
				for (num = 0; num < segment.GetDimensions().size(); num++)
				{
					string member = ((ContextRef)segment.GetDimensions().get(num)).GetPeriod();
					if (member != null)
					{
						periods.add(member);
					}
				}
			}
			FillDimensionMap(entity, dimensionMap, periods);
			log.log(Level.INFO, (object)"Exiting getDimensionMap method, of Context");
			return dimensionMap;
		}

		// Lists each segment explicit member's value, then appends the entity's values from
		// GetDimensionTextContent; period refs are not included.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List BuildDimensionTextContent(Segment segment, Entity entity)
		{
			log.log(Level.INFO, (object)"Entering getDimensiontextContent method, of Context");
			ArrayList arrayList = new ArrayList();
			for (int num = 0; num < segment.GetExplicitMembers().size(); num++)
			{
				arrayList.add(((DimensionKey)segment.GetExplicitMembers().get(num)).GetValue());
			}
			arrayList.addAll((java.util.Collection)GetDimensionTextContent(entity));
			log.log(Level.INFO, (object)"Exiting getDimensiontextContent method, of Context");
			return arrayList;
		}

		public virtual void SetLine(int line)
		{
			this.line = line;
		}

		// A side counts as dimensional when its segment has explicit members, or when its entity's
		// first explicit member has a dimension name not ending in "explicitMember". If one side
		// is dimensional and the other side's entity has no explicit members, only the entity
		// QName and the period are compared, and segment contents are ignored. For example, a
		// context with segment member A matches a plain context that has the same QName and
		// period. Otherwise entity, segment and period must all match.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsUsgaapEqual(ContextAnalyzer other)
		{
			log.log(Level.INFO, (object)"Entering usgaapequals method, of Context");
			// Only the first explicit member is inspected; a later member with a different
			// dimension name does not change the outcome.
			if ((GetContext().GetAttributes().GetExplicitMembers().size() > 0 && !java.lang.String.instancehelper_endsWith(((DimensionKey)GetContext().GetAttributes().GetExplicitMembers().get(0)).GetDimension(), "explicitMember")) || GetSegment().GetExplicitMembers().size() > 0)
			{
				if (other.GetContext().GetAttributes().GetExplicitMembers().size() == 0)
				{
					if (GetContext().GetQName().IsSameAs(other.GetContext().GetQName()) && GetPeriod().IsSamePeriod(other.GetPeriod()))
					{
						log.log(Level.INFO, (object)"Exiting usgaapequals method, of Context");
						return true;
					}
					log.log(Level.INFO, (object)"Exiting usgaapequals method, of Context");
					return false;
				}
			}
			// Repeats the check above with the roles swapped, so the loose comparison applies
			// whichever side carries the dimensions.
			if ((other.GetContext().GetAttributes().GetExplicitMembers().size() > 0 && !java.lang.String.instancehelper_endsWith(((DimensionKey)other.GetContext().GetAttributes().GetExplicitMembers().get(0)).GetDimension(), "explicitMember")) || other.GetSegment().GetExplicitMembers().size() > 0)
			{
				if (GetContext().GetAttributes().GetExplicitMembers().size() == 0)
				{
					if (GetContext().GetQName().IsSameAs(other.GetContext().GetQName()) && GetPeriod().IsSamePeriod(other.GetPeriod()))
					{
						log.log(Level.INFO, (object)"Exiting usgaapequals method, of Context");
						return true;
					}
					log.log(Level.INFO, (object)"Exiting usgaapequals method, of Context");
					return false;
				}
			}
			// In the remaining case, entity, segment and period must all agree, as judged by those
			// types' own IsSameAs, Matches and IsSamePeriod methods.
			if (GetContext().IsSameAs(other.GetContext()) && GetSegment().Matches(other.GetSegment()) && GetPeriod().IsSamePeriod(other.GetPeriod()))
			{
				log.log(Level.INFO, (object)"Exiting usgaapequals method, of Context");
				return true;
			}
			log.log(Level.INFO, (object)"Exiting usgaapequals method, of Context");
			return false;
		}

		public virtual NodeInfo GetXmlNode()
		{
			return xmlNode;
		}

		public virtual void SetXmlNode(NodeInfo node)
		{
			xmlNode = node;
		}

		public virtual void SetItem(XQItem item)
		{
			this.item = item;
		}

		// Returns the live map created in the constructor, not a copy, so changes made by callers
		// show up in later calls.
		public virtual HashMap GetDimensions()
		{
			return dimensions;
		}

		public static implicit operator Serializable(ContextAnalyzer analyzer)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = analyzer;
			return result;
		}

		// Serialization in both directions goes through the runtime's Java serialization helpers:
		// writing happens here and reading happens in the protected constructor below.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected ContextAnalyzer(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
