/*
 * Maps a DatabaseType value to matching ADO.NET connection, command and adapter objects, so
 * callers can work through the provider-neutral interfaces. Access and Excel both use the OleDb
 * classes. Any unlisted value falls back to the SqlClient classes. To keep the provider types
 * consistent, use the same DatabaseType for CreateCommand and CreateAdapter.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Common;

namespace CommonClass
{
    internal class ClsDataFactory
    {

        /// <summary>
        /// The private constructor blocks instances, so only the static factory methods are used.
        /// </summary>
        private ClsDataFactory()
        {
        }
        /// <summary>
        /// Returns the connection unopened. Opening, closing and disposing it are left to the
        /// caller.
        /// </summary>
        public static IDbConnection CreateConnection(string ConnectionString, DatabaseType dbtype)
        {

            IDbConnection myConnection;
            switch (dbtype)
            {
                case DatabaseType.Access:
                    myConnection = new OleDbConnection(ConnectionString);
                    break;
                case DatabaseType.Excel:
                    myConnection = new OleDbConnection(ConnectionString);
                    break;
                case DatabaseType.SQLServer:
                    myConnection = new SqlConnection(ConnectionString);
                    break;
                case DatabaseType.Oracle:
                    myConnection = new OracleConnection(ConnectionString);
                    break;

                default:
                    myConnection = new SqlConnection(ConnectionString);
                    break;
            }
            return myConnection;

        }
        /// <summary>
        /// Returns an empty command. The caller must set its connection and text before it is run.
        /// </summary>
        public static IDbCommand CreateCommand(DatabaseType dbtype)
        {

            IDbCommand myCommand;
            switch (dbtype)
            {
                case DatabaseType.Access:
                    myCommand = new OleDbCommand();
                    break;
                case DatabaseType.Excel:
                    myCommand = new OleDbCommand();
                    break;
                case DatabaseType.SQLServer:
                    myCommand = new SqlCommand();
                    break;
                case DatabaseType.Oracle:
                    myCommand = new OracleCommand();
                    break;
                default:
                    myCommand = new SqlCommand();
                    break;
            }
            return myCommand;

        }
        /// <summary>
        /// The cast requires cmdObj to be the class chosen for the same dbtype. For example, an
        /// OleDbCommand passed with DatabaseType.SQLServer throws InvalidCastException.
        /// </summary>
        public static DbDataAdapter CreateAdapter(IDbCommand cmdObj, DatabaseType dbtype)
        {
            DbDataAdapter myda;
            switch (dbtype)
            {
                case DatabaseType.Access:
                    myda = new OleDbDataAdapter((OleDbCommand)cmdObj);
                    break;
                case DatabaseType.Excel:
                    myda = new OleDbDataAdapter((OleDbCommand)cmdObj);
                    break;
                case DatabaseType.SQLServer:
                    myda = new SqlDataAdapter((SqlCommand)cmdObj);
                    break;
                case DatabaseType.Oracle:
                    myda = new OracleDataAdapter((OracleCommand)cmdObj);
                    break;
                default:
                    myda = new SqlDataAdapter((SqlCommand)cmdObj);
                    break;
            }
            return myda;
        }

    }


}
