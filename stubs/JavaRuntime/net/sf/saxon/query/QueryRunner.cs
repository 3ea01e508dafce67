// Part of the Saxon XQJ stand-in: runs a query text for SaxonXQExpression.executeQuery. This is
// not a full XQuery processor: it reads the prolog (namespace, default element namespace and
// variable declarations), evaluates a body of "let $v := E ... return R" clauses by binding each
// variable in turn, and evaluates each expression as XPath 2.0 with the XPath2 package. Module
// imports, function declarations, element constructors and other XQuery-only forms raise an
// XQException naming the unsupported construct.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using javax.xml.xquery;
using net.sf.saxon.om;
using Wmhelp.XPath2;

namespace net.sf.saxon.query
{
	internal static class QueryRunner
	{
		private static readonly Regex versionDecl = new Regex(@"^xquery\s+version\s+(""[^""]*""|'[^']*')(\s+encoding\s+(""[^""]*""|'[^']*'))?\s*;");

		private static readonly Regex namespaceDecl = new Regex(@"^declare\s+namespace\s+([\w.\-]+)\s*=\s*(""([^""]*)""|'([^']*)')\s*;");

		private static readonly Regex defaultNamespaceDecl = new Regex(@"^declare\s+default\s+element\s+namespace\s+(""([^""]*)""|'([^']*)')\s*;");

		private static readonly Regex externalVariableDecl = new Regex(@"^declare\s+variable\s+\$([\w.\-:]+)(\s+as\s+[^;:=]+?)?\s+external\s*;");

		private static readonly Regex variableDecl = new Regex(@"^declare\s+variable\s+\$([\w.\-:]+)(\s+as\s+[^;:=]+?)?\s*:=");

		private static readonly Regex unsupportedDecl = new Regex(@"^(import\s+(module|schema)|declare\s+(function|option|boundary-space|ordering|copy-namespaces|base-uri|construction|default\s+(collation|order|function)))\b");

		private static readonly Regex letClause = new Regex(@"^let\s+\$([\w.\-:]+)(\s+as\s+[^:=]+?)?\s*:=");

