/*
 * Holds the state of one validation run: a query context, lists of schema and linkbase documents,
 * lookup tables, writers and many mode flags, mostly reached through plain getter and setter
 * pairs. LoadDocument is the one method with real logic. It gathers the file names of definition
 * linkbases referenced from the schema documents, from the context's linkbase references and from
 * the linkbase documents themselves. It then returns the matching ConceptDefinition objects from
 * the linkbase list. Release and ClearLookup empty and null their collections, so the getters that
 * read those collections return null afterwards.
 */
#pragma warning disable 109, 1591

namespace synobex.xbrl.validator.dao
{
  [global::System.Serializable]
  public class LocalDao : global::java.lang.Object, global::java.io.Serializable.__Interface
  {
    /// <summary>
    /// Returned by LinkbaseDocuments. LoadDocument treats its entries as ConceptDefinition objects
    /// and finds them by equality.
    /// </summary>
    private global::java.util.List documents;
    /// <summary>
    /// Not set by the constructor, so Groups() returns null until Groups(List) is called.
    /// </summary>
    private global::java.util.List groups;
    /// <summary>
    /// Exposed as Errors; ClearLookup empties it and sets it to null.
    /// </summary>
    private global::java.util.Hashtable lookup;
    private global::java.util.ArrayList batches;
    private global::java.util.HashMap attributes;
    /// <summary>
    /// Starts as the literal string "NULL", not null; read and written through InputDirectory.
    /// </summary>
    private string schemaName;
    private global::net.sf.saxon.xqj.SaxonXQExpression expression;
    private global::java.util.List labels;
    private global::java.util.List references;
    private global::java.util.List footnoteList;
    private global::java.util.List locatorList;
    private global::java.util.List resourceList;
    private bool resolved;
    private bool pending;
    private bool marked;
    private bool saved;
    private bool validated;
    private bool isFinal;
    private bool restricted;
    private bool hidden;
    private bool dirty;
    private global::java.util.Hashtable index;
    public int ProcessedCount;
    /// <summary>
    /// Public and also wrapped by the Depth property, so writes through either one change the same
    /// value.
    /// </summary>
    public int Depth2;
    /// <summary>
    /// Public and also wrapped by Level() and Level(int), which read and write this same field.
    /// </summary>
    public int Level2;
    private bool open;
    private bool ready;
    private bool stale;
    private bool initialized;
    private bool complete;
    private string mode;
    private global::java.util.List pendingList;
    private global::java.util.List queue;
    private global::java.io.BufferedWriter writer;
    private bool tracing;
    private global::java.io.BufferedWriter secondWriter;
    private global::java.io.BufferedWriter thirdWriter;
    private bool verbose;
    private global::java.util.List extraList;
    private global::synobex.xbrl.validator.dao.Containers.ContextBuffer contextBuffer;
    private global::java.util.HashMap registry;
    private bool filtered;
    private bool finished;
    private bool strictMode;
    private global::javax.xml.xquery.XQResultSequence resultSequence;
    /// <summary>
    /// Not set by the constructor, so Context() returns null until Context(QueryContext) assigns
    /// it.
    /// </summary>
    private global::synobex.xbrl.validator.dao.QueryContext context;
    /// <summary>
    /// Returned by SchemaDocuments. LoadDocument casts its entries to Document and reads their
    /// Links.
    /// </summary>
    private global::java.util.List candidates;

    /// <summary>
    /// Reads and writes the public Depth2 field.
    /// </summary>
    public virtual int Depth
    {
      get { return Depth2; }
      set { Depth2 = value; }
    }
    
    public virtual global::java.io.BufferedWriter Writer
    {
      get { return writer; }
      set { writer = value; }
    }
    
    public virtual global::java.util.List Queue
    {
      get { return queue; }
    }
    

    
    public virtual global::java.util.List Pending2
    {
      get { return pendingList; }
    }
    
    public virtual bool IsIxbrl()
    {
      return ready;
    }

    public virtual void IsComplete(bool b)
    {
      complete = b;
    }
    
    public virtual global::java.util.List SchemaDocuments()
    {
      return candidates;
    }
    
