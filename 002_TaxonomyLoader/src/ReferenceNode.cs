/*
 * Holds the parts of one reference resource, mostly as strings plus a DateTime for URIDate, and
 * renders the parts that are set as readable text. String parts stay null until assigned. URIDate
 * starts at DateTime.MinValue, which GetRefString treats as "not set", so a new instance prints
 * nothing. GetRefString walks the parts in a fixed order and writes one "Name : value" line for
 * each part that is present. Role is included in that output, while Label is stored but never
 * printed.
 */
using System;

namespace TaxonomyLoader
{
    public class ReferenceNode
    {
        private string publisher;

        public string Publisher
        {
            get { return publisher; }
            set { publisher = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string number;

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        private string issueDate;

        public string IssueDate
        {
            get { return issueDate; }
            set { issueDate = value; }
        }

        private string chapter;

        public string Chapter
        {
            get { return chapter; }
            set { chapter = value; }
        }

        private string article;

        public string Article
        {
            get { return article; }
            set { article = value; }
        }

        private string note;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        private string section;

        public string Section
        {
            get { return section; }
            set { section = value; }
        }

        private string subSection;

        public string SubSection
        {
            get { return subSection; }
            set { subSection = value; }
        }

        private string paragraph;

        public string Paragraph
        {
            get { return paragraph; }
            set { paragraph = value; }
        }

        private string subParagraph;

        public string SubParagraph
        {
            get { return subParagraph; }
            set { subParagraph = value; }
        }

        private string clause;

        public string Clause
        {
            get { return clause; }
            set { clause = value; }
        }

        private string subClause;

        public string SubClause
        {
            get { return subClause; }
            set { subClause = value; }
        }

        private string appendix;

        public string Appendix
        {
            get { return appendix; }
            set { appendix = value; }
        }

        private string example;

        public string Example
        {
            get { return example; }
            set { example = value; }
        }

        private string page;

        public string Page
        {
            get { return page; }
            set { page = value; }
        }

        private string exhibit;

        public string Exhibit
        {
            get { return exhibit; }
            set { exhibit = value; }
        }

        private string footnote;

        public string Footnote
        {
            get { return footnote; }
            set { footnote = value; }
        }

        private string sentence;

        public string Sentence
        {
            get { return sentence; }
            set { sentence = value; }
        }

        private string uRI;

        public string URI
        {
            get { return uRI; }
            set { uRI = value; }
        }

        /// <summary>
        /// Unlike the other parts this is a DateTime, so it cannot be null, and DateTime.MinValue
        /// marks that no date was given.
        /// </summary>
        private DateTime uRIDate;

        public DateTime URIDate
        {
            get { return uRIDate; }
            set { uRIDate = value; }
        }

        private string role;

        public string Role
        {
            get { return role; }
            set { role = value; }
        }

        private string label;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public ReferenceNode()
        {
            // default(DateTime) already equals DateTime.MinValue, so this line only makes the
            // sentinel explicit; storing MinValue later also hides the date from GetRefString.
            this.URIDate = DateTime.MinValue;

        }

        /// <summary>
        /// Output follows the order of the checks, not the order the values were set. For example,
        /// Section = "5" and Publisher = "P1" give "Publisher : P1" then "Section : 5", each
        /// followed by a newline. An empty string is not null, so it still prints a line such as
        /// "Name : ". With nothing set the result is "".
        /// </summary>
        public string GetRefString()
        {
            // Each part appended creates a new string; there are at most 22 lines, from Publisher
            // through Role.
            string refs = "";

            if (Publisher != null)
                refs = refs + "Publisher : " + Publisher + Environment.NewLine;
            if (Name != null)
                refs = refs + "Name : " + Name + Environment.NewLine;
            if (Number != null)
                refs = refs + "Number : " + Number + Environment.NewLine;
            if (IssueDate != null)
                refs = refs + "IssueDate : " + IssueDate + Environment.NewLine;
            if (Chapter != null)
                refs = refs + "Chapter : " + Chapter + Environment.NewLine;
            if (Article != null)
                refs = refs + "Article : " + Article + Environment.NewLine;
            if (Note != null)
                refs = refs + "Note : " + Note + Environment.NewLine;
            if (Section != null)
                refs = refs + "Section : " + Section + Environment.NewLine;
            if (SubSection != null)
                refs = refs + "SubSection : " + SubSection + Environment.NewLine;
            if (Paragraph != null)
                refs = refs + "Paragraph : " + Paragraph + Environment.NewLine;
            if (SubParagraph != null)
                refs = refs + "SubParagraph : " + SubParagraph + Environment.NewLine;
            if (Clause != null)
                refs = refs + "Clause : " + Clause + Environment.NewLine;
            if (SubClause != null)
                refs = refs + "SubClause : " + SubClause + Environment.NewLine;
            if (Appendix != null)
                refs = refs + "Appendix : " + Appendix + Environment.NewLine;
            if (Example != null)
                refs = refs + "Example : " + Example + Environment.NewLine;
            if (Page != null)
                refs = refs + "Page : " + Page + Environment.NewLine;
            if (Exhibit != null)
                refs = refs + "Exhibit : " + Exhibit + Environment.NewLine;
            if (Footnote != null)
                refs = refs + "Footnote : " + Footnote + Environment.NewLine;
            if (Sentence != null)
                refs = refs + "Sentence : " + Sentence + Environment.NewLine;
            if (URI != null)
                refs = refs + "URI : " + URI + Environment.NewLine;
            // A MinValue date is skipped as absent. The "dd-MMM-yyyy" format gives a two-digit
            // day, the current culture's abbreviated month name and a four-digit year, and drops
            // the time of day.
            if (URIDate != DateTime.MinValue)
                refs = refs + "URIDate : " + URIDate.ToString("dd-MMM-yyyy") + Environment.NewLine;
            if (Role != null)
                refs = refs + "Role : " + Role + Environment.NewLine;

            // Every line, including the last, ends with a newline, so any non-empty result ends
            // with a trailing line break.
            return refs;
        }
    }
}
