/*
 * Runs the common XBRL checks over a data model read through a LocalDao and collects the findings
 * in six error maps, one per rule set, which the constructor registers. run() calls
 * StartValidation, which picks the instance-side checks, the schema-side checks or both from the
 * DAO flags and the context. Each private Validate method builds one validator on the shared DAO
 * and hands it the maps it may fill. Alongside sit static string helpers: a character filter, a
 * tag extractor, a file-name rule and a well-formedness check that walks a fragment element by
 * element and parses each piece with SAX. Every member logs through one static logger that the
 * static constructor sets.
 */
namespace synobex.xbrl.validator.process
{
	using synobex.xbrl.validator.dao;
	using synobex.xbrl.validator.ElementValidators;
	using synobex.xbrl.validator.datamodel;
	using java.util;
	using java.lang;
	using org.apache.log4j;
	using org.xml.sax;
	using org.xml.sax.helpers;
	using ikvm.@internal;
	using java.io;
	using StringEscapeUtils = org.apache.commons.lang.StringEscapeUtils;
	using Exception = System.Exception;
	using StringComparison = System.StringComparison;

	/// <summary>
	/// Implements the Java Runnable interface through IKVM, so an instance can be handed to a
	/// thread and run() is its only entry point.
	/// </summary>
	public class CommonValidator : Runnable
	{
		/// <summary>
		/// Shared by all instances and by the static helpers, each of which logs on entry and exit,
		/// so it must be set before any of them runs.
		/// </summary>
		private static Logger logger;
		/// <summary>
		/// Schema documents from the DAO, cached once at construction.
		/// </summary>
		private List candidates = null;
		private List documents = null;
		/// <summary>
		/// May be null; when it is and the DAO is not in instance mode, StartValidation skips every
		/// instance-side check.
		/// </summary>
		private QueryContext queryContext = null;
		/// <summary>
		/// Each map is the one ErrorModel.AddErrorType returns for its rule-set name, and
		/// validators add their findings to it.
		/// </summary>
		private HashMap usGaapErrors;
		private HashMap frisErrors;
		private HashMap xbrlErrors;
		private HashMap frtaErrors;
		private HashMap dimensionErrors;
		private HashMap inconsistencyErrors;
		/// <summary>
		/// The same DAO is passed to every validator this class constructs, so all checks read one
		/// data model.
		/// </summary>
		private LocalDao dataAccess;

