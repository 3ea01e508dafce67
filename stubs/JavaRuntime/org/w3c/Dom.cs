// Stand-in for the org.w3c.dom interfaces 007 reads (Node, NodeList, NamedNodeMap) and
// org.w3c.dom.ls (LSInput, LSResourceResolver). The nodes handed out are Saxon's DOM wrappers
// (net.sf.saxon.dom.NodeOverNodeInfo) over the XPathNavigator-based node tree.
namespace org.w3c.dom
{
	public interface Node
	{
		string getNodeName();

		string getNodeValue();

		Node getParentNode();

		NodeList getChildNodes();

		NamedNodeMap getAttributes();

		bool isEqualNode(Node other);
	}

	public interface NodeList
	{
		Node item(int index);

		int getLength();
	}

	public interface NamedNodeMap
	{
		Node item(int index);

		int getLength();
	}
}

namespace org.w3c.dom.ls
{
	/// <summary>A resolved schema resource: the stream to read it from.</summary>
	public interface LSInput
	{
		java.io.InputStream getByteStream();
	}

	public interface LSResourceResolver
	{
		LSInput resolveResource(string type, string namespaceURI, string publicId, string systemId, string baseURI);
	}
}
