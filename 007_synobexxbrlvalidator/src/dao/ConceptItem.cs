/*
 * Describes one taxonomy element: its code and name, namespace and prefix, balance, period type,
 * substitution group, label, reference and documentation texts, type flags, child items and the
 * Saxon node it was read from. The two constructors start it in different states: the no-argument
 * one sets the text fields to "", while the one taking a string leaves them null and uses the
 * string for both code and name. Equality ignores case and accepts a match on either name or a
 * non-empty code, and ToString shows the name.
 */
using System;
namespace synobex.xbrl.validator.dao
{
	
	[Serializable]
	public class ConceptItem
	{
		private System.String description;
		private int order;
		private System.String prefix;
		private System.String namespaceUri;
		private System.String code;
		private System.String name;
		private System.String balance;
		private System.String periodType;
		private System.String substitutionGroup;
		private System.String unit;
		private System.String label;
		private System.String reference;
		private System.String documentation;
		private System.String valueV;
		private System.String version;
		private bool required;
		/// <summary>
		/// The Saxon tree node for the element; it is null until SetNode is called.
		/// </summary>
		private net.sf.saxon.om.NodeInfo node;
		/// <summary>
		/// Both constructors create this object and no method replaces it, so GetSettings returns
		/// the same ItemSettings for the whole life of the item.
		/// </summary>
		private ItemSettings settings;
		private java.util.List children;
		private System.String dataType;
		private bool tuple;
		private bool numeric;
		private bool isAbstract;
		private bool restricted;
		private bool extension;
		private System.String defaultValue;
		private bool isFixed;
		private System.String tag;

		public virtual System.String GetCode()
		{
			return code;
		}
		public virtual System.String GetName()
		{
			return name;
		}
		public virtual net.sf.saxon.om.NodeInfo GetNode()
		{
			return node;
		}
		public virtual void SetNode(net.sf.saxon.om.NodeInfo ni)
		{
			node = ni;
		}
		public virtual bool IsRequired()
		{
			return required;
		}
		public virtual void SetRequired(bool b)
		{
			required = b;
		}
		public virtual bool IsAbstract()
		{
			return isAbstract;
		}
		public virtual void SetAbstract(bool b)
		{
			isAbstract = b;
		}
		public virtual System.String GetDataType()
		{
			return dataType;
		}
		public virtual bool IsNumeric()
		{
			return numeric;
		}
		public virtual void SetNumeric(bool b)
		{
			numeric = b;
		}
		public virtual bool IsTuple()
		{
			return tuple;
		}
		public virtual void SetTuple(bool b)
		{
			tuple = b;
		}
		public virtual bool IsExtension()
		{
			return extension;
		}
		public virtual void SetExtension(bool b)
		{
			extension = b;
		}
		public virtual bool IsRestricted()
		{
			return restricted;
		}
		public virtual void SetRestricted(bool b)
		{
			restricted = b;
		}
		public virtual void SetDefaultValue(System.String str)
		{
			defaultValue = str;
		}
		public virtual bool IsFixed()
		{
			return isFixed;
		}
		public virtual void SetFixed(bool b)
		{
			isFixed = b;
		}
		public virtual java.util.List GetChildren()
		{
			return children;
		}
		public virtual void SetChildren(java.util.List l)
		{
			children = l;
		}
		public virtual void SetVersion(System.String str)
		{
			version = str;
		}
		public virtual System.String GetTag()
		{
			return tag;
		}
		public virtual void SetTag(System.String str)
		{
			tag = str;
		}
		public virtual System.String GetDescription()
		{
			return description;
		}
		public virtual void SetDescription(System.String str)
		{
			description = str;
		}

