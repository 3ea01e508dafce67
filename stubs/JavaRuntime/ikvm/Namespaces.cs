// Marks namespaces of IKVM, JAXP and Saxon that 007 imports with "using" but takes no type from
// (ikvm.lang, javax.xml.xpath, net.sf.saxon.s9api, net.sf.saxon.xqj.override), so that the
// imports resolve as they do against the real libraries. Nothing else is declared in them.
namespace ikvm.lang
{
	internal static class NamespaceMarker
	{
	}
}

namespace javax.xml.xpath
{
	internal static class NamespaceMarker
	{
	}
}

namespace net.sf.saxon.s9api
{
	internal static class NamespaceMarker
	{
	}
}

namespace net.sf.saxon.xqj.@override
{
	internal static class NamespaceMarker
	{
	}
}
