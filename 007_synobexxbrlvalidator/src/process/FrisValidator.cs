/*
 * Validates one parsed XBRL instance held by a LocalDao against rules whose breaches are recorded
 * under fris_ codes in an error group named "FRIS". Run calls StartValidation. When the instance
 * context exists, StartValidation runs the in-class checks on the file name, namespace
 * declarations, schemaLocation, schema references and element order. It then hands units, tuples,
 * items and footnote links to separate validators. The checks share the context, localDao and
 * errorTypes fields set by the constructor and write into the per-file error map from
 * ErrorModel.AddFile. CheckFrisFileName also removes entries from context.Keys, so it changes
 * shared context state.
 */
using System;

namespace synobex.xbrl.validator.process
{
/// <summary>
/// Implements Runnable; its run() forwards to Run, which performs one full validation pass.
/// </summary>
public class FrisValidator : java.lang.Object, java.lang.Runnable
{
    /// <summary>
    /// One logger for all instances, created in the static constructor.
    /// </summary>
    private static org.apache.log4j.Logger logger;
    /// <summary>
    /// The parsed instance taken from localDao in the constructor; when it is null, StartValidation
    /// only logs.
    /// </summary>
    private synobex.xbrl.validator.dao.QueryContext context;
    /// <summary>
    /// The "FRIS" error group returned by ErrorModel.AddErrorType; the checks here and the
    /// delegated validators file their errors beneath it.
    /// </summary>
    private java.util.HashMap errorTypes;
    /// <summary>
    /// Supplies the schema documents, the IsIxbrl flag and the instance context, and is passed to
    /// each delegated validator.
    /// </summary>
    private synobex.xbrl.validator.dao.LocalDao localDao;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EnsureInitialized()
    {
    }

    /// <summary>
    /// Runs the checks in a fixed sequence. CheckFrisFileName goes first, and it removes the xsi
    /// and ixt prefixes from context.Keys before reporting the rest. An exception not caught inside
    /// a step propagates out and skips every step after it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void StartValidation()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering startValidation method of FRISValidator.");
        // A null context skips all checks, so this class creates no error map for the file.
        if (context != null)
        {
            CheckFrisFileName(context.Name());
            ValidateSchemaLocation();
            CheckNamespacePrefix();
            ValidateContext();
            // Each delegated validator gets a static initializer call, is built on localDao and is
            // given errorTypes, so its findings land in the same FRIS group.
            ValidateUnit();
            ValidateTuple();
            ValidateItem();
            ValidateFootNoteLink();
        }
        logger.log(org.apache.log4j.Level.INFO, "Exiting startValidation method of FRISValidator.");
    }

