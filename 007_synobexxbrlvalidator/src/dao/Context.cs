/*
 * Carries one context: identifier, scheme and period strings, a segment list, a source line and a
 * list of entries. The default constructor starts the strings as "" and the lists empty, so
 * getters return non-null values until a setter stores otherwise. The lists are handed out by
 * reference and callers add to them directly, since there are no list setters. Serialization goes
 * through IKVM's Java serialization helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

using java.util;

namespace synobex.xbrl.validator.dao
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[SourceFile(null)]
	public class Context : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		private string identifier;

		private string scheme;

		private string period;

		private List segments;

		private int line;

		private List entries;

		public virtual List GetEntries()
		{
			return entries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Context()
		{
			segments = new ArrayList();
			entries = new ArrayList();
			identifier = "";
			scheme = "";
			period = "";
		}

		public virtual string GetIdentifier()
		{
			return identifier;
		}

		public virtual void SetIdentifier(string id)
		{
			identifier = id;
		}

		public virtual string GetScheme()
		{
			return scheme;
		}

		public virtual void SetScheme(string scheme)
		{
			this.scheme = scheme;
		}

		public virtual string GetPeriod()
		{
			return period;
		}

		public virtual void SetPeriod(string period)
		{
			this.period = period;
		}

		public virtual List GetSegments()
		{
			return segments;
		}

		public virtual int GetLine()
		{
			return line;
		}

		public virtual void SetLine(int lineNum)
		{
			line = lineNum;
		}

		// Delegates to IKVM's writeObject; the explicit ISerializable method below forwards here,
		// so an override in a subclass is the one .NET serialization reaches.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// The deserialization constructor fills fields from info through readObject and does not
		// apply the default constructor's initial values.
		[HideFromJava]
		protected Context(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
