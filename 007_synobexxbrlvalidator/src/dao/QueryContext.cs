/*
 * Carries the parsed content of one instance document for the validators: a name, a directory, an
 * xml:base string, and lists of contexts, facts, units, schema and linkbase references, footnote
 * links and related items. Several members are aliases over the same storage. GetFileName,
 * GetEntityName, FileName and toString all return the name, and GetElementList and GetFacts return
 * the fact list. Most lists start empty, but results, records and keys stay null until their
 * setters run.
 */
#pragma warning disable 109, 1591

namespace synobex.xbrl.validator.dao
{
  [global::System.Serializable]
  public class QueryContext : global::java.lang.Object, global::java.io.Serializable.__Interface
  {
    // The validators read the file name and the facts under these names as well.
    public virtual string GetFileName() { return Name(); }

    public virtual string GetEntityName() { return Name(); }

    public virtual string FileName
    {
        get { return Name(); }
    }

    public virtual global::java.util.List GetElementList() { return Facts(); }

    public virtual global::java.util.List GetFacts() { return Facts(); }

    /// <summary>
    /// Returns the linkbase reference list held in imports, the same one GetLocatorList and
    /// LocalDao.LoadDocument read, not the SchemaRefs list.
    /// </summary>
    public virtual global::java.util.List getSchemaList() { return LinkbaseRefs(); }

    /// <summary>
    /// Appends to the SchemaRefs list held in bindings, not to LinkbaseRefs. A null argument makes
    /// addAll throw.
    /// </summary>
    public virtual void incLinkBaseRef(global::java.util.List schemaRefs) { bindings.addAll(schemaRefs); }

    public virtual global::java.util.List GetLocatorList() { return LinkbaseRefs(); }

    public virtual global::java.util.List GetCikList() { return ciks; }

    /// <summary>
    /// Reads the cached field, the same flag that HasInvalidElement(bool) sets.
    /// </summary>
    public virtual bool ContainsInvalidCharacters() { return HasInvalidElement(); }

    /// <summary>
    /// Initialised at declaration and never replaced, so GetCikList returns the same live list on
    /// every call.
    /// </summary>
    private global::java.util.List ciks = new global::java.util.ArrayList();

    private string name;
    private string path;
    private string encoding;
    private global::java.util.List rules;
    private global::java.util.List bindings;
    private global::java.util.List variables;
    private global::java.util.List functions;
    private global::java.util.List imports;
    private global::java.util.List constants;
    private global::java.util.List warnings;
    private global::java.util.List messages;
    private global::net.sf.saxon.xqj.SaxonXQExpression expression;
    private global::java.util.List results;
    private global::java.util.List sources;
    private global::java.util.HashMap namedCache;
    private global::java.util.List records;
    private global::java.util.HashMap index;
    private global::java.util.Set keys;
    private bool strict;
    private bool open;
    private bool closed;
    private bool cached;
    private bool trusted;
    private bool compiled;
    private global::java.util.List nodes;

    /// <summary>
    /// Returns the live HashMap kept in the index field, created by the constructor.
    /// </summary>
    public virtual global::java.util.HashMap NamespaceAttributes
    {
      get { return index; }
    }
    
    public virtual string Name()
    {
      return name;
    }
    
    public virtual global::java.util.List LinkbaseRefs()
    {
      return imports;
    }

    /// <summary>
    /// Strings start empty rather than null, so Name, Directory and XmlBase need no null checks
    /// until a setter stores null.
    /// </summary>
    public QueryContext()
    {
      this.name = "";
      this.path = "";
      this.encoding = "";
      this.namedCache = new global::java.util.HashMap();
      this.index = new global::java.util.HashMap();
      this.strict = false;
      this.open = false;
      this.closed = false;
      this.cached = false;
      this.trusted = false;
      this.compiled = false;
      this.nodes = new global::java.util.ArrayList();
      this.name = "";
      this.path = "";
      this.rules = new global::java.util.ArrayList();
      this.bindings = new global::java.util.ArrayList();
      this.variables = new global::java.util.ArrayList();
      this.functions = new global::java.util.ArrayList();
      this.imports = new global::java.util.ArrayList();
      this.constants = new global::java.util.ArrayList();
      this.warnings = new global::java.util.ArrayList();
      this.messages = new global::java.util.ArrayList();
      this.sources = new global::java.util.ArrayList();
    }
    
