/*
 * Turns element nodes of a loaded linkbase document into model objects and runs XQuery checks
 * against the same document. Each Build method takes one node, stores its full display name and
 * source line, then copies chosen attribute values (matched by substring or exact name) and
 * sometimes child or descendant data into a new declaration or resource object. The check methods
 * run queries through the shared queryExpression field and reduce the result to a bool, a string
 * or a list. When a query throws an XQException they log it and fall back to false, the empty
 * string or the list gathered so far. The static logger they write to is assigned once in the
 * static constructor.
 */
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using net.sf.saxon.dom;
using javax.xml.xquery;
using javax.xml.@namespace;
using org.apache.log4j;
using java.lang;
using java.util;
using ikvm.@internal;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Declarations;
using synobex.xbrl.validator.dao.LinkbaseParts;
using synobex.xbrl.validator.dao.LinkbaseResources;
using QName = javax.xml.@namespace.QName;

namespace synobex.xbrl.validator.datamodel
{
    public partial class LinkBaseModel : Object
    {
        #region Methods
        /// <summary>
        /// Builds a ChoiceDeclaration: the display name is stored as given, and the text after the
        /// first colon, lowercased, becomes the identifier. For "formula:valueAssertion" the
        /// identifier is "valueassertion". A name with no colon keeps its whole text, because
        /// indexOf returns -1 and the substring then starts at 0. Attributes go to
        /// FillElementValues and direct children to ReadDimensionalElements.
        /// </summary>
        private BaseModel BuildElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            ChoiceDeclaration element = new ChoiceDeclaration();
            element.NamespaceUri(node.getDisplayName());
            element.Ordinal(node.getLineNumber());
            string localName = java.lang.String.instancehelper_substring(node.getDisplayName(), java.lang.String.instancehelper_indexOf(node.getDisplayName(), ":") + 1);
            localName = java.lang.String.instancehelper_toLowerCase(localName);
            element.Identifier(localName);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            FillElementValues(attributes, element);
            attributes.close();
            AxisIterator children = node.iterateAxis(Axis.CHILD);
            ReadDimensionalElements(children, element);
            children.close();
            return element;
        }

        /// <summary>
        /// Collects a text entry for each linkbase descendant whose type attribute holds a value
        /// outside the five XLink types.
        /// </summary>
        private List FindInvalidXlinkTypes()
        {
            logger.log(Level.INFO, "Entering chkType method of LinkBaseModel");
            ArrayList result = new ArrayList();
            try
            {
                // The root may be link:linkbase or an unprefixed linkbase, and every element under
                // it that has xlink:type or a bare type attribute is tested. Union binds tighter
                // than =, so each test compares the values of both attributes against one allowed
                // type. Elements with neither attribute are dropped by the empty() filter.
                XQResultSequence sequence = queryExpression.executeQuery("let $x := /link:linkbase | /linkbase \nlet $linkbase_doc := $x//* \nlet $linkbase_with_type_attr := $linkbase_doc[not(empty(@xlink:type | @type))] \nreturn $linkbase_with_type_attr[not(@xlink:type | @type = 'simple' or @xlink:type | @type = 'extended' or @xlink:type | @type = 'arc' or @xlink:type | @type = 'resource' or @xlink:type | @type = 'locator')]");
                while (sequence.next())
                {
                    // The query yields only elements, so each item is cast to ElementOverNodeInfo,
                    // the DOM view Saxon offers over an element node.
                    SaxonXQItem item = (SaxonXQItem)sequence.getItem();
                    ElementOverNodeInfo element = (ElementOverNodeInfo)item.getNode();
                    // Each hit becomes one entry shaped like "name : link:loc type : foo".
                    result.add(new StringBuilder().append("name : ").append(element.getNodeName()).append(" type : ").append(element.getAttribute("xlink:type")).toString());
                }
            }
            catch (XQException ex)
            {
                // On a query failure the list keeps the entries added before the throw, so callers
                // get a partial or empty list instead of an exception.
                logger.log(Level.ERROR, "Error in chkType method of LinkBaseModel:", ex);
            }
            logger.log(Level.INFO, "Exiting chkType method of LinkBaseModel");
            return result;
        }

