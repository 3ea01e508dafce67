/*
 * Collects the parts of a parsed linkbase document: a root QName, a version number, one slot each
 * for an AttributeInfo, a SchemaImport, a Locator, a ListDescriptor and an ExtendedLink, and a
 * list of children. Each setter replaces the slot's previous value, so a second call overwrites
 * rather than adds. Only the children list can hold several entries.
 */
using System;

namespace synobex.xbrl.validator.dao.Linkbase
{
	[global::IKVM.Attributes.SourceFile(null)]
	public class LinkbaseDocument : global::java.lang.Object
	{
		private global::javax.xml.@namespace.QName root;

		private global::synobex.xbrl.validator.dao.Linkbase.AttributeInfo arcKind;

		private global::synobex.xbrl.validator.dao.Linkbase.SchemaImport resourceKey;

		private global::synobex.xbrl.validator.dao.Linkbase.Locator locator;

		private global::synobex.xbrl.validator.dao.Linkbase.ListDescriptor locatorResource;

		private global::synobex.xbrl.validator.dao.Linkbase.ExtendedLink extendedLink;

		private global::java.util.List children;

		private int version;

		/// <summary>
		/// Children is created here, so GetChildren does not return null. Every other reference
		/// slot stays null, and version stays 0, until its setter runs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinkbaseDocument()
		{
			children = new global::java.util.ArrayList();
		}

		public virtual void SetVersion(int number)
		{
			version = number;
		}

		public virtual void SetRoot(global::javax.xml.@namespace.QName qName)
		{
			root = qName;
		}

		public virtual void SetArcKind(global::synobex.xbrl.validator.dao.Linkbase.AttributeInfo attributeInfo)
		{
			arcKind = attributeInfo;
		}

		public virtual void SetResourceKey(global::synobex.xbrl.validator.dao.Linkbase.SchemaImport schemaImport)
		{
			resourceKey = schemaImport;
		}

		public virtual void SetLocator(global::synobex.xbrl.validator.dao.Linkbase.Locator locatorValue)
		{
			locator = locatorValue;
		}

		public virtual void SetLocatorResource(global::synobex.xbrl.validator.dao.Linkbase.ListDescriptor listDescriptor)
		{
			locatorResource = listDescriptor;
		}

		public virtual void SetExtendedLink(global::synobex.xbrl.validator.dao.Linkbase.ExtendedLink link)
		{
			extendedLink = link;
		}

		/// <summary>
		/// Hands out the list itself, so additions made by one caller show up for every later
		/// caller.
		/// </summary>
		public virtual global::java.util.List GetChildren()
		{
			return children;
		}
	}
}
