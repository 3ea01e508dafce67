// Stands in for the XQuery processor of Saxon-B 9.1 (net.sf.saxon.query, reached by 007 through XQJ):
// compiles a main module (prolog, FLWOR, if, sequences, direct element constructors) and hands every
// XPath 2.0 expression in it to the XPath2 package (Wmhelp.XPath2) over XPathNavigator.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Wmhelp.XPath2;

namespace XQueryLite
{
	/// <summary>A static or dynamic XQuery error (err:XPST0003, err:XPDY0002, ...).</summary>
	public class XQueryException : Exception
	{
		public XQueryException(string message) : base(message)
		{
		}

		public XQueryException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>A compiled main module.</summary>
	public sealed class XQueryEngine
	{
		private static readonly ConcurrentDictionary<string, XQueryEngine> compiled = new ConcurrentDictionary<string, XQueryEngine>();

		private readonly Expr body;

		private readonly List<KeyValuePair<string, Expr>> prologVariables;

		private readonly HashSet<string> externalVariables;

		internal XQueryEngine(Expr body, List<KeyValuePair<string, Expr>> prologVariables, HashSet<string> externalVariables)
		{
			this.body = body;
			this.prologVariables = prologVariables;
			this.externalVariables = externalVariables;
		}

		/// <summary>
		/// Compiles a query. namespaces: prefix -> uri of the static context; the key "" is the default element namespace.
		/// moduleResolver: "at" location of an imported module -> its text (null: file URLs and paths are read).
		/// </summary>
		public static XQueryEngine Compile(string text, IDictionary<string, string> namespaces, Func<string, string> moduleResolver)
		{
			StringBuilder key = new StringBuilder();
			if (namespaces != null)
			{
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, string> pair in namespaces)
				{
					pairs.Add(pair.Key + "=" + pair.Value);
				}
				pairs.Sort(StringComparer.Ordinal);
				key.Append(string.Join("\u0001", pairs.ToArray()));
			}
			key.Append('\u0002').Append(text);
			XQueryEngine engine;
			if (compiled.TryGetValue(key.ToString(), out engine))
			{
				return engine;
			}
			StaticContext context = new StaticContext(namespaces);
			try
			{
				engine = new Parser(text, context, moduleResolver).ParseMainModule();
			}
			catch (Exception e) when (!(e is XQueryException))
			{
				throw new XQueryException("XPST0003: " + e.Message, e);
			}
			compiled[key.ToString()] = engine;
			return engine;
		}

		/// <summary>Runs the query. contextItem may be null; externalVariables: local name -> XPathNavigator, IEnumerable of items or an atomic value.</summary>
		public IEnumerable<object> Evaluate(XPathNavigator contextItem, IDictionary<string, object> externalVariables)
		{
			Env env = new Env(null, null, null, contextItem);
			if (externalVariables != null)
			{
				foreach (KeyValuePair<string, object> pair in externalVariables)
				{
					env = env.Bind(pair.Key, Values.FromObject(pair.Value));
				}
			}
			foreach (string name in this.externalVariables)
			{
				List<object> value;
				if (!env.TryGet(name, out value))
				{
					throw new XQueryException("XPDY0002: No value supplied for required parameter $" + name);
				}
			}
			try
			{
				foreach (KeyValuePair<string, Expr> variable in prologVariables)
				{
					env = env.Bind(variable.Key, variable.Value.Eval(env));
				}
				return body.Eval(env);
			}
			catch (Exception e) when (!(e is XQueryException))
			{
				throw new XQueryException(e.Message, e);
			}
		}

		/// <summary>The string value of a result item: a node's string value, or an atomic value in its XPath lexical form.</summary>
		public static string ItemToString(object item)
		{
			return Values.ToStringValue(item);
		}
	}

	/// <summary>In-scope namespaces of a module; "" is the default element namespace.</summary>
	internal sealed class StaticContext
	{
		internal readonly Dictionary<string, string> Namespaces = new Dictionary<string, string>();

		private XmlNamespaceManager manager;

		internal StaticContext(IDictionary<string, string> namespaces)
		{
			Namespaces["xml"] = "http://www.w3.org/XML/1998/namespace";
			Namespaces["xs"] = "http://www.w3.org/2001/XMLSchema";
			Namespaces["xsi"] = "http://www.w3.org/2001/XMLSchema-instance";
			Namespaces["fn"] = "http://www.w3.org/2005/xpath-functions";
			Namespaces["local"] = "http://www.w3.org/2005/xquery-local-functions";
			if (namespaces != null)
			{
				foreach (KeyValuePair<string, string> pair in namespaces)
				{
					Namespaces[pair.Key ?? ""] = pair.Value ?? "";
				}
			}
		}

		internal void Declare(string prefix, string uri)
		{
			Namespaces[prefix] = uri;
			manager = null;
		}

