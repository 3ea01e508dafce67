using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace WebiDEAL.Models
{
    /// <summary>
    /// View model for the forgot-password page: the login being recovered, the security question
    /// choices and the answer given.
    /// </summary>
    public class ClsForgotPasswordModel : ClsMasterModel
    {
        [DisplayName("Login Id")]
        public string loginId { get; set; }

        [DisplayName("User Name")]
        public string UserName { get; set; }

        /// <summary>
        /// Property to get or set the Question Id
        /// </summary>
        public int PropPubIntQuestionId { get; set; }

        /// <summary>
        /// Property to get or set the Question
        /// </summary>
        [DisplayName("Question")]
        public IEnumerable<SelectListItem> PropPubEnClsQuestionModel { get; set; }

        /// <summary>
        /// Property to get or set the answer for security question
        /// </summary>
        [DisplayName("Answer")]
        public string PropPubStrAnswer { get; set; }

        /// <summary>
        /// Property to get or set the message
        /// </summary>
        [DisplayName("Current Password")]
        public string PropPubStrMessage { get; set; }

       
    }

}
