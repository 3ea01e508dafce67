/*
 * Holds one string key with its string value.
 */
using System.Web;
using WebiDEAL.Models;
using CommonClass;

namespace WebiDEAL.Models
{
    public class ClsParameters
    {
        public string PropPubStrKey { get; set; }
        public string PropPubStrValue { get; set; }
    }
}
