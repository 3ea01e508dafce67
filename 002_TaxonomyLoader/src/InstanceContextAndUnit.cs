/*
 * Models XBRL instance contexts, explicit dimension members and units, and renders each as xbrli
 * markup. An InstanceContext combines an entity, a period and a list of ExplicitMember objects.
 * SetID either reuses the Id of an equal context in the caller's list or builds a new one from the
 * period and members, and reports through toAdd whether the context is new. Equals and CompareTo
 * drive deduplication and ordering. ExplicitMember's prefixed names read the shared
 * InstanceClass.NamespacesPrefix map, so that map's content decides the prefixes in ids,
 * comparisons and markup; when it is null, the raw namespaces are used.
 */
using System;
using System.Collections.Generic;

namespace TaxonomyLoader
{
    /// <summary>
    /// Identity for deduplication comes from the entity identifier and scheme, the period and the
    /// set of explicit members, as decided by Equals; Id plays no part in it.
    /// </summary>
    public class InstanceContext : IComparable<InstanceContext>
    {
        
        /// <summary>
        /// Contextual Id value for each of distinct Entity, Start date, End date and Instant date
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Entity Identifier for which xbrl instances are created
        /// </summary>
        public string EntityIdentifier { get; set; }
        /// <summary>
        /// Entity identifier scheme that should be of URI string
        /// </summary>
        public string EntityScheme { get; set; }
        /// <summary>
        /// Start date of reporting period
        /// </summary>
        public System.DateTime PeriodStartDate { get; set; }
        /// <summary>
        /// End date of reporting period
        /// </summary>
        public System.DateTime PeriodEndDate { get; set; }
        /// <summary>
        /// Instant date of reporting period
        /// </summary>
        public System.DateTime InstanceDate { get; set; }
        /// <summary>
        /// Defines list of reporting period; either instant date of start and end date
        /// </summary>
        public bool IsInstant { get; set; }
        /// <summary>
        /// Defines list of explicit members or dimensions to a give instance context object
        /// </summary>
        public List<ExplicitMember> explicitMembers { get; set; }
        /// <summary>
        /// Default constructor for InstanceContexts
        /// </summary>
        public InstanceContext()
        {
            // The member list starts empty rather than null, which Equals, CompareTo and SetID
            // rely on when they read Count or iterate it.
            explicitMembers = new List<ExplicitMember>();
        }

        /// <summary>
        /// Gets and sets contextual id for an instance context
        /// </summary>
        /// <param name="insCtxs">List of instance context for which id has already been declared</param>
        public void SetID(List<InstanceContext> insCtxs, ref bool toAdd)
        {
            // If an equal context is already in insCtxs, this one takes its Id and toAdd is set
            // false, so the caller can skip adding a duplicate.
            foreach (InstanceContext ctx in insCtxs)
            {
                if (this.Equals(ctx))
                {
                    this.Id = ctx.Id;
                    toAdd = false;
                    return;
                }
            }
            //Instant within which the instance is relevant
            if (IsInstant)
            {
                // New Ids follow the period: asof_ plus the instant as yyyyMMdd, or fromto_ plus
                // the start and end dates in that format.
                this.Id = "asof_" + this.InstanceDate.ToString("yyyyMMdd");
            }//From - To within which the instance is relevant
            else
            {
                this.Id = "fromto_" + this.PeriodStartDate.ToString("yyyyMMdd") + "_" + this.PeriodEndDate.ToString("yyyyMMdd");
            }
            // Each explicit member appends the part of its prefixed domain after the colon. For
            // example, an instant context with domain ex:EuropeMember gets
            // asof_yyyyMMdd_EuropeMember. prefixDomain always contains a colon, so index 1 exists.
            foreach (ExplicitMember explicitMember in explicitMembers)
            {
                this.Id = this.Id + "_" + explicitMember.prefixDomain.Split(':')[1];
            }
            // Two unequal contexts can still build the same Id, for instance when only the entity
            // identifier differs. The new one then gets the list size as a suffix, so with five
            // contexts already listed it ends in _5.
            foreach (InstanceContext ctx in insCtxs)
            {
                if (ctx.Id == this.Id)
                {
                    this.Id = this.Id + "_" + insCtxs.Count.ToString();
                    break;
                }
            }
            // No equal context was found, so toAdd tells the caller this context is new.
            toAdd = true;
        }