		public static HashSet FindNonAsciiChars(string str)
		{
			// Scans only until it finds the first disallowed character.
			logger.log(Level.INFO, ("Entering isValidateASCII method of CommonValidator"));
			HashSet invalidChars = new HashSet();
			// Every printable entry here already lies inside the ranges tested below; the list
			// adds only tab, form feed, carriage return and line feed.
			ArrayList specialChar = new ArrayList();
			specialChar.add(Character.valueOf('`'));
			specialChar.add(Character.valueOf('~'));
			specialChar.add(Character.valueOf('!'));
			specialChar.add(Character.valueOf('@'));
			specialChar.add(Character.valueOf('#'));
			specialChar.add(Character.valueOf('$'));
			specialChar.add(Character.valueOf('%'));
			specialChar.add(Character.valueOf('&'));
			specialChar.add(Character.valueOf('*'));
			specialChar.add(Character.valueOf('('));
			specialChar.add(Character.valueOf(')'));
			specialChar.add(Character.valueOf('.'));
			specialChar.add(Character.valueOf('\t'));
			specialChar.add(Character.valueOf('\f'));
			specialChar.add(Character.valueOf('\r'));
			specialChar.add(Character.valueOf('-'));
			specialChar.add(Character.valueOf('+'));
			specialChar.add(Character.valueOf(' '));
			specialChar.add(Character.valueOf('{'));
			specialChar.add(Character.valueOf('\n'));
			specialChar.add(Character.valueOf('}'));
			specialChar.add(Character.valueOf('['));
			specialChar.add(Character.valueOf(']'));
			specialChar.add(Character.valueOf('|'));
			specialChar.add(Character.valueOf('\\'));
			specialChar.add(Character.valueOf(':'));
			specialChar.add(Character.valueOf(';'));
			specialChar.add(Character.valueOf('\''));
			specialChar.add(Character.valueOf('\''));
			specialChar.add(Character.valueOf('<'));
			specialChar.add(Character.valueOf('>'));
			specialChar.add(Character.valueOf(','));
			specialChar.add(Character.valueOf('_'));
			specialChar.add(Character.valueOf('?'));
			specialChar.add(Character.valueOf('/'));
			specialChar.add(Character.valueOf('='));
			specialChar.add(Character.valueOf('\''));
			// A null string throws on Length, and an empty string returns an empty set.
			for (int i = 0; i < str.Length; i++)
			{
				// Allowed are 0x20 to ']' and '_' to '~', the non-breaking space 160, and the
				// listed whitespace. This leaves out '^' (0x5E), other control characters and
				// anything above '~'. For "a^b", 'a' passes and '^' is caught, so the result is
				// {'^'}.
				if ((str[i] >= ' ' && str[i] <= ']') || (str[i] >= '_' && str[i] <= '~') || str[i] == 160 || specialChar.contains(Character.valueOf(str[i])))
				{
					continue;
				}
				invalidChars.add(Character.valueOf(str[i]));
				// The set therefore never holds more than one character, the first offending one.
				break;
			}
			logger.log(Level.INFO, ("Exiting isValidateASCII method of CommonValidator"));
			return invalidChars;
		}

