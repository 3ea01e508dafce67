/*
 * Describes a context period by its start and end date strings, an instant flag and a source line;
 * a new period has both dates "" and is not instant.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Period : java.lang.Object
	{
		private string startDate;

		private string endDate;

		private int line;

		private bool isInstant;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Period()
		{
			startDate = "";
			endDate = "";
			isInstant = false;
		}

		/// <summary>
		/// Compares only the start and end strings, exactly and case-sensitively, with no date
		/// parsing; the instant flag and the line are ignored. Two new periods match, since both
		/// dates are "" on each.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsSamePeriod(Period other)
		{
			if (java.lang.String.instancehelper_equals(StartDate(), other.StartDate()) && java.lang.String.instancehelper_equals(EndDate(), other.EndDate()))
			{
				return true;
			}
			return false;
		}

		public virtual string StartDate()
		{
			return startDate;
		}

		public virtual string EndDate()
		{
			return endDate;
		}

		public virtual int Line()
		{
			return line;
		}

		public virtual bool IsInstant()
		{
			return isInstant;
		}

		public virtual void IsInstant(bool instant)
		{
			int num = instant ? 1 : 0;
			isInstant = num != 0;
		}

		public virtual void StartDate(string startDate)
		{
			this.startDate = startDate;
		}

		public virtual void EndDate(string endDate)
		{
			this.endDate = endDate;
		}

		public virtual void Line(int line)
		{
			this.line = line;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder("Period - StartDate: ").append(StartDate()).append(" - EndDate: ").append(EndDate()).append(" - Line: ").append(Line()).toString();
		}
	}
}