		public static List<Item> Run(string query, net.sf.saxon.xqj.SaxonXQStaticContext staticContext, Item contextItem, Dictionary<string, Item> externals)
		{
			XmlNamespaceManager namespaces = new XmlNamespaceManager(new NameTable());
			foreach (KeyValuePair<string, string> ns in staticContext.namespaces)
			{
				if (ns.Key != "xml")
				{
					namespaces.AddNamespace(ns.Key, ns.Value);
				}
			}
			if (staticContext.getDefaultElementTypeNamespace().Length > 0)
			{
				namespaces.AddNamespace("", staticContext.getDefaultElementTypeNamespace());
			}
			Dictionary<XmlQualifiedName, object> variables = new Dictionary<XmlQualifiedName, object>();
			foreach (KeyValuePair<string, Item> external in externals)
			{
				variables[new XmlQualifiedName(external.Key)] = ToXPath(new List<Item> { external.Value });
			}
			XPathNavigator context = contextItem is NavigatorNode ? ((NavigatorNode)contextItem).nav : null;
			string text = StripComments(query).Trim();
			// the prolog
			while (true)
			{
				Match m;
				if ((m = versionDecl.Match(text)).Success)
				{
				}
				else if ((m = namespaceDecl.Match(text)).Success)
				{
					namespaces.AddNamespace(m.Groups[1].Value, m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
				}
				else if ((m = defaultNamespaceDecl.Match(text)).Success)
				{
					namespaces.AddNamespace("", m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
				}
				else if ((m = externalVariableDecl.Match(text)).Success)
				{
					if (!variables.ContainsKey(new XmlQualifiedName(m.Groups[1].Value)))
					{
						throw new XQException("No value supplied for external variable $" + m.Groups[1].Value);
					}
				}
				else if ((m = variableDecl.Match(text)).Success)
				{
					int end = ClauseEnd(text, m.Length, true);
					string expression = text.Substring(m.Length, end - m.Length);
					variables[new XmlQualifiedName(m.Groups[1].Value)] = ToXPath(Evaluate(expression, namespaces, context, variables));
					text = text.Substring(System.Math.Min(text.Length, end + 1)).Trim();
					continue;
				}
				else if ((m = unsupportedDecl.Match(text)).Success)
				{
					throw new XQException("XQuery feature not supported by this processor: " + m.Value);
				}
				else
				{
					break;
				}
				text = text.Substring(m.Length).Trim();
			}
			// let clauses of the body
			while (true)
			{
				Match m = letClause.Match(text);
				if (!m.Success)
				{
					break;
				}
				int end = ClauseEnd(text, m.Length, false);
				string expression = text.Substring(m.Length, end - m.Length);
				variables[new XmlQualifiedName(m.Groups[1].Value)] = ToXPath(Evaluate(expression, namespaces, context, variables));
				text = text.Substring(end).Trim();
				if (text.StartsWith("return") && (text.Length == 6 || !IsNameChar(text[6])))
				{
					text = text.Substring(6).Trim();
					break;
				}
			}
			return Evaluate(text, namespaces, context, variables);
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == ':';
		}

		/// <summary>Removes XQuery comments "(: ... :)" outside string literals.</summary>
		private static string StripComments(string query)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(query.Length);
			char quote = '\0';
			int depth = 0;
			for (int i = 0; i < query.Length; i++)
			{
				char c = query[i];
				if (depth == 0 && quote != '\0')
				{
					if (c == quote)
					{
						quote = '\0';
					}
					sb.Append(c);
				}
				else if (c == '(' && i + 1 < query.Length && query[i + 1] == ':')
				{
					depth++;
					i++;
				}
				else if (depth > 0)
				{
					if (c == ':' && i + 1 < query.Length && query[i + 1] == ')')
					{
						depth--;
						i++;
					}
				}
				else
				{
					if (c == '"' || c == '\'')
					{
						quote = c;
					}
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Where the expression starting at start ends: at a top-level ';' (prolog) or at the next
		/// top-level "let" or the "return" that is not taken by a for/some/every inside it.
		/// </summary>
		private static int ClauseEnd(string text, int start, bool prolog)
		{
			int depth = 0;
			int pendingFor = 0;
			char quote = '\0';
			for (int i = start; i < text.Length; i++)
			{
				char c = text[i];
				if (quote != '\0')
				{
					if (c == quote)
					{
						quote = '\0';
					}
					continue;
				}
				if (c == '"' || c == '\'')
				{
					quote = c;
				}
				else if (c == '(' || c == '[' || c == '{')
				{
					depth++;
				}
				else if (c == ')' || c == ']' || c == '}')
				{
					depth--;
				}
				else if (depth == 0 && prolog && c == ';')
				{
					return i;
				}
				else if (depth == 0 && !prolog && char.IsLetter(c) && (i == 0 || !IsNameChar(text[i - 1]) && text[i - 1] != '$' && text[i - 1] != '@'))
				{
					int j = i;
					while (j < text.Length && IsNameChar(text[j]))
					{
						j++;
					}
					string word = text.Substring(i, j - i);
					int k = j;
					while (k < text.Length && char.IsWhiteSpace(text[k]))
					{
						k++;
					}
					bool startsClause = k < text.Length && (text[k] == '$' || text[k] == '(');
					if ((word == "for" || word == "some" || word == "every") && k < text.Length && text[k] == '$')
					{
						pendingFor++;
					}
					else if (word == "satisfies" && pendingFor > 0)
					{
						pendingFor--;
					}
					else if (word == "return")
					{
						if (pendingFor > 0)
						{
							pendingFor--;
						}
						else
						{
							return i;
						}
					}
					else if (word == "let" && startsClause)
					{
						if (pendingFor > 0)
						{
							throw new XQException("XQuery feature not supported by this processor: let clause inside a for clause");
						}
						return i;
					}
					i = j - 1;
				}
			}
			if (prolog)
			{
				throw new XQException("Missing ';' after a variable declaration");
			}
			return text.Length;
		}

		private static List<Item> Evaluate(string expression, XmlNamespaceManager namespaces, XPathNavigator context, Dictionary<XmlQualifiedName, object> variables)
		{
			object result;
			try
			{
				XPath2Expression compiled = XPath2Expression.Compile(expression, namespaces);
				result = compiled.Evaluate(context == null ? null : new NodeProvider(context), variables);
			}
			catch (XPath2Exception e)
			{
				throw new XQException("Query not supported or not valid: " + e.Message, e);
			}
			catch (XQException)
			{
				throw;
			}
			catch (System.Exception e)
			{
				throw new XQException("Query failed: " + e.Message, e);
			}
			List<Item> items = new List<Item>();
			XPath2NodeIterator iterator = result as XPath2NodeIterator;
			if (iterator != null)
			{
				foreach (XPathItem item in iterator)
				{
					items.Add(ToItem(item));
				}
			}
			else if (result != null && !(result is Undefined))
			{
				items.Add(ToItem(result));
			}
			return items;
		}

		private static Item ToItem(object value)
		{
			XPathNavigator nav = value as XPathNavigator;
			if (nav != null)
			{
				return NavigatorNode.Wrap(nav);
			}
			XPathItem item = value as XPathItem;
			if (item != null)
			{
				return new net.sf.saxon.value.AtomicValue(item.TypedValue, item.Value);
			}
			return new net.sf.saxon.value.AtomicValue(value, StringValue(value));
		}

		private static string StringValue(object value)
		{
			if (value is bool)
			{
				return (bool)value ? "true" : "false";
			}
			if (value is double || value is float)
			{
				double d = System.Convert.ToDouble(value);
				if (double.IsNaN(d)) return "NaN";
				if (double.IsPositiveInfinity(d)) return "INF";
				if (double.IsNegativeInfinity(d)) return "-INF";
				return d.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
			}
			System.IFormattable formattable = value as System.IFormattable;
			return formattable != null ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString();
		}

		/// <summary>A value the XPath2 engine accepts for a variable: a node sequence, or a single atomic value.</summary>
		private static object ToXPath(List<Item> items)
		{
			if (items.Count == 1 && items[0] is net.sf.saxon.value.AtomicValue)
			{
				return ((net.sf.saxon.value.AtomicValue)items[0]).Value();
			}
			List<XPathItem> sequence = new List<XPathItem>();
			foreach (Item item in items)
			{
				NavigatorNode node = item as NavigatorNode;
				if (node != null)
				{
					sequence.Add(node.nav.Clone());
				}
				else
				{
					sequence.Add(XPath2Item.Create(((net.sf.saxon.value.AtomicValue)item).Value()));
				}
			}
			return new NodeIterator(sequence);
		}
	}
}