		/// <summary>
		/// Returns the contents of opening tags when the second argument equals "tagData", and the
		/// tag names otherwise. For "&lt;a x='1'&gt;t&lt;/a&gt;&lt;b/&gt;" the names are [a, b] and
		/// the data is ["a x='1'", "b"].
		/// </summary>
		public static List ExtractTags(string str1, string str2)
		{
			logger.log(Level.INFO, ("Entering extractTags method of CommonValidator"));
			ArrayList tagData = new ArrayList();
			ArrayList tagNames = new ArrayList();
			StringBuffer stringBuffer = new StringBuffer(str1);
			try
			{
				// Each pass handles the first tag in the buffer, then cuts the buffer down to the
				// text after that tag.
				while (stringBuffer.Equals("") || stringBuffer.indexOf(("<")) != -1)
				{
					stringBuffer.trimToSize();
					int selfClosing = 0;
					int start = stringBuffer.indexOf(("<"));
					int end = stringBuffer.indexOf((">"));
					int emptyEnd = stringBuffer.indexOf(("/>"));
					if (end == -1 || start == -1)
					{
						break;
					}
					// A stray '>' before the first '<' is skipped by moving to the next '>'.
					if (start > end)
					{
						end = stringBuffer.indexOf((">"), end + 1);
					}
					// A '/>' directly before the first '>' marks a self-closing tag. The end is
					// moved back onto the '/' so the name and data exclude it.
					if (emptyEnd + 1 == end)
					{
						end = emptyEnd;
						selfClosing = 1;
						string tag = stringBuffer.substring(start, end);
						string tagName;
						if (tag.Contains(" "))
						{
							// The name runs to the first space after '<' and is then cut at any
							// line break.
							tagName = stringBuffer.substring(start + 1, stringBuffer.indexOf((" "), start + 1));
							if (tagName.Contains("\n"))
							{
								tagName = tagName.Substring(0, tagName.IndexOf('\n'));
							}
						}
						else
						{
							tagName = stringBuffer.substring(start + 1, end);
						}
						if (tagName.Contains("\n"))
						{
							tagName = tagName.Substring(0, tagName.IndexOf('\n'));
						}
						tagNames.add(tagName);
					}
					int closingStart = stringBuffer.indexOf(("</"));
					// A closing tag at the front records nothing and is only skipped.
					if (closingStart != start)
					{
						if (selfClosing == 0)
						{
							string tagContent = stringBuffer.substring(start + 1, end);
							try
							{
								// If the tag text holds another '<', the start moves onto that
								// inner '<'. With no '<', IndexOf gives -1 and the start is
								// unchanged.
								int offset = tagContent.IndexOf('<');
								start += offset + 1;
								tagContent = stringBuffer.substring(start + 1, end);
							}
							catch (Exception)
							{
							}
							string tagName;
							if (tagContent.Contains(" "))
							{
								if (tagContent.Contains("\n"))
								{
									// The name ends at whichever comes first, the first space or
									// the first line break.
									tagName = ((tagContent.IndexOf(' ') <= tagContent.IndexOf('\n')) ? tagContent.Substring(0, tagContent.IndexOf(' ')) : tagContent.Substring(0, tagContent.IndexOf('\n')));
								}
								else
								{
									tagName = tagContent.Substring(0, tagContent.IndexOf(' '));
								}
								if (tagName.Contains("\n"))
								{
									tagName = tagName.Substring(0, tagName.IndexOf('\n'));
								}
								tagNames.add(tagName);
							}
							else
							{
								tagName = stringBuffer.substring(start + 1, end);
								if (tagName.Contains("\n"))
								{
									tagName = tagName.Substring(0, tagName.IndexOf('\n'));
								}
								tagNames.add(tagName);
							}
							// Data is recorded only when a matching "/name>" appears somewhere in
							// the buffer.
							if (stringBuffer.indexOf((new StringBuilder()).append("/").append(tagName).append(">").ToString()) != -1)
							{
								tagData.add(stringBuffer.substring(start + 1, end));
								try
								{
									// Removes the first "</name>" (name length plus 3 characters)
									// so it is not met again as a closing tag at the front. If
									// only "/name>" without '<' exists, the delete fails and the
									// failure is ignored.
									stringBuffer = stringBuffer.delete(stringBuffer.indexOf((new StringBuilder()).append("</").append(tagName).append(">").ToString()), stringBuffer.indexOf((new StringBuilder()).append("</").append(tagName).append(">").ToString()) + tagName.Length + 3);
								}
								catch (Exception)
								{
								}
							}
						}
						else
						{
							string tagContent = stringBuffer.substring(start + 1, end);
							try
							{
								int offset = tagContent.IndexOf('<');
								start += offset + 1;
							}
							catch (Exception)
							{
							}
							// For a self-closing tag the data is the text between '<' and '/',
							// e.g. "b" for "<b/>".
							tagData.add(stringBuffer.substring(start + 1, end));
						}
					}
					if (selfClosing != 0)
					{
						// end points at the '/' here, so +2 skips the whole "/>".
						stringBuffer = new StringBuffer(stringBuffer.substring(end + 2));
					}
					else
					{
						stringBuffer = new StringBuffer(stringBuffer.substring(end + 1));
					}
				}
			}
			catch (Exception ex)
			{
				// On any failure the lists collected so far are still returned.
				logger.log(Level.ERROR, ("Error in extractTags method of CommonValidator:"), ex);
			}
			if (str2.Equals("tagData"))
			{
				logger.log(Level.INFO, ("Exiting extractTags method of CommonValidator"));
				return tagData;
			}
			logger.log(Level.INFO, ("Exiting extractTags method of CommonValidator"));
			return tagNames;
		}

		/// <summary>
		/// Returns true when at least one tag name is found, whether or not the markup is well
		/// formed. "&lt;b&gt;" gives true and plain text gives false.
		/// </summary>
		public static bool IsValidXmlString(string str)
		{
			logger.log(Level.INFO, ("Entering isValidStringAsXML method of CommonValidator"));
			// Passing "" selects the tag-name list.
			List list = ExtractTags(str, "");
			if (list.isEmpty())
			{
				logger.log(Level.INFO, ("Exiting isValidStringAsXML method of CommonValidator"));
				return false;
			}
			logger.log(Level.INFO, ("Exiting isValidStringAsXML method of CommonValidator"));
			return true;
		}