		internal string Lookup(string prefix)
		{
			string uri;
			if (Namespaces.TryGetValue(prefix, out uri))
			{
				return uri;
			}
			if (prefix.Length == 0)
			{
				return "";
			}
			throw new XQueryException("XPST0081: Namespace prefix '" + prefix + "' has not been declared");
		}

		/// <summary>The resolver handed to XPath2 (built once the prolog is read).</summary>
		internal XmlNamespaceManager Manager
		{
			get
			{
				if (manager == null)
				{
					XmlNamespaceManager m = new XmlNamespaceManager(new NameTable());
					foreach (KeyValuePair<string, string> pair in Namespaces)
					{
						if (pair.Key == "xml" || pair.Key == "xmlns")
						{
							continue;
						}
						if (pair.Key.Length == 0 && pair.Value.Length == 0)
						{
							continue;
						}
						m.AddNamespace(pair.Key, pair.Value);
					}
					manager = m;
				}
				return manager;
			}
		}
	}

	/// <summary>A library module (module namespace p = "uri"; declare function ...).</summary>
	internal sealed class LibraryModule
	{
		private static readonly ConcurrentDictionary<string, Lazy<LibraryModule>> loaded = new ConcurrentDictionary<string, Lazy<LibraryModule>>();

		/// <summary>Held while XPath2's global function table is written or read by a compile.</summary>
		internal static readonly object Registration = new object();

		internal string Namespace;

		internal readonly List<FunctionDecl> Functions = new List<FunctionDecl>();

		internal readonly List<KeyValuePair<string, Expr>> Variables = new List<KeyValuePair<string, Expr>>();

		private Env globals;

		/// <summary>Reads, parses and registers the module at location (once per module text).</summary>
		internal static LibraryModule Load(string location, string expectedNamespace, IDictionary<string, string> namespaces, Func<string, string> resolver)
		{
			string text = resolver != null ? resolver(location) : ReadLocation(location);
			if (text == null)
			{
				throw new XQueryException("XQST0059: Cannot locate module " + location);
			}
			// A library module has its own default element namespace (none unless it declares one).
			Dictionary<string, string> declared = new Dictionary<string, string>(namespaces);
			declared.Remove("");
			LibraryModule module = loaded.GetOrAdd(text, t => new Lazy<LibraryModule>(() => new Parser(t, new StaticContext(declared), resolver).ParseLibraryModule())).Value;
			if (module.Namespace != expectedNamespace)
			{
				throw new XQueryException("XQST0059: Module at " + location + " has namespace " + module.Namespace + ", not " + expectedNamespace);
			}
			return module;
		}

		private static string ReadLocation(string location)
		{
			string path = location;
			Uri uri;
			if (location.StartsWith("file:", StringComparison.OrdinalIgnoreCase) && Uri.TryCreate(location, UriKind.Absolute, out uri))
			{
				path = uri.LocalPath;
			}
			return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : null;
		}

		/// <summary>Makes each function callable from XPath2 as ns:name#arity.</summary>
		internal void Register()
		{
			lock (Registration)
			{
				foreach (FunctionDecl function in Functions)
				{
					FunctionDecl f = function;
					FunctionTable.Inst.Add(f.Namespace, f.LocalName, f.Parameters.Count, XPath2ResultType.Any,
						(context, provider, args) => Values.ToXPath2(f.Call(args)), true);
				}
			}
		}

		internal Env Globals
		{
			get
			{
				if (globals == null)
				{
					Env env = new Env(null, null, null, null);
					foreach (KeyValuePair<string, Expr> variable in Variables)
					{
						env = env.Bind(variable.Key, variable.Value.Eval(env));
					}
					globals = env;
				}
				return globals;
			}
		}
	}

	/// <summary>declare function p:name($a, $b) { body };</summary>
	internal sealed class FunctionDecl
	{
		internal string Namespace;

		internal string LocalName;

		internal readonly List<string> Parameters = new List<string>();

		internal Expr Body;

		internal LibraryModule Module;

		internal List<object> Call(object[] args)
		{
			Env env = Module != null ? Module.Globals : new Env(null, null, null, null);
			for (int i = 0; i < Parameters.Count; i++)
			{
				env = env.Bind(Parameters[i], Values.FromXPath2(args[i]));
			}
			env = env.WithContext(null);
			return Body.Eval(env);
		}
	}

	/// <summary>Variable bindings (innermost first) and the context item.</summary>
	internal sealed class Env
	{
		private readonly Env parent;

		private readonly string name;

		private readonly List<object> value;

		internal readonly XPathNavigator Context;

		internal Env(Env parent, string name, List<object> value, XPathNavigator context)
		{
			this.parent = parent;
			this.name = name;
			this.value = value;
			Context = context;
		}

		internal Env Bind(string variable, List<object> v)
		{
			return new Env(this, variable, v, Context);
		}

		internal Env WithContext(XPathNavigator context)
		{
			return new Env(this, null, null, context);
		}

