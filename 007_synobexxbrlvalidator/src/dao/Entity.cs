/*
 * Holds an entity's name, QName, Segment and source line. IsSameAs decides identity by comparing
 * name, QName and Segment, but not the line.
 */
using System;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Entity : java.lang.Object
	{
		/// <summary>
		/// Alias of GetAttributes: both return the same Segment object.
		/// </summary>
		public virtual Segment GetSegment() { return GetAttributes(); }

		public virtual QName GetQName()
		{
			return this.qName;
		}

		public virtual Segment GetAttributes()
		{
			return this.attributes;
		}

		public virtual string GetName()
		{
			return this.name;
		}

		public virtual int GetLine()
		{
			return this.line;
		}

		public virtual void SetQName(QName qNameValue)
		{
			this.qName = qNameValue;
		}

		public virtual void SetAttributes(Segment segment)
		{
			this.attributes = segment;
		}

		public virtual void SetName(string str)
		{
			this.name = str;
		}

		/// <summary>
		/// QName and Segment start as empty objects so IsSameAs can call into them; line stays 0.
		/// </summary>
		public Entity()
		{
			this.qName = new QName();
			this.attributes = new Segment();
			this.name = "";
		}

		public virtual void SetLine(int i)
		{
			this.line = i;
		}

		/// <summary>
		/// The &amp;&amp; chain stops at the first mismatch, so Segment.Matches runs only when name
		/// and QName already agree. A null entity throws NullReferenceException at entity.GetName.
		/// </summary>
		public virtual bool IsSameAs(Entity entity)
		{
			if (java.lang.String.instancehelper_equals(this.GetName(), entity.GetName()) && this.GetQName().IsSameAs(entity.GetQName()) && this.GetAttributes().Matches(entity.GetAttributes()))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			return new java.lang.StringBuilder(128).append("Entity - name: ").append(this.GetName()).append(" - Line: ").append(this.GetLine()).toString();
		}

		private QName qName;

		private Segment attributes;

		private string name;

		private int line;
	}
}
