/*
 * Builds a ConceptDefinition for one linkbase document by running XQuery expressions against it,
 * and pulls the schema and linkbase files named in its schemaLocation into the LocalDao.
 * LoadDocument drives the process. It creates the query expression bound to the document item and
 * stores it in the queryExpression field, which ReadRoot and ReadSchemaLocation then query
 * through, so that field must be set before either runs. ReadSchemaLocation reads the title,
 * frozen flag and source already stored on the definition, so those are set before it.
 * CheckCommentPresence reads the raw file text rather than the query result, and CollectQNames
 * copies qname bindings from an axis walk onto an attribute declaration.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Declarations;
using synobex.xbrl.validator.dao.LinkbaseParts;
using synobex.xbrl.validator.connection;
using java.io;
using javax.xml.@namespace;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;
using QName = javax.xml.@namespace.QName;


namespace synobex.xbrl.validator.datamodel
{
    public partial class LinkBaseModel
    {
        /// <summary>
        /// Returns the raw xsi:schemaLocation text of the linkbase root. As a side effect it adds
        /// each referenced .xsd file to the dao's schema documents, and each referenced .xml file
        /// to its linkbase documents, when no equal entry is there yet. With no attribute, or on an
        /// XQException, it returns "". Files read for a frozen definition get title plus source as
        /// their title, and otherwise just the title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReadSchemaLocation(LocalDao dao, ConceptDefinition concept)
        {
            try
            {
                logger.log(Level.INFO, "Entering readSchemaLocation method of LinkBaseModel");
                XQResultSequence results = this.queryExpression.executeQuery("let $x := /link:linkbase/@xsi:schemaLocation return $x");
                // The same Document and ConceptDefinition instances serve as lookup probes for
                // every location, with their keys overwritten on each pass. schemaDocument is only
                // compared against the schema list, and linkbaseConcept only against the linkbase
                // list.
                Document schemaDocument = new Document();
                ConceptDefinition linkbaseConcept = new ConceptDefinition();
                while (results.next())
                {
                    SaxonXQItem item = (SaxonXQItem)results.getItem();
                    if (!(item.getSaxonItem() is NodeInfo))
                    {
                        continue;
                    }
                    NodeInfo node = (NodeInfo)item.getSaxonItem();
                    string[] tokens = node.getStringValue().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // xsi:schemaLocation holds namespace/location pairs, so the odd indexes
                        // are the locations. For "ns1 a/b.xsd ns2 c.xml" the indexes visited are 1
                        // and 3. The split is on any run of whitespace.
                        for (int index = 1; index < tokens.Length; index += 2)
                        {
                            string location = tokens[index].Trim();
                            try
                            {
                                schemaDocument.Key(location.Substring(location.LastIndexOf("/", StringComparison.Ordinal) + 1));
                                linkbaseConcept.SetKey(location.Substring(location.LastIndexOf("/", StringComparison.Ordinal) + 1));
                            }
                            catch (java.lang.Exception)
                            {
                                schemaDocument.Key(location);
                                linkbaseConcept.SetKey(location);
                            }
                            // The suffix test is ordinal and case sensitive, so ".XSD", ".XML" or
                            // any other ending matches neither branch and that location is
                            // skipped.
                            if (location.EndsWith(".xsd", StringComparison.Ordinal))
                            {
                                if (!dao.SchemaDocuments().contains(schemaDocument))
                                {
                                    if (concept.IsFrozen())
                                    {
                                        dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(location, concept.GetTitle() + concept.GetSource(), dao));
                                    }
                                    else
                                    {
                                        dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(location, concept.GetTitle(), dao));
                                    }
                                }
                            }
                            else if (location.EndsWith(".xml", StringComparison.Ordinal))
                            {
                                // When the list is empty the file is added without a contains
                                // check; otherwise it is added only if no entry equals the probe
                                // keyed by the file name.
                                if (dao.LinkbaseDocuments().isEmpty())
                                {
                                    if (concept.IsFrozen())
                                    {
                                        dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(location, concept.GetTitle() + concept.GetSource(), dao));
                                    }
                                    else
                                    {
                                        dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(location, concept.GetTitle(), dao));
                                    }
                                }
                                else if (!dao.LinkbaseDocuments().contains(linkbaseConcept))
                                {
                                    if (concept.IsFrozen())
                                    {
                                        dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(location, concept.GetTitle() + concept.GetSource(), dao));
                                    }
                                    else
                                    {
                                        dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(location, concept.GetTitle(), dao));
                                    }
                                }
                            }
                        }
                    }
                    catch (java.lang.Exception ao)
                    {
                        // An exception while reading one referenced file abandons the remaining
                        // locations of this attribute, but the attribute text is still returned
                        // below.
                        logger.log(Level.ERROR, "Error in readSchemaLocation method of LinkBaseModel:", ao);
                    }
                    logger.log(Level.INFO, "Exiting readSchemaLocation method of LinkBaseModel");
                    // Only the first node item yields a value; any later items are not examined.
                    return node.getStringValue();
                }
                results.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readSchemaLocation method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readSchemaLocation method of LinkBaseModel");
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[]
        {
            "java.io.IOException"
        })]
        private int CheckCommentPresence(string filePath)
        {
            logger.log(Level.INFO, "Entering chkCommnetPresense method of LinkBaseModel");
            BufferedReader bufferedReader = new BufferedReader(new FileReader(filePath));
            try
            {
                int num = 0;
                string text;
                while ((text = bufferedReader.readLine()) != null)
                {
                    num++;
                    // StartsWith is applied without trimming, so an indented root or comment line
                    // does not match either test.
                    if (text.StartsWith("<link:linkbase", StringComparison.Ordinal))
                    {
                        logger.log(Level.INFO, "Exiting chkCommnetPresense method of LinkBaseModel");
                        return 0;
                    }
                    if (text.StartsWith("<!", StringComparison.Ordinal))
                    {
                        if (text.Contains("Generated by Fujitsu XWand"))
                        {
                            logger.log(Level.INFO, "Exiting chkCommnetPresense method of LinkBaseModel");
                            return num;
                        }
                    }
                }
                logger.log(Level.INFO, "Exiting chkCommnetPresense method of LinkBaseModel");
                return 0;
            }
            finally
            {
                // Closing in finally releases the file on both early returns and on a read
                // failure.
                bufferedReader.close();
            }
        }

        /// <summary>
        /// Takes the first root element, either link:linkbase or an unprefixed linkbase, and stores
        /// its attributes and source line number on the definition as an ElementCollection. If no
        /// root matches, the definition's contents are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ReadRoot(string path, LocalDao dao, ConceptDefinition concept)
        {
            logger.log(Level.INFO, "Entering readRoot method of LinkBaseModel");
            int num = 0;
            try
            {
                XQResultSequence xQResultSequence = this.queryExpression.executeQuery("let $x := /link:linkbase | /linkbase return $x");
                if (xQResultSequence.next())
                {
                    ElementCollection collection = new ElementCollection();
                    SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
                    org.w3c.dom.NamedNodeMap attributes = saxonXQItem.getNode().getAttributes();
                    // Names and values are appended in the same loop, so index i of GetNodes and
                    // index i of GetLinks describe the same attribute.
                    for (int i = 0; i < attributes.getLength(); i++)
                    {
                        collection.GetNodes().add(attributes.item(i).getNodeName());
                        collection.GetLinks().add(attributes.item(i).getNodeValue());
                    }
                    collection.SetLine(nodeInfo.getLineNumber());
                    concept.SetDefinition(collection);
                }
            }
            catch (XQException xQException)
            {
                logger.log(Level.ERROR, "Error in readRoot method of LinkBaseModel:", xQException);
                xQException.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readRoot method of LinkBaseModel");
            return num != 0;
        }

        /// <summary>
        /// Builds the definition for the document held in item, keyed by the file name of path. It
        /// returns null only if something throws before the definition is created. After that point
        /// it returns the definition filled as far as the steps got before any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ConceptDefinition LoadDocument(XQItem item, string path, LocalDao dao, string title)
        {
            logger.log(Level.INFO, "Entering loadDocument method,which takes String as parameter, of LinkBaseModel");
            ConceptDefinition result = null;
            try
            {
                XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("http://www.xbrl.org/2003/linkbase");
                // Backslashes become forward slashes, so both the key and the path later handed to
                // CheckCommentPresence use one separator form.
                path = path.Replace('\\', '/');
                this.queryExpression = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
                // Binding the item as context item makes absolute paths such as /link:linkbase in
                // the reader queries resolve against this document.
                this.queryExpression.bindItem(XQConstants.CONTEXT_ITEM, item);
                result = new ConceptDefinition();
                result.SetKey(synobex.xbrl.validator.util.FileStructure.GetFileName(path));
                // The file-name key is also kept in the baseUri field, replacing the value left by
                // any previous document.
                this.baseUri = result.GetKey();
                result.SetTitle(title);
                result.SetRegistered(this.ReadRoot(path, dao, result));
                this.SetFlag(result);
                // Frozen, source and title must all be set before ReadSchemaLocation runs, because
                // it reads them to build the titles of referenced files.
                result.SetFrozen(this.HasXmlBaseAttribute());
                result.SetSource(this.GetLinkbaseRootBase());
                result.SetName(this.ReadLinkbaseId());
                // A failure while reading role references is caught here so the remaining steps
                // still run. A failure in any later step jumps to the outer catch and skips the
                // rest.
                try
                {
                    result.SetChildren(this.ReadRoleRefData(dao, result));
                }
                catch (java.lang.Exception ex)
                {
                    ex.printStackTrace();
                }
                result.SetParents(this.ReadExtendedLinkData(dao, result));
                result.SetReferences(this.ReadArcRoleRefs(dao, result));
                result.SetDefaultValue(this.ReadSchemaLocation(dao, result));
                result.SetVisible(this.HasRequiredLink());
                result.SetOptional(this.HasInvalidElement());
                result.SetDeprecated(this.IsRootLinkbase());
                // SetDependencies must run before the addAll, which appends the invalid xlink type
                // results to the list it installed.
                result.SetDependencies(this.CheckItemNames());
                result.GetDependencies().addAll(this.FindInvalidXlinkTypes());
                // Rank holds the line number of the generator comment in the raw file, or 0 when
                // there is none.
                result.SetRank(this.CheckCommentPresence(path));
                this.queryExpression.close();
                item.close();
            }
            catch (java.lang.Exception ex)
            {
                logger.log(Level.ERROR, "Error in loadDocument method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting from loadDocument method of LinkBaseModel ");
            return result;
        }

        /// <summary>
        /// Walks the iterator's nodes, copying uf:qname values into the qualified name and
        /// uf:qnameExpression values into the value of one QNameBinding, and reattaches it to model
        /// after each copy. Names are compared by display name, so the prefix must be exactly "uf".
        /// model must be an AttributeDeclaration or the cast throws once a matching node appears;
        /// with no match it is never cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectQNames(AxisIterator iterator, BaseModel model)
        {
            // A single binding collects both kinds of value, so a later uf:qname overwrites an
            // earlier one, and likewise for expressions.
            QNameBinding binding = new QNameBinding();
            while (iterator.moveNext())
            {
                NodeInfo nodeInfo = (NodeInfo)iterator.current();
                if (nodeInfo.getDisplayName().Equals("uf:qname"))
                {
                    // The one-argument QName constructor stores the whole string as the local part
                    // with no namespace, so "a:b" is not split into prefix and name.
                    binding.QualifiedName(new QName(nodeInfo.getStringValue()));
                    ((AttributeDeclaration)model).Binding(binding);
                }
                if (nodeInfo.getDisplayName().Equals("uf:qnameExpression"))
                {
                    binding.Value(nodeInfo.getStringValue());
                    ((AttributeDeclaration)model).Binding(binding);
                }
            }
        }
    }
}