        /// <summary>
        /// Renders this context with single-quoted attributes. Members whose isScenario is false go
        /// into xbrli:segment inside the entity and the others into xbrli:scenario; each wrapper is
        /// written only when it has members. The period is an instant or a start/end pair depending
        /// on IsInstant, with dates formatted yyyy-MM-dd. Id, scheme and identifier are inserted as
        /// they are.
        /// </summary>
        public string GetXml()
        {
            List<ExplicitMember> scenarios = null, segments = null;
            if ((this.explicitMembers != null) && (this.explicitMembers.Count > 0))
            {
                scenarios = this.explicitMembers.FindAll(p => p.isScenario == true);
                segments = this.explicitMembers.FindAll(p => p.isScenario == false);
            }
            string returnVal = "";
            returnVal += "<xbrli:context id='" + this.Id + "'>" + Environment.NewLine;
            returnVal += "<xbrli:entity>" + Environment.NewLine;
            returnVal += "<xbrli:identifier scheme='" + this.EntityScheme + "'>" + this.EntityIdentifier + "</xbrli:identifier>" + Environment.NewLine;
            if ((segments != null) && (segments.Count > 0))
            {
                returnVal += "<xbrli:segment>" + Environment.NewLine;
                foreach (ExplicitMember item in segments)
                {
                    returnVal += item.GetXml() + Environment.NewLine;
                }
                returnVal += "</xbrli:segment>";
            }
            returnVal += "</xbrli:entity>" + Environment.NewLine;
            if ((scenarios != null) && (scenarios.Count > 0))
            {
                returnVal += "<xbrli:scenario>"+Environment.NewLine;
                foreach (ExplicitMember item in scenarios)
                {
                    returnVal += item.GetXml()+Environment.NewLine;
                }
                returnVal += "</xbrli:scenario>"+Environment.NewLine;
            }
            if (this.IsInstant)
            {
                returnVal += "<xbrli:period>" + Environment.NewLine + "<xbrli:instant>" + this.InstanceDate.ToString("yyyy-MM-dd") + "</xbrli:instant>" + Environment.NewLine + "</xbrli:period>" + Environment.NewLine;
            }
            else
            {
                returnVal += "<xbrli:period>" + Environment.NewLine + "<xbrli:startDate>" + this.PeriodStartDate.ToString("yyyy-MM-dd") + "</xbrli:startDate>" + Environment.NewLine + "<xbrli:endDate>" + this.PeriodEndDate.ToString("yyyy-MM-dd") + "</xbrli:endDate>" + Environment.NewLine + "</xbrli:period>" + Environment.NewLine;
            }
            returnVal += "</xbrli:context>";
            return returnVal;
        }