    public virtual global::java.util.List Sources
    {
      get { return sources; }
    }
    
    public virtual global::java.util.List Results()
    {
      return results;
    }
    
    public virtual void Results(global::java.util.List l)
    {
      results = l;
    }
    
    /// <summary>
    /// Backed by the nodes field, which starts as an empty list.
    /// </summary>
    public virtual global::java.util.List DuplicateContexts()
    {
      return nodes;
    }
    
    public virtual void DuplicateContexts(global::java.util.List l)
    {
      nodes = l;
    }
    
    public virtual void Name(string str)
    {
      name = str;
    }
    
    public virtual global::java.util.List Contexts()
    {
      return rules;
    }
    
    public virtual void Contexts(global::java.util.List l)
    {
      rules = l;
    }
    
    /// <summary>
    /// The setter replaces the list that incLinkBaseRef appends to.
    /// </summary>
    public virtual global::java.util.List SchemaRefs
    {
      get { return bindings; }
      set { bindings = value; }
    }
    
    
    public virtual global::java.util.List Facts()
    {
      return variables;
    }
    
    public virtual void Facts(global::java.util.List l)
    {
      variables = l;
    }
    
    public virtual global::java.util.List Units()
    {
      return functions;
    }
    
    public virtual void Units(global::java.util.List l)
    {
      functions = l;
    }
    
    public virtual global::java.util.List FootnoteLinks()
    {
      return constants;
    }
    
    public virtual void FootnoteLinks(global::java.util.List l)
    {
      constants = l;
    }
    
    /// <summary>
    /// Replaces the list that getSchemaList, GetLocatorList and LocalDao.LoadDocument read.
    /// </summary>
    public virtual void LinkbaseRefs(global::java.util.List l)
    {
      imports = l;
    }
    
    public virtual global::java.util.List ArcroleRefs()
    {
      return warnings;
    }
    
    public virtual void ArcroleRefs(global::java.util.List l)
    {
      warnings = l;
    }
    
    public virtual global::java.util.List RoleRefs()
    {
      return messages;
    }
    
    public virtual void RoleRefs(global::java.util.List l)
    {
      messages = l;
    }
    
    public override string toString()
    {
      return name;
    }

    public virtual global::java.util.Set Keys
    {
      get { return keys; }
      set { keys = value; }
    }
    
    
    public virtual bool IsStrict()
    {
      return strict;
    }
    
    public virtual void IsStrict(bool b)
    {
      strict = b;
    }
    
    public virtual bool IsOpen2()
    {
      return open;
    }
    
    public virtual void IsOpen2(bool b)
    {
      open = b;
    }
    
    public virtual bool IsSchemaRefFirst()
    {
      return closed;
    }
    
    public virtual void IsSchemaRefFirst(bool b)
    {
      closed = b;
    }
    
    public virtual bool HasInvalidElement()
    {
      return cached;
    }
    
    public virtual void HasInvalidElement(bool b)
    {
      cached = b;
    }
    
    public virtual bool IsTrusted2()
    {
      return trusted;
    }
    
    public virtual void IsTrusted2(bool b)
    {
      trusted = b;
    }
    
    public virtual bool IsCompiled2()
    {
      return compiled;
    }
    
    public virtual void IsCompiled2(bool b)
    {
      compiled = b;
    }
    
    public virtual void Directory(string str)
    {
      path = str;
    }
    
    public virtual string Directory()
    {
      return path;
    }
    
    /// <summary>
    /// The value is stored in the field named encoding.
    /// </summary>
    public virtual void XmlBase(string str)
    {
      encoding = str;
    }
    
    public virtual string XmlBase()
    {
      return encoding;
    }
    
    /// <summary>
    /// Returns the live namedCache map created by the constructor.
    /// </summary>
    public virtual global::java.util.HashMap NodesByPath()
    {
      return namedCache;
    }
    
    public virtual void Expression(global::net.sf.saxon.xqj.SaxonXQExpression sxqe)
    {
      expression = sxqe;
    }

    public virtual global::java.util.List Tuples()
    {
      return records;
    }
    
    public virtual void Tuples(global::java.util.List l)
    {
      records = l;
    }
  }
}