		/// <summary>
		/// Leaves order at 0, required false, and node, dataType, description and defaultValue
		/// null. Every other text field starts as "", so its getter returns an empty string rather
		/// than null.
		/// </summary>
		public ConceptItem()
		{
			version = "1";
			settings = new ItemSettings();
			children = new java.util.ArrayList();
			dataType = null;
			tuple = false;
			numeric = false;
			isAbstract = false;
			restricted = false;
			extension = false;
			isFixed = false;
			tag = "";
			description = null;
			prefix = "";
			namespaceUri = "";
			code = "";
			name = "";
			balance = "";
			periodType = "";
			substitutionGroup = "";
			unit = "";
			label = "";
			reference = "";
			documentation = "";
			valueV = "";
		}

		/// <summary>
		/// Here prefix, namespaceUri, balance, periodType, label and the other text fields start
		/// null, so callers must allow null from their getters. Name is copied from code once, so a
		/// later SetCode does not change the name.
		/// </summary>
		public ConceptItem(System.String str)
		{
			prefix = null;
			namespaceUri = null;
			balance = null;
			periodType = null;
			substitutionGroup = null;
			unit = null;
			label = null;
			reference = null;
			documentation = null;
			valueV = null;
			version = "1";
			settings = new ItemSettings();
			children = new java.util.ArrayList();
			dataType = null;
			tuple = false;
			numeric = false;
			isAbstract = false;
			restricted = false;
			extension = false;
			isFixed = false;
			tag = "";
			description = null;
			code = str;
			name = code;
		}
		public virtual System.String GetPrefix()
		{
			return prefix;
		}
		public virtual System.String GetNamespaceUri()
		{
			return namespaceUri;
		}
		public virtual void SetNamespaceUri(System.String str)
		{
			namespaceUri = str;
		}
		public virtual void SetCode(System.String str)
		{
			code = str;
		}
		public virtual void SetName(System.String str)
		{
			name = str;
		}
		public virtual System.String GetBalance()
		{
			return balance;
		}
		public virtual void SetBalance(System.String str)
		{
			balance = str;
		}
		public virtual System.String GetPeriodType()
		{
			return periodType;
		}
		public virtual void SetPeriodType(System.String str)
		{
			periodType = str;
		}
		public virtual System.String GetSubstitutionGroup()
		{
			return substitutionGroup;
		}
		public virtual void SetSubstitutionGroup(System.String str)
		{
			substitutionGroup = str;
		}
		public virtual System.String GetUnit()
		{
			return unit;
		}
		public virtual void SetUnit(System.String str)
		{
			unit = str;
		}
		public virtual System.String GetLabel()
		{
			return label;
		}
		public virtual void SetLabel(System.String str)
		{
			label = str;
		}
		public virtual System.String GetReference()
		{
			return reference;
		}
		public virtual void SetReference(System.String str)
		{
			reference = str;
		}
		public virtual System.String GetDocumentation()
		{
			return documentation;
		}
		public virtual void SetDocumentation(System.String str)
		{
			documentation = str;
		}
		/// <summary>
		/// Returns the name, which is "" after the no-argument constructor and the given string
		/// after the one-argument constructor.
		/// </summary>
		public override System.String ToString()
		{
			return GetName();
		}
		public virtual int GetOrder()
		{
			return order;
		}
		public virtual void SetOrder(int i)
		{
			order = i;
		}
		public virtual System.String GetValue()
		{
			return valueV;
		}
		public virtual void SetValue(System.String str)
		{
			valueV = str;
		}
		/// <summary>
		/// Runs two case-insensitive checks: first on name, then on code, and the code check is
		/// skipped when the other item's code is "". Example: items named "Cash" and "Other" with
		/// codes "c1" and "C1" are equal through their codes, but the same two names with both
		/// codes "" are not equal.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj is ConceptItem && java.lang.String.instancehelper_equalsIgnoreCase(((ConceptItem) obj).GetName(), GetName()))
			{
				return true;
			}
			if (obj is ConceptItem && !(java.lang.String.instancehelper_equals(((ConceptItem) obj).GetCode(), (System.Object) "")) && java.lang.String.instancehelper_equalsIgnoreCase(((ConceptItem) obj).GetCode(), GetCode()))
			{
				return true;
			}
			return false;
		}
		public virtual ItemSettings GetSettings()
		{
			return settings;
		}
	}
}