    /// <summary>
    /// Checks file-level rules into this file's error map. These cover reported sources, the .xbrl
    /// extension, the allowed base-name characters, the schemaLocation attribute, declarations of
    /// the core namespaces, prefixes left in context.Keys and element order. Most steps sit in one
    /// try, so a throw there skips the rest of that block. The Keys report and the order check
    /// after the catch still run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckFrisFileName(string filePath)
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering chkFRISfileName method of FRISValidator...");
        // Gets this file's error map, keyed by the HTML-escaped instance name, within the FRIS
        // group; the other checks repeat the same call.
        java.util.TreeMap errors = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(context.Name()), errorTypes);
        // One probe Document whose Key is overwritten for each schemaRef and used only to find the
        // matching entry in localDao.SchemaDocuments().
        synobex.xbrl.validator.dao.Document schemaDocument = new synobex.xbrl.validator.dao.Document();
        try
        {
            // Any entry in context.Sources is reported once as invalidFactReported, with the whole
            // list's string form as the detail.
            if (context.Sources.size() > 0)
            {
                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("invalidFactReported", errors, java.lang.Object.instancehelper_toString(context.Sources));
            }
            // The test is case-sensitive, so "report.XBRL" is reported as fris_2.1.3.
            if (!java.lang.String.instancehelper_endsWith(filePath, ".xbrl"))
            {
                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.3", errors, "");
            }
            string baseName;
            // The base name is the text after the last separator and before the last '.'. A
            // backslash is checked first, so a path holding both separators is cut at its last
            // backslash: "a/b\c.xbrl" gives "c".
            if (java.lang.String.instancehelper_contains(filePath, "\\"))
            {
                string fileName = java.lang.String.instancehelper_substring(filePath, java.lang.String.instancehelper_lastIndexOf(filePath, (int) '\\') + 1);
                baseName = java.lang.String.instancehelper_substring(fileName, 0, java.lang.String.instancehelper_lastIndexOf(fileName, '.'));
            }
            else
            {
                if (java.lang.String.instancehelper_contains(filePath, "/"))
                {
                    string fileName = java.lang.String.instancehelper_substring(filePath, java.lang.String.instancehelper_lastIndexOf(filePath, (int) '/') + 1);
                    baseName = java.lang.String.instancehelper_substring(fileName, 0, java.lang.String.instancehelper_lastIndexOf(fileName, '.'));
                }
                else
                {
                    // With no '.' in the name, lastIndexOf returns -1 and substring throws. The
                    // outer catch then prints the stack trace, and the remaining checks inside the
                    // try are skipped.
                    baseName = java.lang.String.instancehelper_substring(filePath, 0, java.lang.String.instancehelper_lastIndexOf(filePath, '.'));
                }
            }
            // Only ASCII letters (codes 97-122 and 65-90), digits (48-57), underscore and hyphen
            // are allowed. The first other character, such as the space in "my report", adds one
            // fris_2.1.4 and ends the scan.
            for (int index = 0; index < java.lang.String.instancehelper_length(baseName); index++)
            {
                int ch = java.lang.String.instancehelper_charAt(baseName, index);
                if (ch < 97 || ch > 122)
                {
                    if (ch < 65 || ch > 90)
                    {
                        if (ch < 48 || ch > 57)
                        {
                            if (ch != '_' && ch != '-')
                            {
                                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.4", errors, "");
                                break;
                            }
                        }
                    }
                }
            }
            // NamespaceAttributes maps an attribute value to the attribute name that carries it. The
            // schemaLocation value is found by looking up which key is held by
            // "xsi:schemaLocation" or "schemaLocation".
            java.util.Iterator iterator = context.NamespaceAttributes.keySet().iterator();
            // Stays null when no schemaLocation attribute exists; if several attributes match, the
            // last one iterated wins.
            string[] schemaLocations = null;
            while (iterator.hasNext())
            {
                string namespaceValue = (string) iterator.next();
                if (!(java.lang.String.instancehelper_equals((string) context.NamespaceAttributes.get(namespaceValue), "xsi:schemaLocation") || java.lang.String.instancehelper_equals((string) context.NamespaceAttributes.get(namespaceValue), "schemaLocation")))
                {
                    continue;
                }
                // The trimmed value is split on single spaces into alternating namespace and
                // location tokens. One pair gives 2 tokens. "ns1 a.xsd ns2 b.xsd" gives 4 and so
                // fris_2.1.9, and so does a doubled space, because "ns1  a.xsd" splits into 3
                // tokens.
                schemaLocations = java.lang.String.instancehelper_split(java.lang.String.instancehelper_trim(namespaceValue), " ");
                // With a schemaLocation present, xsi is removed from Keys, so the leftover-prefix
                // report at fris_2.1.7 does not include it.
                if (context.Keys.contains("xsi"))
                {
                    context.Keys.remove("xsi");
                }
                if (schemaLocations.Length > 2)
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.9", errors, "");
                }
            }
            // Collects, for each schemaRef, the Parent collection of the schema document found by
            // the file part of its href, so the namespaces known to each referenced schema can be
            // searched below.
            java.util.ArrayList linkCollections = new java.util.ArrayList();
            for (int refIndex = 0; refIndex < context.SchemaRefs.size(); refIndex++)
            {
                string href = ((synobex.xbrl.validator.dao.SchemaRef) context.SchemaRefs.get(refIndex)).Href();
                if (java.lang.String.instancehelper_contains(href, "/")) {
                    // A forward slash is checked first here, the reverse of the instance-path
                    // order above. An href with no separator is used whole as the Key.
                    schemaDocument.Key(java.lang.String.instancehelper_substring(href, java.lang.String.instancehelper_lastIndexOf(href, "/") + 1));
                }
                else {
                    if (java.lang.String.instancehelper_contains(href, "\\")) {
                        schemaDocument.Key(java.lang.String.instancehelper_substring(href, java.lang.String.instancehelper_lastIndexOf(href, "\\") + 1));
                    }
                    else {
                        schemaDocument.Key(href);
                    }
                }
                // If no schema document equals the probe, indexOf gives -1 and get throws, and the
                // outer catch ends the remaining checks in the try.
                linkCollections.add(((synobex.xbrl.validator.dao.Document) localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(schemaDocument))).Parent);
            }
            // With no schemaLocation, schemaLocations is null, and with an odd token count the
            // final locationIndex + 1 is out of range. Either exception is dropped by the empty
            // catch, so the namespace checks after it still run.
            try
            {
                // Even indexes hold namespaces and odd ones hold their locations. Each namespace
                // must appear among the links of at least one referenced schema collection;
                // otherwise fris_2.1.8 is added with the paired location as the detail.
                for (int locationIndex = 0; locationIndex < schemaLocations.Length; locationIndex += 2)
                {
                    bool found = false;
                    for (int linkIndex = 0; linkIndex < linkCollections.size(); linkIndex++)
                    {
                        if (((synobex.xbrl.validator.dao.ElementCollection) linkCollections.get(linkIndex)).GetLinks().contains(java.lang.String.instancehelper_trim(schemaLocations[locationIndex])))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.8", errors, schemaLocations[locationIndex + 1]);
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // NamespaceAttributes is keyed by namespace URI, so each lookup gives the attribute
            // that declared that core namespace. The XBRL instance namespace may use the xbrli
            // prefix or be the default namespace. The xlink and link namespaces must use exactly
            // those prefixes. An undeclared namespace looks up null, fails the comparison and is
            // reported with a null detail.
            if (!java.lang.String.instancehelper_equals("xmlns:xbrli", (string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/instance")) && !java.lang.String.instancehelper_equals("xmlns", (string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/instance")))
            {
                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.5a", errors, (string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/instance"));
            }
            if (!java.lang.String.instancehelper_equals("xmlns:xlink", (string) context.NamespaceAttributes.get("http://www.w3.org/1999/xlink")))
            {
                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.5b", errors, (string) context.NamespaceAttributes.get("http://www.w3.org/1999/xlink"));
            }
            if (!java.lang.String.instancehelper_equals("xmlns:link", (string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/linkbase")))
            {
                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.5c", errors, (string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/linkbase"));
            }
            // The next two checks each sit in their own try, so an exception from either is
            // dropped and the following check still runs.
            try
            {
                if (!java.lang.String.instancehelper_equals((string) context.NamespaceAttributes.get("http://www.w3.org/2001/XMLSchema-instance"), "xmlns:xsi"))
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.5d", errors, (string) context.NamespaceAttributes.get("http://www.w3.org/2001/XMLSchema-instance"));
                }
            }
            catch (System.Exception)
            {
            }
            try
            {
                // ISO 4217 accepts either "xmlns:iso4217" or a bare "iso4217" as the declaring
                // attribute.
                if (!java.lang.String.instancehelper_equals((string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/iso4217"), "xmlns:iso4217") && !java.lang.String.instancehelper_equals((string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/iso4217"), "iso4217"))
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.5e", errors, (string) context.NamespaceAttributes.get("http://www.xbrl.org/2003/iso4217"));
                }
            }
            catch (System.Exception)
            {
            }
        }
        catch (System.Exception exception)
        {
            // Failures in the checks above are only printed; nothing is added to the error map for
            // them.
            java.lang.Throwable.instancehelper_printStackTrace(exception);
        }
        // The ixt prefix is excused only when IsIxbrl is set. Every prefix still left in Keys at
        // this point is reported together as fris_2.1.7.
        if (localDao.IsIxbrl() && context.Keys.contains("ixt"))
        {
            context.Keys.remove("ixt");
        }
        if (context.Keys.size() > 0)
        {
            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.7", errors, java.lang.Object.instancehelper_toString(context.Keys));
        }
        // A result of 1 means the top-level elements break the expected order; see
        // CheckDocumentContentModel.
        if (CheckDocumentContentModel() == 1)
        {
            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.10", errors, "");
        }
        logger.log(org.apache.log4j.Level.INFO, "Exiting chkFRISfileName method of FRISValidator...");
    }

    /// <summary>
    /// For each schemaRef and each candidate document whose Key ends its href, the schema's
    /// targetNamespace is looked up in the shared taxonomy details. If it is found, the href must
    /// end the location recorded there. The same rule is then applied to each of the document's
    /// arcs. Each breach is fris_2.2.1, with "value!!line" as the detail.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ValidateSchemaLocation()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering validateSchemaLocation method of FRISValidator.");
        java.util.TreeMap errors = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(context.Name()), errorTypes);
        java.util.List documents = localDao.SchemaDocuments();
        // One ResourceRef serves as the lookup key; only its Href is set before each contains and
        // indexOf on the shared taxonomy list.
        synobex.xbrl.validator.dao.ResourceRef taxonomyRef = new synobex.xbrl.validator.dao.ResourceRef();
        for (int refIndex = 0; refIndex < context.SchemaRefs.size(); refIndex++)
        {
            for (int docIndex = 0; docIndex < documents.size(); docIndex++)
            {
                // A document matches when the href ends with its Key, so "x/a.xsd" matches Key
                // "a.xsd"; more than one document can match one href.
                if (java.lang.String.instancehelper_endsWith(((synobex.xbrl.validator.dao.SchemaRef) context.SchemaRefs.get(refIndex)).Href(), ((synobex.xbrl.validator.dao.Document) documents.get(docIndex)).Key()))
                {
                    java.util.List arcs = ((synobex.xbrl.validator.dao.Document) documents.get(docIndex)).Namespaces;
                    // The Parent's nodes and links are read as parallel lists, so the link at the
                    // position of the "targetNamespace" node is the schema's target namespace. If
                    // that node is missing, indexOf gives -1 and get throws. Nothing here catches
                    // it, so the exception leaves StartValidation and the later steps do not run.
                    taxonomyRef.SetHref((string) ((synobex.xbrl.validator.dao.Document) documents.get(docIndex)).Parent.GetLinks().get(((synobex.xbrl.validator.dao.Document) documents.get(docIndex)).Parent.GetNodes().indexOf("targetNamespace")));
                    if (synobex.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().contains(taxonomyRef))
                    {
                        // The matched entry's ArcRole holds the recorded location, which must end
                        // with the schemaRef href.
                        string location = ((synobex.xbrl.validator.dao.ResourceRef) synobex.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().get(synobex.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().indexOf(taxonomyRef))).GetArcRole();
                        if (!java.lang.String.instancehelper_endsWith(location, ((synobex.xbrl.validator.dao.SchemaRef) context.SchemaRefs.get(refIndex)).Href()))
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.2.1", errors, new java.lang.StringBuilder().append(((synobex.xbrl.validator.dao.SchemaRef) context.SchemaRefs.get(refIndex)).Href()).append("!!").append(((synobex.xbrl.validator.dao.SchemaRef) context.SchemaRefs.get(refIndex)).Line()).toString());
                        }
                    }
                    // Each entry of the document's Namespaces supplies the lookup key as Name and
                    // a location as Value. The error detail uses its Depth where the schemaRef
                    // check used a line number.
                    for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
                    {
                        taxonomyRef.SetHref(((synobex.xbrl.validator.dao.LinkReference2) arcs.get(arcIndex)).GetName());
                        if (!synobex.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().contains(taxonomyRef))
                        {
                            continue;
                        }
                        string location = ((synobex.xbrl.validator.dao.ResourceRef) synobex.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().get(synobex.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().indexOf(taxonomyRef))).GetArcRole();
                        if (java.lang.String.instancehelper_endsWith(location, ((synobex.xbrl.validator.dao.LinkReference2) arcs.get(arcIndex)).GetValue()))
                        {
                            continue;
                        }
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.2.1", errors, new java.lang.StringBuilder().append(((synobex.xbrl.validator.dao.LinkReference2) arcs.get(arcIndex)).GetValue()).append("!!").append(((synobex.xbrl.validator.dao.LinkReference2) arcs.get(arcIndex)).GetDepth()).toString());
                    }
                }
            }
        }
        logger.log(org.apache.log4j.Level.INFO, "Exiting validateSchemaLocation method of FRISValidator.");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ValidateTuple()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering validateTuple method of FRISValidator...");
        // The static initializer is called before every construction; the validator reads localDao
        // and adds its errors under errorTypes.
        synobex.xbrl.validator.ElementValidators.TupleValidator.Initialize();
        synobex.xbrl.validator.ElementValidators.TupleValidator tupleValidator = new synobex.xbrl.validator.ElementValidators.TupleValidator(localDao);
        tupleValidator.ValidateTuple(errorTypes);
        logger.log(org.apache.log4j.Level.INFO, "Exiting validateTuple method of FRISValidator.");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ValidateItem()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering validateItem method of FRISValidator...");
        // Same pattern as the tuple step: static setup, construction on localDao, then validation
        // into errorTypes.
        synobex.xbrl.validator.ElementValidators.InsElementValidator.InitializeStatics();
        synobex.xbrl.validator.ElementValidators.InsElementValidator itemValidator = new synobex.xbrl.validator.ElementValidators.InsElementValidator(localDao);
        itemValidator.ValidateItem(errorTypes);
        logger.log(org.apache.log4j.Level.INFO, "Exiting validateItem method of FRISValidator.");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ValidateContext()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering validateContext method of FRISValidator...");
        logger.log(org.apache.log4j.Level.INFO, "Exiting validateContext method of FRISValidator.");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ValidateUnit()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering validateUnit method of FRISValidator...");
        synobex.xbrl.validator.ElementValidators.UnitValidator.RunStaticInit();
        synobex.xbrl.validator.ElementValidators.UnitValidator unitValidator = new synobex.xbrl.validator.ElementValidators.UnitValidator(localDao);
        unitValidator.ValidateUnit(errorTypes);
        logger.log(org.apache.log4j.Level.INFO, "Exiting validateUnit method of FRISValidator.");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ValidateFootNoteLink()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering validateFootNoteLink method of FRISValidator...");
        synobex.xbrl.validator.ElementValidators.FootNoteLinkValidator.InitializeStatics();
        synobex.xbrl.validator.ElementValidators.FootNoteLinkValidator footNoteLinkValidator = new synobex.xbrl.validator.ElementValidators.FootNoteLinkValidator(localDao);
        footNoteLinkValidator.ValidateFootNoteLinks(errorTypes);
        logger.log(org.apache.log4j.Level.INFO, "Exiting validateFootNoteLink method of FRISValidator.");
    }

    /// <summary>
    /// For each schema document matched by a schemaRef href, using the same ending test as
    /// ValidateSchemaLocation, compares the prefix the schema declares for each namespace with the
    /// one the instance uses. A difference adds fris_2.1.6.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckNamespacePrefix()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering chkNameSapcePrefix method of FRISValidator...");
        java.util.List schemaRefs = context.SchemaRefs;
        java.util.List documents = localDao.SchemaDocuments();
        java.util.TreeMap errors = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(context.Name()), errorTypes);
        for (int refIndex = 0; refIndex < schemaRefs.size(); refIndex++)
        {
            for (int docIndex = 0; docIndex < documents.size(); docIndex++)
            {
                if (java.lang.String.instancehelper_endsWith(((synobex.xbrl.validator.dao.SchemaRef) schemaRefs.get(refIndex)).Href(), ((synobex.xbrl.validator.dao.Document) documents.get(docIndex)).Key()))
                {
                    synobex.xbrl.validator.dao.ElementCollection namespaces = ((synobex.xbrl.validator.dao.Document) documents.get(docIndex)).Parent;
                    // The loop bound comes from the links list while nodes are read at the same
                    // index, so the two lists are treated as equal in length.
                    for (int index = 0; index < namespaces.GetLinks().size(); index++)
                    {
                        // Skips the schema's own targetNamespace entry, compared without regard to
                        // case, and any namespace the instance never declares.
                        if (java.lang.String.instancehelper_equalsIgnoreCase((string) namespaces.GetNodes().get(index), "targetNamespace") || !context.NamespaceAttributes.containsKey(namespaces.GetLinks().get(index)))
                        {
                            continue;
                        }
                        string instancePrefix = (string) context.NamespaceAttributes.get(namespaces.GetLinks().get(index));
                        string schemaPrefix = (string) namespaces.GetNodes().get(index);
                        // No error when either side is the xbrli prefix or the default xmlns, or
                        // when both are equal. An instance "xmlns:a" against a schema "xmlns:b"
                        // for the same URI gives "xmlns:a is different from schema prefix
                        // xmlns:b".
                        if (java.lang.String.instancehelper_equals(instancePrefix, "xmlns:xbrli") || java.lang.String.instancehelper_equals(schemaPrefix, "xmlns:xbrli") || java.lang.String.instancehelper_equals(instancePrefix, "xmlns") || java.lang.String.instancehelper_equals(schemaPrefix, "xmlns") || java.lang.String.instancehelper_equals(instancePrefix, schemaPrefix))
                        {
                            continue;
                        }
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.1.6", errors, new java.lang.StringBuilder().append((string) context.NamespaceAttributes.get(namespaces.GetLinks().get(index))).append(" is different from schema prefix ").append((string) namespaces.GetNodes().get(index)).toString());
                    }
                }
            }
        }
        logger.log(org.apache.log4j.Level.INFO, "Exiting chkNameSapcePrefix method of FRISValidator...");
    }

    /// <summary>
    /// Returns 1 when the node names from context.Results() break the order schemaRef, context,
    /// unit, footNoteLink, otherwise 0. "xbrl", "#text" and "#comment" are skipped. Each stage
    /// consumes a run of names ending with its expected name, and the first other name ends that
    /// stage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int CheckDocumentContentModel()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering chkDocumentContentModel method of FRISValidator...");
        java.util.List nodeNames = context.Results();
        java.util.ArrayList seenElements = new java.util.ArrayList();
        java.util.ArrayList expectedOrder = new java.util.ArrayList();
        expectedOrder.add("schemaRef");
        expectedOrder.add("context");
        expectedOrder.add("unit");
        expectedOrder.add("footNoteLink");
        // Index 0 is never examined; each stage resumes right after the last name consumed by an
        // earlier stage.
        int start = 1;
        for (int orderIndex = 0; orderIndex < expectedOrder.size(); orderIndex++)
        {
            int matches = 0;
            for (int nodeIndex = start; nodeIndex < nodeNames.size(); nodeIndex++)
            {
                if (java.lang.String.instancehelper_equals((string) nodeNames.get(nodeIndex), "xbrl") || java.lang.String.instancehelper_equals((string) nodeNames.get(nodeIndex), "#text"))
                {
                    continue;
                }
                if (java.lang.String.instancehelper_equals((string) nodeNames.get(nodeIndex), "#comment"))
                {
                    continue;
                }
                // endsWith lets prefixed names match, so "xbrli:context" counts for "context".
                if (java.lang.String.instancehelper_endsWith((string) nodeNames.get(nodeIndex), (string) expectedOrder.get(orderIndex)))
                {
                    start = nodeIndex + 1;
                    matches++;
                    continue;
                }
                // Meeting another name before any match fails the document: [root, context, ...]
                // fails at "context" in the schemaRef stage. Only the footNoteLink stage skips
                // such names instead, so elements after the units do not fail it.
                if (matches < 1)
                {
                    if (orderIndex == 3)
                    {
                        continue;
                    }
                    logger.log(org.apache.log4j.Level.INFO, "Exiting chkDocumentContentModel method of FRISValidator...");
                    return 1;
                }
                // The name that ends each stage is remembered, and a later stage ended by a name
                // already seen returns 1. With [root, schemaRef, context, unit, context], stage 0
                // records "context" and stage 1 records "unit". Stage 2 is then ended by "context"
                // again, so the method returns 1.
                if (seenElements.contains(nodeNames.get(nodeIndex)))
                {
                    logger.log(org.apache.log4j.Level.INFO, "Exiting chkDocumentContentModel method of FRISValidator...");
                    return 1;
                }
                seenElements.add((string) nodeNames.get(nodeIndex));
                break;
            }
        }
        logger.log(org.apache.log4j.Level.INFO, "Exiting chkDocumentContentModel method of FRISValidator...");
        return 0;
    }

    /// <summary>
    /// Creates the class logger once, before any instance is used.
    /// </summary>
    static FrisValidator()
    {
        logger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<FrisValidator>.Value);
    }

    /// <summary>
    /// Takes the context and the FRIS error group from localDao at construction, so both reflect
    /// localDao's state at that moment; a null context makes StartValidation skip all checks.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public FrisValidator(synobex.xbrl.validator.dao.LocalDao localDao) : base()
    {
        this.localDao = localDao;
        logger.log(org.apache.log4j.Level.INFO, "Entering Constructor method for FRISValidator");
        context = localDao.Context();
        // AddErrorType("FRIS", ...) returns the map under which each file's error map is stored.
        errorTypes = synobex.xbrl.validator.datamodel.ErrorModel.AddErrorType("FRIS", localDao.Errors());
        logger.log(org.apache.log4j.Level.INFO, "Exiting Constructor method for FRISValidator");
    }

    /// <summary>
    /// Prints start and end times in whole seconds since the epoch around one validation pass.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void Run()
    {
        logger.log(org.apache.log4j.Level.INFO, "Entering Run method of FRISValidator.");
        java.lang.System.@out.println(new java.lang.StringBuilder("FRIS Validation start: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
        StartValidation();
        // Reached only when StartValidation returns without throwing.
        localDao.IsHidden2 = true;
        java.lang.System.@out.println(new java.lang.StringBuilder("FRIS Validation end: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
        logger.log(org.apache.log4j.Level.INFO, "Exiting Run method of FRISValidator.");
    }

    /// <summary>
    /// Runnable entry point; it calls the virtual Run, so an override of Run also applies here.
    /// </summary>
    void java.lang.Runnable.run()
    {
        Run();
    }
}
}
