/*
 * Holds the href, role, arcrole and title of one linkbase reference as plain settable strings,
 * with no validation or defaults, so each property is null until assigned.
 */
namespace TaxonomyLoader
{
    #region LinkbaseRef Class

    public class LinkbaseRef
    {
        private string href, role, arcRole, title;

        #region Properties

        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        public string Role
        {
            get { return role; }
            set { role = value; }
        }

        public string ArcRole
        {
            get { return arcRole; }
            set { arcRole = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        #endregion
    }
    #endregion
}