        /// <summary>
        /// Produces the same markup as GetXml for every context in the list, but with double-quoted
        /// attributes and a newline after each context; an empty list gives an empty string.
        /// </summary>
        public static string GetXML(List<InstanceContext> instCtxs)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            List<ExplicitMember> scenarios, segments;
            foreach (InstanceContext item in instCtxs)
            {
                scenarios = null; 
                segments = null;
                if ((item.explicitMembers != null)&&(item.explicitMembers.Count >0))
                {
                    scenarios = item.explicitMembers.FindAll(p => p.isScenario == true);
                    segments = item.explicitMembers.FindAll(p => p.isScenario == false);
                }
                builder.Append("<xbrli:context id=\"").Append(item.Id).Append("\">").Append(Environment.NewLine);
                builder.Append("<xbrli:entity>").Append(Environment.NewLine);
                builder.Append("<xbrli:identifier scheme=\"").Append(item.EntityScheme).Append("\">").Append(item.EntityIdentifier).Append("</xbrli:identifier>").Append(Environment.NewLine);
                if ((segments != null) && (segments.Count > 0))
                {
                    builder.Append("<xbrli:segment>").Append(Environment.NewLine);
                    foreach (ExplicitMember dim in segments)
                    {
                        builder.Append(dim.GetXml()).Append(Environment.NewLine);
                    }
                    builder.Append("</xbrli:segment>");
                }
                builder.Append("</xbrli:entity>").Append(Environment.NewLine);
                if ((scenarios != null) && (scenarios.Count > 0))
                {
                    builder.Append("<xbrli:scenario>").Append(Environment.NewLine);
                    foreach (ExplicitMember dim in scenarios)
                    {
                        builder.Append(dim.GetXml()).Append(Environment.NewLine);
                    }
                    builder.Append("</xbrli:scenario>").Append(Environment.NewLine);
                }
                if (item.IsInstant)
                {
                    builder.Append("<xbrli:period>").Append(Environment.NewLine).Append("<xbrli:instant>").Append(item.InstanceDate.ToString("yyyy-MM-dd")).Append("</xbrli:instant>").Append(Environment.NewLine).Append("</xbrli:period>").Append(Environment.NewLine);
                }
                else
                {
                    builder.Append("<xbrli:period>").Append(Environment.NewLine).Append("<xbrli:startDate>").Append(item.PeriodStartDate.ToString("yyyy-MM-dd")).Append("</xbrli:startDate>").Append(Environment.NewLine).Append("<xbrli:endDate>").Append(item.PeriodEndDate.ToString("yyyy-MM-dd")).Append("</xbrli:endDate>").Append(Environment.NewLine).Append("</xbrli:period>").Append(Environment.NewLine);
                }
                builder.Append("</xbrli:context>");
                builder.Append(Environment.NewLine);
            }
            string returnVal = builder.ToString();
            return returnVal;
        }

        /// <summary>
        /// Two contexts are equal when the entity identifier and scheme match, the period matches
        /// and both hold the same explicit members in any order. For an instant context only
        /// InstanceDate is compared; for a duration only the start and end dates are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retval = false;
            //If parameter cannot be cast to InstanceContext return false.
            InstanceContext p = obj as InstanceContext;
            if (p == null)
            {
                return false;
            }
            // Return true if the fields match:
            if ((object)p == this) return true;
            if (this.EntityIdentifier != p.EntityIdentifier || this.EntityScheme != p.EntityScheme) return retval;
            bool timeMatch = false;