		public static bool CheckUsGaapRule(string str)
		{
			logger.log(Level.INFO, ("Entering checkUsgaap60515 method of CommonValidator"));
			// The int round trip does not change the result of CheckXmlValidation.
			int result = CheckXmlValidation(str) ? 1 : 0;
			logger.log(Level.INFO, ("Exiting checkUsgaap60515 method of CommonValidator"));
			return result != 0;
		}

		/// <summary>
		/// Accepts names such as "report_q1.htm". "Report.xml" fails on the capital letter, and
		/// "readme" fails because its only part is taken as the extension.
		/// </summary>
		public static bool IsValidFileName(string str)
		{
			logger.log(Level.INFO, ("Entering isValidateFileName method of CommonValidator"));
			int result = 0;
			int hasValidExtension = 0;
			int hasValidCharacters = 0;
			int hasValidLength = 0;
			int startsWithLetter = 0;
			int hasSingleName = 0;
			int hyphen = 45;
			int underscore = 95;
			// Trailing dots are dropped first, so "a.htm." is read as "a.htm".
			string[] parts = str.TrimEnd('.').Split('.');
			string name = parts[0];
			// Every part except the last is rejoined with dots to form the name.
			for (int i = 1; i < parts.Length - 1; i++)
			{
				name = new StringBuilder().append(name).append('.').append(parts[i]).ToString();
			}
			string extension = parts[parts.Length - 1];
			// The comparison is case-sensitive, so "HTM" is rejected.
			if (extension.Equals(("html")) || extension.Equals(("htm")) || extension.Equals(("txt")) || extension.Equals(("pdf")) || extension.Equals(("fil")) || extension.Equals(("jpg")) || extension.Equals(("gif")) || extension.Equals(("xsd")) || extension.Equals(("xml")))
			{
				hasValidExtension = 1;
			}
			// The flag stays 1 only if every character passes. An empty name leaves it 0.
			// Character.isLowerCase also accepts non-ASCII lower-case letters, but the first
			// character must still be 'a' to 'z'.
			for (int j = 0; j < name.Length; j++)
			{
				if (Character.isLowerCase(name[j]) || Character.isDigit(name[j]) || name[j] == hyphen || name[j] == underscore)
				{
					hasValidCharacters = 1;
					continue;
				}
				hasValidCharacters = 0;
				break;
			}
			// At most 31 characters in the name, not counting the extension.
			if (name.Length < 32)
			{
				hasValidLength = 1;
			}
			if (name.Length > 0 && name[0] >= 'a' && name[0] <= 'z')
			{
				startsWithLetter = 1;
			}
			// A name that still holds a dot splits into more than one part and fails this rule.
			parts = name.TrimEnd('.').Split('.');
			if (parts.Length == 1)
			{
				hasSingleName = 1;
			}
			if (hasValidExtension != 0 && hasValidCharacters != 0 && hasValidLength != 0 && startsWithLetter != 0 && hasSingleName != 0)
			{
				result = 1;
			}
			logger.log(Level.INFO, ("Exiting isValidateFileName method of CommonValidator"));
			return result != 0;
		}

