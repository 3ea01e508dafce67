using System;

namespace CommonClass
{
        // Enum defines the supported database flavors
    public enum DatabaseType
    {
        /// <summary>
        /// Values run from 0 in declaration order, so reordering changes any stored number.
        /// </summary>
        Access,
        SQLServer,
        Oracle,
        Excel
    }
}
