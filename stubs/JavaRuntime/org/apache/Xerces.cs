// Stand-in for org.apache.xerces.dom.DOMInputImpl: a plain holder of the byte stream of an
// org.w3c.dom.ls.LSInput, as the resource resolver fills it.
namespace org.apache.xerces.dom
{
	public class DOMInputImpl : java.lang.Object, org.w3c.dom.ls.LSInput
	{
		private java.io.InputStream byteStream;

		public java.io.InputStream getByteStream()
		{
			return byteStream;
		}

		public void setByteStream(java.io.InputStream byteStream)
		{
			this.byteStream = byteStream;
		}
	}
}
