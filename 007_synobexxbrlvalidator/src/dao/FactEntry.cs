/*
 * Records one fact: its concept name, context reference, position, child items and key set, the
 * Saxon node and several state flags. The item list and key set are created in the constructor and
 * exposed by reference with no setters, so they are filled in place.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	[Serializable]
	public class FactEntry
	{
		private System.String concept;
		private System.String contextRef;
		private int position;
		private java.util.List items;
		private bool complete;
		private bool nested;
		private java.util.HashSet keys;
		private net.sf.saxon.om.NodeInfo node;
		private bool empty;
		private bool locked;
		private System.String label;
		private bool visible;

		/// <summary>
		/// Every flag starts false, visible included; position stays 0, and concept, contextRef,
		/// label and node stay null until they are set.
		/// </summary>
		public FactEntry()
		{
			items = new java.util.ArrayList();
			complete = false;
			nested = false;
			keys = new java.util.HashSet();
			empty = false;
			locked = false;
			visible = false;
		}

		/// <summary>
		/// Hashes the concept only, giving 31 * 1 + the concept's hash, or 31 when concept is null.
		/// Every entry for the same concept therefore shares one hash, whatever its context or
		/// position.
		/// </summary>
		public override int GetHashCode()
		{
			int prime = 1;
			prime = 31 * prime + (concept != null?java.lang.String.instancehelper_hashCode(concept):0);
			return prime;
		}
		
		public virtual net.sf.saxon.om.NodeInfo GetNode()
		{
			return node;
		}
		
		public virtual void SetNode(net.sf.saxon.om.NodeInfo ni)
		{
			node = ni;
		}

		public virtual java.util.HashSet GetKeys()
		{
			return keys;
		}
		
		public virtual bool IsEmpty()
		{
			return empty;
		}
		public virtual void SetEmpty(bool b)
		{
			empty = b;
		}
		public virtual System.String GetLabel()
		{
			return label;
		}
		public virtual void SetLabel(System.String str)
		{
			label = str;
		}
		public virtual void SetLocked(bool b)
		{
			locked = b;
		}
		public virtual void SetVisible(bool b)
		{
			visible = b;
		}
		public virtual bool IsNested()
		{
			return nested;
		}
		public virtual void SetNested(bool b)
		{
			nested = b;
		}
		public virtual bool IsComplete()
		{
			return complete;
		}
		public virtual void SetComplete(bool b)
		{
			complete = b;
		}
		public virtual java.util.List GetItems()
		{
			return items;
		}
		public virtual System.String GetContextRef()
		{
			return contextRef;
		}
		public virtual void SetContextRef(System.String str)
		{
			contextRef = str;
		}
		public virtual System.String GetConcept()
		{
			return concept;
		}
		public virtual void SetConcept(System.String str)
		{
			concept = str;
		}
		public virtual int GetPosition()
		{
			return position;
		}
		public virtual void SetPosition(int i)
		{
			position = i;
		}
	}
}