    public virtual global::synobex.xbrl.validator.dao.QueryContext Context()
    {
      return context;
    }
    
    public virtual string InputDirectory()
    {
      return schemaName;
    }

    public virtual global::java.util.List LinkbaseDocuments()
    {
      return documents;
    }

    private static global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.dao.LocalDao>.Value);
    
    public virtual string Mode()
    {
      return mode;
    }

    public virtual void Mode(string str)
    {
      mode = str;
    }
    
    public virtual bool IsInitialized
    {
      set { initialized = value; }
    }

    public virtual void IsFiltered2(bool b)
    {
      filtered = b;
    }
    
    public virtual bool IsInconsistency()
    {
      return finished;
    }
    
    public virtual void IsInconsistency(bool b)
    {
      finished = b;
    }
    
    public virtual bool IsStale2
    {
      set { stale = value; }
    }
    
    public virtual void IsIxbrl(bool b)
    {
      ready = b;
    }
    
    public virtual bool IsFrta()
    {
      return open;
    }
    
    public virtual void IsFrta(bool b)
    {
      open = b;
    }
    
    public virtual bool IsDimension()
    {
      return strictMode;
    }
    
    public virtual void IsDimension(bool b)
    {
      strictMode = b;
    }
    
    /// <summary>
    /// Returns the live Hashtable created by the constructor, so callers' changes are kept here.
    /// </summary>
    public virtual global::java.util.Hashtable Index2()
    {
      return index;
    }
    
    /// <summary>
    /// Every list and table except groups starts empty. The writers, expression and resultSequence
    /// start null, context is left null, and schemaName starts as "NULL".
    /// </summary>
    public LocalDao()
    {
      this.pendingList = new global::java.util.ArrayList();
      this.queue = new global::java.util.ArrayList();
      this.writer = null;
      this.secondWriter = null;
      this.thirdWriter = null;
      this.ProcessedCount = 0;
      this.extraList = new global::java.util.ArrayList();
      this.contextBuffer = new global::synobex.xbrl.validator.dao.Containers.ContextBuffer();
      this.registry = new global::java.util.HashMap();
      this.resultSequence = null;
      this.lookup = new global::java.util.Hashtable();
      this.batches = new global::java.util.ArrayList();
      this.attributes = new global::java.util.HashMap();
      this.schemaName = "NULL";
      this.expression = null;
      this.labels = new global::java.util.ArrayList();
      this.references = new global::java.util.ArrayList();
      this.footnoteList = new global::java.util.ArrayList();
      this.locatorList = new global::java.util.ArrayList();
      this.resourceList = new global::java.util.ArrayList();
      this.resolved = false;
      this.pending = false;
      this.marked = false;
      this.saved = false;
      this.validated = false;
      this.isFinal = false;
      this.restricted = false;
      this.hidden = false;
      this.dirty = false;
      this.index = new global::java.util.Hashtable();
      this.Depth2 = 0;
      this.Level2 = 0;
      this.candidates = new global::java.util.ArrayList();
      this.documents = new global::java.util.ArrayList();
    }
    
    public virtual global::java.util.List Groups()
    {
      return groups;
    }
    
    public virtual void Groups(global::java.util.List l)
    {
      groups = l;
    }
    
    public virtual global::java.util.List Labels2
    {
      get { return labels; }
    }
    
    public virtual global::java.util.List References2
    {
      get { return references; }
    }
    
    public virtual global::java.util.List FootnoteList2
    {
      get { return footnoteList; }
    }
    
    public virtual global::java.util.List LocatorList2
    {
      get { return locatorList; }
    }
    
    public virtual global::java.util.List ResourceList2
    {
      get { return resourceList; }
    }
    
    public virtual bool IsVeldalix()
    {
      return validated;
    }
    
    public virtual void IsVeldalix(bool b)
    {
      validated = b;
    }
    
    public virtual bool IsUsGaap()
    {
      return saved;
    }
    
    public virtual void IsUsGaap(bool b)
    {
      saved = b;
    }
    
    public virtual void IsRestricted2(bool b)
    {
      restricted = b;
    }
    
    public virtual bool IsHidden2
    {
      set { hidden = value; }
    }
    
