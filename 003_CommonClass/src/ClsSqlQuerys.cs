/*
 * Runs SQL through the ADO.NET interfaces, taking connection details either from application
 * settings or from a provider row in an XML file chosen by an id. Each public method follows the
 * same path: resolve a connection string and a DatabaseType, build a connection through
 * ClsDataFactory and open and close it once as a reachability probe, then build a command and
 * either fill a DataSet or execute it. Provider-id overloads also read an IsActive flag and refuse
 * to run when it is false. Other groups list table and column names, compute the next id of a
 * column, and run statements only when a guard query returns no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Configuration;
using System.Xml.Linq;

namespace CommonClass {
    /// <summary>
    /// Holds no fields, so calls share no state: every public method resolves its own settings and
    /// creates its own connection and command.
    /// </summary>
    public class ClsSqlQuerys {
        /// <summary>
        /// Reads the default connection string from the "ConnectionString" app setting; a missing
        /// key yields null, which surfaces later as a failure inside the connection probe.
        /// </summary>
        private string FunPriStaGetConnectionString() {
            string StrConnString = ConfigurationSettings.AppSettings["ConnectionString"];
            return StrConnString;
        }
        
        /// <summary>
        /// Same lookup as the parameterless version, but the caller names the app-setting key, so
        /// one configuration can hold several connection strings.
        /// </summary>
        private string FunPriStaGetConnectionString(string ConnString) {
            string StrConnString = ConfigurationSettings.AppSettings[ConnString];
            return StrConnString;
        }
        
        /// <summary>
        /// Turns the "DatabaseType" app setting into the enum. Enum.Parse is case-sensitive here,
        /// so the setting must match a member name exactly; a missing key or an unknown name throws
        /// before any connection is made.
        /// </summary>
        private DatabaseType FunPriStaGetDatabaseType() {
            DatabaseType ObjLocDatabaseType = (DatabaseType)(Enum.Parse(typeof(DatabaseType), ConfigurationSettings.AppSettings["DatabaseType"]));
            return ObjLocDatabaseType;
        }
        
        /// <summary>
        /// Returns a three-element array for a provider id: index 0 is the connection string, index
        /// 1 the ProviderType name, index 2 the IsActive text. Every provider overload indexes this
        /// array by these fixed positions, so the order must not change.
        /// </summary>
        private string[] FunPriStaGetProviderDetails(int ProviderId) {
            try {
                // The file path is the RepositoryPath setting, then the XmlDataBasePath setting,
                // then "XML_Providers.xml", joined with no separator, so the settings must carry
                // their own trailing slashes.
                XDocument xd = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Providers.xml");
                // Compares the ProviderId attribute as text against the id's ToString, so "7"
                // matches 7 but "07" does not; only the first matching Row is used. If nothing
                // matches, query is null and the next line throws.
                var query = xd.Descendants("Row").Where(xml2 => xml2.Attribute("ProviderId").Value == ProviderId.ToString()).FirstOrDefault();
                // The stored connection string goes through EncryptDecrypt.Decrypt before use;
                // ProviderType and IsActive are returned as raw attribute text for the caller to
                // parse.
                return new string[3] { EncryptDecrypt.Decrypt(query.Element("ConnectionString").Value, "YOUR_CONNECTION_STRING_KEY"), query.Attribute("ProviderType").Value, query.Attribute("IsActive").Value };
            } catch (Exception ex) {
                // Any failure, including a missing file or provider row, is rethrown as a plain
                // Exception whose message is the original message followed by the stack trace,
                // losing the original exception type.
                throw new Exception(ex.Message + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Runs several SELECT statements on the default connection and returns one DataSet with
        /// one table per query. Tables are named by query position, so for two queries the results
        /// are Tables["0"] and Tables["1"]. An empty array gives an empty DataSet.
        /// </summary>
        public DataSet FunPubStaReturnDataSet(String[] ParamStrQuery) {
            DataSet LocObjDS = new DataSet();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                // Opening and closing right away only proves the connection string works; the
                // connection is left closed for the adapters below.
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                // Probe failures are wrapped as "Connection Failed (...)" with the inner message,
                // so callers can tell a connection problem from a query error, which is not
                // wrapped.
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.Connection = ObjLocConnection;
            // One command object is reused: each pass swaps its CommandText and builds a fresh
            // adapter around it. DbDataAdapter.Fill opens a closed connection and closes it again
            // afterwards, so no explicit Open is needed in this loop.
            for (int i = 0; i < ParamStrQuery.Count(); i++) {
                ObjLocCommand.CommandText = ParamStrQuery[i];
                DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
                // The second argument names the table created for this result, which is why table
                // names are the loop index as text.
                dma.Fill(LocObjDS, i.ToString());
            }
            return LocObjDS;
        }
        
        /// <summary>
        /// Tests an arbitrary connection string and database type name supplied by the caller. It
        /// returns true on success and never returns false: a bad type name or a failed open
        /// throws, with message and stack trace joined into the new exception's message.
        /// </summary>
        public bool FunPubBoolCheckConnection(string ParamConnectionString, string ParamDatabasetype) {
            try {
                string LocStrConnectionString = ParamConnectionString;
                DatabaseType LocDatabaseType = (DatabaseType)(Enum.Parse(typeof(DatabaseType), ParamDatabasetype));
                IDbConnection ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnectionString, LocDatabaseType);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
                return true;
            } catch (Exception ex) {
                throw new Exception(ex.Message + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Provider-id version of the multi-query fill. The provider must exist and be active, and
        /// its ProviderType must be an exact DatabaseType name; results are again tables "0", "1"
        /// and so on in query order.
        /// </summary>
        public DataSet FunPubStaReturnDataSet(Int32 ProviderId, String[] ParamStrQuery) {
            DataSet LocObjDS = new DataSet();
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            // Boolean.Parse accepts "True" or "False" in any case, with surrounding spaces; any
            // other IsActive text throws a FormatException rather than being treated as inactive.
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            string LocStrConnString = LocObjProviderDetails[0];
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.Connection = ObjLocConnection;
            for (int i = 0; i < ParamStrQuery.Count(); i++) {
                ObjLocCommand.CommandText = ParamStrQuery[i];
                DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
                dma.Fill(LocObjDS, i.ToString());
            }
            return LocObjDS;
        }

        #region Fetch Dataset Overloads

        /// <summary>
        /// Fills a DataSet from one query on the default connection. Without a table name, Fill
        /// names the result "Table", so callers normally read Tables[0].
        /// </summary>
        public DataSet FunPubStaReturnDataSet(String ParamStrQuery) {
            DataSet LocObjDS = new DataSet();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
            dma.Fill(LocObjDS);
            return LocObjDS;
        }
        
        /// <summary>
        /// Single-query fill against a provider's database, with an optional extra step for Excel
        /// sources.
        /// </summary>
        public DataSet FunPubStaReturnDataSet(Int32 ProviderId, String ParamStrQuery) {
            DataSet LocObjDS = new DataSet();
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            string LocStrConnString = LocObjProviderDetails[0];
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
            dma.Fill(LocObjDS);
            // Convert.ToBoolean on the setting returns false when the key is absent, so
            // auto-numbering is off unless "isAutoCode" is set to a true value.
            if (Convert.ToBoolean(ConfigurationSettings.AppSettings["isAutoCode"])) {
                // Adds an int "Code" column to the first result table and numbers its rows from
                // 1000 in row order; three rows get 1000, 1001 and 1002. A sheet that already has
                // a "Code" column makes Columns.Add throw.
                if (LocDatabase == DatabaseType.Excel) {
                    DataColumn dcol = new DataColumn("Code", typeof(int));
                    LocObjDS.Tables[0].Columns.Add(dcol);
                    int Autonumber = 1000;
                    foreach (DataRow dr in LocObjDS.Tables[0].Rows) {
                        dr.SetField("Code", Autonumber++);
                    }
                }
            }
            return LocObjDS;
        }
        
        /// <summary>
        /// Like the single-query fill, but the connection string comes from the app-setting key the
        /// caller names, while the database type still comes from the "DatabaseType" setting, so
        /// both connections must be of the same type.
        /// </summary>
        public DataSet FunPubStaReturnDataSet(String ParamStrQuery, String Connstring) {
            DataSet LocObjDS = new DataSet();
            string LocStrConnString = FunPriStaGetConnectionString(Connstring);
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
            dma.Fill(LocObjDS);
            return LocObjDS;
        }
        #endregion 
        
        #region Execute Scalar 1 Overloads
        
        /// <summary>
        /// Returns the first column of the first row of the query's result. The result is whatever
        /// ExecuteScalar gives, so a query with no rows returns null and a NULL value returns
        /// DBNull, not the initial 0.
        /// </summary>
        public object FunPubStaReturnExecuteScalar(String ParamStrQuery) {
            object LocObj = 0;
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            // Unlike Fill, ExecuteScalar needs an open connection, so the probe-closed connection
            // is opened here and closed again after the call.
            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                ObjLocConnection.Open();
            LocObj = ObjLocCommand.ExecuteScalar();
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return LocObj;
        }
        
        /// <summary>
        /// Provider-id version of the scalar query; inactive providers throw before any connection
        /// is attempted.
        /// </summary>
        public object FunPubStaReturnExecuteScalar(Int32 ProviderId, String ParamStrQuery) {
            object LocObj = 0;
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            string LocStrConnString = LocObjProviderDetails[0];
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                ObjLocConnection.Open();
            LocObj = ObjLocCommand.ExecuteScalar();
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return LocObj;
        }
        
        #endregion
        
        #region Execute Scalar 2 Overloads
        
        /// <summary>
        /// Runs one non-query statement on the default connection and returns the affected row
        /// count reported by the provider. The connection is opened just for this call and closed
        /// after it.
        /// </summary>
        public int FunPubStaReturnExecuteNonQuery(String ParamStrQuery) {
            int obj = 0;
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                ObjLocConnection.Open();
            obj = ObjLocCommand.ExecuteNonQuery();
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return obj;
        }
        
        /// <summary>
        /// Provider-id version of the single non-query; the provider checks run first, then the
        /// same open, execute and close sequence.
        /// </summary>
        public int FunPubStaReturnExecuteNonQuery(Int32 ProviderId, String ParamStrQuery) {
            int obj = 0;
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            string LocStrConnString = LocObjProviderDetails[0];
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ParamStrQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                ObjLocConnection.Open();
            obj = ObjLocCommand.ExecuteNonQuery();
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return obj;
        }
        
        #endregion
        
        #region Execute Scalar 3 Overloads
        
        /// <summary>
        /// Runs all statements inside one transaction on the default connection and returns their
        /// affected-row counts in the same order as the input, so count i belongs to statement i.
        /// Either all statements are committed, or on the first failure the transaction is rolled
        /// back and an exception is thrown.
        /// </summary>
        public List<int> FunPubStaReturnExecuteNonQuery(String[] ParamStrQuery) {
            List<int> obj = new List<int>();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                // The connection stays open for the whole method here, because the transaction is
                // tied to this open connection.
                if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                    ObjLocConnection.Open();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ObjLocConnection.CreateCommand();
            IDbTransaction transaction = ObjLocConnection.BeginTransaction();
            // The command that runs the statements comes from ClsDataFactory and is bound to both
            // the open connection and the transaction; a command running on a connection with a
            // pending transaction needs its Transaction set to that transaction.
            ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.Connection = ObjLocConnection;
            ObjLocCommand.Transaction = transaction;
            try {
                for (int i = 0; i < ParamStrQuery.Count(); i++) {
                    ObjLocCommand.CommandText = ParamStrQuery[i];
                    obj.Add(ObjLocCommand.ExecuteNonQuery());
                }
                // Commit happens only after every statement succeeded; with an empty array an
                // empty transaction is committed and an empty list returned.
                transaction.Commit();
            } catch (Exception ex) {
                try {
                    // If the rollback itself fails, that error is what the caller sees, with its
                    // message and stack trace joined; otherwise the original statement error is
                    // rethrown the same way.
                    transaction.Rollback();
                } catch (Exception ex1) {
                    throw new Exception(ex1.Message + ex1.StackTrace);
                }
                throw new Exception(ex.Message + ex.StackTrace);
            }
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return obj;
        }
        
        /// <summary>
        /// Provider-id version of the transactional batch, with identical ordering, commit and
        /// rollback rules.
        /// </summary>
        public List<int> FunPubStaReturnExecuteNonQuery(Int32 ProviderId, String[] ParamStrQuery) {
            List<int> obj = new List<int>();
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            string LocStrConnString = LocObjProviderDetails[0];
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                    ObjLocConnection.Open();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ObjLocConnection.CreateCommand();
            IDbTransaction transaction = ObjLocConnection.BeginTransaction();
            ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.Connection = ObjLocConnection;
            ObjLocCommand.Transaction = transaction;
            try {
                for (int i = 0; i < ParamStrQuery.Count(); i++) {
                    ObjLocCommand.CommandText = ParamStrQuery[i];
                    obj.Add(ObjLocCommand.ExecuteNonQuery());
                }
                transaction.Commit();
            } catch (Exception ex) {
                try {
                    transaction.Rollback();
                } catch (Exception ex1) {
                    throw new Exception(ex1.Message + ex1.StackTrace);
                }
                throw new Exception(ex.Message + ex.StackTrace);
            }
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return obj;
        }
        #endregion 
        
        #region Query Appbuilder
        
        /// <summary>
        /// Lists table names of the default database for the app builder. Oracle reads the current
        /// user's tables from "tabs"; SQL Server reads INFORMATION_SCHEMA.TABLES, which also lists
        /// views. The rows returned have a single column holding the name.
        /// </summary>
        public IEnumerable<DataRow> FunPubReturnDataSetTableName() {
            DataSet dswrctable = new DataSet();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand _idbcmd = ClsDataFactory.CreateCommand(LocDatabase);
            if (LocDatabase == DatabaseType.Oracle) {
                _idbcmd.CommandText = "select table_name from tabs";
            } else if (LocDatabase == DatabaseType.SQLServer) {
                _idbcmd.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES";
            } else if (LocDatabase == DatabaseType.Access) {
            }
            _idbcmd.Connection = ObjLocConnection;
            DbDataAdapter _odr = ClsDataFactory.CreateAdapter(_idbcmd, LocDatabase);
            _odr.Fill(dswrctable);
            // AsEnumerable exposes the rows of the first table, so callers can filter them with
            // LINQ to DataSet.
            var Tables = dswrctable.Tables[0].AsEnumerable();
            return Tables;
        }
        
        /// <summary>
        /// Provider-id version of the table listing, using the provider's database type to choose
        /// the catalog query.
        /// </summary>
        public IEnumerable<DataRow> FunPubReturnDataSetTableName(Int32 ProviderId) {
            DataSet dswrctable = new DataSet();
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            string LocStrConnString = LocObjProviderDetails[0];
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand _idbcmd = ClsDataFactory.CreateCommand(LocDatabase);
            if (LocDatabase == DatabaseType.Oracle) {
                _idbcmd.CommandText = "select table_name from tabs";
            } else if (LocDatabase == DatabaseType.SQLServer) {
                _idbcmd.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES";
            } else if (LocDatabase == DatabaseType.Access) {
            }
            _idbcmd.Connection = ObjLocConnection;
            DbDataAdapter _odr = ClsDataFactory.CreateAdapter(_idbcmd, LocDatabase);
            _odr.Fill(dswrctable);
            var Tables = dswrctable.Tables[0].AsEnumerable();
            return Tables;
        }
        
        /// <summary>
        /// Lists the column names of one table on the default database. The name match is
        /// case-insensitive because both sides are upper-cased in SQL.
        /// </summary>
        public IEnumerable<DataRow> FunPubReturnDataSetAllColumn(string ParamTableName) {
            DataSet dswrcolumn = new DataSet();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            // A null name becomes empty, and each single quote is doubled so the name stays inside
            // the SQL string literal; "O'Brien" becomes "O''Brien".
            string LocStrSafeTableName = (ParamTableName ?? string.Empty).Replace("'", "''");
            IDbCommand _idbcmd = ClsDataFactory.CreateCommand(LocDatabase);
            if (LocDatabase == DatabaseType.Oracle) {
                // all_tab_columns is not filtered by owner, so a table name present in several
                // schemas returns the columns of all of them.
                _idbcmd.CommandText = "select column_name from all_tab_columns where upper(table_name) =upper('" + LocStrSafeTableName + "')";
            } else if (LocDatabase == DatabaseType.SQLServer) {
                _idbcmd.CommandText = "select column_name from information_schema.columns where Upper(table_name) = Upper('" + LocStrSafeTableName + "')";
            } else if (LocDatabase == DatabaseType.Access) {
            }
            _idbcmd.Connection = ObjLocConnection;
            DbDataAdapter _odr = ClsDataFactory.CreateAdapter(_idbcmd, LocDatabase);
            _odr.Fill(dswrcolumn);
            var Columns = dswrcolumn.Tables[0].AsEnumerable();
            return Columns;
        }
        
        /// <summary>
        /// Provider-id version of the column listing, with the same null handling and quote
        /// doubling of the table name.
        /// </summary>
        public IEnumerable<DataRow> FunPubReturnDataSetAllColumn(Int32 ProviderId, string ParamTableName) {
            DataSet dswrcolumn = new DataSet();
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            string LocStrConnString = LocObjProviderDetails[0];
            DatabaseType LocDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            string LocStrSafeTableName = (ParamTableName ?? string.Empty).Replace("'", "''");
            IDbCommand _idbcmd = ClsDataFactory.CreateCommand(LocDatabase);
            if (LocDatabase == DatabaseType.Oracle) {
                _idbcmd.CommandText = "select column_name from all_tab_columns where upper(table_name) =upper('" + LocStrSafeTableName + "')";
            } else if (LocDatabase == DatabaseType.SQLServer) {
                _idbcmd.CommandText = "select column_name from information_schema.columns where Upper(table_name) = Upper('" + LocStrSafeTableName + "')";
            } else if (LocDatabase == DatabaseType.Access) {
            }
            _idbcmd.Connection = ObjLocConnection;
            DbDataAdapter _odr = ClsDataFactory.CreateAdapter(_idbcmd, LocDatabase);
            _odr.Fill(dswrcolumn);
            var Columns = dswrcolumn.Tables[0].AsEnumerable();
            return Columns;
        }
        
        /// <summary>
        /// Returns one row per table and column pair of the default database. The SQL Server query
        /// joins sys.tables, so views are left out, while the Oracle query joins "tabs", so only
        /// the current user's tables are included.
        /// </summary>
        public IEnumerable<DataRow> FunPubReturnDataSetTableDetails() {
            DataSet dstables = new DataSet();
            String LocStrConnstring = FunPriStaGetConnectionString();
            DatabaseType LocIntDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnstring, LocIntDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocIntDatabase);
            switch (LocIntDatabase) {
                case DatabaseType.Oracle:
                    ObjLocCommand.CommandText = "select tabs.table_name, all_tab_columns.column_name from all_tab_columns join tabs ON tabs.table_name = all_tab_columns.table_name";
                    break;
                case DatabaseType.SQLServer:
                    ObjLocCommand.CommandText = "select t.name, c.Column_Name from sys.tables t INNER JOIN information_schema.columns c ON c.Table_Name = t.Name";
                    break;
                case DatabaseType.Access:
                    break;
            }
            ObjLocCommand.Connection = ObjLocConnection;
            DbDataAdapter _odr = ClsDataFactory.CreateAdapter(ObjLocCommand, LocIntDatabase);
            _odr.Fill(dstables);
            var dtRows = dstables.Tables[0].AsEnumerable();
            return dtRows;
        }
        
        /// <summary>
        /// Provider-id version of the table and column listing; each database type takes its own
        /// branch, and unlike the default version an Excel source is supported by listing sheet
        /// names.
        /// </summary>
        public IEnumerable<DataRow> FunPubReturnDataSetTableDetails(Int32 ProviderId) {
            DataSet dstables = new DataSet();
            string[] LocObjProviderDetails = FunPriStaGetProviderDetails(ProviderId);
            if (!Boolean.Parse(LocObjProviderDetails[2])) {
                throw new Exception("Provider is In-Active");
            }
            String LocStrConnstring = LocObjProviderDetails[0];
            DatabaseType LocIntDatabase = (DatabaseType)(Enum.Parse(typeof(DatabaseType), LocObjProviderDetails[1]));
            IDbConnection ObjLocConnection;
            IDbCommand ObjLocCommand;
            DbDataAdapter _odr;
            switch (LocIntDatabase) {
                case DatabaseType.Oracle:
                    try {
                        ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnstring, LocIntDatabase);
                        ObjLocConnection.Open();
                        ObjLocConnection.Close();
                    } catch (Exception) {
                        // This probe drops the inner message, so callers see only "Connection
                        // Failed" without the cause.
                        throw new Exception("Connection Failed");
                    }
                    ObjLocCommand = ClsDataFactory.CreateCommand(LocIntDatabase);
                    ObjLocCommand.CommandText = "select tabs.table_name, all_tab_columns.column_name from all_tab_columns join tabs ON tabs.table_name = all_tab_columns.table_name";
                    ObjLocCommand.Connection = ObjLocConnection;
                    _odr = ClsDataFactory.CreateAdapter(ObjLocCommand, LocIntDatabase);
                    _odr.Fill(dstables);
                    var dtRows1 = dstables.Tables[0].AsEnumerable();
                    return dtRows1;
                case DatabaseType.SQLServer:
                    try {
                        ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnstring, LocIntDatabase);
                        ObjLocConnection.Open();
                        ObjLocConnection.Close();
                    } catch (Exception) {
                        throw new Exception("Connection Failed");
                    }
                    ObjLocCommand = ClsDataFactory.CreateCommand(LocIntDatabase);
                    // This SQL Server query reads information_schema.columns alone, so unlike the
                    // default version it also returns columns of views.
                    ObjLocCommand.CommandText = "SELECT TABLE_NAME,COLUMN_NAME FROM information_schema.columns";
                    ObjLocCommand.Connection = ObjLocConnection;
                    _odr = ClsDataFactory.CreateAdapter(ObjLocCommand, LocIntDatabase);
                    _odr.Fill(dstables);
                    var dtRows2 = dstables.Tables[0].AsEnumerable();
                    return dtRows2;
                case DatabaseType.Access:
                    break;
                case DatabaseType.Excel:
                    // Excel sources have no catalog query here: sheet names are read through the
                    // OLE DB schema and turned into rows with an empty column_name.
                    return ConvertStrArrToDT(GetExcelSheetNames(LocStrConnstring)).AsEnumerable();
            }
            // Access sources, and any type without a case above, get an empty table with no
            // columns rather than an exception.
            return new System.Data.DataTable().AsEnumerable();
        }
        
        /// <summary>
        /// Builds a table with table_name and column_name columns so Excel results can be read by
        /// the same column names the Oracle query uses. Each string becomes one row with a null
        /// column_name; a null array makes the foreach throw.
        /// </summary>
        private DataTable ConvertStrArrToDT(String[] Str) {
            System.Data.DataTable dt = new System.Data.DataTable();
            DataColumn DCTablename = new DataColumn("table_name", typeof(String));
            DataColumn Columnname = new DataColumn("column_name", typeof(String));
            dt.Columns.Add(DCTablename);
            dt.Columns.Add(Columnname);
            foreach (String Data in Str) {
                DataRow dr = dt.NewRow();
                dr["table_name"] = Data;
                dr["column_name"] = null;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        
        /// <summary>
        /// Opens the given connection string with OleDbConnection directly, whatever the configured
        /// database type, and returns the TABLE_NAME of each entry in the OLE DB Tables schema; for
        /// a workbook these are sheet or range names such as "Sheet1$".
        /// </summary>
        private string[] GetExcelSheetNames(string connString) {
            OleDbConnection objConn = null;
            System.Data.DataTable dt = null;
            try {
                // Create connection object by using the preceding connection string.
                objConn = new OleDbConnection(connString);
                // Open connection with the database.
                objConn.Open();
                // Get the data table containg the schema guid.
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // A null schema table is passed back as a null array rather than an empty one.
                if (dt == null) {
                    return null;
                }
                string[] excelSheets = new string[dt.Rows.Count];
                int i = 0;
                foreach (System.Data.DataRow row in dt.Rows) {
                    excelSheets[i] = row["TABLE_NAME"].ToString();
                    i++;
                }
                for (int j = 0; j < excelSheets.Length; j++) {
                }
                return excelSheets;
            } catch (Exception ex) {
                // Errors are rethrown with message and stack trace joined; the finally block still
                // closes and disposes the connection and schema table either way.
                throw new Exception(ex.Message + ex.StackTrace);
            } finally {
                // Clean up.
                if (objConn != null) {
                    objConn.Close();
                    objConn.Dispose();
                }
                if (dt != null) {
                    dt.Dispose();
                }
            }
        }
        #endregion
        
        #region Dumper|GetNextId
        
        /// <summary>
        /// Returns one more than the current maximum of the column; if the largest id is 41, the
        /// result is 42. The table and column names are put into the SQL text exactly as given.
        /// </summary>
        public int FunPubGetNextId(String TableName, String ColumnName) {
            int obj = 0;
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = "select max(" + ColumnName + ") AS Id FROM " + TableName;
            ObjLocCommand.Connection = ObjLocConnection;
            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                ObjLocConnection.Open();
            // On an empty table max returns NULL, which arrives as DBNull, and Convert.ToInt32
            // throws on DBNull instead of returning 0.
            obj = Convert.ToInt32(ObjLocCommand.ExecuteScalar());
            if (ObjLocConnection.State == ConnectionState.Open) {
                ObjLocConnection.Close();
            }
            return obj + 1;
        }
        
        #endregion int-id
        
        #region Conditional strqueries
        
        /// <summary>
        /// Runs a guard query and, only when it returns no rows, runs the listed statements in
        /// order. The result always holds exactly one key: -1 with a null value when the guard
        /// found rows and nothing ran, or 1 with the affected-row counts in statement order.
        /// </summary>
        public Dictionary<int, List<int>> FunPubConditionalExecuteNonQuery(string ObjStrLocCondQuery, List<string> ObjLstStrLocQuery) { 
            Dictionary<int, List<int>> ObjLocDicteReturn = new Dictionary<int, List<int>>();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            ObjLocCommand.CommandText = ObjStrLocCondQuery;
            ObjLocCommand.Connection = ObjLocConnection;
            // Opened here so that Fill leaves it open: Fill only closes connections it opened
            // itself, so the statements below reuse this open connection.
            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                ObjLocConnection.Open();
            DataSet ObjLocCDS = new DataSet();
            DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
            dma.Fill(ObjLocCDS);
            // Any row in the guard's result blocks the statements, so a guard is usually written
            // to find a conflicting record.
            if (ObjLocCDS.Tables[0].Rows.Count > 0) {
                ObjLocDicteReturn.Add(-1, null); // Condtion query is not satisfied
                ObjLocConnection.Close();
                return ObjLocDicteReturn;
            } else {
                List<int> ObjLocLstAffectedRows = new List<int>();
                // The statements run one by one outside any transaction, so statements completed
                // before a failure remain applied.
                foreach (string ObjStrLocQueries in ObjLstStrLocQuery) {
                    ObjLocCommand.CommandText = ObjStrLocQueries;
                    if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                    ObjLocConnection.Open();
                    ObjLocLstAffectedRows.Add(ObjLocCommand.ExecuteNonQuery());
                }
                ObjLocDicteReturn.Add(1, ObjLocLstAffectedRows); // Condtion query is satisfied
                if (ObjLocConnection.State == ConnectionState.Open) {
                    ObjLocConnection.Close();
                }
                return ObjLocDicteReturn;
            }
        }

        /// <summary>
        /// Processes a list of guarded statement groups and reports a status per group, keyed by
        /// its query id: -1 when the guard returned rows, 1 when the group's statements ran, 0 when
        /// the group passed its guard but was left unexecuted. A group with a null guard always
        /// counts as passing.
        /// </summary>
        public List<ClsConditionalReturn> FunPubConditionalExecuteNonQuery(List<ClsConditionalQuery> ObjDicStrStrLocQueries, bool ObjBoolInsertSatisfiedQueries) {
            List<ClsConditionalReturn> Ret = new List<ClsConditionalReturn>();
            string LocStrConnString = FunPriStaGetConnectionString();
            DatabaseType LocDatabase = FunPriStaGetDatabaseType();
            IDbConnection ObjLocConnection;
            try {
                ObjLocConnection = ClsDataFactory.CreateConnection(LocStrConnString, LocDatabase);
                ObjLocConnection.Open();
                ObjLocConnection.Close();
            } catch (Exception ex) {
                throw new Exception("Connection Failed (" + ex.Message + ")");
            }
            IDbCommand ObjLocCommand = ClsDataFactory.CreateCommand(LocDatabase);
            foreach (ClsConditionalQuery ObjLocClsConditionalQuery in ObjDicStrStrLocQueries) {
                ObjLocCommand.Connection = ObjLocConnection;
                // Only a non-null guard is run; its result decides whether this group is skipped
                // with status -1.
                if (ObjLocClsConditionalQuery.PropPubStrCondQuery != null) {
                    ObjLocCommand.CommandText = ObjLocClsConditionalQuery.PropPubStrCondQuery;
                    if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                        ObjLocConnection.Open();
                    DataSet ObjLocCDS = new DataSet();
                    DbDataAdapter dma = ClsDataFactory.CreateAdapter(ObjLocCommand, LocDatabase);
                    dma.Fill(ObjLocCDS);
                    if (ObjLocCDS.Tables[0].Rows.Count > 0) {
                        Ret.Add(new ClsConditionalReturn { PropPubStrQueryId = ObjLocClsConditionalQuery.PropPubStrQueryId, PropPubIntQueryStatus = -1, PropPubIntNoOfRowsAffected = null });
                        continue;
                    }
                }
                {
                    List<int> ObjLocLstAffectedRows = new List<int>();
                    // When the flag is true, each passing group runs immediately, independent of
                    // the guards of other groups.
                    if (ObjBoolInsertSatisfiedQueries) {
                        foreach (string ObjStrLocQueries in ObjLocClsConditionalQuery.PropPubStrExeQuery) {
                            ObjLocCommand.CommandText = ObjStrLocQueries;
                            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                                ObjLocConnection.Open();
                            ObjLocLstAffectedRows.Add(ObjLocCommand.ExecuteNonQuery());
                        }
                        Ret.Add(new ClsConditionalReturn { PropPubStrQueryId = ObjLocClsConditionalQuery.PropPubStrQueryId, PropPubIntQueryStatus = 1, PropPubIntNoOfRowsAffected = ObjLocLstAffectedRows });
                    } else {
                        // When the flag is false, a passing group is only recorded with status 0
                        // and an empty count list; whether it runs is decided after all guards are
                        // checked.
                        Ret.Add(new ClsConditionalReturn { PropPubStrQueryId = ObjLocClsConditionalQuery.PropPubStrQueryId, PropPubIntQueryStatus = 0, PropPubIntNoOfRowsAffected = ObjLocLstAffectedRows });
                    }
                }
            }
            // All-or-nothing mode: statements run only if every group passed its guard. For three
            // groups with statuses 0, -1 and 0, nothing runs and the first list is returned.
            if (!ObjBoolInsertSatisfiedQueries) {
                //conditional csv logic
                List<ClsConditionalReturn> Ret2 = new List<ClsConditionalReturn>();
                // When every status is 0, the statements of all groups run in a second pass
                // without rechecking the guards, and a new list with status 1 and counts per group
                // is returned. An empty input also satisfies this test and returns an empty list.
                if ((Ret.Where(dr => dr.PropPubIntQueryStatus == 0).Count()) == Ret.Count) {
                    foreach (ClsConditionalQuery ObjLocClsConditionalQuery in ObjDicStrStrLocQueries) {
                        List<int> ObjLocLstAffectedRows = new List<int>();
                        foreach (string ObjStrLocQueries in ObjLocClsConditionalQuery.PropPubStrExeQuery) {
                            ObjLocCommand.CommandText = ObjStrLocQueries;
                            if (ObjLocConnection.State == ConnectionState.Closed && ObjLocConnection != null)
                                ObjLocConnection.Open();
                            ObjLocLstAffectedRows.Add(ObjLocCommand.ExecuteNonQuery());
                        }
                        Ret2.Add(new ClsConditionalReturn { PropPubStrQueryId = ObjLocClsConditionalQuery.PropPubStrQueryId, PropPubIntQueryStatus = 1, PropPubIntNoOfRowsAffected = ObjLocLstAffectedRows });
                    }
                    if (ObjLocConnection.State == ConnectionState.Open) {
                        ObjLocConnection.Close();
                    }
                    return Ret2;
                } else {
                    if (ObjLocConnection.State == ConnectionState.Open) {
                        ObjLocConnection.Close();
                        return Ret;
                    }
                }
            } else {
                //end conditional csv logic
                if (ObjLocConnection.State == ConnectionState.Open) {
                    ObjLocConnection.Close();
                    return Ret;
                }
            }
            // Reached only when the connection was already closed, for example when no statement
            // or guard ever opened it; the first list is returned as it stands.
            return Ret;
        }
        
        #endregion Conditional steps
    }
}
