// Stand-in for a SQL Server or SQL Server Compact database, neither of which runs here. The file
// that the connection string's Data Source names is a SQLite database whose tables are declared
// with SQL Server type names, e.g. "ID int IDENTITY(1,1) PRIMARY KEY, NAME nvarchar(50) NOT NULL".
// On each call the catalog that Layer reads, INFORMATION_SCHEMA and SYS, is built from that file's
// own schema in two attached in-memory databases, and the command text runs on it unchanged.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace LayerBuilder.Stubs
{
	/// <summary>
	/// Runs the data-access helpers' commands on a SQLite file with a SQL Server catalog.
	/// </summary>
	internal static class CatalogDatabase
	{
		/// <summary>
		/// The catalog tables with the columns that Layer's queries name. Table names compare
		/// without case, as on SQL Server. A column of type bit reaches the caller as bool.
		/// </summary>
		private const string CATALOG_SCHEMA =
			"ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA;" +
			"ATTACH DATABASE ':memory:' AS SYS;" +
			"CREATE TABLE INFORMATION_SCHEMA.TABLE_CONSTRAINTS (CONSTRAINT_NAME nvarchar, TABLE_NAME nvarchar COLLATE NOCASE, CONSTRAINT_TYPE nvarchar);" +
			"CREATE TABLE INFORMATION_SCHEMA.KEY_COLUMN_USAGE (CONSTRAINT_NAME nvarchar, TABLE_NAME nvarchar COLLATE NOCASE, COLUMN_NAME nvarchar, ORDINAL_POSITION int);" +
			"CREATE TABLE INFORMATION_SCHEMA.COLUMNS (TABLE_NAME nvarchar COLLATE NOCASE, COLUMN_NAME nvarchar, ORDINAL_POSITION int, IS_NULLABLE nvarchar, DATA_TYPE nvarchar, AUTOINC_INCREMENT bigint, CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION smallint, NUMERIC_SCALE smallint);" +
			"CREATE TABLE INFORMATION_SCHEMA.INDEXES (TABLE_NAME nvarchar COLLATE NOCASE, INDEX_NAME nvarchar, PRIMARY_KEY bit, COLUMN_NAME nvarchar);" +
			"CREATE TABLE SYS.OBJECTS (OBJECT_ID int, NAME nvarchar COLLATE NOCASE);" +
			"CREATE TABLE SYS.COLUMNS (OBJECT_ID int, COLUMN_ID int, NAME nvarchar, IS_NULLABLE bit, SYSTEM_TYPE_ID int, USER_TYPE_ID int, MAX_LENGTH smallint, PRECISION tinyint, SCALE tinyint);" +
			"CREATE TABLE SYS.TYPES (NAME nvarchar, SYSTEM_TYPE_ID int, USER_TYPE_ID int);" +
			"CREATE TABLE SYS.INDEXES (OBJECT_ID int, INDEX_ID int, NAME nvarchar, IS_PRIMARY_KEY bit);" +
			"CREATE TABLE SYS.INDEX_COLUMNS (OBJECT_ID int, INDEX_ID int, COLUMN_ID int);" +
			"CREATE TABLE SYS.IDENTITY_COLUMNS (OBJECT_ID int, COLUMN_ID int, INCREMENT_VALUE bigint);";

		/// <summary>
		/// A declared type such as "nvarchar(50)" or "numeric(18, 2)": its name and sizes.
		/// </summary>
		private static readonly Regex DataTypePattern = new Regex(@"^\s*(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?");

		/// <summary>
		/// "IDENTITY(seed, increment)" inside a declared type marks an identity column.
		/// </summary>
		private static readonly Regex IdentityPattern = new Regex(@"\bIDENTITY\b(?:\s*\(\s*[-+]?\d+\s*,\s*([-+]?\d+)\s*\))?", RegexOptions.IgnoreCase);

		/// <summary>
		/// Run the command text with its parameters by name on the file that the connection
		/// string's Data Source names, and return each result set as a table.
		/// </summary>
		internal static DataSet ExecuteDataset(string sConnectionString, CommandType commandType, string sCommandText, IEnumerable<(string, object)> objParameters)
		{
			DbConnectionStringBuilder objConnectionString = new DbConnectionStringBuilder();
			objConnectionString.ConnectionString = sConnectionString;
			// ReadWrite makes a missing file an error instead of a new empty database. Without
			// pooling no reused connection still has the catalog of an earlier call attached.
			SqliteConnectionStringBuilder objSqliteConnectionString = new SqliteConnectionStringBuilder();
			objSqliteConnectionString.DataSource = (string)objConnectionString["Data Source"];
			objSqliteConnectionString.Mode = SqliteOpenMode.ReadWrite;
			objSqliteConnectionString.Pooling = false;
			using (SqliteConnection objConnection = new SqliteConnection(objSqliteConnectionString.ToString()))
			{
				objConnection.Open();
				CatalogDatabase.FillCatalog(objConnection);
				using (SqliteCommand objCommand = new SqliteCommand(sCommandText, objConnection))
				{
					objCommand.CommandType = commandType;
					foreach ((string sName, object objValue) in objParameters) objCommand.Parameters.AddWithValue(sName, objValue ?? DBNull.Value);
					DataSet objDataSet = new DataSet();
					using (SqliteDataReader objReader = objCommand.ExecuteReader())
					{
						do objDataSet.Tables.Add(CatalogDatabase.ReadTable(objReader));
						while (objReader.NextResult());
					}
					return objDataSet;
				}
			}
		}

		/// <summary>
		/// Build the catalog from the tables, columns, primary keys and indexes of the main file.
		/// </summary>
		private static void FillCatalog(SqliteConnection objConnection)
		{
			CatalogDatabase.Run(objConnection, CatalogDatabase.CATALOG_SCHEMA);
			Dictionary<string, int> objTypes = new Dictionary<string, int>();
			DataTable objTables = CatalogDatabase.Run(objConnection, "SELECT name FROM main.sqlite_master WHERE type = 'table' AND substr(name, 1, 7) <> 'sqlite_' ORDER BY rowid");
			for (int iObjectId = 1; iObjectId <= objTables.Rows.Count; iObjectId++)
			{
				string sTableName = (string)objTables.Rows[iObjectId - 1]["name"];
				CatalogDatabase.Run(objConnection, "INSERT INTO SYS.OBJECTS VALUES (@p0, @p1)", iObjectId, sTableName);
				// Key columns by their position in the PRIMARY KEY clause.
				SortedList<long, (string, long)> objKeyColumns = new SortedList<long, (string, long)>();
				foreach (DataRow objDataRowColumn in CatalogDatabase.Run(objConnection, "SELECT cid, name, type, \"notnull\", pk FROM pragma_table_info(@p0, 'main')", sTableName).Rows)
				{
					string sColumnName = (string)objDataRowColumn["name"];
					string sDeclaredType = (string)objDataRowColumn["type"];
					long iColumnId = (long)objDataRowColumn["cid"] + 1;
					long iKeyPosition = (long)objDataRowColumn["pk"];
					// SQL Server makes every primary-key column NOT NULL.
					bool bIsNullable = (long)objDataRowColumn["notnull"] == 0 && iKeyPosition == 0;
					Match objDataType = CatalogDatabase.DataTypePattern.Match(sDeclaredType);
					string sDataType = objDataType.Groups[1].Value.ToLower();
					object objFirstSize = objDataType.Groups[2].Success ? int.Parse(objDataType.Groups[2].Value) : null;
					object objLength = null;
					object objPrecision = null;
					object objScale = null;
					if (sDataType == "numeric" || sDataType == "decimal")
					{
						objPrecision = objFirstSize;
						objScale = objDataType.Groups[3].Success ? int.Parse(objDataType.Groups[3].Value) : 0;
					}
					else objLength = objFirstSize;
					Match objIdentity = CatalogDatabase.IdentityPattern.Match(sDeclaredType);
					object objIncrement = objIdentity.Success ? (objIdentity.Groups[1].Success ? long.Parse(objIdentity.Groups[1].Value) : 1L) : null;
					if (!objTypes.ContainsKey(sDataType))
					{
						objTypes.Add(sDataType, objTypes.Count + 1);
						CatalogDatabase.Run(objConnection, "INSERT INTO SYS.TYPES VALUES (@p0, @p1, @p1)", sDataType, objTypes[sDataType]);
					}
					CatalogDatabase.Run(objConnection, "INSERT INTO INFORMATION_SCHEMA.COLUMNS VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", sTableName, sColumnName, iColumnId, bIsNullable ? "YES" : "NO", sDataType, objIncrement, objLength, objPrecision, objScale);
					CatalogDatabase.Run(objConnection, "INSERT INTO SYS.COLUMNS VALUES (@p0, @p1, @p2, @p3, @p4, @p4, @p5, @p6, @p7)", iObjectId, iColumnId, sColumnName, bIsNullable, objTypes[sDataType], objLength, objPrecision, objScale);
					if (objIncrement != null) CatalogDatabase.Run(objConnection, "INSERT INTO SYS.IDENTITY_COLUMNS VALUES (@p0, @p1, @p2)", iObjectId, iColumnId, objIncrement);
					if (iKeyPosition > 0) objKeyColumns.Add(iKeyPosition, (sColumnName, iColumnId));
				}
				// The primary key is a constraint and an index marked as primary key; every other
				// index of the table follows it.
				int iIndexId = 1;
				if (objKeyColumns.Count > 0)
				{
					string sKeyName = "PK_" + sTableName;
					CatalogDatabase.Run(objConnection, "INSERT INTO INFORMATION_SCHEMA.TABLE_CONSTRAINTS VALUES (@p0, @p1, 'PRIMARY KEY')", sKeyName, sTableName);
					CatalogDatabase.Run(objConnection, "INSERT INTO SYS.INDEXES VALUES (@p0, @p1, @p2, 1)", iObjectId, iIndexId, sKeyName);
					foreach (KeyValuePair<long, (string, long)> objKeyColumn in objKeyColumns)
					{
						CatalogDatabase.Run(objConnection, "INSERT INTO INFORMATION_SCHEMA.KEY_COLUMN_USAGE VALUES (@p0, @p1, @p2, @p3)", sKeyName, sTableName, objKeyColumn.Value.Item1, objKeyColumn.Key);
						CatalogDatabase.AddIndexColumn(objConnection, sTableName, iObjectId, iIndexId, sKeyName, true, objKeyColumn.Value.Item1, objKeyColumn.Value.Item2);
					}
				}
				foreach (DataRow objDataRowIndex in CatalogDatabase.Run(objConnection, "SELECT name FROM pragma_index_list(@p0, 'main') WHERE origin <> 'pk' ORDER BY seq DESC", sTableName).Rows)
				{
					string sIndexName = (string)objDataRowIndex["name"];
					iIndexId++;
					CatalogDatabase.Run(objConnection, "INSERT INTO SYS.INDEXES VALUES (@p0, @p1, @p2, 0)", iObjectId, iIndexId, sIndexName);
					// An index on an expression has no column name and no place in the catalog.
					foreach (DataRow objDataRowIndexColumn in CatalogDatabase.Run(objConnection, "SELECT cid, name FROM pragma_index_info(@p0, 'main') WHERE name IS NOT NULL ORDER BY seqno", sIndexName).Rows)
						CatalogDatabase.AddIndexColumn(objConnection, sTableName, iObjectId, iIndexId, sIndexName, false, (string)objDataRowIndexColumn["name"], (long)objDataRowIndexColumn["cid"] + 1);
				}
			}
		}

		/// <summary>
		/// Record one column of an index in both catalogs.
		/// </summary>
		private static void AddIndexColumn(SqliteConnection objConnection, string sTableName, int iObjectId, int iIndexId, string sIndexName, bool bIsPrimaryKey, string sColumnName, long iColumnId)
		{
			CatalogDatabase.Run(objConnection, "INSERT INTO INFORMATION_SCHEMA.INDEXES VALUES (@p0, @p1, @p2, @p3)", sTableName, sIndexName, bIsPrimaryKey, sColumnName);
			CatalogDatabase.Run(objConnection, "INSERT INTO SYS.INDEX_COLUMNS VALUES (@p0, @p1, @p2)", iObjectId, iIndexId, iColumnId);
		}

		/// <summary>
		/// Run a statement with its values as parameters @p0, @p1 and so on, and return its rows.
		/// </summary>
		private static DataTable Run(SqliteConnection objConnection, string sCommandText, params object[] objValues)
		{
			using (SqliteCommand objCommand = new SqliteCommand(sCommandText, objConnection))
			{
				for (int iValue = 0; iValue < objValues.Length; iValue++) objCommand.Parameters.AddWithValue("@p" + iValue, objValues[iValue] ?? DBNull.Value);
				using (SqliteDataReader objReader = objCommand.ExecuteReader()) return CatalogDatabase.ReadTable(objReader);
			}
		}

		/// <summary>
		/// Read the rows of the reader's current result set into a table.
		/// </summary>
		private static DataTable ReadTable(SqliteDataReader objReader)
		{
			DataTable objDataTable = new DataTable();
			for (int iColumn = 0; iColumn < objReader.FieldCount; iColumn++)
				objDataTable.Columns.Add(objReader.GetName(iColumn), string.Equals(objReader.GetDataTypeName(iColumn), "bit", StringComparison.OrdinalIgnoreCase) ? typeof(bool) : typeof(object));
			object[] objValues = new object[objReader.FieldCount];
			while (objReader.Read())
			{
				objReader.GetValues(objValues);
				objDataTable.Rows.Add(objValues);
			}
			return objDataTable;
		}
	}
}
