/*
 * Holds one security question's numeric id and text, and loads the full list from
 * XML_Questions.xml, with one question per Row element and its QuestionId and QuestionName
 * attributes.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using CommonClass;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Represent the model for Security Question
    /// </summary>
    public class ClsQuestionModel
    {
        private int QuestionId;
        private string Question;



        public int PropPubIntQuestionId
        {
            get
            {
                return this.QuestionId;
            }
            set
            {
                this.QuestionId = value;
            }

        }

        public string PropPubStrQuestion
        {
            get
            {
                return this.Question;
            }
            set
            {
                this.Question = value;
            }
        }


        /// <summary>
        /// The file is read when this method is called, but the query is lazy: rows are converted
        /// only while enumerating, and each new enumeration converts them again. A non-numeric
        /// QuestionId throws FormatException from Convert.ToInt32 at that point, not here.
        /// </summary>
        public IEnumerable<ClsQuestionModel> GetQuesttion()
        {
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Questions.xml");
            return from Usr in xdoc.Descendants("Row")
                   select new ClsQuestionModel()
                   {
                       PropPubIntQuestionId = Convert.ToInt32(Usr.Attribute("QuestionId").Value),
                       PropPubStrQuestion = Usr.Attribute("QuestionName").Value
                   };


        }

    }
}
