/*
 * Holds the data of a formula rule: identifying strings, an equation with its description and a
 * list of component entries, plus a separate status and description pair. ClsFormulaProc controls
 * its own serialization: GetObjectData writes each property under a key equal to the property's
 * name, and the deserialization constructor reads the same keys back, so the two must stay in
 * step. ClsFormulaComponent has no custom logic and is serialized field by field through its
 * attribute. ClsFormulaStatus carries no Serializable attribute.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;

namespace FormProc.Models
{
    /// <summary>
    /// The attribute lets formatters accept the type, and ISerializable makes them call
    /// GetObjectData and the SerializationInfo constructor instead of copying the private fields
    /// directly.
    /// </summary>
    [Serializable()]
    public class ClsFormulaProc : ISerializable
    {
        string VarStrRuleID;
        string VarStrType;
        string VarLstClsFormulaDescr;
        string VarStrEquation;
        string VarStrEquationDesc;
        List<ClsFormulaComponent> VarLstClsFormulaComponent;

        /// <summary>
        /// Leaves every field null, including the component list, so a caller has to assign
        /// PropPubLstClsFormulaComponent before adding components to it.
        /// </summary>
        public ClsFormulaProc()
        {

        }

        public string PropPubStrRuleID
        {
            get { return VarStrRuleID; }
            set { VarStrRuleID = value; }
        }

        public string PropPubStrType
        {
            get { return VarStrType; }
            set { VarStrType = value; }
        }

        public string PropPubLstClsFormulaDescr
        {
            get { return VarLstClsFormulaDescr; }
            set { VarLstClsFormulaDescr = value; }
        }

        public string PropPubStrEquation
        {
            get { return VarStrEquation; }
            set { VarStrEquation = value; }
        }

        public string PropPubStrEquationDesc
        {
            get { return VarStrEquationDesc; }
            set { VarStrEquationDesc = value; }
        }

        public List<ClsFormulaComponent> PropPubLstClsFormulaComponent
        {
            get { return VarLstClsFormulaComponent; }
            set { VarLstClsFormulaComponent = value; }
        }

        //deserialize
        public ClsFormulaProc(SerializationInfo info, StreamingContext context)
        {
            // Each key must match the one written in GetObjectData exactly; GetValue throws a
            // SerializationException when a key is absent, so renaming a key on one side breaks
            // reading data stored earlier.
            PropPubStrRuleID = (string)info.GetValue("PropPubStrRuleID", typeof(string));
            PropPubStrType = (string)info.GetValue("PropPubStrType", typeof(string));
            PropPubLstClsFormulaDescr = (string)info.GetValue("PropPubLstClsFormulaDescr", typeof(string));
            PropPubStrEquation = (string)info.GetValue("PropPubStrEquation", typeof(string));
            PropPubStrEquationDesc = (string)info.GetValue("PropPubStrEquationDesc", typeof(string));
            // A list that was null when written comes back as null, not as an empty list.
            PropPubLstClsFormulaComponent = (List<ClsFormulaComponent>)info.GetValue("PropPubLstClsFormulaComponent", typeof(List<ClsFormulaComponent>));
        }

        //serialize
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("PropPubStrRuleID", PropPubStrRuleID);
            info.AddValue("PropPubStrType", PropPubStrType);
            info.AddValue("PropPubLstClsFormulaDescr", PropPubLstClsFormulaDescr);
            info.AddValue("PropPubStrEquation", PropPubStrEquation);
            info.AddValue("PropPubStrEquationDesc", PropPubStrEquationDesc);
            // The list is recorded under its declared generic type, and each component inside it
            // is serialized by the formatter through that class's Serializable attribute.
            info.AddValue("PropPubLstClsFormulaComponent", PropPubLstClsFormulaComponent, typeof(List<ClsFormulaComponent>));
        }
    }

    /// <summary>
    /// Without ISerializable, the formatter stores the private fields themselves, so renaming or
    /// retyping a field changes the stored form.
    /// </summary>
    [Serializable()]
    public class ClsFormulaComponent
    {
        string VarStrCondition;
        string VarStrId;
        string VarStrPrimaryElement;
        /// <summary>
        /// Null until assigned, like every other field here.
        /// </summary>
        List<string> VarStrDimDom;
        string VarStrPre;
        string VarStrValue;
        string VarStrFormulaValue;


        public string PropPubStrCondition
        {
            get { return VarStrCondition; }
            set { VarStrCondition = value; }
        }

        public string PropPubStrId
        {
            get { return VarStrId; }
            set { VarStrId = value; }
        }

        public string PropPubStrPrimaryElement
        {
            get { return VarStrPrimaryElement; }
            set { VarStrPrimaryElement = value; }
        }

        public List<string> PropPubStrDimDom
        {
            get { return VarStrDimDom; }
            set { VarStrDimDom = value; }
        }

        public string PropPubStrPre
        {
            get { return VarStrPre; }
            set { VarStrPre = value; }
        }

        public string PropPubStrValue
        {
            get { return VarStrValue; }
            set { VarStrValue = value; }
        }

        public string PropPubStrFormulaValue
        {
            get { return VarStrFormulaValue; }
            set { VarStrFormulaValue = value; }
        }
    }

    /// <summary>
    /// Plain holder of a boolean status and a text description, with no serialization support of
    /// its own.
    /// </summary>
    public class ClsFormulaStatus
    {
        bool VarBlStatus;
        string VarStrDescription;

        public bool PropPubBlStatus
        {
            get { return VarBlStatus; }
            set { VarBlStatus = value; }
        }

        public string PropPubStrDescription
        {
            get { return VarStrDescription; }
            set { VarStrDescription = value; }
        }

    }
}
