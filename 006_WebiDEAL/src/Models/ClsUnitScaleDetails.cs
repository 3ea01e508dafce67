using System;
using System.Web;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Unit Scale for units including Currencies, plus XBRL Standards
    /// </summary>
    public class ClsUnitScaleDetails
    {
        /// <summary>
        /// Unit Id
        /// </summary>
        private string unitsId;

        /// <summary>
        /// Unit Type
        /// </summary>
        private string unitType;

        /// <summary>
        /// Unit Detail
        /// </summary>
        private string unitDetail;

        /// <summary>
        /// Multiplier
        /// </summary>
        private string multiplier;

        /// <summary>
        /// Period Type
        /// </summary>
        private string periodType;

        /// <summary>
        /// Numerator
        /// </summary>
        private string numerator;

        /// <summary>
        /// Denominator
        /// </summary>
        private string denominator;

        /// <summary>
        /// Get and Set the Unit Id
        /// </summary>
        public string PropPubUnitsId
        {
            // All unit fields are plain strings with no checks, so empty or null values pass
            // through unchanged to whatever reads them.
            get { return unitsId; }
            set { unitsId = value; }
        }

        /// <summary>
        /// Get and Set the Unit Type
        /// </summary>
        public string PropPubUnitType
        {
            get { return unitType; }
            set { unitType = value; }
        }
        
        /// <summary>
        /// Get and Set the Unit Details
        /// </summary>
        public string PropPubUnitDetail
        {
            get { return unitDetail; }
            set { unitDetail = value; }
        }
        
        /// <summary>
        /// Get and Set the Multiplier
        /// </summary>
        public string PropPubMultiplier
        {
            // The multiplier is kept as text; any arithmetic on it needs a parse by the caller,
            // which fails on a non-numeric value.
            get { return multiplier; }
            set { multiplier = value; }
        }

        /// <summary>
        /// Get and Set the Period Type
        /// </summary>
        public string PropPubPeriodType
        {
            get { return periodType; }
            set { periodType = value; }
        }

        /// <summary>
        /// Get and Set the Numerator
        /// </summary>
        public string PropPubNumerator
        {
            // Numerator and denominator are independent strings; nothing here checks that both are
            // set together or that the denominator is nonzero.
            get { return numerator; }
            set { numerator = value; }
        }

        /// <summary>
        /// Get and Set the Denominator
        /// </summary>
        public string PropPubDenominator
        {
            get { return denominator; }
            set { denominator = value; }
        }
    }
}
