/*
 * Holds one parsed document as a serializable set of flags, strings and lists, identified by a
 * string key. Both constructors start every list empty, set the title and key to empty strings and
 * turn on the enabled flag; the one-argument form then replaces the key. Equality and hashing
 * depend only on the key, compared without regard to case, and toString returns the key. Setting
 * IsImported to true also publishes the instance into SharedDAO's shared hash under its key, so
 * the key has to be assigned before that call for the entry to be found by it.
 */
#pragma warning disable 109, 1591

namespace synobex.xbrl.validator.dao
{
  [global::System.Serializable]
  public class Document : global::java.lang.Object, global::java.io.Serializable.__Interface
  {
    private bool dirty;
    private bool locked;
    private bool readOnly;
    /// <summary>
    /// Starts true in both constructors, the only flag that does; read and written through
    /// IsSchemaRoot.
    /// </summary>
    private bool enabled;
    private global::java.util.List entries;
    private bool valid;
    private bool resolved;
    private bool loaded;
    /// <summary>
    /// The document's identity: equals, hashCode, toString and the IsImported registration all use
    /// it. It starts as an empty string.
    /// </summary>
    private string key;
    /// <summary>
    /// Not set by either constructor, so Parent returns null until it is assigned.
    /// </summary>
    private global::synobex.xbrl.validator.dao.ElementCollection parent;
    private global::java.util.List items;
    private global::java.util.List links;
    private global::java.util.List arcs;
    private global::java.util.List locators;
    private global::java.util.List resources;
    private global::java.util.List footnotes;
    private global::java.util.List refs;
    private global::java.util.List extensions;
    private global::java.util.List roles;
    private string title;
    private string prefix;
    private bool nested;
    private bool isDefault;
    private bool isAbstract;
    private string href;
    private string type;
    private string role;
    private string arcrole;
    private string language;
    private global::java.util.List pending;
    private bool saved;
    private bool isSealed;
    private bool mixed;
    private bool synced;

    /// <summary>
    /// Lists start empty rather than null, so Links, Roles, Elements and the other list getters
    /// return a usable list until a setter replaces it.
    /// </summary>
    public Document()
    {
      this.key = "";
      this.items = new global::java.util.ArrayList();
      this.links = new global::java.util.ArrayList();
      this.arcs = new global::java.util.ArrayList();
      this.locators = new global::java.util.ArrayList();
      this.resources = new global::java.util.ArrayList();
      this.footnotes = new global::java.util.ArrayList();
      this.refs = new global::java.util.ArrayList();
      this.extensions = new global::java.util.ArrayList();
      this.roles = new global::java.util.ArrayList();
      this.title = "";
      this.nested = false;
      this.isDefault = false;
      this.isAbstract = false;
      this.pending = new global::java.util.ArrayList();
      this.isSealed = false;
      this.mixed = false;
      this.synced = false;
      this.dirty = false;
      this.locked = false;
      this.readOnly = false;
      this.enabled = true;
      this.entries = new global::java.util.ArrayList();
      this.valid = false;
      this.resolved = false;
      this.loaded = false;
    }
    
    public Document(string str)
      : base()
    {
      this.key = "";
      this.items = new global::java.util.ArrayList();
      this.links = new global::java.util.ArrayList();
      this.arcs = new global::java.util.ArrayList();
      this.locators = new global::java.util.ArrayList();
      this.resources = new global::java.util.ArrayList();
      this.footnotes = new global::java.util.ArrayList();
      this.refs = new global::java.util.ArrayList();
      this.extensions = new global::java.util.ArrayList();
      this.roles = new global::java.util.ArrayList();
      this.title = "";
      this.nested = false;
      this.isDefault = false;
      this.isAbstract = false;
      this.pending = new global::java.util.ArrayList();
      this.isSealed = false;
      this.mixed = false;
      this.synced = false;
      this.dirty = false;
      this.locked = false;
      this.readOnly = false;
      this.enabled = true;
      this.entries = new global::java.util.ArrayList();
      this.valid = false;
      this.resolved = false;
      this.loaded = false;
      // Assigned last, after the default empty string, so a null argument leaves key null;
      // hashCode then returns 0.
      key = str;
    }

    public virtual string Title
    {
      get { return title; }
      set { title = value; }
    }
    
    public virtual void Key(string str)
    {
      key = str;
    }
    
    public virtual string Key()
    {
      return key;
    }
    
    /// <summary>
    /// Returns the live list, not a copy. LocalDao.LoadDocument walks it, casting each entry to
    /// LinkArc to read its role and href.
    /// </summary>
    public virtual global::java.util.List Links
    {
      get { return links; }
      set { links = value; }
    }
    
    /// <summary>
    /// Getter only: callers add to the list that the constructor created.
    /// </summary>
    public virtual global::java.util.List Roles
    {
      get { return roles; }
    }

    public virtual void Prefix(string str)
    {
      prefix = str;
    }
    
    public virtual bool IsSchemaRoot
    {
      get { return enabled; }
      set { enabled = value; }
    }
    
    
    public virtual bool HasItemsOrTuples
    {
      get { return readOnly; }
      set { readOnly = value; }
    }
    
    
    public virtual bool IsValid2
    {
      get { return valid; }
      set { valid = value; }
    }
    
    
    public virtual bool HasRoleTypes()
    {
      return resolved;
    }
    
