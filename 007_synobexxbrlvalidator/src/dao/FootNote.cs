/*
 * Holds one footnote resource: its label, language, href, role, local name, value text, content
 * and source line. Serialization goes through IKVM's Java serialization bridge. hashCode covers
 * only language, role, href and value, so the remaining fields can change without altering the
 * hash.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

namespace synobex.xbrl.validator.dao
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[SourceFile(null)]
	public class FootNote : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		private string label;

		private string language;

		private string href;

		private string role;

		private string localName;

		private string value;

		private int line;

		private string content;

		public virtual string GetLocalName()
		{
			return localName;
		}

		public virtual int GetLine()
		{
			return line;
		}

		public virtual string GetContent()
		{
			return content;
		}

		public virtual void SetContent(string content)
		{
			this.content = content;
		}

		// value and content are not set here, so GetValue and GetContent return null until they
		// are assigned; hashCode copes with the null value by counting it as 0.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FootNote()
		{
			label = "";
			language = "";
			href = "";
			role = "";
			localName = "";
		}

		public virtual string GetLabel()
		{
			return label;
		}

		// For example, with language, role and href all "" (Java hash 0) and value null, each step
		// multiplies by 31, giving 31*31*31*31 = 923521. Footnotes that differ only in label,
		// localName, content or line hash alike.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((language != null) ? java.lang.String.instancehelper_hashCode(language) : 0);
			num = 31 * num + ((role != null) ? java.lang.String.instancehelper_hashCode(role) : 0);
			num = 31 * num + ((href != null) ? java.lang.String.instancehelper_hashCode(href) : 0);
			return 31 * num + ((value != null) ? java.lang.String.instancehelper_hashCode(value) : 0);
		}

		public virtual void SetLabel(string label)
		{
			this.label = label;
		}

		public virtual string GetLanguage()
		{
			return language;
		}

		public virtual void SetLanguage(string language)
		{
			this.language = language;
		}

		public virtual string GetHref()
		{
			return href;
		}

		public virtual void SetHref(string href)
		{
			this.href = href;
		}

		public virtual string GetRole()
		{
			return role;
		}

		public virtual void SetRole(string role)
		{
			this.role = role;
		}

		public virtual void SetLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual void SetLine(int line)
		{
			this.line = line;
		}

		public virtual string GetValue()
		{
			return value;
		}

		public virtual void SetValue(string value)
		{
			this.value = value;
		}

		// Prints only the local name and the line, for example "FootNote - LocalName: footnote -
		// Line: 7".
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder().append("FootNote - LocalName: ").append(GetLocalName()).append(" - Line: ").append(this.GetLine()).toString();
		}

		// Delegates to IKVM's writeObject; the explicit interface method below forwards here, so a
		// subclass can override it.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Restores fields from info through readObject instead of running the default
		// constructor's initialisation.
		[HideFromJava]
		protected FootNote(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
