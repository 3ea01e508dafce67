/*
 * Holds one concept definition as a node in a graph of parent, child and reference lists,
 * identified by a string key that drives equality, hashing and ToString. Registering a definition
 * stores it in the shared hash from SharedDAO under its current key, so the key has to be set
 * first. The lists and the dependency set are handed out and replaced by reference, so callers
 * change them in place.
 */
using System;

namespace synobex.xbrl.validator.dao
{
	
	[Serializable]
	public class ConceptDefinition
	{
		private int depth;
		private System.String name;
		private System.String key;
		private System.String title;
		private java.util.ArrayList children;
		private java.util.ArrayList parents;
		private java.util.ArrayList references;
		private bool registered;
		private bool visible;
		private bool local;
		private bool merged;
		private bool frozen;
		private System.String defaultValue;
		private bool optional;
		private bool deprecated;
		private System.String source;
		private ElementCollection definition;
		private bool resolved;
		private int rank;
		private java.util.HashSet dependencies;

		/// <summary>
		/// Strings start as "", the lists and dependency set start empty, and visible starts true;
		/// depth, registered, resolved and definition keep their defaults of 0, false and null.
		/// </summary>
		public ConceptDefinition()
		{
			name = "";
			key = "";
			title = "";
			children = new java.util.ArrayList();
			parents = new java.util.ArrayList();
			references = new java.util.ArrayList();
			visible = true;
			local = false;
			merged = false;
			frozen = false;
			defaultValue = "";
			optional = false;
			deprecated = false;
			source = "";
			rank = 0;
			dependencies = new java.util.HashSet();
		}
		
		public virtual int GetRank()
		{
			return rank;
		}
		public virtual void SetRank(int i)
		{
			rank = i;
		}
		public virtual java.util.HashSet GetDependencies()
		{
			return dependencies;
		}
		public virtual void SetDependencies(java.util.HashSet hs)
		{
			dependencies = hs;
		}
		public virtual System.String GetName()
		{
			return name;
		}
		public virtual void SetName(System.String str)
		{
			name = str;
		}
		public virtual ElementCollection GetDefinition()
		{
			return definition;
		}
		public virtual void SetDefinition(ElementCollection u)
		{
			definition = u;
		}
		public virtual System.String GetKey()
		{
			return key;
		}
		public virtual void SetKey(System.String str)
		{
			key = str;
		}
		/// <summary>
		/// Returns the stored list itself, so adding to the result changes this definition's
		/// children.
		/// </summary>
		public virtual java.util.ArrayList GetChildren()
		{
			return children;
		}
		public virtual void SetChildren(java.util.ArrayList al)
		{
			children = al;
		}
		public virtual java.util.ArrayList GetParents()
		{
			return parents;
		}
		public virtual void SetParents(java.util.ArrayList al)
		{
			parents = al;
		}
		public virtual java.util.ArrayList GetReferences()
		{
			return references;
		}
		public virtual void SetReferences(java.util.ArrayList al)
		{
			references = al;
		}
		public virtual bool IsRegistered()
		{
			return registered;
		}
		/// <summary>
		/// Only a true value writes to the shared hash, and it files this definition under the key
		/// it holds at that moment. Passing false leaves any earlier entry in place, and a later
		/// SetKey does not move that entry.
		/// </summary>
		public virtual void SetRegistered(bool b)
		{
			registered = b;
			if (b)
			{
				SharedDAO.getSharedHash().put((System.Object) key, (System.Object) this);
			}
		}
		public override System.String ToString()
		{
			return key;
		}
		/// <summary>
		/// Definitions are equal when their keys are, so a key probe finds a loaded definition.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			return obj is ConceptDefinition && java.lang.String.instancehelper_equals(((ConceptDefinition) obj).GetKey(), key);
		}
		/// <summary>
		/// Hashes the key alone, with null giving 0, to agree with Equals. If the key of a
		/// definition already held in a hash set or map is changed, the definition stays filed
		/// under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return key == null ? 0 : java.lang.String.instancehelper_hashCode(key);
		}
		public virtual void SetVisible(bool b)
		{
			visible = b;
		}
		public virtual bool IsLocal()
		{
			return local;
		}
		public virtual int GetDepth()
		{
			return depth;
		}
		public virtual bool IsFrozen()
		{
			return frozen;
		}
		public virtual void SetFrozen(bool b)
		{
			frozen = b;
		}
		public virtual System.String GetDefaultValue()
		{
			return defaultValue;
		}
		public virtual void SetDefaultValue(System.String str)
		{
			defaultValue = str;
		}
		public virtual bool IsOptional()
		{
			return optional;
		}
		public virtual void SetOptional(bool b)
		{
			optional = b;
		}
		public virtual void SetDeprecated(bool b)
		{
			deprecated = b;
		}
		public virtual void SetTitle(System.String str)
		{
			title = str;
		}
		public virtual System.String GetTitle()
		{
			return title;
		}
		public virtual void SetSource(System.String str)
		{
			source = str;
		}
		public virtual System.String GetSource()
		{
			return source;
		}
		public virtual void SetResolved(bool b)
		{
			resolved = b;
		}
	}
}
