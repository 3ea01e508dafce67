// Stands in for the XQuery parser of Saxon-B 9.1 (net.sf.saxon.query.QueryParser): reads the prolog
// (xquery version, module namespace, declare namespace / default element namespace / variable / function,
// import module), FLWOR (for, let, where, return), if-then-else, comma sequences and direct element
// constructors; every other expression is collected as XPath 2.0 text for the XPath2 package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace XQueryLite
{
	internal sealed class Parser
	{
		private static readonly HashSet<string> Operators = new HashSet<string>(new string[]
		{
			"and", "or", "div", "idiv", "mod", "eq", "ne", "lt", "le", "gt", "ge", "is", "to", "union", "intersect", "except",
			"instance", "of", "treat", "as", "castable", "cast"
		});

		private readonly string s;

		private int pos;

		private readonly StaticContext context;

		private readonly Func<string, string> resolver;

		private readonly List<XPathExpr> chunks = new List<XPathExpr>();

		private readonly List<KeyValuePair<string, Expr>> variables = new List<KeyValuePair<string, Expr>>();

		private readonly HashSet<string> externals = new HashSet<string>();

		private readonly List<FunctionDecl> functions = new List<FunctionDecl>();

		private string moduleNamespace;

		internal Parser(string text, StaticContext context, Func<string, string> resolver)
		{
			s = text ?? "";
			this.context = context;
			this.resolver = resolver;
		}

		internal XQueryEngine ParseMainModule()
		{
			ParseProlog();
			Expr body = ParseExpr();
			SkipWs();
			if (pos < s.Length)
			{
				throw Error("Unexpected token");
			}
			foreach (XPathExpr chunk in chunks)
			{
				chunk.Prepare();
			}
			return new XQueryEngine(body, variables, externals);
		}

		internal LibraryModule ParseLibraryModule()
		{
			ParseProlog();
			SkipWs();
			if (moduleNamespace == null || pos < s.Length)
			{
				throw Error("A library module must start with 'module namespace' and hold only a prolog");
			}
			LibraryModule module = new LibraryModule();
			module.Namespace = moduleNamespace;
			module.Variables.AddRange(variables);
			foreach (FunctionDecl function in functions)
			{
				function.Module = module;
				module.Functions.Add(function);
			}
			module.Register();
			foreach (XPathExpr chunk in chunks)
			{
				chunk.Prepare();
			}
			return module;
		}

		private XQueryException Error(string message)
		{
			int line = 1;
			for (int i = 0; i < pos && i < s.Length; i++)
			{
				if (s[i] == '\n')
				{
					line++;
				}
			}
			string near = pos < s.Length ? s.Substring(pos, Math.Min(30, s.Length - pos)) : "<end>";
			// In this stub every failure carries the code XPST0003, including features it rejects
			// that XQuery itself allows, such as order by or positional variables. XQuery uses
			// other error codes for type and static errors.
			return new XQueryException("XPST0003: " + message + " on line " + line + " near {" + near + "}");
		}

		// ---- prolog -------------------------------------------------------------------------------------

		private void ParseProlog()
		{
			while (true)
			{
				SkipWs();
				int start = pos;
				if (TryWords("xquery", "version"))
				{
					ReadStringLiteral();
					if (TryWord("encoding"))
					{
						ReadStringLiteral();
					}
				}
				else if (TryWords("module", "namespace"))
				{
					string prefix = ReadNCName();
					Expect("=");
					moduleNamespace = ReadStringLiteral();
					context.Declare(prefix, moduleNamespace);
				}
				else if (TryWords("declare", "namespace"))
				{
					string prefix = ReadNCName();
					Expect("=");
					context.Declare(prefix, ReadStringLiteral());
				}
				else if (TryWords("declare", "default"))
				{
					if (TryWords("element", "namespace"))
					{
						context.Declare("", ReadStringLiteral());
					}
					else
					{
						// Here any other "declare default" form, such as "declare default function
						// namespace" or "declare default collation", is read up to its semicolon
						// and has no effect. In XQuery those declarations change how the rest of
						// the query is resolved.
						SkipDeclaration();
					}
				}
				else if (TryWords("declare", "variable"))
				{
					ParseVariableDeclaration();
				}
				else if (TryWords("declare", "function"))
				{
					ParseFunctionDeclaration();
				}
				else if (TryWords("import", "module"))
				{
					ParseModuleImport();
				}
				else if (TryWords("import", "schema"))
				{
					throw Error("import schema is not supported");
				}
				else if (TryWord("declare") && PeekNameStart())
				{
					// Any other declaration is skipped up to its semicolon and ignored. This
					// includes "declare boundary-space preserve", so whitespace-only element
					// content is still dropped; XQuery keeps that whitespace once preserve is
					// declared.
					SkipDeclaration();
				}
				else
				{
					pos = start;
					// Prolog entries are accepted here in any order. The XQuery 1.0 grammar puts
					// namespace, default and import declarations before variable, function and
					// option declarations, and reports XPST0003 when they are out of order.
					return;
				}
				Expect(";");
			}
		}

		private void SkipDeclaration()
		{
			while (pos < s.Length && s[pos] != ';')
			{
				if (s[pos] == '"' || s[pos] == '\'')
				{
					ReadStringLiteral();
				}
				else
				{
					pos++;
				}
			}
		}

		private void ParseVariableDeclaration()
		{
			Expect("$");
			string name = ReadQName();
			SkipType();
			if (TryWord("external"))
			{
				externals.Add(name);
				return;
			}
			Expect(":=");
			variables.Add(new KeyValuePair<string, Expr>(name, ParseExprSingle()));
		}

		private void ParseFunctionDeclaration()
		{
			SkipWs();
			string qname = ReadQName();
			FunctionDecl function = new FunctionDecl();
			int colon = qname.IndexOf(':');
			// A function name without a prefix is put in the standard function namespace and
			// accepted. XQuery 1.0 makes declaring a function in that namespace a static error
			// (XQST0045).
			function.Namespace = colon < 0 ? "http://www.w3.org/2005/xpath-functions" : context.Lookup(qname.Substring(0, colon));
			function.LocalName = colon < 0 ? qname : qname.Substring(colon + 1);
			Expect("(");
			SkipWs();
			if (!TryChar(')'))
			{
				do
				{
					Expect("$");
					function.Parameters.Add(ReadQName());
					SkipType();
				}
				while (TryChar(','));
				Expect(")");
			}
			SkipType();
			if (TryWord("external"))
			{
				throw Error("external functions are not supported");
			}
			Expect("{");
			SkipWs();
			// An empty body "{}" gives the empty sequence here. The XQuery 1.0 grammar needs an
			// expression between the braces.
			function.Body = s[pos] == '}' ? new EmptyExpr() : ParseExpr();
			Expect("}");
			functions.Add(function);
		}

		/// <summary>Skips "as SequenceType" (types are not checked).</summary>
		private void SkipType()
		{
			if (!TryWord("as"))
			{
				return;
			}
			SkipWs();
			ReadQName();
			SkipWs();
			if (pos < s.Length && s[pos] == '(')
			{
				int depth = 0;
				do
				{
					if (s[pos] == '(')
					{
						depth++;
					}
					else if (s[pos] == ')')
					{
						depth--;
					}
					pos++;
				}
				while (depth > 0 && pos < s.Length);
			}
			if (pos < s.Length && (s[pos] == '?' || s[pos] == '*' || s[pos] == '+'))
			{
				pos++;
			}
		}

		private void ParseModuleImport()
		{
			string prefix = null;
			if (TryWord("namespace"))
			{
				prefix = ReadNCName();
				Expect("=");
			}
			string uri = ReadStringLiteral();
			List<string> locations = new List<string>();
			if (TryWord("at"))
			{
				do
				{
					locations.Add(ReadStringLiteral());
				}
				while (TryChar(','));
			}
			if (prefix != null)
			{
				context.Declare(prefix, uri);
			}
			if (locations.Count == 0)
			{
				throw Error("import module needs a location (at \"...\")");
			}
			LibraryModule.Load(locations[0], uri, context.Namespaces, resolver);
		}

		// ---- expressions -------------------------------------------------------------------------------

		private Expr ParseExpr()
		{
			List<Expr> items = new List<Expr>();
			items.Add(ParseExprSingle());
			while (TryChar(','))
			{
				items.Add(ParseExprSingle());
			}
			return items.Count == 1 ? items[0] : new SequenceExpr(items);
		}

		private Expr ParseExprSingle()
		{
			SkipWs();
			int start = pos;
			if ((TryWord("for") || TryWord("let")) && Peek('$'))
			{
				pos = start;
				return ParseFlwor();
			}
			pos = start;
			if (TryWord("if") && Peek('('))
			{
				Expect("(");
				Expr condition = ParseExpr();
				Expect(")");
				ExpectWord("then");
				Expr then = ParseExprSingle();
				ExpectWord("else");
				Expr otherwise = ParseExprSingle();
				return new IfExpr(condition, then, otherwise);
			}
			pos = start;
			return ParseChunk();
		}

		private Expr ParseFlwor()
		{
			List<FlworClause> clauses = new List<FlworClause>();
			while (true)
			{
				int start = pos;
				bool isFor = TryWord("for");
				if (!isFor && !TryWord("let"))
				{
					break;
				}
				if (!Peek('$'))
				{
					pos = start;
					break;
				}
				do
				{
					FlworClause clause = new FlworClause();
					clause.IsFor = isFor;
					Expect("$");
					clause.Variable = ReadQName();
					SkipType();
					if (isFor)
					{
						if (TryWord("at"))
						{
							// The "at $p" positional variable is part of the XQuery 1.0 for
							// clause, but this stub rejects it.
							throw Error("positional variables (at $p) are not supported");
						}
						ExpectWord("in");
					}
					else
					{
						Expect(":=");
					}
					clause.Value = ParseExprSingle();
					clauses.Add(clause);
				}
				while (TryChar(','));
			}
			Expr where = null;
			if (TryWord("where"))
			{
				where = ParseExprSingle();
			}
			int orderStart = pos;
			if (TryWord("order") || TryWord("stable"))
			{
				pos = orderStart;
				// "order by" and "stable order by" are part of the XQuery 1.0 FLWOR expression.
				// Here they stop the parse instead of sorting the tuples.
				throw Error("order by is not supported");
			}
			ExpectWord("return");
			return new FlworExpr(clauses, where, ParseExprSingle());
		}

		/// <summary>Reads an XPath 2.0 expression up to the end of the ExprSingle; XQuery parts inside become holes.</summary>
		private Expr ParseChunk()
		{
			StringBuilder text = new StringBuilder();
			HashSet<string> vars = new HashSet<string>();
			List<KeyValuePair<string, Expr>> holes = new List<KeyValuePair<string, Expr>>();
			bool operand = true;
			while (true)
			{
				if (SkipWs() && text.Length > 0)
				{
					text.Append(' ');
				}
				if (pos >= s.Length)
				{
					break;
				}
				char c = s[pos];
				if (c == ',' || c == ')' || c == ']' || c == '}' || c == ';')
				{
					break;
				}
				if (c == '\'' || c == '"')
				{
					string literal = ReadStringLiteral();
					text.Append('\'').Append(literal.Replace("'", "''")).Append('\'');
					operand = false;
					continue;
				}
				if (char.IsDigit(c) || (c == '.' && pos + 1 < s.Length && char.IsDigit(s[pos + 1])))
				{
					int start = pos;
					while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.'))
					{
						pos++;
					}
					if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
					{
						pos++;
						if (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
						{
							pos++;
						}
						while (pos < s.Length && char.IsDigit(s[pos]))
						{
							pos++;
						}
					}
					text.Append(s, start, pos - start);
					operand = false;
					continue;
				}
				if (c == '$')
				{
					pos++;
					SkipWs();
					string name = ReadQName();
					text.Append('$').Append(name);
					vars.Add(name);
					operand = false;
					continue;
				}
				if (c == '(')
				{
					pos++;
					Expr inner = ParseParenthesized(')');
					AppendPart(text, holes, inner, "(", ")");
					operand = false;
					continue;
				}
				if (c == '[')
				{
					pos++;
					Expr inner = ParseParenthesized(']');
					string pure = inner.PureText;
					if (pure == null)
					{
						// XQuery allows any expression in a predicate. Here a predicate may hold
						// only plain XPath text: a FLWOR, an if, an element constructor, or any
						// part that became a hole, raises an error.
						throw Error("XQuery expressions inside a predicate are not supported");
					}
					text.Append('[').Append(pure).Append(']');
					operand = false;
					continue;
				}
				if (c == '<' && operand && pos + 1 < s.Length && IsNameStart(s[pos + 1]))
				{
					AppendPart(text, holes, ParseDirectElement(), "", "");
					operand = false;
					continue;
				}
				if (IsNameStart(c) || (c == '*' && operand))
				{
					int start = pos;
					string name = ReadNameTest();
					if (!operand)
					{
						if (Operators.Contains(name))
						{
							text.Append(name);
							operand = name != "instance" && name != "treat" && name != "castable" && name != "cast";
							continue;
						}
						pos = start;
						break;
					}
					int afterName = pos;
					if ((name == "some" || name == "every") && Peek('$'))
					{
						ParseQuantified(name, text, holes);
						operand = false;
						continue;
					}
					pos = afterName;
					SkipWs();
					if (pos < s.Length && s[pos] == '(' && name != "*")
					{
						pos++;
						text.Append(name).Append('(');
						SkipWs();
						if (!TryChar(')'))
						{
							while (true)
							{
								AppendPart(text, holes, ParseExprSingle(), "", "");
								if (TryChar(','))
								{
									text.Append(", ");
									continue;
								}
								Expect(")");
								break;
							}
						}
						text.Append(')');
						operand = false;
						continue;
					}
					if (pos + 1 < s.Length && s[pos] == ':' && s[pos + 1] == ':')
					{
						pos += 2;
						text.Append(name).Append("::");
						operand = true;
						continue;
					}
					pos = afterName;
					text.Append(name);
					operand = false;
					continue;
				}
				string op = ReadOperator(operand);
				if (op == null)
				{
					throw Error("Unexpected character '" + c + "'");
				}
				text.Append(op);
				operand = !(op == "." || op == ".." || op == "?" || (op == "*" && operand));
			}
			string result = text.ToString().Trim();
			if (result.Length == 0)
			{
				throw Error("Expected an expression");
			}
			if (holes.Count == 1 && (result == "$" + holes[0].Key || result == "($" + holes[0].Key + ")"))
			{
				return holes[0].Value;
			}
			if (holes.Count == 0)
			{
				if (result == "()")
				{
					return new EmptyExpr();
				}
				if (vars.Count == 1 && result == "$" + new List<string>(vars)[0])
				{
					return new VarRef(result.Substring(1));
				}
			}
			XPathExpr chunk = new XPathExpr(result, holes, context);
			chunks.Add(chunk);
			return chunk;
		}

		/// <summary>some/every $v in E (, $w in F)* satisfies T, as XPath text (T must be XPath).</summary>
		private void ParseQuantified(string name, StringBuilder text, List<KeyValuePair<string, Expr>> holes)
		{
			text.Append(name).Append(' ');
			while (true)
			{
				Expect("$");
				text.Append('$').Append(ReadQName());
				ExpectWord("in");
				text.Append(" in ");
				AppendPart(text, holes, ParseExprSingle(), "(", ")");
				if (!TryChar(','))
				{
					break;
				}
				text.Append(", ");
			}
			ExpectWord("satisfies");
			string test = ParseExprSingle().PureText;
			if (test == null)
			{
				// As with predicates, XQuery allows any ExprSingle after "satisfies". This stub
				// accepts only one that reduces to plain XPath text.
				throw Error("XQuery expressions after 'satisfies' are not supported");
			}
			text.Append(" satisfies (").Append(test).Append(')');
		}

		/// <summary>Appends an inner expression as XPath text, or as a hole variable when it needs XQuery.</summary>
		private void AppendPart(StringBuilder text, List<KeyValuePair<string, Expr>> holes, Expr inner, string open, string close)
		{
			string pure = inner.PureText;
			if (pure != null)
			{
				text.Append(open).Append(pure).Append(close);
				return;
			}
			string name = "__h" + holes.Count.ToString(CultureInfo.InvariantCulture);
			holes.Add(new KeyValuePair<string, Expr>(name, inner));
			text.Append(open).Append('$').Append(name).Append(close);
		}

		private Expr ParseParenthesized(char close)
		{
			SkipWs();
			if (TryChar(close))
			{
				return new EmptyExpr();
			}
			Expr inner = ParseExpr();
			Expect(close.ToString());
			return inner;
		}

		private string ReadOperator(bool operand)
		{
			string[] candidates = { "//", "/", "@", "..", ".", "!=", "<=", ">=", "<<", ">>", "=", "<", ">", "+", "-", "*", "|", "?", "::" };
			foreach (string candidate in candidates)
			{
				if (string.CompareOrdinal(s, pos, candidate, 0, candidate.Length) == 0)
				{
					pos += candidate.Length;
					return candidate;
				}
			}
			return null;
		}

		// ---- direct element constructors ---------------------------------------------------------------

		private ElementConstructor ParseDirectElement()
		{
			Expect("<");
			ElementConstructor element = new ElementConstructor();
			string qname = ReadQName();
			List<KeyValuePair<string, List<ContentPart>>> attributes = new List<KeyValuePair<string, List<ContentPart>>>();
			while (true)
			{
				SkipXmlWs();
				if (pos >= s.Length)
				{
					throw Error("Unterminated element constructor");
				}
				if (s[pos] == '/' && pos + 1 < s.Length && s[pos + 1] == '>')
				{
					pos += 2;
					break;
				}
				if (s[pos] == '>')
				{
					pos++;
					ParseElementContent(element.Content);
					string end = ReadQName();
					if (end != qname)
					{
						throw Error("End tag </" + end + "> does not match <" + qname + ">");
					}
					SkipXmlWs();
					if (!TryRaw(">"))
					{
						throw Error("Expected '>'");
					}
					break;
				}
				string name = ReadQName();
				SkipXmlWs();
				if (!TryRaw("="))
				{
					throw Error("Expected '=' after attribute name");
				}
				SkipXmlWs();
				List<ContentPart> value = ParseAttributeValue();
				if (name == "xmlns" || name.StartsWith("xmlns:", StringComparison.Ordinal))
				{
					StringBuilder uri = new StringBuilder();
					foreach (ContentPart part in value)
					{
						if (part.Text == null)
						{
							throw Error("A namespace declaration attribute cannot hold an enclosed expression");
						}
						uri.Append(part.Text);
					}
					string prefix = name == "xmlns" ? "" : name.Substring(6);
					element.NamespaceDeclarations.Add(new KeyValuePair<string, string>(prefix, uri.ToString()));
					continue;
				}
				attributes.Add(new KeyValuePair<string, List<ContentPart>>(name, value));
			}
			int colon = qname.IndexOf(':');
			element.Prefix = colon < 0 ? "" : qname.Substring(0, colon);
			element.LocalName = colon < 0 ? qname : qname.Substring(colon + 1);
			element.Namespace = Resolve(element.Prefix, element.NamespaceDeclarations);
			foreach (KeyValuePair<string, List<ContentPart>> pair in attributes)
			{
				AttributeConstructor attribute = new AttributeConstructor();
				int c = pair.Key.IndexOf(':');
				if (c >= 0)
				{
					attribute.Prefix = pair.Key.Substring(0, c);
					attribute.Namespace = Resolve(attribute.Prefix, element.NamespaceDeclarations);
				}
				attribute.LocalName = c < 0 ? pair.Key : pair.Key.Substring(c + 1);
				attribute.Value.AddRange(pair.Value);
				element.Attributes.Add(attribute);
			}
			return element;
		}

		private string Resolve(string prefix, List<KeyValuePair<string, string>> declarations)
		{
			foreach (KeyValuePair<string, string> declaration in declarations)
			{
				if (declaration.Key == prefix)
				{
					return declaration.Value;
				}
			}
			return context.Lookup(prefix);
		}

		private List<ContentPart> ParseAttributeValue()
		{
			char quote = s[pos];
			if (quote != '"' && quote != '\'')
			{
				throw Error("Expected a quoted attribute value");
			}
			pos++;
			List<ContentPart> parts = new List<ContentPart>();
			StringBuilder text = new StringBuilder();
			while (true)
			{
				if (pos >= s.Length)
				{
					throw Error("Unterminated attribute value");
				}
				char c = s[pos];
				if (c == quote)
				{
					if (pos + 1 < s.Length && s[pos + 1] == quote)
					{
						text.Append(quote);
						pos += 2;
						continue;
					}
					pos++;
					break;
				}
				if (c == '{' && pos + 1 < s.Length && s[pos + 1] == '{')
				{
					text.Append('{');
					pos += 2;
					continue;
				}
				if (c == '}' && pos + 1 < s.Length && s[pos + 1] == '}')
				{
					text.Append('}');
					pos += 2;
					continue;
				}
				if (c == '{')
				{
					pos++;
					FlushText(parts, text, true);
					parts.Add(new ContentPart { Enclosed = ParseParenthesized('}') });
					continue;
				}
				if (c == '&')
				{
					text.Append(ReadReference());
					continue;
				}
				// attribute value normalisation: whitespace characters become spaces
				text.Append(c == '\n' || c == '\r' || c == '\t' ? ' ' : c);
				pos++;
			}
			FlushText(parts, text, true);
			return parts;
		}

		private void ParseElementContent(List<ContentPart> parts)
		{
			StringBuilder text = new StringBuilder();
			bool significant = false;
			while (true)
			{
				if (pos >= s.Length)
				{
					throw Error("Unterminated element content");
				}
				char c = s[pos];
				if (TryRaw("</"))
				{
					FlushText(parts, text, significant);
					return;
				}
				// A direct comment constructor in element content is dropped here. In XQuery it
				// creates a comment node child of the element.
				if (TryRaw("<!--"))
				{
					int end = s.IndexOf("-->", pos, StringComparison.Ordinal);
					if (end < 0)
					{
						throw Error("Unterminated comment");
					}
					pos = end + 3;
					continue;
				}
				if (TryRaw("<![CDATA["))
				{
					int end = s.IndexOf("]]>", pos, StringComparison.Ordinal);
					if (end < 0)
					{
						throw Error("Unterminated CDATA section");
					}
					text.Append(s, pos, end - pos);
					significant = true;
					pos = end + 3;
					continue;
				}
				if (c == '<')
				{
					FlushText(parts, text, significant);
					significant = false;
					parts.Add(new ContentPart { Element = ParseDirectElement() });
					continue;
				}
				if (c == '{' && pos + 1 < s.Length && s[pos + 1] == '{')
				{
					text.Append('{');
					significant = true;
					pos += 2;
					continue;
				}
				if (c == '}' && pos + 1 < s.Length && s[pos + 1] == '}')
				{
					text.Append('}');
					significant = true;
					pos += 2;
					continue;
				}
				if (c == '{')
				{
					pos++;
					FlushText(parts, text, significant);
					significant = false;
					parts.Add(new ContentPart { Enclosed = ParseParenthesized('}') });
					continue;
				}
				if (c == '}')
				{
					throw Error("Unescaped '}' in element content");
				}
				if (c == '&')
				{
					text.Append(ReadReference());
					significant = true;
					continue;
				}
				text.Append(c);
				pos++;
			}
		}

		/// <summary>Adds pending text; whitespace-only text between tags and enclosed expressions is boundary space and dropped.</summary>
		private static void FlushText(List<ContentPart> parts, StringBuilder text, bool significant)
		{
			if (text.Length == 0)
			{
				return;
			}
			string value = text.ToString();
			text.Length = 0;
			if (!significant && value.Trim().Length == 0)
			{
				return;
			}
			parts.Add(new ContentPart { Text = value });
		}

		/// <summary>&amp;lt; &amp;gt; &amp;amp; &amp;quot; &amp;apos; &amp;#N; &amp;#xN;</summary>
		private string ReadReference()
		{
			int end = s.IndexOf(';', pos);
			if (end < 0)
			{
				throw Error("Unterminated entity reference");
			}
			string name = s.Substring(pos + 1, end - pos - 1);
			pos = end + 1;
			switch (name)
			{
				case "lt": return "<";
				case "gt": return ">";
				case "amp": return "&";
				case "quot": return "\"";
				case "apos": return "'";
			}
			if (name.StartsWith("#x", StringComparison.Ordinal))
			{
				return char.ConvertFromUtf32(int.Parse(name.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
			}
			if (name.StartsWith("#", StringComparison.Ordinal))
			{
				return char.ConvertFromUtf32(int.Parse(name.Substring(1), CultureInfo.InvariantCulture));
			}
			throw Error("Unknown entity &" + name + ";");
		}

		// ---- lexical helpers ---------------------------------------------------------------------------

		/// <summary>Skips whitespace and (: comments :); true when something was skipped.</summary>
		private bool SkipWs()
		{
			int start = pos;
			while (pos < s.Length)
			{
				if (char.IsWhiteSpace(s[pos]))
				{
					pos++;
				}
				else if (s[pos] == '(' && pos + 1 < s.Length && s[pos + 1] == ':')
				{
					int depth = 0;
					do
					{
						if (string.CompareOrdinal(s, pos, "(:", 0, 2) == 0)
						{
							depth++;
							pos += 2;
						}
						else if (string.CompareOrdinal(s, pos, ":)", 0, 2) == 0)
						{
							depth--;
							pos += 2;
						}
						else
						{
							pos++;
						}
					}
					while (depth > 0 && pos < s.Length);
				}
				else
				{
					break;
				}
			}
			return pos > start;
		}

		private void SkipXmlWs()
		{
			while (pos < s.Length && (s[pos] == ' ' || s[pos] == '\t' || s[pos] == '\r' || s[pos] == '\n'))
			{
				pos++;
			}
		}

		private static bool IsNameStart(char c)
		{
			return char.IsLetter(c) || c == '_';
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == '\u00B7';
		}

		private bool PeekNameStart()
		{
			SkipWs();
			return pos < s.Length && IsNameStart(s[pos]);
		}

		private bool Peek(char c)
		{
			SkipWs();
			return pos < s.Length && s[pos] == c;
		}

		private string ReadNCName()
		{
			SkipWs();
			int start = pos;
			if (pos >= s.Length || !IsNameStart(s[pos]))
			{
				throw Error("Expected a name");
			}
			while (pos < s.Length && IsNameChar(s[pos]))
			{
				pos++;
			}
			return s.Substring(start, pos - start);
		}

		private string ReadQName()
		{
			string name = ReadNCName();
			if (pos + 1 < s.Length && s[pos] == ':' && IsNameStart(s[pos + 1]))
			{
				pos++;
				name += ":" + ReadNCName();
			}
			return name;
		}

		/// <summary>A QName, prefix:*, *:local or *.</summary>
		private string ReadNameTest()
		{
			if (s[pos] == '*')
			{
				pos++;
				if (pos + 1 < s.Length && s[pos] == ':' && IsNameStart(s[pos + 1]))
				{
					pos++;
					return "*:" + ReadNCName();
				}
				return "*";
			}
			string name = ReadNCName();
			if (pos + 1 < s.Length && s[pos] == ':' && s[pos + 1] == '*')
			{
				pos += 2;
				return name + ":*";
			}
			if (pos + 1 < s.Length && s[pos] == ':' && IsNameStart(s[pos + 1]))
			{
				pos++;
				name += ":" + ReadNCName();
			}
			return name;
		}

		private string ReadStringLiteral()
		{
			SkipWs();
			if (pos >= s.Length || (s[pos] != '"' && s[pos] != '\''))
			{
				throw Error("Expected a string literal");
			}
			char quote = s[pos++];
			StringBuilder value = new StringBuilder();
			while (true)
			{
				if (pos >= s.Length)
				{
					throw Error("Unterminated string literal");
				}
				char c = s[pos];
				if (c == quote)
				{
					if (pos + 1 < s.Length && s[pos + 1] == quote)
					{
						value.Append(quote);
						pos += 2;
						continue;
					}
					pos++;
					return value.ToString();
				}
				if (c == '&')
				{
					value.Append(ReadReference());
					continue;
				}
				value.Append(c);
				pos++;
			}
		}

		/// <summary>Consumes the keyword when it stands as a whole word here.</summary>
		private bool TryWord(string word)
		{
			SkipWs();
			if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
			{
				return false;
			}
			int end = pos + word.Length;
			if (end < s.Length && (IsNameChar(s[end]) || s[end] == ':' && end + 1 < s.Length && (IsNameStart(s[end + 1]) || s[end + 1] == '*')))
			{
				return false;
			}
			pos = end;
			return true;
		}

		private bool TryWords(string first, string second)
		{
			int start = pos;
			if (TryWord(first) && TryWord(second))
			{
				return true;
			}
			pos = start;
			return false;
		}

		private void ExpectWord(string word)
		{
			if (!TryWord(word))
			{
				throw Error("Expected '" + word + "'");
			}
		}

		private bool TryChar(char c)
		{
			SkipWs();
			if (pos < s.Length && s[pos] == c)
			{
				pos++;
				return true;
			}
			return false;
		}

		private bool TryRaw(string token)
		{
			if (string.CompareOrdinal(s, pos, token, 0, token.Length) == 0)
			{
				pos += token.Length;
				return true;
			}
			return false;
		}

		private void Expect(string token)
		{
			SkipWs();
			if (!TryRaw(token))
			{
				throw Error("Expected '" + token + "'");
			}
		}
	}
}
