/*
 * Holds the schema type definitions used for typed dimensions and custom item types. SimpleType
 * and ComplexTypeSimpleContent have the same shape: a name, id, documentation, base type and one
 * SimpleRestriction that carries the facets. CustomItemType repeats those facets inline, next to
 * its own item type name and its base item type name. All of these are plain property holders
 * without constructors, so their lists and nested objects are null until assigned.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    #region SimpleType and ComplexSimpleContent Classes for Typed Dimensions

    public class SimpleType
    {
        private string name, id, documentation, baseType;
        private SimpleRestriction restriction;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        
        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        public string BaseType
        {
            get { return baseType; }
            set { baseType = value; }
        }

        public SimpleRestriction Restriction
        {
            get { return restriction; }
            set { restriction = value; }
        }
    }

    /// <summary>
    /// Mirrors SimpleType member for member, but as a distinct type it cannot be used in place of a
    /// SimpleType.
    /// </summary>
    public class ComplexTypeSimpleContent
    {
        private string name, id, documentation, baseType;
        private SimpleRestriction restriction;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        
        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        public string BaseType
        {
            get { return baseType; }
            set { baseType = value; }
        }

        public SimpleRestriction Restriction
        {
            get { return restriction; }
            set { restriction = value; }
        }
    }

    public class SimpleRestriction
    {
        /// <summary>
        /// The length facets are nullable, so a facet that was never assigned stays null and is
        /// distinct from a value of 0.
        /// </summary>
        private double? minLength, maxLength, length;
        private string pattern;
        private List<string> enumerations;

        #region Properties
        public double? MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }

        public double? MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        public double? Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        /// <summary>
        /// Enumerations is not created by default, so a list has to be assigned before values are
        /// added.
        /// </summary>
        public List<string> Enumerations
        {
            get { return enumerations; }
            set { enumerations = value; }
        }
        #endregion
    }

    #endregion

    #region Class to hold custom itemsType / AKA Facts
    /// <summary>
    /// The facets sit directly on the item type rather than in a SimpleRestriction, so MinLength,
    /// MaxLength, Length, Pattern and Enumerations mirror that class and are likewise null until
    /// set.
    /// </summary>
    public class CustomItemType
    {
        private string itemTye, baseItemTye;
        private double? minlength, maxlength, length;
        private string pattern;
        private List<string> enumerations;

        #region Properties
        public string ItemTye
        {
            get { return itemTye; }
            set { itemTye = value; }
        }

        /// <summary>
        /// BaseItemType is backed by the baseItemTye field, while ItemTye is named exactly like its
        /// field.
        /// </summary>
        public string BaseItemType
        {
            get { return baseItemTye; }
            set { baseItemTye = value; }
        }

        public double? MinLength
        {
            get { return minlength; }
            set { minlength = value; }
        }

        public double? MaxLength
        {
            get { return maxlength; }
            set { maxlength = value; }
        }

        public double? Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        public List<string> Enumerations
        {
            get { return enumerations; }
            set { enumerations = value; }
        }
        #endregion
    }
    #endregion
}
