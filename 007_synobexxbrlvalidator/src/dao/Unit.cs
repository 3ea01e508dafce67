/*
 * Describes one unit: an id, two measure lists, divide, numerator and denominator strings, a
 * source line and an XQuery item. The constructor gives every string "" and both lists empty
 * values, and toString prints all of them for messages. Equality uses .NET ordinal string
 * comparison and the hash uses the .NET string hash, so units with equal ids always hash alike.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using java.util;

using javax.xml.xquery;

namespace synobex.xbrl.validator.dao
{
	/// <summary>
	/// Unit definition. Equality and hashCode both rest only on unitId.
	/// </summary>
	[SourceFile(null)]
	public class Unit : java.lang.Object
	{
		private string unitId;

		private XQItem item;

		private List measure1;

		private List measure2;

		private string divide;

		private string numerator;

		private string denominator;

		private int line;

		public virtual List GetMeasure1()
		{
			return measure1;
		}

		public virtual List GetMeasure2()
		{
			return measure2;
		}

		public virtual string GetUnitId()
		{
			return unitId;
		}

		public virtual string GetDivide()
		{
			return divide;
		}

		public virtual string GetNumerator()
		{
			return numerator;
		}

		public virtual string GetDenominator()
		{
			return denominator;
		}

		public virtual int GetLine()
		{
			return line;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Unit()
		{
			item = null;
			unitId = "";
			measure1 = new ArrayList();
			measure2 = new ArrayList();
			divide = "";
			numerator = "";
			denominator = "";
		}

		public virtual void SetUnitId(string idVal)
		{
			unitId = idVal;
		}

		public virtual void SetDivide(string divide)
		{
			this.divide = divide;
		}

		public virtual void SetNumerator(string numerator)
		{
			this.numerator = numerator;
		}

		public virtual void SetDenominator(string denominator)
		{
			this.denominator = denominator;
		}

		public virtual void SetLine(int lineNo)
		{
			line = lineNo;
		}

		/// <summary>
		/// Example: id "USD" with nothing else set gives "unit - id: USD - divide:  - numerator:  -
		/// denominator:  - measure1: [] - measure2: [] - Line: 0"; each list prints through its own
		/// toString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder().append("unit - id: ").append(GetUnitId()).append(" - divide: ").append(GetDivide()).append(" - numerator: ").append(GetNumerator()).append(" - denominator: ").append(GetDenominator()).append(" - measure1: ").append(GetMeasure1()).append(" - measure2: ").append(GetMeasure2()).append(" - Line: ").append(GetLine())
				.toString();
		}

		/// <summary>
		/// Only another Unit can be equal, and the two ids are compared with case-sensitive ordinal
		/// string Equals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			return obj is Unit && ((Unit)obj).GetUnitId().Equals(GetUnitId());
		}

		/// <summary>
		/// This is the .NET string hash, not the Java 31-based formula the other classes here use,
		/// so its values differ from theirs; a null unitId gives 0.
		/// </summary>
		public override int hashCode()
		{
			return (unitId == null) ? 0 : unitId.GetHashCode();
		}

		public virtual void SetItem(XQItem xqi)
		{
			item = xqi;
		}
	}
}