		/// <summary>
		/// With -instance, only the instance-side checks run. Otherwise the instance checks
		/// run only if a context exists, and the schema-side checks run only while IsIxbrl is
		/// false.
		/// </summary>
		private void StartValidation()
		{
			logger.log(Level.INFO, ("Entering startValidation method of CommonValidator"));
			// Start and end times go to standard output in whole seconds.
			System.@out.println((new StringBuilder()).append("Common Validation start ").append(System.currentTimeMillis() / 1000L).ToString());
			if (dataAccess.IsInstance())
			{
				// All checks write into the same shared maps, so findings from earlier checks stay
				// in them while later ones run.
				ValidateSchemaRef();
				this.ValidateContext();
				this.ValidateUnit();
				this.ValidateLinkBase();
				this.ValidateFootNoteLink();
				this.ValidateItem();
			}
			else
			{
				if (queryContext != null)
				{
					ValidateSchemaRef();
					this.ValidateContext();
					this.ValidateUnit();
					this.ValidateLinkBase();
					this.ValidateFootNoteLink();
					this.ValidateItem();
				}
				if (!dataAccess.IsIxbrl())
				{
					ValidateRootXsd();
					this.ValidateArcRoleType();
					this.ValidateExtendedLink();
					this.ValidateArcs();
					this.ValidateLinkBaseRef();
					ValidateRoleType();
					ValidateElement();
				}
			}
			System.@out.println((new StringBuilder()).append("Common Validation end ").append(System.currentTimeMillis() / 1000L).ToString());
			logger.log(Level.INFO, ("Exiting startValidation method of CommonValidator"));
		}

		/// <summary>
		/// Builds a fresh validator on the shared DAO and lets it record into the FRTA and XBRL
		/// maps.
		/// </summary>
		private void ValidateArcRoleType()
		{
			logger.log(Level.INFO, ("Entering validateArcRoleType method of CommonValidator"));
			(new ArcRoleTypeValidator(dataAccess)).ValidateArcRoleTypeForCommonValidator(frtaErrors, xbrlErrors);
			logger.log(Level.INFO, ("Exiting validateArcRoleType method of CommonValidator"));
		}

		/// <summary>
		/// Records into the US GAAP and FRTA maps.
		/// </summary>
		private void ValidateExtendedLink()
		{
			logger.log(Level.INFO, ("Entering validateExtendedLink method of CommonValidator"));
			(new ExtendedLinkValidator(dataAccess)).ValidateExtendedLinkForCommonValidator(usGaapErrors, frtaErrors);
			logger.log(Level.INFO, ("Exiting validateExtendedLink method of CommonValidator"));
		}

		/// <summary>
		/// The only check that receives the dimension map, next to the FRTA, XBRL and US GAAP maps.
		/// </summary>
		private void ValidateArcs()
		{
			logger.log(Level.INFO, ("Entering validateArcs method of CommonValidator"));
			(new ArcsValidator(dataAccess)).ValidateArcForCommon(frtaErrors, xbrlErrors, usGaapErrors, dimensionErrors);
			logger.log(Level.INFO, ("Exiting validateArcs method of CommonValidator"));
		}

		/// <summary>
		/// Records into the FRIS and US GAAP maps.
		/// </summary>
		private void ValidateContext()
		{
			logger.log(Level.INFO, ("Entering validateContext method of CommonValidator"));
			(new ContextValidator(dataAccess)).ValidateContextForCommonValidator(frisErrors, usGaapErrors);
			logger.log(Level.INFO, ("Exiting validateContext method of CommonValidator"));
		}

