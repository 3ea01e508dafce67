/*
 * Holds descriptive text about a report, such as title, author, publisher, language, revision and
 * source, plus an integer count.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	public class ReportInfo
	{
		private System.String title;
		private System.String author;
		private System.String publisher;
		private System.String subject;
		private System.String copyright;
		private System.String language;
		private System.String release;
		private System.String revision;
		private System.String source;
		private System.String notes;
		private int count;

		public virtual System.String GetTitle()
		{
			return title;
		}
		public virtual void SetTitle(System.String str)
		{
			title = str;
		}
		public virtual System.String GetAuthor()
		{
			return author;
		}
		public virtual void SetAuthor(System.String str)
		{
			author = str;
		}
		public virtual System.String GetPublisher()
		{
			return publisher;
		}
		public virtual void SetPublisher(System.String str)
		{
			publisher = str;
		}
		public virtual System.String GetCopyright()
		{
			return copyright;
		}
		public virtual void SetCopyright(System.String str)
		{
			copyright = str;
		}
		public virtual System.String GetLanguage()
		{
			return language;
		}
		public virtual void SetLanguage(System.String str)
		{
			language = str;
		}
		public virtual void SetRelease(System.String str)
		{
			release = str;
		}
		public virtual System.String GetRevision()
		{
			return revision;
		}
		public virtual void SetRevision(System.String str)
		{
			revision = str;
		}
		public virtual System.String GetSource()
		{
			return source;
		}
		public virtual void SetSource(System.String str)
		{
			source = str;
		}
		public virtual int GetCount()
		{
			return count;
		}
		public virtual void SetCount(int i)
		{
			count = i;
		}

		/// <summary>
		/// Every text field starts as "", so getters return empty strings rather than null until
		/// set, and count keeps its default of 0. The setters store whatever they receive, null
		/// included.
		/// </summary>
		public ReportInfo()
		{
			release = "";
			title = "";
			subject = "";
			author = "";
			publisher = "";
			copyright = "";
			language = "";
			revision = "";
			source = "";
			notes = "";
		}
	}
}