        /// <summary>
        /// Builds a RestrictionDeclaration with the same name, identifier and line handling as
        /// BuildElement, but only attributes are read, through FillProperties. Children are not
        /// visited.
        /// </summary>
        private BaseModel BuildBaseElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            RestrictionDeclaration element = new RestrictionDeclaration();
            element.NamespaceUri(node.getDisplayName());
            string localName = java.lang.String.instancehelper_substring(node.getDisplayName(), java.lang.String.instancehelper_indexOf(node.getDisplayName(), ":") + 1);
            localName = java.lang.String.instancehelper_toLowerCase(localName);
            element.Ordinal(node.getLineNumber());
            element.Identifier(localName);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            FillProperties(attributes, element);
            attributes.close();
            return element;
        }

        /// <summary>
        /// Returns the id attribute of a root linkbase element in the namespace bound to the link
        /// prefix. An unprefixed root, a missing id and a query error all give the empty string.
        /// </summary>
        private string ReadLinkbaseId()
        {
            try
            {
                logger.log(Level.INFO, "Entering readLinkbase method of LinkBaseModel");
                XQResultSequence sequence = queryExpression.executeQuery("let $x := /link:linkbase/@id return $x");
                while (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)sequence.getItem();
                    // Only node items count, and the loop returns on the first one, so at most one
                    // id is reported.
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo attribute = (NodeInfo)item.getSaxonItem();
                        logger.log(Level.INFO, "Exiting readLinkbase method of LinkBaseModel");
                        return attribute.getStringValue();
                    }
                }
                sequence.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readLinkbase method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readLinkbase method of LinkBaseModel");
            return "";
        }

        /// <summary>
        /// Builds a ComplexDeclaration whose extra reading depends on which AspectKind its
        /// lowercased local name names.
        /// </summary>
        private BaseModel BuildResourceElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            ComplexDeclaration element = new ComplexDeclaration();
            element.NamespaceUri(node.getDisplayName());
            string localName = java.lang.String.instancehelper_substring(node.getDisplayName(), java.lang.String.instancehelper_indexOf(node.getDisplayName(), ":") + 1);
            localName = java.lang.String.instancehelper_toLowerCase(localName);
            // The lowercased local name must match an AspectKind constant exactly. A Java enum's
            // valueOf throws IllegalArgumentException otherwise, and nothing in this method
            // catches it.
            AspectKind kind = AspectKind.valueOf(localName);
            element.Ordinal(node.getLineNumber());
            element.Identifier(localName);
            // GetArcKindMap maps each AspectKind ordinal to a case number. Cases 1, 4, 5 and 6
            // read attributes and then QName filter operands from all descendants, at any depth,
            // not only direct children. Cases 2, 3, 7 and 8 read attributes only. Any other mapped
            // value matches no case, so the element comes back with only its name, identifier and
            // line set.
            switch (GetArcKindMap()[kind.ordinal()])
            {
                case 1:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        AxisIterator descendants = node.iterateAxis(Axis.DESCENDANT);
                        FillProperties(attributes, element);
                        ReadQNameFilterOperands(descendants, element);
                        attributes.close();
                        descendants.close();
                        break;
                    }

                case 3:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        FillProperties(attributes, element);
                        attributes.close();
                        break;
                    }

                case 4:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        FillProperties(attributes, element);
                        attributes.close();
                        AxisIterator descendants = node.iterateAxis(Axis.DESCENDANT);
                        ReadQNameFilterOperands(descendants, element);
                        descendants.close();
                        break;
                    }

                case 5:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        FillProperties(attributes, element);
                        attributes.close();
                        AxisIterator descendants = node.iterateAxis(Axis.DESCENDANT);
                        ReadQNameFilterOperands(descendants, element);
                        descendants.close();
                        break;
                    }

                case 2:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        FillProperties(attributes, element);
                        attributes.close();
                        break;
                    }

                case 6:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        AxisIterator descendants = node.iterateAxis(Axis.DESCENDANT);
                        FillProperties(attributes, element);
                        ReadQNameFilterOperands(descendants, element);
                        attributes.close();
                        break;
                    }

                case 7:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        FillProperties(attributes, element);
                        attributes.close();
                        break;
                    }

                case 8:
                    {
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        FillProperties(attributes, element);
                        attributes.close();
                        break;
                    }
            }
            return element;
        }

        /// <summary>
        /// Compares the document element's display name literally, so only the prefix "link:" or no
        /// prefix passes. A root written as "lb:linkbase" gives false even when it is in the same
        /// namespace. An empty result, a non-node item or a query error also gives false.
        /// </summary>
        private bool IsRootLinkbase()
        {
            try
            {
                logger.log(Level.INFO, "Entering isRoot method of LinkBaseModel");
                XQResultSequence sequence = queryExpression.executeQuery("let $x := /* return $x");
                if (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)sequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo root = (NodeInfo)item.getSaxonItem();
                        if (java.lang.String.instancehelper_equals(root.getDisplayName(), "link:linkbase") || java.lang.String.instancehelper_equals(root.getDisplayName(), "linkbase"))
                        {
                            logger.log(Level.INFO, "Exiting isRoot method of LinkBaseModel");
                            return true;
                        }
                    }
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in isRoot method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting isRoot method of LinkBaseModel");
            return false;
        }

        /// <summary>
        /// Builds a LabelResource from the node's leaf values, two of its attributes and the type
        /// attributes of its direct children.
        /// </summary>
        private LabelResource BuildLinkbaseElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            LabelResource element = new LabelResource();
            element.NamespaceUri(node.getDisplayName());
            element.SetSequence(node.getLineNumber());
            ReadLeafValues(node, element);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                // Matching is by substring, so any attribute whose name contains "name", such as
                // "xlink:name", sets the name, and it is tested before "output". With several
                // matches, the last attribute read wins.
                if (attribute.getDisplayName().Contains("name"))
                {
                    // The one-argument QName constructor puts the whole value into the local part
                    // with no namespace URI, so a value such as "a:b" keeps its prefix inside the
                    // local name.
                    element.SetName(new QName(attribute.getStringValue()));
                }
                else if (attribute.getDisplayName().Contains("output"))
                {
                    element.SetXmlLang(attribute.getStringValue());
                }
            }
            // Only direct children are scanned. Only an attribute whose display name is exactly
            // "type" adds a ResourceKey, appended in document order with duplicates kept.
            AxisIterator children = node.iterateAxis(Axis.CHILD);
            while (children.moveNext())
            {
                NodeInfo child = (NodeInfo)children.current();
                AxisIterator childAttributes = child.iterateAxis(Axis.ATTRIBUTE);
                while (childAttributes.moveNext())
                {
                    NodeInfo childAttribute = (NodeInfo)childAttributes.current();
                    if (java.lang.String.instancehelper_equals(childAttribute.getDisplayName(), "type"))
                    {
                        ResourceKey key = new ResourceKey();
                        key.SetKey(childAttribute.getStringValue());
                        element.GetItems().add(key);
                    }
                }
                childAttributes.close();
            }
            children.close();
            return element;
        }

        /// <summary>
        /// Returns true as soon as the document holds any element named element in the namespaces
        /// bound to xs or xsd, or in no namespace, at any depth. This path returns before writing
        /// its exit log line.
        /// </summary>
        private bool HasInvalidElement()
        {
            try
            {
                logger.log(Level.INFO, "Entering isInvalidElement method of LinkBaseModel");
                XQResultSequence sequence = queryExpression.executeQuery("let $x := //xs:element | //xsd:element | //element return $x");
                if (sequence.next())
                {
                    return true;
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in isInvalidElement method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting isInvalidElement method of LinkBaseModel");
            return false;
        }

        /// <summary>
        /// Builds a RoleResource and stores the value of any attribute whose name contains "test"
        /// as its definition. With several matches, the last in attribute order is kept.
        /// </summary>
        private RoleResource BuildTestElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            RoleResource element = new RoleResource();
            element.NamespaceUri(node.getDisplayName());
            element.SetSequence(node.getLineNumber());
            ReadLeafValues(node, element);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                if (attribute.getDisplayName().Contains("test"))
                {
                    element.SetDefinition(attribute.getStringValue());
                }
            }
            return element;
        }

        /// <summary>
        /// Reports whether the document holds at least one calculationLink, presentationLink,
        /// definitionLink or labelLink, in the link namespace or in no namespace, at any depth. A
        /// query failure is logged and reported as false, the same as no match.
        /// </summary>
        private bool HasRequiredLink()
        {
            try
            {
                logger.log(Level.INFO, "Entering isRequired method of LinkBaseModel");
                XQResultSequence sequence = queryExpression.executeQuery("let $x := //link:calculationLink | //link:presentationLink | //link:definitionLink | //link:labelLink | //calculationLink | //presentationLink | //definitionLink| //labelLink  return $x");
                if (sequence.next())
                {
                    return true;
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in isRequired method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting isRequired method of LinkBaseModel");
            return false;
        }

        /// <summary>
        /// Follows the same steps as BuildTestElement, but builds a FootnoteResource and stores the
        /// "test" attribute value as its language.
        /// </summary>
        private FootnoteResource BuildTestedElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            FootnoteResource element = new FootnoteResource();
            element.NamespaceUri(node.getDisplayName());
            element.SetSequence(node.getLineNumber());
            ReadLeafValues(node, element);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                if (attribute.getDisplayName().Contains("test"))
                {
                    element.SetLanguage(attribute.getStringValue());
                }
            }
            return element;
        }

        /// <summary>
        /// True when any element anywhere carries xml:base. found stays false if the query throws,
        /// so an error reads the same as absence.
        /// </summary>
        private bool HasXmlBaseAttribute()
        {
            logger.log(Level.INFO, "Entering chkbaseAttribute method of LinkBaseModel");
            bool found = false;
            try
            {
                XQResultSequence sequence = queryExpression.executeQuery("let $x := //*/@xml:base return $x");
                if (sequence.next())
                {
                    found = true;
                }
                sequence.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in chkbaseAttribute method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkbaseAttribute method of LinkBaseModel");
            return found;
        }

        /// <summary>
        /// Builds a LocatorResource that carries the model's baseUri field alongside the node's
        /// name and line. Attribute names are tested in this order: containing "name", containing
        /// "select", containing "required", then exactly "as". Each continue keeps an attribute
        /// from reaching a later test.
        /// </summary>
        private LocatorResource BuildVariableElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            LocatorResource element = new LocatorResource();
            element.NamespaceUri(node.getDisplayName());
            element.SetSequence(node.getLineNumber());
            element.SetBaseUri(baseUri);
            ReadLeafValues(node, element);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                if (attribute.getDisplayName().Contains("name"))
                {
                    element.SetReference(new QName(attribute.getStringValue()));
                    continue;
                }
                if (attribute.getDisplayName().Contains("select"))
                {
                    element.SetHref(attribute.getStringValue());
                    continue;
                }
                if (attribute.getDisplayName().Contains("required"))
                {
                    string required = attribute.getStringValue();
                    // Only the exact text "true" sets used to true; "1", "True" or any other value
                    // sets it to false. C# == compares the string contents here.
                    if (required == "true")
                    {
                        element.SetUsed(true);
                    }
                    else
                    {
                        element.SetUsed(false);
                    }
                    continue;
                }
                // Any other attribute name is ignored. Only an exact "as" sets the target, again
                // as a QName with no namespace.
                if (!java.lang.String.instancehelper_equals(attribute.getDisplayName(), "as"))
                {
                    continue;
                }
                element.SetTarget(new QName(attribute.getStringValue()));
            }
            return element;
        }

        /// <summary>
        /// Searches xml:base on a root linkbase element in the link namespace or in no namespace.
        /// It returns the directory part of the first value that leaves more than one character,
        /// and the empty string otherwise or on a query error.
        /// </summary>
        private string GetLinkbaseRootBase()
        {
            try
            {
                logger.log(Level.INFO, "Entering setLinkbaseRootBase method of LinkBaseModel");
                XQResultSequence sequence = queryExpression.executeQuery("let $x := /link:linkbase/@xml:base | /linkbase/@xml:base return $x");
                while (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)sequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo attribute = (NodeInfo)item.getSaxonItem();
                        string rootBase = attribute.getStringValue();
                        try
                        {
                            // Cuts the value back to everything up to and including the last "/",
                            // then trims it. For "schemas/base/file.xml" this gives
                            // "schemas/base/". A value without "/" gives "", because lastIndexOf
                            // returns -1 and the end index becomes 0. If the cut throws, the empty
                            // catch leaves rootBase at its full value.
                            rootBase = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(rootBase, 0, java.lang.String.instancehelper_lastIndexOf(rootBase, "/") + 1));
                        }
                        catch (Exception)
                        {
                        }
                        // A result of length 0 or 1, such as "" or "/", is skipped, and the loop
                        // moves on to the next xml:base node.
                        if (java.lang.String.instancehelper_length(rootBase) > 1)
                        {
                            logger.log(Level.INFO, "Exiting setLinkbaseRootBase method of LinkBaseModel");
                            return rootBase;
                        }
                    }
                }
                sequence.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in setLinkbaseRootBase method of LinkBaseModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting setLinkbaseRootBase method of LinkBaseModel");
            return "";
        }

        /// <summary>
        /// Builds a TitleResource, reading leaf values before the attributes. An attribute
        /// containing "select" supplies the lang value. One containing "bindAsSequence" sets
        /// visible, to true only for the exact text "true".
        /// </summary>
        private TitleResource BuildSelectElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            TitleResource element = new TitleResource();
            ReadLeafValues(node, element);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            element.NamespaceUri(node.getDisplayName());
            element.SetSequence(node.getLineNumber());
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                if (attribute.getDisplayName().Contains("select"))
                {
                    element.SetLang(attribute.getStringValue());
                    continue;
                }
                if (attribute.getDisplayName().Contains("bindAsSequence"))
                {
                    if (java.lang.String.instancehelper_equals(attribute.getStringValue(), "true"))
                    {
                        element.SetVisible(true);
                    }
                    else
                    {
                        element.SetVisible(false);
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Builds a ReferenceResource from attributes. Names containing bindAsSequence, nils and
        /// matches set optional, required and read-only, each true only when the value is exactly
        /// "true". An attribute named exactly fallbackValue supplies the value. The tests run in
        /// that order, and the first match ends the handling of that attribute.
        /// </summary>
        private ReferenceResource BuildBindingElement(NodeInfo node, LocalDao dao, string documentUri)
        {
            ReferenceResource element = new ReferenceResource();
            ReadLeafValues(node, element);
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            element.NamespaceUri(node.getDisplayName());
            element.SetSequence(node.getLineNumber());
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                if (attribute.getDisplayName().Contains("bindAsSequence"))
                {
                    if (java.lang.String.instancehelper_equals(attribute.getStringValue(), "true"))
                    {
                        element.SetOptional(true);
                    }
                    else
                    {
                        element.SetOptional(false);
                    }
                    continue;
                }
                if (attribute.getDisplayName().Contains("nils"))
                {
                    if (java.lang.String.instancehelper_equals(attribute.getStringValue(), "true"))
                    {
                        element.SetRequired(true);
                    }
                    else
                    {
                        element.SetRequired(false);
                    }
                    continue;
                }
                if (attribute.getDisplayName().Contains("matches"))
                {
                    if (java.lang.String.instancehelper_equals(attribute.getStringValue(), "true"))
                    {
                        element.SetReadOnly(true);
                    }
                    else
                    {
                        element.SetReadOnly(false);
                    }
                    continue;
                }
                if (!java.lang.String.instancehelper_equals(attribute.getDisplayName(), "fallbackValue"))
                {
                    continue;
                }
                element.SetValue(attribute.getStringValue());
            }
            return element;
        }

        /// <summary>
        /// Assigns the shared static logger once, before the type's members first use it. Every
        /// query method here logs through it, so it must be set before any of them runs.
        /// </summary>
        static LinkBaseModel()
        {
            logger = Logger.getLogger(ClassLiteral<LinkBaseModel>.Value);
        }
        #endregion
    }

}