		/// <summary>
		/// Empty input enters the loop, finds no '&lt;' and returns true, and text without '&lt;'
		/// returns true at once. Otherwise the first tag is taken on each pass, the element it
		/// opens is checked by ValidateTagData, and the checked text is cut off, until a check
		/// fails (false) or no tag is left (true).
		/// </summary>
		private static bool CheckXmlValidation(string str)
		{
			logger.log(Level.INFO, ("Entering checkXmlvalidation method of CommonValidator"));
			while (str.Equals("") || str.Contains("<"))
			{
				int selfClosing = 0;
				int start = str.IndexOf('<');
				int end = str.IndexOf('>');
				int emptyEnd = str.IndexOf("/>", StringComparison.Ordinal);
				if (end == -1 || start == -1)
				{
					logger.log(Level.INFO, ("Exiting checkXmlvalidation method of CommonValidator"));
					return true;
				}
				// As in ExtractTags, a '>' before the first '<' is passed over.
				if (start > end)
				{
					end = str.IndexOf('>', end + 1);
				}
				if (emptyEnd + 1 == end)
				{
					end = emptyEnd;
					selfClosing = 1;
				}
				int closingStart = str.IndexOf("</", StringComparison.Ordinal);
				if (closingStart != start)
				{
					if (selfClosing == 0)
					{
						// A '<' inside the tag text moves the start onto that inner '<'.
						string text = str.Substring(start + 1, end - start - 1);
						if (text.Contains("<"))
						{
							int offset = text.IndexOf('<');
							start += offset + 1;
							text = str.Substring(start + 1, end - start - 1);
						}
						string tagName;
						if (text.Contains(" "))
						{
							tagName = text.Substring(0, text.IndexOf(' '));
						}
						else
						{
							tagName = str.Substring(start + 1, end - start - 1);
						}
						if (str.Contains((new StringBuilder()).append("/").append(tagName).append(">").ToString()))
						{
							// The element runs from '<' to just past the first "/name>". For
							// "<p>x</p>", "/p>" is at 5, so elementEnd is 5 + 1 + 2 = 8 and the
							// element is the whole string.
							int elementEnd = str.IndexOf((new StringBuilder()).append("/").append(tagName).append(">").ToString(), StringComparison.Ordinal) + tagName.Length + 2;
							string element = str.Substring(start, elementEnd - start);
							if (!ValidateTagData(element))
							{
								logger.log(Level.INFO, ("Exiting checkXmlvalidation method of CommonValidator"));
								return false;
							}
							// When the element is all that is left, the text becomes empty and the
							// next pass returns true.
							if (!str.Trim().Equals(element.Trim()))
							{
								str = str.Substring(elementEnd);
							}
							else
							{
								str = "";
							}
						}
						else
						{
							// With no closing tag, everything from the tag onward is checked in
							// one piece, but only the text past this tag's '>' is kept for the
							// next pass.
							string element = str.Substring(start);
							if (!ValidateTagData(element))
							{
								logger.log(Level.INFO, ("Exiting checkXmlvalidation method of CommonValidator"));
								return false;
							}
							if (!str.Trim().Equals(element.Trim()))
							{
								str = str.Substring(end + 1);
							}
							else
							{
								str = "";
							}
						}
					}
					else
					{
						string text = str.Substring(start + 1, end - start - 1);
						if (text.Contains("<"))
						{
							int offset = text.IndexOf('<');
							start += offset + 1;
						}
						// For a self-closing tag, only the text between '<' and '/' is checked,
						// and the text after "/>" is kept.
						if (!ValidateTagData(str.Substring(start + 1, end - start - 1)))
						{
							logger.log(Level.INFO, ("Exiting checkXmlvalidation method of CommonValidator"));
							return false;
						}
						str = str.Substring(end + 2);
					}
				}
				else
				{
					// A closing tag at the front is skipped unchecked.
					str = str.Substring(end + 1);
				}
			}
			logger.log(Level.INFO, ("Exiting checkXmlvalidation method of CommonValidator"));
			return true;
		}

