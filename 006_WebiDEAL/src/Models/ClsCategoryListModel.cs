/*
 * Carries a sequence of ClsCategoryModel items for a list page, together with whatever the
 * ClsMasterModel base supplies.
 */
using System.Web;
using System.Collections.Generic;
using CommonClass;
using System.ComponentModel.DataAnnotations;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsCategoryListModel : ClsMasterModel
    {
        private IEnumerable<ClsCategoryModel> _objEnWebCategoryMod;

        public  IEnumerable<ClsCategoryModel> PropPubEnCategoryMod
        {
            get { return _objEnWebCategoryMod; }
            set { _objEnWebCategoryMod = value; }
        }

    }
}
