using System.Web;

namespace WebiDEAL.Models
{
    /// <summary>
    ///Model class for forms
    /// </summary>
    public class ClsFormListModel
    {
        public int IntFormId { get; set; }
        public string StrFormName { get; set; }
        /// <summary>
        /// Non-admin users only see forms with IsChecked set.
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