		internal bool TryGet(string variable, out List<object> v)
		{
			for (Env e = this; e != null; e = e.parent)
			{
				if (e.name == variable)
				{
					v = e.value;
					return true;
				}
			}
			v = null;
			return false;
		}
	}

	/// <summary>Conversions between item lists (XPathNavigator nodes, atomic values) and XPath2 values.</summary>
	internal static class Values
	{
		internal static List<object> FromObject(object value)
		{
			List<object> list = new List<object>();
			if (value == null)
			{
				return list;
			}
			XPathNavigator node = value as XPathNavigator;
			if (node != null)
			{
				list.Add(node.Clone());
				return list;
			}
			if (value is System.Collections.IEnumerable && !(value is string))
			{
				foreach (object item in (System.Collections.IEnumerable)value)
				{
					list.AddRange(FromObject(item));
				}
				return list;
			}
			list.Add(value);
			return list;
		}

		/// <summary>An XPath2 result or function argument as a list of items (nodes cloned: XPath2 iterators move them).</summary>
		internal static List<object> FromXPath2(object value)
		{
			List<object> list = new List<object>();
			if (value == null || value is Undefined)
			{
				return list;
			}
			XPath2NodeIterator iterator = value as XPath2NodeIterator;
			if (iterator != null)
			{
				foreach (XPathItem item in iterator.Clone())
				{
					list.Add(Item(item));
				}
				return list;
			}
			XPathItem single = value as XPathItem;
			if (single != null)
			{
				list.Add(Item(single));
				return list;
			}
			list.Add(value);
			return list;
		}

		private static object Item(XPathItem item)
		{
			if (item.IsNode)
			{
				return ((XPathNavigator)item).Clone();
			}
			return item.TypedValue;
		}

		/// <summary>An item list as an XPath2 variable value or function result.</summary>
		internal static object ToXPath2(List<object> items)
		{
			if (items.Count == 0)
			{
				return EmptyIterator.Shared;
			}
			if (items.Count == 1)
			{
				return items[0];
			}
			List<XPathItem> list = new List<XPathItem>(items.Count);
			foreach (object item in items)
			{
				XPathItem x = item as XPathItem;
				list.Add(x ?? new XPath2Item(item));
			}
			return new NodeIterator(list);
		}

		/// <summary>Effective boolean value (XPath 2.0, 2.4.3).</summary>
		internal static bool EffectiveBoolean(List<object> items)
		{
			if (items.Count == 0)
			{
				return false;
			}
			if (items[0] is XPathNavigator)
			{
				return true;
			}
			if (items.Count > 1)
			{
				throw new XQueryException("FORG0006: Effective boolean value is not defined for a sequence of two or more items starting with an atomic value");
			}
			object value = items[0];
			if (value is bool)
			{
				return (bool)value;
			}
			if (value is string)
			{
				return ((string)value).Length != 0;
			}
			return CoreFuncs.GetBooleanValue(value);
		}

		internal static string ToStringValue(object item)
		{
			if (item == null)
			{
				return "";
			}
			XPathNavigator node = item as XPathNavigator;
			if (node != null)
			{
				return node.Value;
			}
			if (item is string)
			{
				return (string)item;
			}
			if (item is bool)
			{
				return (bool)item ? "true" : "false";
			}
			if (item is decimal)
			{
				string text = ((decimal)item).ToString(CultureInfo.InvariantCulture);
				if (text.IndexOf('.') >= 0)
				{
					text = text.TrimEnd('0').TrimEnd('.');
				}
				return text == "-0" ? "0" : text;
			}
			if (item is double || item is float)
			{
				double d = Convert.ToDouble(item, CultureInfo.InvariantCulture);
				if (double.IsNaN(d))
				{
					return "NaN";
				}
				if (double.IsInfinity(d))
				{
					return d > 0 ? "INF" : "-INF";
				}
				double abs = Math.Abs(d);
				if (abs == 0 || (abs >= 1e-6 && abs < 1e6))
				{
					return ToStringValue((decimal)d);
				}
				return d.ToString("0.0################E0", CultureInfo.InvariantCulture);
			}
			XPathItem x = item as XPathItem;
			if (x != null)
			{
				return x.Value;
			}
			try
			{
				return new XPath2Item(item).Value;
			}
			catch (Exception)
			{
				return Convert.ToString(item, CultureInfo.InvariantCulture);
			}
		}
	}

	/// <summary>The context item as XPath2 wants it.</summary>
	internal sealed class ItemProvider : IContextProvider
	{
		// XPath2 reads the context item even for paths that start at a variable: an empty document stands in when there is none.
		private static readonly XPathNavigator none = new XmlDocument().CreateNavigator();

		private readonly XPathItem item;

		internal ItemProvider(XPathItem item)
		{
			this.item = item ?? none;
		}

		public XPathItem Context
		{
			get { return item; }
		}

		public int CurrentPosition
		{
			get { return 1; }
		}

		public int LastPosition
		{
			get { return 1; }
		}
	}
}
