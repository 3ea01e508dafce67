/*
 * Holds a user's ID and a GUID string as two settable properties, with no validation.
 */
using System.Web;

namespace WebiDEAL.Models
{
    public class User
    {
        public string UserID { get; set; }
        public string GUID { get; set; }
    }
}
