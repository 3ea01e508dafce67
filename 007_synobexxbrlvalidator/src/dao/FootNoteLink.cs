/*
 * Groups the parts of one footnote link: its link type and role, lists of locators, arcs and
 * resources, a separate list of arc entries, and its source line. The four lists are created empty
 * and handed out by reference, so callers fill them directly, since there are no list setters.
 * Serialization runs through IKVM's Java serialization helpers.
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
	public class FootNoteLink : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		private string linkType;

		private string role;

		private ArrayList locators;

		private ArrayList arcs;

		private ArrayList resources;

		private List arcEntries;

		private int line;

		public virtual string GetLinkType()
		{
			return linkType;
		}

		public virtual int GetLine()
		{
			return line;
		}

		// Every list starts empty and linkType and role start as "", while line stays 0 until
		// SetLine is called.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FootNoteLink()
		{
			locators = new ArrayList();
			arcs = new ArrayList();
			resources = new ArrayList();
			arcEntries = new ArrayList();
			linkType = "";
			role = "";
		}

		public virtual void SetLinkType(string type)
		{
			linkType = type;
		}

		public virtual string GetRole()
		{
			return role;
		}

		public virtual void SetRole(string role)
		{
			this.role = role;
		}

		public virtual ArrayList GetLocators()
		{
			return locators;
		}

		public virtual ArrayList GetArcs()
		{
			return arcs;
		}

		public virtual ArrayList GetResources()
		{
			return resources;
		}

		public virtual void SetLine(int line)
		{
			this.line = line;
		}

		public virtual List GetArcEntries()
		{
			return arcEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder().append("FootNoteLink - type: ").append(this.GetLinkType()).append(" - Line: ").append(this.GetLine()).toString();
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Fields come back from info through readObject; the constructor's empty lists are not
		// created on this path.
		[HideFromJava]
		protected FootNoteLink(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
