// Stands in for the expression tree of Saxon-B 9.1's XQuery processor: the XQuery-only expressions
// (FLWOR, if, comma sequences, direct element constructors); XPath 2.0 parts run in the XPath2 package.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Wmhelp.XPath2;

namespace XQueryLite
{
	internal abstract class Expr
	{
		internal abstract List<object> Eval(Env env);

		/// <summary>The expression as XPath 2.0 text, or null when it needs XQuery.</summary>
		internal virtual string PureText
		{
			get { return null; }
		}
	}

	internal sealed class EmptyExpr : Expr
	{
		internal override List<object> Eval(Env env)
		{
			return new List<object>();
		}

		internal override string PureText
		{
			get { return "()"; }
		}
	}

	internal sealed class VarRef : Expr
	{
		private readonly string name;

		internal VarRef(string name)
		{
			this.name = name;
		}

		internal override List<object> Eval(Env env)
		{
			List<object> value;
			// An undeclared variable is reported only when this reference is evaluated, so one in
			// a branch that never runs raises nothing in this stub; Saxon reports XPST0008 as a
			// static error when the query is compiled.
			if (!env.TryGet(name, out value))
			{
				throw new XQueryException("XPST0008: Variable $" + name + " has not been declared");
			}
			return value;
		}

		internal override string PureText
		{
			get { return "$" + name; }
		}
	}

	/// <summary>E1, E2, ...</summary>
	internal sealed class SequenceExpr : Expr
	{
		private readonly List<Expr> items;

		internal SequenceExpr(List<Expr> items)
		{
			this.items = items;
		}

		internal override List<object> Eval(Env env)
		{
			List<object> result = new List<object>();
			foreach (Expr item in items)
			{
				result.AddRange(item.Eval(env));
			}
			return result;
		}

		internal override string PureText
		{
			get
			{
				List<string> parts = new List<string>();
				foreach (Expr item in items)
				{
					string text = item.PureText;
					if (text == null)
					{
						return null;
					}
					parts.Add(text);
				}
				return string.Join(", ", parts.ToArray());
			}
		}
	}

	/// <summary>if (C) then T else E</summary>
	internal sealed class IfExpr : Expr
	{
		private readonly Expr condition;

		private readonly Expr then;

		private readonly Expr otherwise;

		internal IfExpr(Expr condition, Expr then, Expr otherwise)
		{
			this.condition = condition;
			this.then = then;
			this.otherwise = otherwise;
		}

		internal override List<object> Eval(Env env)
		{
			return Values.EffectiveBoolean(condition.Eval(env)) ? then.Eval(env) : otherwise.Eval(env);
		}

		internal override string PureText
		{
			get
			{
				string c = condition.PureText;
				string t = then.PureText;
				string e = otherwise.PureText;
				if (c == null || t == null || e == null)
				{
					return null;
				}
				return "if (" + c + ") then (" + t + ") else (" + e + ")";
			}
		}
	}

	internal sealed class FlworClause
	{
		internal bool IsFor;

		internal string Variable;

		internal Expr Value;
	}

	/// <summary>(for $v in E | let $v := E)+ [where W] return R</summary>
	internal sealed class FlworExpr : Expr
	{
		private readonly List<FlworClause> clauses;

		private readonly Expr where;

		private readonly Expr result;

		internal FlworExpr(List<FlworClause> clauses, Expr where, Expr result)
		{
			this.clauses = clauses;
			this.where = where;
			this.result = result;
		}

		internal override List<object> Eval(Env env)
		{
			List<object> output = new List<object>();
			Run(0, env, output);
			return output;
		}

		/// <summary>for ... return ... without let or where is XPath 2.0 as well.</summary>
		internal override string PureText
		{
			get
			{
				List<string> parts = new List<string>();
				foreach (FlworClause clause in clauses)
				{
					string value = clause.Value.PureText;
					if (!clause.IsFor || value == null)
					{
						return null;
					}
					parts.Add("$" + clause.Variable + " in (" + value + ")");
				}
				string text = result.PureText;
				if (where != null || text == null)
				{
					return null;
				}
				return "for " + string.Join(", ", parts.ToArray()) + " return (" + text + ")";
			}
		}

