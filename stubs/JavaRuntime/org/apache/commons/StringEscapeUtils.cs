// Stand-in for org.apache.commons.lang.StringEscapeUtils (commons-lang 2.x): escapeHtml uses the
// HTML 4.0 entity names and numeric references for other non-ASCII characters, escapeXml the five
// XML entities and numeric references above 0x7f; the unescape methods reverse them.
using System.Collections.Generic;
using System.Text;

namespace org.apache.commons.lang
{
	public class StringEscapeUtils : java.lang.Object
	{
		private static readonly Dictionary<int, string> htmlNames = new Dictionary<int, string>();

		private static readonly Dictionary<string, int> htmlValues = new Dictionary<string, int>();

		private static readonly string[] basic = { "quot", "34", "amp", "38", "lt", "60", "gt", "62" };

		private static readonly string[] iso8859_1 =
		{
			"nbsp", "iexcl", "cent", "pound", "curren", "yen", "brvbar", "sect", "uml", "copy", "ordf", "laquo", "not", "shy", "reg", "macr",
			"deg", "plusmn", "sup2", "sup3", "acute", "micro", "para", "middot", "cedil", "sup1", "ordm", "raquo", "frac14", "frac12", "frac34", "iquest",
			"Agrave", "Aacute", "Acirc", "Atilde", "Auml", "Aring", "AElig", "Ccedil", "Egrave", "Eacute", "Ecirc", "Euml", "Igrave", "Iacute", "Icirc", "Iuml",
			"ETH", "Ntilde", "Ograve", "Oacute", "Ocirc", "Otilde", "Ouml", "times", "Oslash", "Ugrave", "Uacute", "Ucirc", "Uuml", "Yacute", "THORN", "szlig",
			"agrave", "aacute", "acirc", "atilde", "auml", "aring", "aelig", "ccedil", "egrave", "eacute", "ecirc", "euml", "igrave", "iacute", "icirc", "iuml",
			"eth", "ntilde", "ograve", "oacute", "ocirc", "otilde", "ouml", "divide", "oslash", "ugrave", "uacute", "ucirc", "uuml", "yacute", "thorn", "yuml"
		};

		private static readonly string[] html40 =
		{
			"fnof", "402",
			"Alpha", "913", "Beta", "914", "Gamma", "915", "Delta", "916", "Epsilon", "917", "Zeta", "918", "Eta", "919", "Theta", "920",
			"Iota", "921", "Kappa", "922", "Lambda", "923", "Mu", "924", "Nu", "925", "Xi", "926", "Omicron", "927", "Pi", "928", "Rho", "929",
			"Sigma", "931", "Tau", "932", "Upsilon", "933", "Phi", "934", "Chi", "935", "Psi", "936", "Omega", "937",
			"alpha", "945", "beta", "946", "gamma", "947", "delta", "948", "epsilon", "949", "zeta", "950", "eta", "951", "theta", "952",
			"iota", "953", "kappa", "954", "lambda", "955", "mu", "956", "nu", "957", "xi", "958", "omicron", "959", "pi", "960", "rho", "961",
			"sigmaf", "962", "sigma", "963", "tau", "964", "upsilon", "965", "phi", "966", "chi", "967", "psi", "968", "omega", "969",
			"thetasym", "977", "upsih", "978", "piv", "982",
			"bull", "8226", "hellip", "8230", "prime", "8242", "Prime", "8243", "oline", "8254", "frasl", "8260",
			"weierp", "8472", "image", "8465", "real", "8476", "trade", "8482", "alefsym", "8501",
			"larr", "8592", "uarr", "8593", "rarr", "8594", "darr", "8595", "harr", "8596", "crarr", "8629",
			"lArr", "8656", "uArr", "8657", "rArr", "8658", "dArr", "8659", "hArr", "8660",
			"forall", "8704", "part", "8706", "exist", "8707", "empty", "8709", "nabla", "8711", "isin", "8712", "notin", "8713", "ni", "8715",
			"prod", "8719", "sum", "8721", "minus", "8722", "lowast", "8727", "radic", "8730", "prop", "8733", "infin", "8734", "ang", "8736",
			"and", "8743", "or", "8744", "cap", "8745", "cup", "8746", "int", "8747", "there4", "8756", "sim", "8764", "cong", "8773",
			"asymp", "8776", "ne", "8800", "equiv", "8801", "le", "8804", "ge", "8805", "sub", "8834", "sup", "8835", "nsub", "8836",
			"sube", "8838", "supe", "8839", "oplus", "8853", "otimes", "8855", "perp", "8869", "sdot", "8901",
			"lceil", "8968", "rceil", "8969", "lfloor", "8970", "rfloor", "8971", "lang", "9001", "rang", "9002", "loz", "9674",
			"spades", "9824", "clubs", "9827", "hearts", "9829", "diams", "9830",
			"OElig", "338", "oelig", "339", "Scaron", "352", "scaron", "353", "Yuml", "376", "circ", "710", "tilde", "732",
			"ensp", "8194", "emsp", "8195", "thinsp", "8201", "zwnj", "8204", "zwj", "8205", "lrm", "8206", "rlm", "8207",
			"ndash", "8211", "mdash", "8212", "lsquo", "8216", "rsquo", "8217", "sbquo", "8218", "ldquo", "8220", "rdquo", "8221", "bdquo", "8222",
			"dagger", "8224", "Dagger", "8225", "permil", "8240", "lsaquo", "8249", "rsaquo", "8250", "euro", "8364"
		};