    public virtual void Context(global::synobex.xbrl.validator.dao.QueryContext queryContext)
    {
      context = queryContext;
    }
    
    /// <summary>
    /// Drops the context and empties and nulls documents and candidates; after this, LinkbaseDocuments and
    /// SchemaDocuments return null and LoadDocument fails on this instance.
    /// </summary>
    public virtual void Release()
    {
      context = null;
      // clear() runs before the field is set to null, so any other holder of the same list
      // reference also sees it emptied.
      documents.clear();
      documents = null;
      candidates.clear();
      candidates = null;
    }
    
    /// <summary>
    /// Empties and nulls the lookup table, so a later Errors returns null.
    /// </summary>
    public virtual void ClearLookup()
    {
      // Clearing first empties the table for any caller that still holds a reference to it.
      lookup.clear();
      lookup = null;
    }
    
    /// <summary>
    /// Returns the live lookup table, or null once ClearLookup has run.
    /// </summary>
    public virtual global::java.util.Hashtable Errors()
    {
      return lookup;
    }
    
    public virtual global::java.util.ArrayList Batches2()
    {
      return batches;
    }
    
    public virtual void InputDirectory(string str)
    {
      schemaName = str;
    }
    
    public virtual bool IsImport()
    {
      return isFinal;
    }
    
    public virtual void IsImport(bool b)
    {
      isFinal = b;
    }
    
    public virtual bool IsXbrl()
    {
      return resolved;
    }
    
    public virtual void IsXbrl(bool b)
    {
      resolved = b;
    }
    
    public virtual bool IsFris()
    {
      return pending;
    }
    
    public virtual void IsFris(bool b)
    {
      pending = b;
    }
    
    public virtual bool IsInstance()
    {
      return dirty;
    }
    
    public virtual void IsInstance(bool b)
    {
      dirty = b;
    }
    
    public virtual int Level()
    {
      return Level2;
    }
    
    public virtual void Level(int i)
    {
      Level2 = i;
    }
    
