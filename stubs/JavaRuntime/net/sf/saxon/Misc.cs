// Stand-in for the smaller Saxon 9.1 pieces 007 names: net.sf.saxon.Configuration,
// expr.XPathContext/ReversibleIterator/LastPositionFinder, sort.StringCollator/SubstringMatcher/
// GenericAtomicComparer, type.Type (node kinds), value.AtomicValue/SingletonItem and
// trans.XPathException.
namespace net.sf.saxon
{
	public class Configuration : java.lang.Object
	{
		internal static readonly Configuration Default = new Configuration();

		private readonly net.sf.saxon.expr.XPathContext conversionContext;

		public Configuration()
		{
			conversionContext = new net.sf.saxon.expr.XPathContext(this);
		}

		public net.sf.saxon.expr.XPathContext getConversionContext()
		{
			return conversionContext;
		}
	}
}

namespace net.sf.saxon.expr
{
	/// <summary>The dynamic context Saxon hands to comparers; here it only knows its configuration.</summary>
	public class XPathContext : java.lang.Object
	{
		private readonly Configuration configuration;

		internal XPathContext(Configuration configuration)
		{
			this.configuration = configuration;
		}

	}

	public interface ReversibleIterator
	{
	}

	public interface LastPositionFinder
	{
	}
}

namespace net.sf.saxon.sort
{
	public interface StringCollator
	{
	}

	public interface SubstringMatcher : StringCollator
	{
	}

	/// <summary>Saxon's comparer of atomic values under a collation; 007 builds one to hand to its own deep-equal.</summary>
	public class GenericAtomicComparer : java.lang.Object
	{
		private readonly net.sf.saxon.expr.XPathContext conversionContext;

		public GenericAtomicComparer(StringCollator collator, net.sf.saxon.expr.XPathContext conversionContext)
		{
			this.conversionContext = conversionContext;
		}
	}
}

namespace net.sf.saxon.type
{
	/// <summary>Saxon's node kind numbers (the DOM node type codes).</summary>
	public sealed class Type
	{
		public const short ELEMENT = 1;
		public const short ATTRIBUTE = 2;
		public const short TEXT = 3;
		public const short PROCESSING_INSTRUCTION = 7;
		public const short COMMENT = 8;
		public const short DOCUMENT = 9;
		public const short NAMESPACE = 13;

		private Type()
		{
		}
	}
}

namespace net.sf.saxon.value
{
	/// <summary>An atomic item of a query result: its .NET value and XPath string form.</summary>
	public class AtomicValue : java.lang.Object, net.sf.saxon.om.Item, net.sf.saxon.om.GroundedValue
	{
		private readonly object value;

		private readonly string stringValue;

		internal AtomicValue(object value, string stringValue)
		{
			this.value = value;
			this.stringValue = stringValue;
		}

		public string getStringValue()
		{
			return stringValue;
		}

		internal object Value()
		{
			return value;
		}

		public override bool equals(object obj)
		{
			AtomicValue other = obj as AtomicValue;
			return other != null && other.stringValue == stringValue;
		}

		public override int hashCode()
		{
			return java.lang.String.instancehelper_hashCode(stringValue);
		}

		public override string toString()
		{
			return stringValue;
		}
	}

	/// <summary>A sequence of exactly one item.</summary>
	public class SingletonItem : java.lang.Object, net.sf.saxon.om.GroundedValue
	{
		private readonly net.sf.saxon.om.Item item;

		public SingletonItem(net.sf.saxon.om.Item item)
		{
			this.item = item;
		}

		/// <summary>IKVM's class-initialisation hook; the static state here needs none.</summary>
		public static void cni()
		{
		}

	}
}

namespace net.sf.saxon.trans
{
	public class XPathException : java.lang.Exception
	{
		private readonly System.Exception exception;

		public XPathException(string message) : base(message)
		{
		}

		public XPathException(string message, System.Exception cause) : base(message, cause)
		{
			exception = cause;
		}

		public System.Exception getException()
		{
			return exception;
		}
	}
}