            if (this.IsInstant)
            {
                if (this.InstanceDate == p.InstanceDate)
                {
                    timeMatch = true;
                }
            }
            else
            {
                if ((this.PeriodStartDate == p.PeriodStartDate) && (this.PeriodEndDate == p.PeriodEndDate))
                {
                    timeMatch = true;
                }
            }
            if (!timeMatch) return retval;
            // With equal counts, every member of this list must find a partner with the same
            // prefixed dimension and domain in the other list.
            if (this.explicitMembers.Count != p.explicitMembers.Count) return retval;
            bool mismatch = false;
            // Comparing each explicit member for given dimension
            foreach (ExplicitMember em in this.explicitMembers)
            {
                bool mfound = false;
                foreach (ExplicitMember om in p.explicitMembers)
                {
                    if ((em.prefixDimension == om.prefixDimension) && (em.prefixDomain == om.prefixDomain))
                    {
                        mfound = true;
                        break;
                    }
                }
                if (!mfound)
                {
                    mismatch = true;
                    break;
                }
            }
            if (mismatch) return retval;
            retval = true;
            return retval;
        }

        /// <summary>
        /// Durations sort before instants. Instants are ordered by date, durations by start date
        /// and then end date, and ties fall through to ExplicitMemberCompare. The first check is
        /// reference identity, since == is not overloaded in this class.
        /// </summary>
        public int CompareTo(InstanceContext other)
        {
            if (this == other) return 0;
            if ((this.IsInstant) && (other.IsInstant))
            {
                if (this.InstanceDate < other.InstanceDate) return -1;
                if (this.InstanceDate > other.InstanceDate) return 1;
                if (this.InstanceDate == other.InstanceDate)
                {
                    return ExplicitMemberCompare(other.explicitMembers);
                }
            }
            else if ((this.IsInstant) && (!other.IsInstant))
            {
                return 1;
            }
            else if ((!this.IsInstant) && (other.IsInstant))
            {
                return -1;
            }
            else if ((!this.IsInstant) && (!other.IsInstant))
            {
                if (this.PeriodStartDate < other.PeriodStartDate) return -1;
                if (this.PeriodStartDate > other.PeriodStartDate) return 1;
                if (this.PeriodEndDate < other.PeriodEndDate) return -1;
                if (this.PeriodEndDate > other.PeriodEndDate) return 1;
                return ExplicitMemberCompare(other.explicitMembers);
            }
            return -1;
        }

        /// <summary>
        /// Compares the member lists position by position, first by DimensionOrder and then by
        /// DomainOrder, so list order matters. The first differing pair decides, and a list that
        /// runs out first sorts before the longer one; count is the longer length so the loop
        /// reaches that point.
        /// </summary>
        private int ExplicitMemberCompare(List<ExplicitMember> otherExplMems)
        {
            int count = (this.explicitMembers.Count > otherExplMems.Count) ? this.explicitMembers.Count : otherExplMems.Count;
            for (int i = 0; i < count; i++)
            {
                if (i >= this.explicitMembers.Count) return -1;
                if (i >= otherExplMems.Count) return 1;
                if (this.explicitMembers[i].DimensionOrder < otherExplMems[i].DimensionOrder) return -1;
                if (this.explicitMembers[i].DimensionOrder > otherExplMems[i].DimensionOrder) return 1;
                if (this.explicitMembers[i].DomainOrder < otherExplMems[i].DomainOrder) return -1;
                if (this.explicitMembers[i].DomainOrder > otherExplMems[i].DomainOrder) return 1;
            }
            return -1;
        }
    }


    /// <summary>
    /// Defines explicit member for a given xbrl dimension
    /// </summary>
    public class ExplicitMember : IComparable<ExplicitMember>
    {
        /// <summary>
        /// Gets and sets explicit member namespace
        /// </summary>
        public string DimensionNs { get; set; }
        /// <summary>
        /// Gets and sets dimension xbrl element
        /// </summary>
        public string Dimension { get; set; }
        /// <summary>
        /// Gets and sets Dimension domain
        /// </summary>
        public string DomainNs { get; set; }
        /// <summary>
        /// Gets and sets Domain xbrl element
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Qualified dimension name as prefix:Dimension, with the prefix looked up in
        /// InstanceClass.NamespacesPrefix by DimensionNs. If that map is null, the namespace string
        /// itself stands before the colon. Equals and GetXml use this text.
        /// </summary>
        public string prefixDimension 
        { 
            get 
            {
                if (InstanceClass.NamespacesPrefix == null) return DimensionNs + ":" + Dimension;
                return InstanceClass.NamespacesPrefix[DimensionNs] + ":" + Dimension; 
            } 
        }
        /// <summary>
        /// Same scheme for the domain, keyed by DomainNs. SetID takes the part after the colon for
        /// context Ids, and Equals compares the whole text.
        /// </summary>
        public string prefixDomain { 
            get 
            {
                if (InstanceClass.NamespacesPrefix == null) return DomainNs + ":" + Domain;
                return InstanceClass.NamespacesPrefix[DomainNs] + ":" + Domain; 
            } 
        }

        /// <summary>
        /// Gets and sets dimension href complete url
        /// </summary>
        public string DimensionHref { get; set; }
        /// <summary>
        /// Gets and sets dimension domain href complete url
        /// </summary>
        public string DomainHref { get; set; }
        /// <summary>
        /// Gets and sets dimension order; useful for comparing two explicit member dimension
        /// Three way comparison: compare dimension order then domain order
        /// </summary>
        public int DimensionOrder { get; set; }
        /// <summary>
        /// Gets and sets domain order of the domain element
        /// </summary>
        public int DomainOrder { get; set; }
        /// <summary>
        /// Gets and sets value to determine if explicit member is segment or scenario
        /// In case of scenario value is true 
        /// </summary>
        public bool isScenario { get; set; }

        /// <summary>
        /// Writes one xbrldi:explicitMember with the prefixed dimension as its attribute and the
        /// prefixed domain as its content, for example dimension='ex:RegionAxis' around
        /// ex:EuropeMember.
        /// </summary>
        public string GetXml()
        {
            return "<xbrldi:explicitMember dimension='" + this.prefixDimension + "'>" + this.prefixDomain + "</xbrldi:explicitMember>";
        }

        /// <summary>
        /// Compares two explicit member in numerical order
        /// </summary>
        public int CompareTo(ExplicitMember other)
        {
            // Members sort by DimensionOrder and, within the same dimension, by DomainOrder; the
            // same object compares as 0.
            if (this == other) return 0;
            if (this.DimensionOrder < other.DimensionOrder)
            {
                return -1;
            }
            else if (this.DimensionOrder > other.DimensionOrder)
            {
                return 1;
            }
            else
            {
                if (this.DomainOrder < other.DomainOrder) return -1;
                else if (this.DomainOrder > other.DomainOrder) return 1;
                return -1;
            }
        }
    }

    /// <summary>
    /// Defines a xbrl instance context unit
    /// </summary>
    public class InstanceUnit
    {
        /// <summary>
        /// Unit Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Unit measure; EUR, CAD etc
        /// </summary>
        public string Measure { get; set; }
        /// <summary>
        /// Gets and sets Divide Numerator
        /// </summary>
        public string UnitNumerator { get; set; }
        /// <summary>
        /// Gets and ssets divide denominator
        /// </summary>
        public string UnitDenominator { get; set; }

        /// <summary>
        /// A non-empty Measure gives a single xbrli:measure. Any other unit, with Measure null or
        /// empty alike, is written as a divide of UnitNumerator over UnitDenominator, whatever
        /// those hold. Attributes use single quotes.
        /// </summary>
        public string GetXml()
        {
            string returnVal = "";

            returnVal = "<xbrli:unit id='" + this.Id + "'>" + Environment.NewLine;
            if ((Measure != null) && (Measure != ""))
            {
                returnVal += "<xbrli:measure>" + this.Measure + "</xbrli:measure>" + Environment.NewLine;
            }
            else
            {
                returnVal += "<xbrli:divide>" + Environment.NewLine +
                                    "<xbrli:unitNumerator><xbrli:measure>" + this.UnitNumerator + "</xbrli:measure></xbrli:unitNumerator>" + Environment.NewLine +
                                    "<xbrli:unitDenominator>" + Environment.NewLine + "<xbrli:measure>" + this.UnitDenominator + "</xbrli:measure></xbrli:unitDenominator>" + Environment.NewLine +
                                    "</xbrli:divide>" + Environment.NewLine;
            }
            returnVal += "</xbrli:unit>";
            return returnVal;
        }

        /// <summary>
        /// List form of GetXml with double-quoted id attributes and a newline after each unit; an
        /// empty list gives an empty string.
        /// </summary>
        public static string GetXML(List<InstanceUnit> instUnits)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (InstanceUnit item in instUnits)
            {
                builder.Append("<xbrli:unit id=\"").Append(item.Id).Append("\">").Append(Environment.NewLine);
                if ((item.Measure != null) && (item.Measure != ""))
                {
                    builder.Append("<xbrli:measure>").Append(item.Measure).Append("</xbrli:measure>").Append(Environment.NewLine);
                }
                else
                {
                    builder.Append("<xbrli:divide>").Append(Environment.NewLine).Append("<xbrli:unitNumerator><xbrli:measure>").Append(item.UnitNumerator).Append("</xbrli:measure></xbrli:unitNumerator>").Append(Environment.NewLine).Append("<xbrli:unitDenominator>").Append(Environment.NewLine).Append("<xbrli:measure>").Append(item.UnitDenominator).Append("</xbrli:measure></xbrli:unitDenominator>").Append(Environment.NewLine).Append("</xbrli:divide>").Append(Environment.NewLine);
                }
                builder.Append("</xbrli:unit>");
                builder.Append(Environment.NewLine);
            }
            string returnVal = builder.ToString();
            return returnVal;
        }
    }
}
