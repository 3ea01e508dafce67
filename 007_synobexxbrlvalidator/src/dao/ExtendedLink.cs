using System;
using java.util;

namespace synobex.xbrl.validator.dao
{
	/// <summary>
	/// One extended link of a linkbase as LinkBaseModel reads it: the link element name, its
	/// xlink:type, role, xml:base and source line, the key of the linkbase it came from, and the
	/// locators, arcs, resources, references, formula parts and filters found among its children.
	/// The short names (h, c, f, g, k, i, d, e, a, ...) and the other spellings are the names the
	/// validators call the same values by.
	/// </summary>
	[Serializable]
	public class ExtendedLink : java.lang.Object
	{
		private string key;

		private string linkType;

		private string role;

		private string name;

		// No xml:base on the link reads as "" (LinkBaseModel.ReadLocator joins it into paths).
		private string xmlBase = "";

		private int line;

		private ArrayList arcs = new ArrayList();

		private ArrayList locators = new ArrayList();

		private ArrayList resources = new ArrayList();

		private ArrayList references = new ArrayList();

		private ArrayList referenceNodes = new ArrayList();

		private ArrayList filters = new ArrayList();

		private ArrayList variables = new ArrayList();

		private ArrayList variableArcs = new ArrayList();

		private ArrayList formulas = new ArrayList();

		private ArrayList assertions = new ArrayList();

		private ArrayList titles = new ArrayList();

		private HashMap variableArcsByFrom = new HashMap();

		private HashMap filterArcsByFrom = new HashMap();

		private HashMap setFilterArcsByFrom = new HashMap();

		private HashMap genericArcsByFrom = new HashMap();

		public ExtendedLink()
		{
		}

		public virtual void SetKey(string key)
		{
			this.key = key;
		}

		public virtual string GetKey()
		{
			return this.key;
		}

		public virtual void SetLinkType(string linkType)
		{
			this.linkType = linkType;
		}

		// xlink:type.
		public virtual string GetXlinkType()
		{
			return this.linkType;
		}

		/// <summary>
		/// The callers test the link kind ("presentationLink", "labelLink"): the element name.
		/// </summary>
		public virtual string GetLinkType()
		{
			return this.name;
		}

		public virtual void SetRole(string role)
		{
			this.role = role;
		}

		public virtual string GetRole()
		{
			return this.role;
		}

		public virtual void SetName(string name)
		{
			this.name = name;
		}

		public virtual string GetName()
		{
			return this.name;
		}

		public virtual void SetBase(string xmlBase)
		{
			this.xmlBase = xmlBase;
		}

		public virtual string GetBase()
		{
			return this.xmlBase;
		}

		public virtual void SetLine(int line)
		{
			this.line = line;
		}

		public virtual int GetLine()
		{
			return this.line;
		}

		public virtual ArrayList GetArcs()
		{
			return this.arcs;
		}

		public virtual ArrayList GetLocators()
		{
			return this.locators;
		}

		public virtual ArrayList GetResources()
		{
			return this.resources;
		}

		public virtual ArrayList GetReferences()
		{
			return this.references;
		}

		public virtual ArrayList GetReferenceNodes()
		{
			return this.referenceNodes;
		}

		public virtual ArrayList GetFilters()
		{
			return this.filters;
		}

		public virtual ArrayList GetVariables()
		{
			return this.variables;
		}

		public virtual ArrayList GetVariableArcs()
		{
			return this.variableArcs;
		}

		public virtual ArrayList GetFormulas()
		{
			return this.formulas;
		}

		public virtual ArrayList GetAssertions()
		{
			return this.assertions;
		}

		public virtual ArrayList GetTitles()
		{
			return this.titles;
		}

		// Element name of the link under the other names the validators use.
		public virtual string getName() { return this.name; }

		public virtual string getLink() { return this.name; }

		public virtual string getNodeName() { return this.name; }

		public virtual string GetLinkName() { return this.name; }

		public virtual string GetElementName() { return this.name; }

		// Role URI.
		public virtual string GetRoleUri() { return this.role; }

		public virtual string GetLinkRole() { return this.role; }

		public virtual string GetLinkTitle() { return this.role; }

		public virtual string GetRoleRef() { return this.role; }

		// Key of the linkbase document the link was read from.
		public virtual string GetDocumentUri() { return this.key; }

		// Source line.
		public virtual int GetLineNumber() { return this.line; }

		// Arcs, locators and resources.
		public virtual ArrayList getArcsList() { return this.arcs; }

		public virtual ArrayList GetArcDetails() { return this.arcs; }

		public virtual ArrayList getLocNames() { return this.locators; }

		public virtual ArrayList GetLocDetails() { return this.locators; }

		public virtual ArrayList getResourceList() { return this.locators; }

		public virtual ArrayList getLabels() { return this.resources; }

		public virtual ArrayList GetSnippetDetails() { return this.resources; }

		public virtual ArrayList GetNodes() { return this.referenceNodes; }

		// Arcs filed by the label they start from.
		public virtual HashMap GetVariableArcsByFrom() { return this.variableArcsByFrom; }

		public virtual HashMap GetFilterArcsByFrom() { return this.filterArcsByFrom; }

		public virtual HashMap GetSetFilterArcsByFrom() { return this.setFilterArcsByFrom; }

		public virtual HashMap GetGenericArcsByFrom() { return this.genericArcsByFrom; }

		// Two links are the same link when element name and role agree, whichever file they
		// came from; LinkBaseModel merges such links into one.
		public override bool equals(object obj)
		{
			ExtendedLink other = obj as ExtendedLink;
			if (other == null)
			{
				return false;
			}
			return java.lang.String.instancehelper_equals(this.name ?? "", other.name ?? "") && java.lang.String.instancehelper_equals(this.role ?? "", other.role ?? "");
		}

		public override int hashCode()
		{
			return 31 * java.lang.String.instancehelper_hashCode(this.name ?? "") + java.lang.String.instancehelper_hashCode(this.role ?? "");
		}

		public override string toString()
		{
			return new java.lang.StringBuilder().append("ExtendedLink - Name: ").append(this.name).append(" - Role: ").append(this.role).toString();
		}
	}
}
