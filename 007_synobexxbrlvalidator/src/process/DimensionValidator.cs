/*
 * Runs the dimension checks for the filing held by a LocalDao and records every failure under a
 * "Dimension" error type. Run marks the dao initialized, then StartValidation picks among context
 * and segment checks, the fact-against-hypercube check and the arc and schema checks. Most of
 * these are handed to other validators that write into the shared errorMap. The fact check is done
 * here: FillRegistry groups definition-link arcs by role into Fragments, one per all or notAll
 * arc, and ValidateInsElements tests each fact against them through ValidatePrimaryItem,
 * CheckDomain and CheckDimensionType. The flags emptyNotAllHypercube and allDimensionsDefaulted
 * are instance state that ValidatePrimaryItem sets while it runs.
 */
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.ElementValidators;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.process
{
	/// <summary>
	/// Implements java.lang.Runnable so an instance can be handed to a Java thread; each instance
	/// works on the single LocalDao given to its constructor.
	/// </summary>
	public class DimensionValidator : java.lang.Runnable
	{
		/// <summary>
		/// Start and end times go to standard output in whole seconds, because currentTimeMillis is
		/// divided by 1000. IsInitialized is set on the shared dao before any check starts.
		/// </summary>
		public virtual void Run()
		{
			logger.log(Level.INFO, "Entering Run method of DimensionValidator.");
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Dimension Validaion start: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			dao.IsInitialized = true;
			StartValidation();
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Dimension Validation end: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
			logger.log(Level.INFO, "Exiting Run method of DimensionValidator.");
		}

		/// <summary>
		/// Explicit Runnable implementation, so Java callers and C# callers run the same Run body.
		/// </summary>
		void java.lang.Runnable.run()
		{
			Run();
		}

		/// <summary>
		/// Creates the log4j logger once, before any instance or static member of the class is
		/// used.
		/// </summary>
		static DimensionValidator()
		{
			logger = Logger.getLogger(ikvm.@internal.ClassLiteral<DimensionValidator>.Value);
		}

		/// <summary>
		/// Has no body, so calling it changes no state.
		/// </summary>
		public static void Initialize()
		{
		}

		/// <summary>
		/// Both flags start false. The "Dimension" error type is registered in the dao's error
		/// collection, and the returned map becomes errorMap, which every delegate validator and
		/// ValidateInsElements write into.
		/// </summary>
		public DimensionValidator(LocalDao k)
		{
			emptyNotAllHypercube = false;
			allDimensionsDefaulted = false;
			dao = k;
			logger.log(Level.INFO, "Entering Constructor method for DimensionValidator");
			candidates = k.SchemaDocuments();
			groups = k.Groups();
			documents = k.LinkbaseDocuments();
			queryContext = k.Context();
			errorMap = ErrorModel.AddErrorType("Dimension", k.Errors());
			logger.log(Level.INFO, "Exiting Constructor method for DimensionValidator");
		}

		private void StartValidation()
		{
			logger.log(Level.INFO, "Entering startValidation method of DimensionValidator.");
			// java.util.List.remove(Object) removes only the first null entry, if there is one.
			dao.LinkbaseDocuments().remove((object)null);
			// With -instance, only the context and fact checks run. Arc and schema checks run only
			// without it and while IsIxbrl is false.
			if (dao.IsInstance())
			{
				ValidateContext();
				ValidateInsElement();
			}
			else
			{
				// Outside -instance mode, a null context skips the context and fact checks, but
				// the arc checks can still run.
				if (queryContext != null)
				{
					ValidateContext();
					ValidateInsElement();
				}
				if (!dao.IsIxbrl())
				{
					java.lang.System.@out.println(new java.lang.StringBuilder().append("Arcs Validaion start: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
					ValidateArcs();
					java.lang.System.@out.println(new java.lang.StringBuilder().append("Arcs Validaion end: ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
					ValidateXsdElement();
				}
			}
			logger.log(Level.INFO, "Exiting startValidation method of DimensionValidator.");
		}

		/// <summary>
		/// Finds a dimension's default member. It scans every extended link of every group and
		/// collects the hrefs of locators whose namespace URI ends with k. It returns the target
		/// concept of the first dimension-default arc whose role is one of those hrefs, or null if
		/// none matches. The scan is repeated on every call.
		/// </summary>
		private ConceptItem GetDefaultFlag(string k)
		{
			logger.log(Level.INFO, "Entering getDefaultFlag method of InsElementValidator.");
			List list = dao.Groups();
			int num = 0;
			while (num < list.size())
			{
				ArrayList arrayList = ((ConceptDefinition)list.get(num)).GetParents();
				int num2 = 0;
				while (num2 < arrayList.size())
				{
					ArrayList arrayList2 = ((ExtendedLink)arrayList.get(num2)).getLocNames();
					List list2 = GetLabelList(k, arrayList2);
					ArrayList arrayList3 = ((ExtendedLink)arrayList.get(num2)).GetArcDetails();
					int num3 = 0;
					while (num3 < arrayList3.size())
					{
						Arc2 arc = (Arc2)arrayList3.get(num3);
						if (list2.contains(arc.GetRole()) && "http://xbrl.org/int/dim/arcrole/dimension-default".Equals(arc.GetType()))
						{
							logger.log(Level.INFO, "Exiting getDefaultFlag method of InsElementValidator.");
							return arc.GetEnd().GetDocument();
						}
						num3++;
					}
					num2++;
				}
				num++;
			}
			logger.log(Level.INFO, "Exiting getDefaultFlag method of InsElementValidator.");
			return null;
		}

		/// <summary>
		/// Matches on an ordinal suffix, so k "Sales" also matches a URI ending in "GrossSales".
		/// The result keeps the order of l and keeps duplicates.
		/// </summary>
		internal virtual List GetLabelList(string k, List l)
		{
			logger.log(Level.INFO, "Entering getLabelList method of InsElementValidator.");
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < l.size(); i++)
			{
				if (((Locator)l.get(i)).GetNamespaceUri().EndsWith(k, StringComparison.Ordinal))
				{
					arrayList.add(((Locator)l.get(i)).GetHref());
				}
			}
			logger.log(Level.INFO, "Exiting getLabelList method of InsElementValidator.");
			return arrayList;
		}

		/// <summary>
		/// Decides whether a fact's dimensions satisfy hypercube m. The keys of k are dimension
		/// names in prefix:name form, and its values are members checked against domains. l lists
		/// further dimension names. m's index maps each hypercube dimension to its allowed members.
		/// The root arc's type (all or notAll) and whether its GetTo is "true" choose the branch.
		/// Within a branch, the index size is compared with k.size() + l.size().
		/// </summary>
		private bool ValidatePrimaryItem(HashMap k, List l, Fragment m)
		{
			logger.log(Level.INFO, "Entering validatePrimaryItem method of InsElementValidator.");
			Arc2 x = m.GetRoot();
			HashSet hashSet = new HashSet();
			// Once set, this flag stays true for later calls on this instance; nothing in this
			// class clears it.
			if (m.GetIndex().size() == 0 && "http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
			{
				emptyNotAllHypercube = true;
			}
			// hashSet collects the dimensions whose default member, from GetDefaultFlag, is among
			// that dimension's listed members. Such dimensions may be absent from the fact.
			if (m.GetIndex().size() > 0)
			{
				Iterator enumerator = m.GetIndex().keySet().iterator();
				while (enumerator.hasNext())
				{
					ConceptItem dimension = (ConceptItem)enumerator.next();
					ConceptItem defaultMember = GetDefaultFlag(dimension.GetCode());
					if (defaultMember != null && ((List)m.GetIndex().get(dimension)).contains(defaultMember))
					{
						hashSet.add(dimension);
					}
				}
			}
			// An all hypercube whose every dimension is defaulted accepts a fact with an empty k,
			// even when l is not empty. An empty index also passes containsAll, so an all
			// hypercube with no dimensions and an empty k returns true here.
			if (hashSet.containsAll(m.GetIndex().keySet()) && k.size() == 0 && "http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
			{
				allDimensionsDefaulted = true;
				logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
				return true;
			}
			if ("true".Equals(x.GetTo()))
			{
				// With no dimensions in the hypercube, any dimension on the fact fails it.
				if (m.GetIndex().size() == 0 && (k.size() > 0 || l.size() > 0))
				{
					logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
					return false;
				}
				if (m.GetIndex().size() > 0 && k.size() == 0 && l.size() == 0 && hashSet.contains(m.GetIndex().keySet()))
				{
					logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
					return false;
				}
				// Equal counts. Each hypercube dimension must appear in k or l; for notAll a
				// missing one is skipped. For notAll, the first k dimension whose member is in its
				// domain returns true at once. Example: index {A,B}, k {A:x}, l [B]: 2 == 1+1, so
				// A's member x is domain-checked and B passes by being in l.
				if (m.GetIndex().size() == k.size() + l.size())
				{
					Iterator enumerator2 = m.GetIndex().keySet().iterator();
					while (enumerator2.hasNext())
					{
						ConceptItem aq3 = (ConceptItem)enumerator2.next();
						string name = aq3.GetCode().Replace("_", ":");
						if (!k.keySet().contains(name) && !l.contains(name))
						{
							if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								continue;
							}
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
						if (k.keySet().contains(name))
						{
							string text = (string)k.get(name);
							bool inDomain = CheckDomain((List)m.GetIndex().get(aq3), text);
							if (!inDomain)
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return false;
							}
							if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
						}
					}
					// A notAll root that finishes this loop without returning falls through to the
					// final false.
					if ("http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
					{
						logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
						return true;
					}
				}
				else if (m.GetIndex().size() > k.size() + l.size())
				{
					// More hypercube dimensions than fact entries, so defaulted dimensions may be
					// missing. num counts the matches found in k or l. For all, num must equal
					// k.size()+l.size(). Example: index {A,B,C} with C defaulted, k {A:x}, l [B]:
					// num reaches 2, which equals 1+1, so the result is true when x is in A's
					// domain.
					Iterator enumerator2 = m.GetIndex().keySet().iterator();
					int num = 0;
					while (enumerator2.hasNext())
					{
						ConceptItem aq4 = (ConceptItem)enumerator2.next();
						string name = aq4.GetCode().Replace("_", ":");
						if (!k.keySet().contains(name) && !hashSet.contains(aq4) && !l.contains(name))
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
						if (k.keySet().contains(name))
						{
							try
							{
								num++;
								string text = (string)k.get(name);
								if (!CheckDomain((List)m.GetIndex().get(aq4), text))
								{
									logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
									return false;
								}
								if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
								{
									logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
									return true;
								}
							}
							catch (Exception ex) when (ikvm.runtime.Util.mapException(ex) is java.lang.Exception)
							{
								return false;
							}
						}
						else if (l.contains(name))
						{
							num++;
							if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
						}
						else if (!hashSet.contains(aq4))
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
					}
					if ("http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
					{
						if (k.size() + l.size() != num)
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
						return true;
					}
					// An all root never reaches this point; notAll roots that matched nothing fall
					// through to false.
					logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
				}
				else
				{
					logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
					return false;
				}
			}
			else
			{
				// When GetTo is not "true", an empty index accepts every fact.
				if (m.GetIndex().size() == 0)
				{
					logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
					return true;
				}
				if (m.GetIndex().size() > 0 && k.size() == 0 && l.size() == 0 && !hashSet.contains(m.GetIndex().keySet()))
				{
					logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
					return false;
				}
				// A k member outside its domain fails only an all root; a k member inside its
				// domain returns true at once for notAll. Defaulted dimensions are not
				// domain-checked here.
				if (m.GetIndex().size() == k.size() + l.size())
				{
					Iterator enumerator2 = m.GetIndex().keySet().iterator();
					while (enumerator2.hasNext())
					{
						ConceptItem aq5 = (ConceptItem)enumerator2.next();
						string name = aq5.GetCode().Replace("_", ":");
						if (k.keySet().contains(name) && !hashSet.contains(aq5))
						{
							string text = (string)k.get(name);
							bool inDomain = CheckDomain((List)m.GetIndex().get(aq5), text);
							if (!inDomain && "http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return false;
							}
							if (inDomain && "http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
						}
						else if (!l.contains(name) && !hashSet.contains(aq5))
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
					}
					if ("http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
					{
						logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
						return true;
					}
				}
				else if (m.GetIndex().size() < k.size() + l.size())
				{
					// Fewer hypercube dimensions than fact entries. CheckDimensionType decides
					// early: 1 returns true, 2 returns false, and only 0 goes on to the domain
					// check. The loop stops once num2 equals the index size. Example: index {A}, k
					// {A:x, B:y}: A is matched, num2 becomes 1, and the loop ends.
					Iterator enumerator2 = m.GetIndex().keySet().iterator();
					int num2 = 0;
					while (enumerator2.hasNext())
					{
						ConceptItem aq6 = (ConceptItem)enumerator2.next();
						string name = aq6.GetCode().Replace("_", ":");
						if (k.containsKey(name))
						{
							num2++;
							string text = (string)k.get(name);
							int num3 = CheckDimensionType(aq6.GetCode());
							if (num3 == 1)
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
							if (num3 == 2)
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return false;
							}
							if (!CheckDomain((List)m.GetIndex().get(aq6), text))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return false;
							}
							if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
						}
						else if (l.contains(name))
						{
							num2++;
							if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
							int num3 = CheckDimensionType(aq6.GetCode());
							if (num3 == 1)
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
							if (num3 == 2)
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return false;
							}
						}
						else if (!hashSet.contains(aq6))
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
						if (num2 == m.GetIndex().size())
						{
							break;
						}
					}
					if ("http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
					{
						logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
						return true;
					}
				}
				else if (m.GetIndex().size() > k.size() + l.size())
				{
					// More hypercube dimensions than fact entries. Every dimension must be in k,
					// in l, or defaulted. k members are domain-checked, and an all root that
					// completes the loop returns true.
					Iterator enumerator2 = m.GetIndex().keySet().iterator();
					while (enumerator2.hasNext())
					{
						ConceptItem aq7 = (ConceptItem)enumerator2.next();
						string name = aq7.GetCode().Replace("_", ":");
						if (!k.keySet().contains(name) && !l.contains(name) && !hashSet.contains(aq7))
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return false;
						}
						if (k.keySet().contains(name))
						{
							string text2 = (string)k.get(name);
							if (!CheckDomain((List)m.GetIndex().get(aq7), text2))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return false;
							}
							if ("http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
							{
								logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
								return true;
							}
						}
						else if (l.contains(name) && "http://xbrl.org/int/dim/arcrole/notAll".Equals(x.GetType()))
						{
							logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
							return true;
						}
					}
					logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
					if ("http://xbrl.org/int/dim/arcrole/all".Equals(x.GetType()))
					{
						logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
						return true;
					}
				}
			}
			// Reached by notAll roots that matched nothing and by branches that reach no decision.
			logger.log(Level.INFO, "Exiting validatePrimaryItem method of InsElementValidator.");
			return false;
		}

		/// <summary>
		/// Turns a "prefix:name" member into "prefix_name"; Replace changes every colon, so "a:b:c"
		/// becomes "a_b_c". Membership is tested with a ConceptItem that has only its code set, so
		/// the result depends on how ConceptItem equality treats a code-only item.
		/// </summary>
		private bool CheckDomain(List k, string l)
		{
			logger.log(Level.INFO, "Entering chkDomain method ,of InsElementValidator");
			string text = null;
			ConceptItem aq = new ConceptItem();
			try
			{
				if (l.Contains(":"))
				{
					text = l.Replace(":", "_");
				}
				else
				{
					text = l;
				}
			}
			catch (Exception ex) when (ikvm.runtime.Util.mapException(ex) is java.lang.Exception)
			{
			}
			aq.SetCode(text);
			if (k.contains(aq))
			{
				logger.log(Level.INFO, "Exiting chkDomain method which returns true,of InsElementValidator");
				return true;
			}
			logger.log(Level.INFO, "Exiting chkDomain method which returns false,of InsElementValidator");
			return false;
		}

		/// <summary>
		/// Returns true when any member value in l, with its prefix removed, names an entry of k.
		/// ValidateInsElements passes a fragment's unusable members as k. One ConceptItem is
		/// reused, with only its name changed between tests.
		/// </summary>
		private bool ContainsExplicitMember(List k, HashMap l)
		{
			ConceptItem aq = new ConceptItem();
			Iterator enumerator = l.keySet().iterator();
			while (enumerator.hasNext())
			{
				// Takes the part after the first colon of "prefix:name". A value without a colon
				// is used whole.
				string member = (string)l.get(enumerator.next());
				// Example: "ex:Foo" gives "Foo"; "Foo" gives index 0 and stays "Foo".
				aq.SetName(member.Substring(member.IndexOf(':') + 1));
				if (k.contains(aq))
				{
					return true;
				}
			}
			return false;
		}

		private void ValidateArcs()
		{
			logger.log(Level.INFO, "Entering validateArcs method of DimensionValidator");
			// ArcsValidator.InitializeStatics is called before each new ArcsValidator is built;
			// arc errors go into errorMap.
			ArcsValidator.InitializeStatics();
			ArcsValidator arcsValidator = new ArcsValidator(dao);
			arcsValidator.ValidateArcs(errorMap);
			logger.log(Level.INFO, "Exiting validateArcRoleType method of DimenionValidator.");
		}

		/// <summary>
		/// Looks up the dimension's local name, after the first ":" or "_", in the Elements of
		/// each candidate document. Returns 2 when no dimensionItem entry is found; otherwise
		/// returns 1 or 0 depending on whether the entry's documentation is empty.
		/// </summary>
		private int CheckDimensionType(string k)
		{
			logger.log(Level.INFO, "Entering chkDimensionType method which takes String as parameter,of InsElementValidator");
			List list = dao.SchemaDocuments();
			// A colon takes priority over an underscore. Examples: "ex:Dim" and "ex_Dim" both give
			// "Dim", and "Dim" stays "Dim".
			string text = k.Contains(":")
				? k.Substring(k.IndexOf(':') + 1)
				: k.Contains("_")
					? k.Substring(k.IndexOf('_') + 1)
					: k;
			ConceptItem aq = new ConceptItem();
			aq.SetName(text);
			for (int i = 0; i < list.size(); i++)
			{
				for (int j = 0; j < ((Document)list.get(i)).Elements().size(); j++)
				{
					if (((Document)list.get(i)).Elements().contains(aq))
					{
						// Lookup goes through indexOf with the name-only ConceptItem, so the first
						// equal element of the document is the one examined.
						ConceptItem aq2 = (ConceptItem)((Document)list.get(i)).Elements().get(((Document)list.get(i)).Elements().indexOf(aq));
						if (aq2.GetPeriodType().Contains("dimensionItem"))
						{
							logger.log(Level.INFO, "Exiting chkDimensionType method which returns true,of InsElementValidator");
							if (!aq2.GetDocumentation().Equals(""))
							{
								return 1;
							}
							return 0;
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkDimensionType method which returns false,of InsElementValidator");
			return 2;
		}

		/// <summary>
		/// Any Java-mapped exception from the fact check is printed and swallowed, so
		/// StartValidation goes on to its remaining steps.
		/// </summary>
		private void ValidateInsElement()
		{
			logger.log(Level.INFO, "Entering validateInsElement method of DimensionValidator");
			try
			{
				InsElementValidator.InitializeStatics();
				new InsElementValidator(dao);
				ValidateInsElements();
			}
			catch (Exception ex) when (ikvm.runtime.Util.mapException(ex) is java.lang.Exception)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateInsElement method of DimenionValidator");
		}

		/// <summary>
		/// Checks each fact of the context against the registry's hypercubes. Errors are filed
		/// under an entry named after the HTML-escaped context name.
		/// </summary>
		private void ValidateInsElements()
		{
			HashMap hashMap = dao.Registry;
			// The registry is the dao's own map, so the fragments added here stay on the dao after
			// this method.
			FillRegistry(hashMap);
			List list = dao.Context().Facts();
			bool valid = false;
			TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(dao.Context().Name()), errorMap);
			for (int i = 0; i < list.size(); i++)
			{
				Element t = (Element)list.get(i);
				// Reset for every fact so one fact's result does not carry over to the next.
				allDimensionsDefaulted = false;
				ArrayList arrayList = new ArrayList();
				HashMap hashMap2 = new HashMap();
				bool primaryItemFound = false;
				t.GetDataType().BuildDimensionMap(t.GetDataType().GetSegment(), t.GetDataType().GetContext(), hashMap2, arrayList);
				// BuildDimensionMap fills hashMap2 and arrayList from the fact's segment and
				// context; a null key is then dropped so it cannot match a dimension name.
				hashMap2.remove(null);
				Iterator enumerator = hashMap.keySet().iterator();
				while (enumerator.hasNext())
				{
					string k = (string)enumerator.next();
					List list2 = (List)hashMap.get(k);
					// Each role starts unresolved; only a role that ends with valid true stops the
					// search.
					valid = false;
					for (int j = 0; j < list2.size(); j++)
					{
						Fragment hypercube = (Fragment)list2.get(j);
						// A fact whose concept is among a fragment's unusable members fails that
						// fragment, and the loop moves on to the next fragment.
						if (hypercube.GetLocators().contains(t.GetDocument()))
						{
							primaryItemFound = true;
							valid = false;
						}
						else if (hypercube.GetArcs().contains(t.GetDocument()))
						{
							primaryItemFound = true;
							// These checks run in order, and the first match sets valid to false:
							// an unusable explicit member; a root with GetTo "true" while the
							// segment or context attributes report IsValid; a scenario/segment
							// mismatch with the root's GetFrom; an empty notAll hypercube. Only a
							// fact that passes them all reaches ValidatePrimaryItem.
							if (ContainsExplicitMember(hypercube.GetLocators(), hashMap2))
							{
								valid = false;
							}
							else if ("true".Equals(hypercube.GetRoot().GetTo()) && (t.GetDataType().GetSegment().IsValid() || t.GetDataType().GetContext().GetAttributes().IsValid()))
							{
								valid = false;
							}
							else if (t.GetDataType().GetSegment().GetSegmentType().EndsWith("scenario", StringComparison.Ordinal) && !t.GetDataType().GetContext().GetAttributes().GetSegmentType().EndsWith("segment", StringComparison.Ordinal) && hypercube.GetRoot().GetFrom().EndsWith("segment", StringComparison.Ordinal))
							{
								valid = false;
							}
							else if (!t.GetDataType().GetSegment().GetSegmentType().EndsWith("scenario", StringComparison.Ordinal) && t.GetDataType().GetContext().GetAttributes().GetSegmentType().EndsWith("segment", StringComparison.Ordinal) && hypercube.GetRoot().GetFrom().EndsWith("scenario", StringComparison.Ordinal))
							{
								valid = false;
							}
							else if (hypercube.GetIndex().size() == 0 && "http://xbrl.org/int/dim/arcrole/notAll".Equals(hypercube.GetRoot().GetType()))
							{
								valid = false;
							}
							else
							{
								valid = ValidatePrimaryItem(hashMap2, arrayList, hypercube);
							}
							// Within a role, the fact must pass every all fragment and fail every
							// notAll fragment. Example: fragments [all A, notAll B]. Passing A
							// continues to B; failing B sets valid to true, so the role passes.
							// Passing B ends the role as invalid.
							if (valid)
							{
								if (!"http://xbrl.org/int/dim/arcrole/notAll".Equals(hypercube.GetRoot().GetType()))
								{
									continue;
								}
								valid = false;
								break;
							}
							if (!"http://xbrl.org/int/dim/arcrole/notAll".Equals(hypercube.GetRoot().GetType()))
							{
								break;
							}
							valid = true;
						}
					}
					// After the loop, valid is true only if some role broke out with success.
					if (valid)
					{
						break;
					}
				}
				// Reported only when some fragment covered the fact's concept. The message joins
				// the fact name, " contextRef : ", its local name, "!!" and its line.
				if (primaryItemFound && !valid)
				{
					logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 1");
					ErrorModel.AddErrorCode("dim_ins_element_1", treeMap, new java.lang.StringBuilder().append(t.GetName()).append(" contextRef : ").append(t.GetLocalName()).append("!!").append(t.GetLine()).toString());
				}
			}
		}

		/// <summary>
		/// Fills the registry that ValidateInsElements reads: per role of the definition links, one Fragment per all or
		/// notAll arc. The arc is the root; the arcs list holds its primary item and the item's domain-member
		/// descendants; the index maps each dimension of the hypercube to its domain and the domain's members; the
		/// locators list holds the members an arc marks xbrldt:usable="false".
		/// </summary>
		private void FillRegistry(HashMap registry)
		{
			// Arcs from all extended links that share a role URI are pooled, so a hypercube's
			// dimensions and members can come from different links of the same role.
			HashMap arcsByRole = new HashMap();
			for (int i = 0; i < dao.Groups().size(); i++)
			{
				ArrayList links = ((ConceptDefinition)dao.Groups().get(i)).GetParents();
				for (int j = 0; j < links.size(); j++)
				{
					ExtendedLink link = (ExtendedLink)links.get(j);
					if (!arcsByRole.containsKey(link.GetRoleUri()))
					{
						arcsByRole.put(link.GetRoleUri(), new ArrayList());
					}
					((List)arcsByRole.get(link.GetRoleUri())).addAll(link.GetArcDetails());
				}
			}
			Iterator roles = arcsByRole.keySet().iterator();
			while (roles.hasNext())
			{
				string role = (string)roles.next();
				List arcs = (List)arcsByRole.get(role);
				List fragments = new ArrayList();
				for (int i = 0; i < arcs.size(); i++)
				{
					Arc2 arc = (Arc2)arcs.get(i);
					// Only all and notAll arcs with both ends resolved start a Fragment. Other
					// arcs serve only as input for AddMembers and the dimension search.
					if ((!"http://xbrl.org/int/dim/arcrole/all".Equals(arc.GetType()) && !"http://xbrl.org/int/dim/arcrole/notAll".Equals(arc.GetType())) || !Resolved(arc))
					{
						continue;
					}
					Fragment fragment = new Fragment();
					fragment.SetName(role);
					fragment.SetRoot(arc);
					// The primary item is added first, so AddMembers' duplicate check also keeps a
					// domain-member cycle back to it from adding it again.
					fragment.GetArcs().add(arc.GetStart().GetDocument());
					AddMembers(arcs, arc.GetStart().GetDocument(), "http://xbrl.org/int/dim/arcrole/domain-member", fragment.GetArcs(), null);
					for (int j = 0; j < arcs.size(); j++)
					{
						Arc2 dimensionArc = (Arc2)arcs.get(j);
						// A dimension belongs to this hypercube when its hypercube-dimension arc
						// starts at the concept the all or notAll arc ends at. A dimension with no
						// dimension-domain arcs gets an empty member list.
						if ("http://xbrl.org/int/dim/arcrole/hypercube-dimension".Equals(dimensionArc.GetType()) && Resolved(dimensionArc) && arc.GetEnd().GetDocument().Equals(dimensionArc.GetStart().GetDocument()))
						{
							ArrayList members = new ArrayList();
							AddMembers(arcs, dimensionArc.GetEnd().GetDocument(), "http://xbrl.org/int/dim/arcrole/dimension-domain", members, fragment.GetLocators());
							fragment.GetIndex().put(dimensionArc.GetEnd().GetDocument(), members);
						}
					}
					fragments.add(fragment);
				}
				// A role with no all or notAll arcs adds no entry, so an existing registry entry
				// for it is kept; otherwise put replaces that entry.
				if (fragments.size() > 0)
				{
					registry.put(role, fragments);
				}
			}
		}

		/// <summary>
		/// Adds the targets of the arcs of the given arcrole from the item, then their domain-member descendants, each
		/// once; targets of usable="false" arcs also go to unusable when it is given.
		/// </summary>
		private void AddMembers(List arcs, ConceptItem from, string arcrole, List members, List unusable)
		{
			// Depth-first: the first level uses the given arcrole and deeper levels always use
			// domain-member. Checking before adding ends cycles. Example: dimension-domain D→Dom
			// and domain-member Dom→M1 with usable false give members [Dom, M1] and unusable [M1].
			for (int i = 0; i < arcs.size(); i++)
			{
				Arc2 arc = (Arc2)arcs.get(i);
				if (!arcrole.Equals(arc.GetType()) || !Resolved(arc) || !from.Equals(arc.GetStart().GetDocument()) || members.contains(arc.GetEnd().GetDocument()))
				{
					continue;
				}
				members.add(arc.GetEnd().GetDocument());
				if (unusable != null && "false".Equals(arc.GetShow()))
				{
					unusable.add(arc.GetEnd().GetDocument());
				}
				AddMembers(arcs, arc.GetEnd().GetDocument(), "http://xbrl.org/int/dim/arcrole/domain-member", members, unusable);
			}
		}

		// Both ends of the arc are located concepts of the DTS.
		private static bool Resolved(Arc2 arc)
		{
			// Each end is null-checked before GetDocument is called on it; the && operator stops
			// at the first false.
			return arc.GetStart() != null && arc.GetEnd() != null && arc.GetStart().GetDocument() != null && arc.GetEnd().GetDocument() != null;
		}

		private void ValidateContext()
		{
			logger.log(Level.INFO, "Entering validateContext method of DimensionValidator");
			// ContextValidator's static setup runs just before it is built, and the context check
			// runs before the segment check; both write into errorMap.
			ContextValidator.Initialize();
			ContextValidator e = new ContextValidator(dao);
			e.ValidateContextForDimension(errorMap);
			SegmentValidator.PrepareStatics();
			SegmentValidator w = new SegmentValidator(dao);
			w.ValidateSegmentForDimension(errorMap);
			logger.log(Level.INFO, "Exiting validateContext method of DimenionValidator");
		}

		private void ValidateXsdElement()
		{
			logger.log(Level.INFO, "Entering validateXsdElement method of DimensionValidator");
			// XsdElementValidator.bvs is called before a new validator is built; its results go
			// into errorMap.
			XsdElementValidator.bvs();
			XsdElementValidator xsdElementValidator = new XsdElementValidator(dao);
			xsdElementValidator.ValidateXsdElement(errorMap);
			logger.log(Level.INFO, "Exiting validateXsdElement method of DimenionValidator");
		}

		private static Logger logger;

		/// <summary>
		/// Set by ValidatePrimaryItem for an empty notAll hypercube and never cleared afterwards.
		/// </summary>
		private bool emptyNotAllHypercube;

		/// <summary>
		/// Reset for each fact in ValidateInsElements; set true when an all hypercube is satisfied
		/// only through default members.
		/// </summary>
		private bool allDimensionsDefaulted;

		private List candidates;

		private List documents;

		private List groups;

		/// <summary>
		/// A null value makes StartValidation skip the context and fact checks outside -instance
		/// mode.
		/// </summary>
		private QueryContext queryContext;

		/// <summary>
		/// The map every dimension error is recorded in, shared with all delegate validators.
		/// </summary>
		private HashMap errorMap;

		private LocalDao dao;
	}
}
