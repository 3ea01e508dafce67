// Stand-in for the org.w3c.dom interfaces 007 reads (Node, Element, NodeList, NamedNodeMap) and
// org.w3c.dom.ls (LSInput, LSResourceResolver). The nodes handed out are Saxon's DOM wrappers
// (net.sf.saxon.dom.NodeOverNodeInfo) over the XPathNavigator-based node tree.
namespace org.w3c.dom
{
	public interface Node
	{
		string getNodeName();

		string getNodeValue();

		short getNodeType();

		Node getParentNode();

		NodeList getChildNodes();

		NamedNodeMap getAttributes();

		bool hasChildNodes();

		string getTextContent();

		bool isSameNode(Node other);

		bool isEqualNode(Node other);
	}

	public interface Element : Node
	{
		string getTagName();

		string getAttribute(string name);
	}

	public interface Attr : Node
	{
		string getName();

		string getValue();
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

		Node getNamedItem(string name);
	}
}

namespace org.w3c.dom.ls
{
	/// <summary>A resolved schema resource: one of its streams or its system id tells where to read.</summary>
	public interface LSInput
	{
		java.io.InputStream getByteStream();

		void setByteStream(java.io.InputStream byteStream);

		java.io.Reader getCharacterStream();

		string getSystemId();

		void setSystemId(string systemId);

		string getPublicId();

		void setPublicId(string publicId);

		string getBaseURI();

		void setBaseURI(string baseURI);
	}

	public interface LSResourceResolver
	{
		LSInput resolveResource(string type, string namespaceURI, string publicId, string systemId, string baseURI);
	}
}
