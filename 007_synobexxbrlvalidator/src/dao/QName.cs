/*
 * Pairs a prefix with a local name, plus a line and an attribute map that the constructor creates
 * empty. IsSameAs treats two QNames as equal when both prefix and local name are equal, ignoring
 * line and attributes.
 */
using System;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class QName : java.lang.Object
	{
		public virtual string GetLocalName()
		{
			return this.localName;
		}

		public virtual string GetPrefix()
		{
			return this.prefix;
		}

		public QName()
		{
			this.attributes = new java.util.HashMap();
		}

		public virtual void SetLocalName(string str)
		{
			this.localName = str;
		}

		public virtual void SetPrefix(string str)
		{
			this.prefix = str;
		}

		public virtual void SetLine(int i)
		{
			this.line = i;
		}

		/// <summary>
		/// Any exception in the comparison, such as one from a null qName argument, is caught and
		/// reported as false instead of being thrown.
		/// </summary>
		public virtual bool IsSameAs(QName qName)
		{
			try
			{
				if (java.lang.String.instancehelper_equals(this.GetLocalName(), qName.GetLocalName()) && java.lang.String.instancehelper_equals(this.GetPrefix(), qName.GetPrefix()))
				{
					return true;
				}
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public virtual java.util.HashMap GetAttributes()
		{
			return this.attributes;
		}

		private string localName;

		private string prefix;

		private int line;

		private java.util.HashMap attributes;
	}
}
