/*
 * Model that adds one settable error message string to whatever ClsMasterModel carries.
 */
namespace WebiDEAL.Models
{
    public class ClsErrorModel : ClsMasterModel
    {

        private string error;

        public string Error
        {
            get { return error; }
            set { error = value; }
        }
    }
}
