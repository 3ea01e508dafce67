/*
 * MVC controller for XBRL validation, which declares no action methods.
 */
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
namespace WebiDEAL.Controllers
{
    public class XBRLValidatorController : Controller
    {
    }
}