    public virtual void HasRoleTypes(bool b)
    {
      resolved = b;
    }
    
    public virtual bool HasArcroleTypes()
    {
      return loaded;
    }
    
    public virtual void HasArcroleTypes(bool b)
    {
      loaded = b;
    }
    
    public virtual bool HasNestedSchema()
    {
      return locked;
    }
    
    public virtual void HasNestedSchema(bool b)
    {
      locked = b;
    }
    
    public virtual bool HasFormAttribute()
    {
      return dirty;
    }
    
    public virtual void HasFormAttribute(bool b)
    {
      dirty = b;
    }
    
    public virtual bool HasOnlyRoleTypes
    {
      set { synced = value; }
    }
    
    public virtual global::synobex.xbrl.validator.dao.ElementCollection Parent
    {
      get { return parent; }
      set { parent = value; }
    }
    
    
    
    /// <summary>
    /// Backed by the arcs field. The setter swaps the whole list, so callers still holding the old
    /// reference no longer see this document's list.
    /// </summary>
    public virtual global::java.util.List Namespaces
    {
      get { return arcs; }
      set { arcs = value; }
    }
    
    
    public virtual global::java.util.List Elements()
    {
      return locators;
    }
    
    public virtual void Elements(global::java.util.List l)
    {
      locators = l;
    }
    
    public virtual global::java.util.List RoleTypes()
    {
      return resources;
    }
    
    public virtual void RoleTypes(global::java.util.List l)
    {
      resources = l;
    }
    
    public virtual global::java.util.List ComplexTypes
    {
      get { return footnotes; }
      set { footnotes = value; }
    }
    
    
    public virtual global::java.util.List ArcroleTypes
    {
      get { return extensions; }
      set { extensions = value; }
    }
    
    
    public virtual bool IsImported()
    {
      return saved;
    }
    
    /// <summary>
    /// Passing true stores this document in SharedDAO.getSharedHash() under the key it has at that
    /// moment. Passing false only clears the flag and leaves any earlier entry in place. A later
    /// Key(string) call does not move the stored entry.
    /// </summary>
    public virtual void IsImported(bool b)
    {
      saved = b;
      if (b)
      {
        global::synobex.xbrl.validator.dao.SharedDAO.getSharedHash().put(key, (object) this);
      }
    }
    
    /// <summary>
    /// Returns the raw key, so a document built with the default constructor prints as an empty
    /// string.
    /// </summary>
    public override string toString()
    {
      return key;
    }
    
    public virtual bool IsRedefine()
    {
      return nested;
    }
    
    public virtual void IsRedefine(bool b)
    {
      nested = b;
    }
    
    public virtual bool IsDefault()
    {
      return isDefault;
    }
    
    public virtual void IsDefault(bool b)
    {
      isDefault = b;
    }
    
    public virtual string Href2()
    {
      return href;
    }
    
    public virtual string Type2()
    {
      return type;
    }
    
    public virtual string Role2()
    {
      return role;
    }
    
    public virtual string Arcrole2()
    {
      return arcrole;
    }
    
    public virtual string Language2()
    {
      return language;
    }
    
    public virtual global::java.util.List EmbeddedLinks()
    {
      return pending;
    }
    
    public virtual void EmbeddedLinks(global::java.util.List l)
    {
      pending = l;
    }
    
    public virtual bool HasXmlBase()
    {
      return isSealed;
    }
    
    public virtual void HasXmlBase(bool b)
    {
      isSealed = b;
    }
    
    public virtual bool HasInvalidElement
    {
      set { isAbstract = value; }
    }
    
    public virtual bool IsMixed
    {
      get { return mixed; }
      set { mixed = value; }
    }
    
    
    /// <summary>
    /// Two documents are equal when their keys match ignoring case, so "A.xsd" equals "a.xsd".
    /// hashCode ignores case in the same way, so hashed collections treat such documents as
    /// equal.
    /// </summary>
    public override bool equals(object obj)
    {
      // A null key on this side makes the case-insensitive comparison false; a null key on the
      // other document throws.
      if (obj is global::synobex.xbrl.validator.dao.Document && global::java.lang.String.instancehelper_equalsIgnoreCase(((global::synobex.xbrl.validator.dao.Document) obj).Key(), this.Key()))
      {
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// Folds each character through upper and then lower case and combines the results as 31 * h +
    /// c, wrapping on overflow because of unchecked. For "ab" this gives 97, then 97 * 31 + 98 =
    /// 3105, and "AB" gives the same value.
    /// </summary>
    public override int hashCode()
    {
      // A null key hashes to 0 instead of reaching the loop.
      if (key == null)
      {
        return 0;
      }
      int h = 0;
      foreach (char c in key)
      {
        h = unchecked(31 * h + char.ToLowerInvariant(char.ToUpperInvariant(c)));
      }
      return h;
    }
    
    public virtual global::java.util.List Refs()
    {
      return refs;
    }
    
    public virtual void Refs(global::java.util.List l)
    {
      refs = l;
    }
    
    
    public virtual global::java.util.List Attributes
    {
      set { entries = value; }
    }
  }
}