		/// <summary>
		/// Tuples come out only in the order the for clauses produce them, with no order by step
		/// and no positional at variable; Saxon's FLWOR supports both.
		/// </summary>
		private void Run(int index, Env env, List<object> output)
		{
			if (index == clauses.Count)
			{
				if (where == null || Values.EffectiveBoolean(where.Eval(env)))
				{
					output.AddRange(result.Eval(env));
				}
				return;
			}
			FlworClause clause = clauses[index];
			List<object> value = clause.Value.Eval(env);
			if (!clause.IsFor)
			{
				Run(index + 1, env.Bind(clause.Variable, value), output);
				return;
			}
			foreach (object item in value)
			{
				List<object> single = new List<object>(1);
				single.Add(item);
				Run(index + 1, env.Bind(clause.Variable, single), output);
			}
		}
	}

	/// <summary>An XPath 2.0 expression run by XPath2; holes are XQuery sub-expressions bound as variables $__hN.</summary>
	internal sealed class XPathExpr : Expr
	{
		private readonly string text;

		private readonly string[] variables;

		private readonly List<KeyValuePair<string, Expr>> holes;

		private readonly StaticContext context;

		// Compiled XPath2 expressions keep state while they run: one per concurrent (or nested) evaluation.
		private readonly ConcurrentBag<XPath2Expression> pool = new ConcurrentBag<XPath2Expression>();

		internal XPathExpr(string text, List<KeyValuePair<string, Expr>> holes, StaticContext context)
		{
			this.text = text;
			this.variables = VariablesIn(text);
			this.holes = holes;
			this.context = context;
		}

		internal override string PureText
		{
			get { return holes.Count == 0 ? text : null; }
		}