		static StringEscapeUtils()
		{
			for (int i = 0; i < basic.Length; i += 2)
			{
				Add(basic[i], int.Parse(basic[i + 1]));
			}
			for (int i = 0; i < iso8859_1.Length; i++)
			{
				Add(iso8859_1[i], 160 + i);
			}
			for (int i = 0; i < html40.Length; i += 2)
			{
				Add(html40[i], int.Parse(html40[i + 1]));
			}
		}

		private static void Add(string name, int value)
		{
			htmlNames[value] = name;
			htmlValues[name] = value;
		}

		public static string escapeHtml(string str)
		{
			if (str == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(str.Length * 2);
			foreach (char c in str)
			{
				string name;
				if (htmlNames.TryGetValue(c, out name))
				{
					sb.Append('&').Append(name).Append(';');
				}
				else if (c > 0x7f)
				{
					sb.Append("&#").Append((int)c).Append(';');
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		public static string escapeXml(string str)
		{
			if (str == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(str.Length * 2);
			foreach (char c in str)
			{
				switch (c)
				{
					case '"': sb.Append("&quot;"); break;
					case '&': sb.Append("&amp;"); break;
					case '<': sb.Append("&lt;"); break;
					case '>': sb.Append("&gt;"); break;
					case '\'': sb.Append("&apos;"); break;
					default:
						if (c > 0x7f)
						{
							sb.Append("&#").Append((int)c).Append(';');
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}

		public static string unescapeHtml(string str)
		{
			return Unescape(str, true);
		}

		public static string unescapeXml(string str)
		{
			return Unescape(str, false);
		}

		/// <summary>Replaces entity and numeric references; unknown entities are left as they are.</summary>
		private static string Unescape(string str, bool html)
		{
			if (str == null)
			{
				return null;
			}
			int amp = str.IndexOf('&');
			if (amp < 0)
			{
				return str;
			}
			StringBuilder sb = new StringBuilder(str.Length);
			sb.Append(str, 0, amp);
			for (int i = amp; i < str.Length; i++)
			{
				char c = str[i];
				int semi = c == '&' ? str.IndexOf(';', i + 1) : -1;
				// Unlike commons-lang 2.x, which skips an '&' when another '&' comes before the
				// next ';', this code does not check for one. In "a &b &amp; c", "&b &amp;" is
				// taken as one unknown entity and copied unchanged, whereas commons-lang writes
				// "&b " and turns "&amp;" into "&".
				if (semi < 0 || semi == i + 1)
				{
					sb.Append(c);
					continue;
				}
				string entity = str.Substring(i + 1, semi - i - 1);
				int value = -1;
				if (entity[0] == '#')
				{
					try
					{
						if (entity.Length > 1 && (entity[1] == 'x' || entity[1] == 'X'))
						{
							// Convert.ToInt32 with base 16 also accepts a leading 0x, so
							// "&#x0x41;" gives 'A' here. Java's Integer.parseInt rejects that
							// prefix, so commons-lang leaves the reference unchanged.
							value = System.Convert.ToInt32(entity.Substring(2), 16);
						}
						else
						{
							value = int.Parse(entity.Substring(1), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture);
						}
						if (value > 0xFFFF)
						{
							value = -1;
						}
					}
					catch (System.Exception)
					{
						value = -1;
					}
				}
				else if (html)
				{
					if (!htmlValues.TryGetValue(entity, out value))
					{
						value = -1;
					}
				}
				else
				{
					switch (entity)
					{
						case "quot": value = '"'; break;
						case "amp": value = '&'; break;
						case "lt": value = '<'; break;
						case "gt": value = '>'; break;
						case "apos": value = '\''; break;
					}
				}
				if (value < 0)
				{
					sb.Append('&').Append(entity).Append(';');
				}
				else
				{
					sb.Append((char)value);
				}
				i = semi;
			}
			return sb.ToString();
		}
	}
}