		private void ValidateUnit()
		{
			logger.log(Level.INFO, ("Entering validateUnit method of CommonValidator"));
			// This is the only check that catches its own failure: an error here is logged and
			// printed, and the remaining checks still run. Failures in the other checks end
			// StartValidation.
			try
			{
				(new UnitValidator(dataAccess)).ValidateUnitForCommonValidator(frisErrors, usGaapErrors);
			}
			catch (Exception ex)
			{
				logger.log(Level.ERROR, ("Error in validateUnit method of CommonValidator:"), ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, ("Exiting validateUnit method of CommonValidator"));
		}

		/// <summary>
		/// Returns true only if the fragment parses as well-formed XML inside a body element. For
		/// "&lt;b&gt;x&lt;/i&gt;" it returns false.
		/// </summary>
		private static bool ValidateTagData(string str)
		{
			logger.log(Level.INFO, ("Entering validateTagData method of CommonValidator"));
			bool isValid;
			try
			{
				// HTML entities are unescaped first, so escaped markup is parsed as markup:
				// "&lt;i&gt;" becomes an unclosed "<i>" and fails.
				string xml = (new StringBuilder()).append("<?xml version='").append("1.0").append("' encoding='").append("UTF-8").append("'?><body>").append(StringEscapeUtils.unescapeHtml(str)).append("</body>").ToString();
				// Every remaining '&' becomes "&amp;amp;", which parses as text, so ampersands
				// never make the parse fail.
				string escapedXml = xml.Replace(("&"), ("&amp;amp;"));
				InputSource inputSource = new InputSource();
				inputSource.setCharacterStream(new StringReader(escapedXml));
				XMLReader xmlReader = XMLReaderFactory.createXMLReader();
				// External general and parameter entities and external DTD loading are turned off,
				// so the parse reads only the built string.
				xmlReader.setFeature("http://xml.org/sax/features/external-general-entities", false);
				xmlReader.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				xmlReader.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
				// No handler is set, so the parse only checks well-formedness and keeps no
				// content.
				xmlReader.parse(inputSource);
				isValid = true;
			}
			catch (SAXParseException parseException)
			{
				// Malformed markup lands here and gives false.
				logger.log(Level.ERROR, ("Error in validateTagData method of CommonValidator:"), parseException);
				isValid = false;
			}
			catch (Exception ex)
			{
				// Any other failure also gives false, but is printed with its stack trace as well.
				logger.log(Level.ERROR, ("Error in validateTagData method of CommonValidator:"), ex);
				Throwable.instancehelper_printStackTrace(ex);
				isValid = false;
			}
			logger.log(Level.INFO, ("Exiting validateTagData method of CommonValidator"));
			return isValid;
		}

		/// <summary>
		/// Runs two validators in turn: one for footnote links (FRIS, US GAAP and XBRL maps) and
		/// one for footnotes (FRIS and US GAAP).
		/// </summary>
		private void ValidateFootNoteLink()
		{
			logger.log(Level.INFO, ("Entering validateFootNoteLink method of CommonValidator"));
			(new FootNoteLinkValidator(dataAccess)).ValidateCommonFootNoteLinks(frisErrors, usGaapErrors, xbrlErrors);
			(new FootNoteValidator(dataAccess)).ValidateFootNoteForCommonValidator(frisErrors, usGaapErrors);
			logger.log(Level.INFO, ("Exiting validateFootNoteLink method of CommonValidator"));
		}

		/// <summary>
		/// Records item findings into the FRIS, XBRL and US GAAP maps.
		/// </summary>
		private void ValidateItem()
		{
			logger.log(Level.INFO, ("Entering validateItem method of CommonValidator"));
			(new InsElementValidator(dataAccess)).ValidateItemForCommonValidator(frisErrors, xbrlErrors, usGaapErrors);
			logger.log(Level.INFO, ("Exiting validateItem method of CommonValidator"));
		}

		/// <summary>
		/// Records into the FRIS and XBRL maps.
		/// </summary>
		private void ValidateLinkBase()
		{
			logger.log(Level.INFO, ("Entering validateLinkBase method of CommonValidator"));
			(new InstLinkBaseRefValidator(dataAccess)).ValidateLinkBaseForCommonValidator(frisErrors, xbrlErrors);
			logger.log(Level.INFO, ("Exiting validateLinkBase method of CommonValidator"));
		}

		/// <summary>
		/// Records into the FRTA and XBRL maps.
		/// </summary>
		private void ValidateLinkBaseRef()
		{
			logger.log(Level.INFO, ("Entering validateLinkBaseRef method of CommonValidator"));
			(new LinkBaseRefValidator(dataAccess)).ValidateLinkBaseRefForCommonValidator(frtaErrors, xbrlErrors);
			logger.log(Level.INFO, ("Exiting validateLinkBaseRef method of CommonValidator"));
		}

		/// <summary>
		/// Records into the FRTA, XBRL and US GAAP maps.
		/// </summary>
		private void ValidateRoleType()
		{
			logger.log(Level.INFO, ("Entering validateRoleType method of CommonValidator"));
			(new RoleTypeValidator(dataAccess)).ValidateRoleTypeForCommonValidator(frtaErrors, xbrlErrors, usGaapErrors);
			logger.log(Level.INFO, ("Exiting validateRoleType method of CommonValidator"));
		}

		/// <summary>
		/// Records into the FRIS and XBRL maps, and runs first in every instance-side sequence.
		/// </summary>
		private void ValidateSchemaRef()
		{
			logger.log(Level.INFO, ("Entering validateSchemaRef method of CommonValidator"));
			(new SchemaRefValidator(dataAccess)).ValidateSchemaRefForCommonValidator(frisErrors, xbrlErrors);
			logger.log(Level.INFO, ("Exiting validateSchemaRef method of CommonValidator"));
		}

		/// <summary>
		/// The only check that receives the inconsistency map, next to the FRTA and US GAAP maps.
		/// </summary>
		private void ValidateElement()
		{
			logger.log(Level.INFO, ("Entering validateElement method of CommonValidator"));
			(new XsdElementValidator(dataAccess)).ValidateElementForCommonValidator(frtaErrors, inconsistencyErrors, usGaapErrors);
			logger.log(Level.INFO, ("Exiting validateElement method of CommonValidator"));
		}

		/// <summary>
		/// Records into the FRTA and XBRL maps, and runs first among the schema-side checks.
		/// </summary>
		private void ValidateRootXsd()
		{
			logger.log(Level.INFO, ("Entering validateRootXsd method of CommonValidator"));
			(new RootXsdValidator(dataAccess)).ValidateRootXsdForCommonValidator(frtaErrors, xbrlErrors);
			logger.log(Level.INFO, ("Exiting validateRootXsd method of CommonValidator"));
		}

		static CommonValidator()
		{
			// Runs before any member is used, which the static helpers rely on because they log on
			// entry.
			logger = Logger.getLogger(ClassLiteral<CommonValidator>.Value);
		}

		/// <summary>
		/// Sets up one error map per rule set under Errors. The validators later fill these maps.
		/// </summary>
		public CommonValidator(LocalDao datamodelDAO)
		{
			// Every call passes the same Errors() collection from the DAO.
			usGaapErrors = ErrorModel.AddErrorType("USGAAP", datamodelDAO.Errors());
			frisErrors = ErrorModel.AddErrorType("FRIS", datamodelDAO.Errors());
			xbrlErrors = ErrorModel.AddErrorType("XBRL", datamodelDAO.Errors());
			frtaErrors = ErrorModel.AddErrorType("FRTA", datamodelDAO.Errors());
			dimensionErrors = ErrorModel.AddErrorType("Dimension", datamodelDAO.Errors());
			inconsistencyErrors = ErrorModel.AddErrorType("INCONSISTENCY", datamodelDAO.Errors());
			dataAccess = datamodelDAO;
			// Linkbase and schema document lists are cached here.
			documents = datamodelDAO.LinkbaseDocuments();
			candidates = datamodelDAO.SchemaDocuments();
			// Read once here; StartValidation tests it for null.
			queryContext = datamodelDAO.Context();
		}

		public virtual void run()
		{
			// An exception from any check except the unit check ends the run with nothing logged,
			// and the maps keep whatever was recorded before it.
			try
			{
				StartValidation();
			}
			catch (Exception)
			{
			}
		}
	}
}
