/*
 * Runs a US GAAP check that flags schema documents carrying embedded links, recording code 60708
 * into per-file error maps through ErrorModel. The public method first gathers loc names from
 * presentationLink extended links in the dao's linkbase documents. It then walks the schema
 * documents, skipping imported ones unless the dao is in import mode, and asks chkEmbeddedList
 * about each one.
 */
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using org.apache.log4j;
using org.apache.commons.lang;

namespace synobex.xbrl.validator.ElementValidators
{
    public class SchemaDocumentValidator : global::java.lang.Object
    {
        private static Logger logger;
        private LocalDao schemaDoc;

        public static void EnsureInitialized()
        {
        }

        /// <summary>
        /// Returns 1 when the document has at least one embedded link and 0 when its list is empty.
        /// </summary>
        private int chkEmbeddedList(Document rde)
        {
            SchemaDocumentValidator.logger.log(Level.INFO, (object)"Entering chkEmbeddedList,  of SchemaDocumentValidator.");
            if (rde.EmbeddedLinks().size() > 0)
            {
                SchemaDocumentValidator.logger.log(Level.INFO, (object)"Exiting chkEmbeddedList,  of SchemaDocumentValidator.");
                return 1;
            }
            SchemaDocumentValidator.logger.log(Level.INFO, (object)"Exiting chkEmbeddedList,  of SchemaDocumentValidator.");
            return 0;
        }

        static SchemaDocumentValidator()
        {
            SchemaDocumentValidator.logger = Logger.getLogger(global::ikvm.@internal.ClassLiteral<SchemaDocumentValidator>.Value);
        }

        public SchemaDocumentValidator(LocalDao SchemaDoc)
        {
            this.schemaDoc = SchemaDoc;
        }

        /// <summary>
        /// Reports each schema document with embedded links under code 60708, in the map for that
        /// document drawn from hm.
        /// </summary>
        public virtual void ValidateXsdElementForUsGaap(global::java.util.HashMap hm)
        {
            SchemaDocumentValidator.logger.log(Level.INFO, (object)"Entering validateXsdElementForUSGAAP method of SchemaDocumentValidator");
            Document rde = new Document();
            rde.Key("us-gaap-2009-01-31.xsd");
            global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
            int i = 0;
            // This linkbase pass lies outside the try, so an exception here reaches the caller
            // instead of being logged.
            for (; i < this.schemaDoc.LinkbaseDocuments().size(); i++)
            {
                // Registered linkbase documents are passed over unless the dao is in import mode,
                // matching the skip of imported schemas below.
                if (((ConceptDefinition)this.schemaDoc.LinkbaseDocuments().get(i)).IsRegistered() && !this.schemaDoc.IsImport())
                {
                    continue;
                }
                for (int k = 0; k < ((ConceptDefinition)this.schemaDoc.LinkbaseDocuments().get(i)).GetParents().size(); k++)
                {
                    string text = ((ExtendedLink)((ConceptDefinition)this.schemaDoc.LinkbaseDocuments().get(i)).GetParents().get(k)).GetElementName();
                    // Contains also matches prefixed element names such as link:presentationLink.
                    if (text.Contains("presentationLink"))
                    {
                        arrayList.addAll((global::java.util.Collection)((ExtendedLink)((ConceptDefinition)this.schemaDoc.LinkbaseDocuments().get(i)).GetParents().get(k)).getLocNames());
                    }
                }
            }
            global::java.util.TreeMap treeMap;
            try
            {
                i = 0;
                for (; i < this.schemaDoc.SchemaDocuments().size(); i++)
                {
                    if (((Document)this.schemaDoc.SchemaDocuments().get(i)).IsImported() && !this.schemaDoc.IsImport())
                    {
                        continue;
                    }
                    treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)this.schemaDoc.SchemaDocuments().get(i)).Key()), hm);
                    if (chkEmbeddedList((Document)this.schemaDoc.SchemaDocuments().get(i)) == 1)
                    {
                        // The detail is the string form of the whole embedded-link list, so all
                        // links of a document appear in one entry.
                        ErrorModel.AddErrorCode("60708", treeMap, global::java.lang.Object.instancehelper_toString((object)((Document)this.schemaDoc.SchemaDocuments().get(i)).EmbeddedLinks()));
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                SchemaDocumentValidator.logger.log(Level.ERROR, (object)new global::java.lang.StringBuilder("Error in validateXsdElementForUSGAAP method of SchemaDocumentValidator...").append((object)ex).toString());
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            SchemaDocumentValidator.logger.log(Level.INFO, (object)"Exiting validateXsdElementForUSGAAP method of SchemaDocumentValidator");
        }
    }
}
