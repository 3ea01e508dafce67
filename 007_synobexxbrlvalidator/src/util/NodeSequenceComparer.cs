/*
 * Walks two Saxon item sequences in step and stops at the first pair that differs. Element and
 * document nodes are compared recursively: each node's attributes are gathered into a map, and its
 * children into a filtered list, and the children are compared pair by pair.
 */
using net.sf.saxon.om;
using net.sf.saxon.sort;

namespace synobex.xbrl.validator.util
{
	/// <summary>
	/// Deep equality of two sequences as InstanceModel.ValuesEqual uses it: same length, and item
	/// by item equal. Two nodes are equal when kind and name agree, they carry the same
	/// attributes with the same values, and their element and non-blank text children are equal
	/// in order; other items are compared by string value.
	/// </summary>
	public class NodeSequenceComparer : java.lang.Object
	{
		public static bool DeepEquals(SequenceIterator first, SequenceIterator second, GenericAtomicComparer comparer, net.sf.saxon.Configuration config, int flags)
		{
			while (true)
			{
				Item left = first.next();
				Item right = second.next();
				if (left == null || right == null)
				{
					// The loop runs until either side runs out, so a length difference shows up
					// there. With two items against three, the third step gets null on the left
					// and an item on the right, so the result is false.
					return left == null && right == null;
				}
				if (!ItemsEqual(left, right))
				{
					return false;
				}
			}
		}

		private static bool ItemsEqual(Item left, Item right)
		{
			NodeInfo leftNode = left as NodeInfo;
			NodeInfo rightNode = right as NodeInfo;
			if (leftNode == null || rightNode == null)
			{
				// A node is never equal to an atomic item. Two atomic items compare by string
				// value alone, so the number 1 and the string "1" count as equal.
				return leftNode == null && rightNode == null && left.getStringValue().Equals(right.getStringValue());
			}
			return NodesEqual(leftNode, rightNode);
		}

		private static bool NodesEqual(NodeInfo left, NodeInfo right)
		{
			if (left.getNodeKind() != right.getNodeKind() || !left.getDisplayName().Equals(right.getDisplayName()))
			{
				return false;
			}
			// Once kind and display name agree, nodes other than elements and documents, such as
			// text and attributes, are compared only by string value.
			if (left.getNodeKind() != net.sf.saxon.type.Type.ELEMENT && left.getNodeKind() != net.sf.saxon.type.Type.DOCUMENT)
			{
				return left.getStringValue().Equals(right.getStringValue());
			}
			java.util.HashMap leftAttributes = Attributes(left);
			java.util.HashMap rightAttributes = Attributes(right);
			// Map equality ignores attribute order. Keys are display names, so the same attribute
			// under a different prefix does not match.
			if (!leftAttributes.equals(rightAttributes))
			{
				return false;
			}
			java.util.List leftChildren = Children(left);
			java.util.List rightChildren = Children(right);
			if (leftChildren.size() != rightChildren.size())
			{
				return false;
			}
			for (int i = 0; i < leftChildren.size(); i++)
			{
				if (!NodesEqual((NodeInfo)leftChildren.get(i), (NodeInfo)rightChildren.get(i)))
				{
					return false;
				}
			}
			return true;
		}

		private static java.util.HashMap Attributes(NodeInfo node)
		{
			java.util.HashMap result = new java.util.HashMap();
			AxisIterator iterator = node.iterateAxis(Axis.ATTRIBUTE);
			while (iterator.moveNext())
			{
				NodeInfo attribute = (NodeInfo)iterator.current();
				result.put(attribute.getDisplayName(), attribute.getStringValue());
			}
			iterator.close();
			return result;
		}

		private static java.util.List Children(NodeInfo node)
		{
			java.util.ArrayList result = new java.util.ArrayList();
			AxisIterator iterator = node.iterateAxis(Axis.CHILD);
			while (iterator.moveNext())
			{
				NodeInfo child = (NodeInfo)iterator.current();
				int kind = child.getNodeKind();
				// Whitespace-only text is dropped, so indentation does not affect equality.
				// Comments and processing instructions are skipped as well.
				if (kind == net.sf.saxon.type.Type.ELEMENT || (kind == net.sf.saxon.type.Type.TEXT && child.getStringValue().Trim().Length > 0))
				{
					result.add(child);
				}
			}
			iterator.close();
			return result;
		}
	}
}
