/*
 * Holds a single text string, null until SetText stores one.
 */
using System;
using ikvm.@internal;
using ikvm.runtime;
using ikvm.lang;
using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Note : java.lang.Object
	{
		public Note()
		{
		}

		public virtual string GetText()
		{
			return this.text;
		}

		public virtual void SetText(string str)
		{
			this.text = str;
		}

		private string text;
	}
}