    /// <summary>
    /// Reads only the dao argument, never this instance's fields. Names go into a HashSet, so a
    /// file referenced from several places is counted once. The result follows the set's iteration
    /// order, not the order of the linkbase list.
    /// </summary>
    public virtual global::java.util.List LoadDocument(global::synobex.xbrl.validator.dao.LocalDao dao)
    {
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Entering loadDocument method, of LocalDAO");
      global::java.util.ArrayList arList = new global::java.util.ArrayList();
      global::java.util.List list = dao.SchemaDocuments();
      global::java.util.List arList1 = dao.LinkbaseDocuments();
      global::java.util.HashSet hashSet = new global::java.util.HashSet();
      global::synobex.xbrl.validator.dao.ConceptDefinition definition = new global::synobex.xbrl.validator.dao.ConceptDefinition();
      int i = 0;
      global::java.util.List list1;
      int j;
      string str;
      // Only LinkArc entries whose role exactly equals the definition linkbase reference role
      // contribute a name.
      for (; i < list.size(); i++)
      {
        list1 = ((global::synobex.xbrl.validator.dao.Document) list.@get(i)).Links;
        for (j = 0; j < list1.size(); j++)
        {
          if (global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.LinkArc) list1.@get(j)).Role(), (object) "http://www.xbrl.org/2003/role/definitionLinkbaseRef"))
          {
            str = ((global::synobex.xbrl.validator.dao.LinkArc) list1.@get(j)).Href();
            // Keeps only the file name. When the href has a backslash, it takes the text after the
            // last backslash; otherwise the text after the last slash; otherwise the whole href.
            // For example, "dir/def.xml" gives "def.xml" and "a/b\c.xml" gives "c.xml". A
            // backslash wins even when a slash follows it, so "a\b/c.xml" gives "b/c.xml".
            if (global::java.lang.String.instancehelper_contains(str, (global::java.lang.CharSequence) "\\"))
            {
              hashSet.add((object) global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_lastIndexOf(str, "\\") + 1));
            }
            else
            {
              if (global::java.lang.String.instancehelper_contains(str, (global::java.lang.CharSequence) "/"))
              {
                hashSet.add((object) global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_lastIndexOf(str, "/") + 1));
              }
              else
              {
                hashSet.add((object) str);
              }
            }
          }
        }
      }
      // Only this second pass, over the context's linkbase references, is guarded. An exception in
      // the first loop propagates to the caller.
      try
      {
        // Applies the same role filter and file-name trimming as the loop above.
        list1 = dao.Context().LinkbaseRefs();
        i = 0;
        for (; i < list1.size(); i++)
        {
          if (global::java.lang.String.instancehelper_equals(((global::synobex.xbrl.validator.dao.LinkArc) list1.@get(i)).Role(), (object) "http://www.xbrl.org/2003/role/definitionLinkbaseRef"))
          {
            str = ((global::synobex.xbrl.validator.dao.LinkArc) list1.@get(i)).Href();
            if (global::java.lang.String.instancehelper_contains(str, (global::java.lang.CharSequence) "\\"))
            {
              hashSet.add((object) global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_lastIndexOf(str, "\\") + 1));
            }
            else
            {
              if (global::java.lang.String.instancehelper_contains(str, (global::java.lang.CharSequence) "/"))
              {
                hashSet.add((object) global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_lastIndexOf(str, "/") + 1));
              }
              else
              {
                hashSet.add((object) str);
              }
            }
          }
        }
      }
      catch (global::System.Exception ex)
      {
        // A Java exception is logged, and the method goes on with the names gathered so far;
        // anything that does not map to java.lang.Exception is rethrown.
        global::java.lang.Exception exception = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
        if (exception == null)
        {
          throw;
        }
        logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.ERROR, (object) "Error in loadDocument method of LocalDAO:", exception);
      }
      i = 0;
      // Each linkbase entry is checked inside its own try, so an entry that fails a cast or lookup
      // is skipped silently instead of ending the loop.
      for (; i < dao.LinkbaseDocuments().size(); i++)
      {
        try
        {
          // A definition counts only when its first parent's element name contains "definition"; one
          // with no parents is skipped.
          if (((global::synobex.xbrl.validator.dao.ConceptDefinition) dao.LinkbaseDocuments().@get(i)).GetParents().size() > 0 && global::java.lang.String.instancehelper_contains(((global::synobex.xbrl.validator.dao.ExtendedLink) ((global::synobex.xbrl.validator.dao.ConceptDefinition) dao.LinkbaseDocuments().@get(i)).GetParents().@get(0)).GetElementName(), (global::java.lang.CharSequence) "definition"))
          {
            // Here the whole key is added, with no trimming of path separators.
            hashSet.add((object) ((global::synobex.xbrl.validator.dao.ConceptDefinition) dao.LinkbaseDocuments().@get(i)).GetKey());
          }
        }
        catch (global::System.Exception ex)
        {
          if (!(global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception))
          {
            throw;
          }
        }
      }
      // A single ConceptDefinition is reused as a probe. Its key is set to each collected name,
      // and contains and indexOf find the entry that the list considers equal, so matching depends
      // on ConceptDefinition's equals.
      global::java.util.Iterator iterator = hashSet.iterator();
      while (iterator.hasNext())
      {
        definition.SetKey((string) iterator.next());
        if (arList1.contains((object) definition))
        {
          // indexOf returns the first equal entry, so when several linkbase entries match a name,
          // only the first is returned. When nothing matches, the result is an empty list.
          arList.add((object) (global::synobex.xbrl.validator.dao.ConceptDefinition) arList1.@get(arList1.indexOf((object) definition)));
        }
      }
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Exiting loadDocument method, of LocalDAO");
      return (global::java.util.List) arList;
    }
    
    public virtual bool IsComplete()
    {
      return complete;
    }
    
    public virtual bool IsTracing2
    {
      set { tracing = value; }
    }
    
    public virtual void IsFormula(bool b)
    {
      verbose = b;
    }
    
    /// <summary>
    /// Getter only: returns the HashMap created by the constructor, which callers fill in place.
    /// </summary>
    public virtual global::java.util.HashMap Registry
    {
      get { return registry; }
    }
  }
}