		/// <summary>The $names the text refers to (string literals skipped).</summary>
		private static string[] VariablesIn(string text)
		{
			HashSet<string> names = new HashSet<string>();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\'' || c == '"')
				{
					int end = text.IndexOf(c, i + 1);
					i = end < 0 ? text.Length : end;
					continue;
				}
				if (c != '$')
				{
					continue;
				}
				int start = ++i;
				while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '-' || text[i] == '.' || text[i] == ':'))
				{
					i++;
				}
				names.Add(text.Substring(start, i - start));
				i--;
			}
			return new List<string>(names).ToArray();
		}

		/// <summary>Compiles the text now, so that a syntax error shows when the query is compiled.</summary>
		internal void Prepare()
		{
			pool.Add(Compile());
		}

		private XPath2Expression Compile()
		{
			try
			{
				lock (LibraryModule.Registration)
				{
					return XPath2Expression.Compile(text, context.Manager);
				}
			}
			catch (XQueryException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new XQueryException("XPST0003: " + e.Message + " in {" + text + "}", e);
			}
		}

		internal override List<object> Eval(Env env)
		{
			Dictionary<XmlQualifiedName, object> bindings = new Dictionary<XmlQualifiedName, object>();
			foreach (string name in variables)
			{
				List<object> value;
				if (env.TryGet(name, out value))
				{
					bindings[new XmlQualifiedName(name)] = Values.ToXPath2(value);
				}
			}
			foreach (KeyValuePair<string, Expr> hole in holes)
			{
				bindings[new XmlQualifiedName(hole.Key)] = Values.ToXPath2(hole.Value.Eval(env));
			}
			XPath2Expression expression;
			if (!pool.TryTake(out expression))
			{
				expression = Compile();
			}
			try
			{
				return Values.FromXPath2(expression.Evaluate(new ItemProvider(env.Context), bindings));
			}
			catch (XQueryException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new XQueryException(e.Message + " in {" + text + "}", e);
			}
			finally
			{
				pool.Add(expression);
			}
		}
	}

	/// <summary>Text, an enclosed expression {E} or a nested element, in element content or an attribute value.</summary>
	internal sealed class ContentPart
	{
		internal string Text;

		internal Expr Enclosed;

		internal ElementConstructor Element;
	}

	/// <summary>A direct element constructor: &lt;p:name a='x{E}y'&gt;content&lt;/p:name&gt;.</summary>
	internal sealed class ElementConstructor : Expr
	{
		internal string Prefix = "";

		internal string LocalName;

		internal string Namespace;

		internal readonly List<KeyValuePair<string, string>> NamespaceDeclarations = new List<KeyValuePair<string, string>>();

		internal readonly List<AttributeConstructor> Attributes = new List<AttributeConstructor>();

		internal readonly List<ContentPart> Content = new List<ContentPart>();

		internal override List<object> Eval(Env env)
		{
			XmlDocument document = new XmlDocument();
			XmlElement element = Build(document, env);
			// The built element becomes the child of a fresh document in this stub, so a path from
			// it to its parent or root reaches that document node; in Saxon a directly constructed
			// element has no parent, and root() gives the element itself.
			document.AppendChild(element);
			List<object> result = new List<object>();
			result.Add(element.CreateNavigator());
			return result;
		}

		private XmlElement Build(XmlDocument document, Env env)
		{
			XmlElement element = document.CreateElement(Prefix, LocalName, Namespace);
			foreach (KeyValuePair<string, string> declaration in NamespaceDeclarations)
			{
				XmlAttribute xmlns = declaration.Key.Length == 0
					? document.CreateAttribute("xmlns")
					: document.CreateAttribute("xmlns", declaration.Key, "http://www.w3.org/2000/xmlns/");
				xmlns.Value = declaration.Value;
				element.Attributes.Append(xmlns);
			}
			foreach (AttributeConstructor attribute in Attributes)
			{
				StringBuilder value = new StringBuilder();
				foreach (ContentPart part in attribute.Value)
				{
					if (part.Text != null)
					{
						value.Append(part.Text);
						continue;
					}
					List<string> strings = new List<string>();
					foreach (object item in part.Enclosed.Eval(env))
					{
						strings.Add(Values.ToStringValue(item));
					}
					value.Append(string.Join(" ", strings.ToArray()));
				}
				XmlAttribute node = document.CreateAttribute(attribute.Prefix, attribute.LocalName, attribute.Namespace);
				node.Value = value.ToString();
				element.Attributes.Append(node);
			}
			foreach (ContentPart part in Content)
			{
				if (part.Text != null)
				{
					AppendText(element, part.Text);
				}
				else if (part.Element != null)
				{
					element.AppendChild(part.Element.Build(document, env));
				}
				else
				{
					bool lastAtomic = false;
					foreach (object item in part.Enclosed.Eval(env))
					{
						XPathNavigator node = item as XPathNavigator;
						if (node == null)
						{
							AppendText(element, (lastAtomic ? " " : "") + Values.ToStringValue(item));
							lastAtomic = true;
							continue;
						}
						lastAtomic = false;
						CopyNode(element, node);
					}
				}
			}
			return element;
		}

		private static void AppendText(XmlElement element, string text)
		{
			if (text.Length == 0)
			{
				return;
			}
			XmlText last = element.LastChild as XmlText;
			if (last != null)
			{
				last.AppendData(text);
			}
			else
			{
				element.AppendChild(element.OwnerDocument.CreateTextNode(text));
			}
		}

		private static void CopyNode(XmlElement element, XPathNavigator node)
		{
			switch (node.NodeType)
			{
				case XPathNodeType.Attribute:
					// An attribute node in the content is set on the element wherever it comes,
					// and one with the same name overwrites the earlier value; Saxon raises
					// XQTY0024 for an attribute that follows other child nodes and XQDY0025 for a
					// duplicate attribute name.
					element.SetAttribute(node.LocalName, node.NamespaceURI, node.Value);
					return;
				case XPathNodeType.Namespace:
					return;
				case XPathNodeType.Text:
				case XPathNodeType.Whitespace:
				case XPathNodeType.SignificantWhitespace:
					AppendText(element, node.Value);
					return;
				case XPathNodeType.Root:
					XPathNavigator child = node.Clone();
					if (child.MoveToFirstChild())
					{
						do
						{
							CopyNode(element, child);
						}
						while (child.MoveToNext());
					}
					return;
				default:
					using (XmlWriter writer = element.CreateNavigator().AppendChild())
					{
						writer.WriteNode(node, true);
					}
					return;
			}
		}
	}

	internal sealed class AttributeConstructor
	{
		internal string Prefix = "";

		internal string LocalName;

		internal string Namespace = "";

		internal readonly List<ContentPart> Value = new List<ContentPart>();
	}
}
