/*
 * Generates C# data-access code for one database table, plus a T-SQL stored-procedure script when
 * the source uses procedures. Generate checks the settings and picks namespace and folder suffixes
 * for the source type. It then reads the table's primary key and non-key indexes, then its
 * columns, and each column appends code fragments to the shared private lists, hashtables and
 * strings. The writer methods only read that accumulated state: GenerateBE writes the entity,
 * GenerateDAL the data-access classes, GenerateBLL the service classes, GenerateConnection the
 * connection holder, and GenerateSQLScript the procedures that the MSSQLSRV data-access code calls
 * by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Web;
using SqlCE = Microsoft.ApplicationBlocks.Data.CE;
using SqlSrv = Microsoft.ApplicationBlocks.Data;

namespace LayerBuilder
{
	public class Layer
	{
		/// <summary>
		/// These are the values SourceType accepts. Every switch on SourceType compares against
		/// these exact strings, so any other spelling, including a different letter case, falls
		/// through to the default branches.
		/// </summary>
		public const string SOURCE_TYPE_MSSQLCE = "MSSQLCE";
		public const string SOURCE_TYPE_MSSQLSRV = "MSSQLSRV";
		public const string SOURCE_TYPE_OLEDB = "OLEDB";


		/// <summary>
		/// Tab prefixes indexed by nesting depth: entry n holds n tab characters. Fragments stored
		/// in the lists use levels 0 and 1 relative to their own block, and the writers add levels
		/// 2 or 3 when emitting them. An accessor's get line therefore ends up at 2 + 1 = 3 tabs.
		/// </summary>
		private string[] IdentLevels = new string[] { "", "\t", "\t\t", "\t\t\t", "\t\t\t\t", "\t\t\t\t\t" };
		/// <summary>
		/// Generate sets this from SourceType: true for MSSQLSRV and OLEDB, false for MSSQLCE. It
		/// alone decides whether GenerateSQLScript runs.
		/// </summary>
		private bool GenerateStoredProcedure = false;
		private bool HasIdentityColumn = false;
		/// <summary>
		/// Generate sets these three together. The suffix extends namespace declarations, the
		/// prefix qualifies type references inside generated code, and the path adds a subfolder
		/// under OutputFolder. All three stay empty when UseDBLocalizedNamespace is false.
		/// </summary>
		private string DBLocalizedNamespaceSuffix = string.Empty;
		private string DBLocalizedNamespacePrefix = string.Empty;
		private string DBLocalizedNamespacePath = string.Empty;
		/// <summary>
		/// EnumColumns collects these per-column code lines in table column order. Properties holds
		/// backing fields, Accessors the public property blocks, ParametersCollection the
		/// ItemParameter body lines, and LoadDataCollection the DataRow-to-entity assignments. They
		/// start empty for each instance and are only appended to.
		/// </summary>
		private List<string> Properties = new List<string>();
		private List<string> Accessors = new List<string>();
		private List<string> ParametersCollection = new List<string>();
		private List<string> LoadDataCollection = new List<string>();
		/// <summary>
		/// Holds the lowercased names of the primary-key columns. EnumColumns tests membership with
		/// a lowercased column name, so the check ignores letter case.
		/// </summary>
		private List<string> PrimaryKeyColumnsCollection = new List<string>();
		/// <summary>
		/// Maps a column name, spelled as the index query returned it, to a List&lt;string&gt; of
		/// the names of the non-primary-key indexes that include that column.
		/// </summary>
		private Hashtable IndexesColumnsCollection = new Hashtable();
		/// <summary>
		/// Each of these five hashtables is keyed by index name and holds one growing string per
		/// index: the C# parameter list, the argument pass-through list, the WHERE clause, the
		/// procedure parameter declarations and the parameter-object array body. They are filled in
		/// the same loop iteration, so all five share the same key set.
		/// </summary>
		private Hashtable ColumnsIndexesParameterCollection = new Hashtable();
		private Hashtable ColumnsIndexesParameterPassthrowCollection = new Hashtable();
		private Hashtable ColumnsIndexesSQLParameterVariablesCollection = new Hashtable();
		private Hashtable ColumnsIndexesSPSQLParameterVariablesCollection = new Hashtable();
		private Hashtable ColumnsSQLParameterValuesCollection = new Hashtable();
		private string sColumnsKeyParameter = string.Empty;
		private string sColumnsKeyParameterPassthrow = string.Empty;
		private string sColumnsKeySQLParameterVariables = string.Empty;
		private string sColumnsKeySPSQLParameterVariables = string.Empty;
		private string sColumnsKeySQLParameterValues = string.Empty;
		/// <summary>
		/// Fragments over all columns (the select list and its variables), over the insertable
		/// columns, and over the non-key columns (UPDATE SET clauses and procedure parameters).
		/// Each fragment adds a separator only once it is non-empty, so none starts with a comma.
		/// </summary>
		private string sColumnsSQL = string.Empty;
		private string sColumnsSQLVariables = string.Empty;
		private string sColumnsSQLInsert = string.Empty;
		private string sColumnsSQLInsertVariables = string.Empty;
		private string sColumnsSQLSet = string.Empty;
		private string sColumnsSPSQLSet = string.Empty;

		/// <summary>
		/// Criar uma nova instância do objeto.
		/// </summary>
		public Layer()
		{
			// The constructor leaves every required setting null, so Generate throws until
			// SourceType, ConnectionString, Table, Namespace, ClassName and OutputFolder have all
			// been assigned.
			this.SourceType = null;
			this.ConnectionString = null;
			this.Table = null;
			this.Namespace = null;
			this.ClassName = null;
			this.OutputFolder = null;
			this.UseDBLocalizedNamespace = false;
		}

		/// <summary>
		/// Tipo da fonte dos dados. Utilize o atributos da classe Layer: SOURCE_TYPE_MSSQLCE, SOURCE_TYPE_MSSQLSRV, SOURCE_TYPE_OLEDB.
		/// </summary>
		public string SourceType
		{
			get { return this._SourceType; }
			set { this._SourceType = value; }
		}
		private string _SourceType;

		/// <summary>
		/// String de conexão com o banco de dados.
		/// </summary>
		public string ConnectionString
		{
			get { return this._ConnectionString; }
			set { this._ConnectionString = value; }
		}
		private string _ConnectionString;

		/// <summary>
		/// Tabela do banco de dados.
		/// </summary>
		public string Table
		{
			// Table is bound as a query parameter when the schema is read. In generated SQL and in
			// the script file name it is written upper-cased, and in generated doc comments it
			// appears as given.
			get { return this._Table; }
			set { this._Table = value; }
		}
		private string _Table;

		/// <summary>
		/// Namespace do projeto.
		/// </summary>
		public string Namespace
		{
			get { return this._Namespace; }
			set { this._Namespace = value; }
		}
		private string _Namespace;

		/// <summary>
		/// Nome da classe que deseja gerar.
		/// </summary>
		public string ClassName
		{
			// ClassName is the entity class name and the stem of every generated file and class:
			// <ClassName>.cs, <ClassName>_Base_DAL.cs, _temp_<ClassName>_DAL.cs,
			// <ClassName>_Base_SVC.cs and _temp_<ClassName>_SVC.cs.
			get { return this._ClassName; }
			set { this._ClassName = value; }
		}
		private string _ClassName;

		/// <summary>
		/// Pasta física onde a classe gerada será salva.
		/// </summary>
		public string OutputFolder
		{
			// Root of all output. The BE, DAL, BLL and SQL Script subfolders, plus the source-type
			// folder when localized, are created beneath it as needed.
			get { return this._OutputFolder; }
			set { this._OutputFolder = value; }
		}
		private string _OutputFolder;

		/// <summary>
		/// Definir se utiliza ou não a localização da origem da base dentro do namespace.
		/// </summary>
		public bool UseDBLocalizedNamespace
		{
			// When this is true, every output file lands under a folder and namespace named after
			// the source type. Generating the same table from two different sources therefore
			// writes to separate locations.
			get { return this._UseDBLocalizedNamespace; }
			set { this._UseDBLocalizedNamespace = value; }
		}
		private bool _UseDBLocalizedNamespace;

		/// <summary>
		/// Inicia a execução da geração do código das classes.
		/// </summary>
		public void Generate()
		{
			// Each required setting is checked in turn, and the first null one stops the run with
			// a plain Exception before any database access or file write. Empty strings pass these
			// checks.
			if (this.SourceType == null) throw new Exception("SourceType is NULL!");
			if (this.ConnectionString == null) throw new Exception("ConnectionString is NULL!");
			if (this.Table == null) throw new Exception("Table is NULL!");
			if (this.Namespace == null) throw new Exception("Namespace is NULL!");
			if (this.ClassName == null) throw new Exception("ClassName is NULL!");
			if (this.OutputFolder == null) throw new Exception("OutputFolder is NULL!");
			// Example with Namespace "Shop" and MSSQLSRV: entity classes go to namespace
			// "Shop.MSSQLSRV.BE" under OutputFolder/MSSQLSRV/BE (joined with
			// Path.DirectorySeparatorChar). Generated code refers to them as
			// "MSSQLSRV.BE.X", and C# name lookup resolves that from inside Shop.MSSQLSRV.DAL
			// through the enclosing Shop namespace.
			if (this.UseDBLocalizedNamespace)
			{
				// A SourceType that matches no constant leaves the three localization fields at
				// their current values.
				switch (this.SourceType)
				{
					case Layer.SOURCE_TYPE_MSSQLCE: this.DBLocalizedNamespaceSuffix = ".MSSQLCE"; this.DBLocalizedNamespacePrefix = "MSSQLCE."; this.DBLocalizedNamespacePath = Path.DirectorySeparatorChar + "MSSQLCE"; break;
					case Layer.SOURCE_TYPE_MSSQLSRV: this.DBLocalizedNamespaceSuffix = ".MSSQLSRV"; this.DBLocalizedNamespacePrefix = "MSSQLSRV."; this.DBLocalizedNamespacePath = Path.DirectorySeparatorChar + "MSSQLSRV"; break;
					case Layer.SOURCE_TYPE_OLEDB: this.DBLocalizedNamespaceSuffix = ".OLEDB"; this.DBLocalizedNamespacePrefix = "OLEDB."; this.DBLocalizedNamespacePath = Path.DirectorySeparatorChar + "OLEDB"; break;
					default: break;
				}
			}
			else
			{
				this.DBLocalizedNamespaceSuffix = string.Empty;
				this.DBLocalizedNamespacePrefix = string.Empty;
				this.DBLocalizedNamespacePath = string.Empty;
			}
			// For MSSQLCE, the generated data-access code runs inline SQL text. For the other
			// sources it calls dbo.PRC_ procedures, so only those sources need the script.
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE: this.GenerateStoredProcedure = false; break;
				case Layer.SOURCE_TYPE_MSSQLSRV: this.GenerateStoredProcedure = true; break;
				case Layer.SOURCE_TYPE_OLEDB: this.GenerateStoredProcedure = true; break;
				default: break;
			}
			// The order matters. EnumPKsIndexes fills the key and index collections that
			// EnumColumns consults for every column, and EnumColumns must finish before the
			// writers, which only read the accumulated fragments. The script comes last and is
			// written only for procedure-based sources.
			this.EnumPKsIndexes();
			this.EnumColumns();
			this.GenerateBE();
			this.GenerateDAL();
			this.GenerateBLL();
			this.GenerateConnection();
			if (this.GenerateStoredProcedure) this.GenerateSQLScript();
		}

		/// <summary>
		/// Recuperar as Primary Key e Indexes da tabela selecionada.
		/// </summary>
		private void EnumPKsIndexes()
		{
			// For both sources the query returns COLUMN_NAME for each column of the table's
			// PRIMARY KEY constraint, ordered by its position within the key.
			DataSet objDataSet = null;
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					// Table is bound as @TABLE_NAME, so its value is compared as data and is never
					// placed into the query text.
					objDataSet = Microsoft.ApplicationBlocks.Data.CE.SqlHelper.ExecuteDataset(this.ConnectionString, CommandType.Text,
						"SELECT KU.COLUMN_NAME, KU.ORDINAL_POSITION FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS TC " +
						" JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE KU ON " +
						" KU.CONSTRAINT_NAME = TC.CONSTRAINT_NAME" +
						"   AND KU.TABLE_NAME = TC.TABLE_NAME WHERE TC.TABLE_NAME = @TABLE_NAME AND TC.CONSTRAINT_TYPE = 'PRIMARY KEY' ORDER BY KU.ORDINAL_POSITION",
						new SqlCeParameter[]
						{
							new SqlCeParameter("@TABLE_NAME", this.Table)
						});
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objDataSet = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(this.ConnectionString, CommandType.Text,
						"SELECT KU.COLUMN_NAME, KU.ORDINAL_POSITION FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS TC " +
						" JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE KU ON " +
						" KU.CONSTRAINT_NAME = TC.CONSTRAINT_NAME" +
						"   AND KU.TABLE_NAME = TC.TABLE_NAME WHERE TC.TABLE_NAME = @TABLE_NAME AND TC.CONSTRAINT_TYPE = 'PRIMARY KEY' ORDER BY KU.ORDINAL_POSITION",
						new SqlParameter("@TABLE_NAME", this.Table)
					);
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			// Only the first result table is read, and its key names are stored lowercased. Later
			// code uses only membership, so the key's own column order is not carried forward: key
			// fragments follow the table's column order instead.
			DataTable objDataTableColumns = objDataSet.Tables[0];
			foreach (DataRow objDataRowColumns in objDataTableColumns.Rows) this.PrimaryKeyColumnsCollection.Add(((String)objDataRowColumns["COLUMN_NAME"]).ToLower());
			DataSet objDataSetIndex = null;
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objDataSetIndex = Microsoft.ApplicationBlocks.Data.CE.SqlHelper.ExecuteDataset(this.ConnectionString, CommandType.Text,
						"SELECT INDEX_NAME, PRIMARY_KEY, COLUMN_NAME FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME = @TABLE_NAME",
							new SqlCeParameter[]
							{
								new SqlCeParameter("@TABLE_NAME", this.Table)
							}
						);
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					// The MSSQLSRV query joins sys.objects, sys.indexes, sys.index_columns and
					// sys.columns and aliases the results to INDEX_NAME, PRIMARY_KEY and
					// COLUMN_NAME. These are the names the CE INFORMATION_SCHEMA.INDEXES query
					// returns, so one loop serves both sources.
					objDataSetIndex = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(this.ConnectionString, CommandType.Text,
						"SELECT IDX.NAME INDEX_NAME, IDX.IS_PRIMARY_KEY PRIMARY_KEY, CLM.NAME COLUMN_NAME" +
						" FROM SYS.OBJECTS OBJ JOIN SYS.INDEXES IDX ON IDX.OBJECT_ID = OBJ.OBJECT_ID" +
						" JOIN SYS.INDEX_COLUMNS IDX_CLM ON IDX_CLM.OBJECT_ID = IDX.OBJECT_ID AND IDX_CLM.INDEX_ID = IDX.INDEX_ID" +
						" JOIN SYS.COLUMNS CLM ON CLM.OBJECT_ID = IDX_CLM.OBJECT_ID AND CLM.COLUMN_ID = IDX_CLM.COLUMN_ID" +
						" WHERE OBJ.NAME = @TABLE_NAME",
						new SqlParameter("@TABLE_NAME", this.Table)
					);
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			DataTable objDataTableIndexes = objDataSetIndex.Tables[0];
			// Each row is one column of one index. Rows of the primary-key index are skipped
			// because the key gets its own Select, Exists and Delete methods. Example: index IX_A
			// on columns X and Y yields X -> [IX_A] and Y -> [IX_A]; if X is also in IX_B, X ->
			// [IX_A, IX_B].
			foreach (DataRow objDataRowIndexes in objDataTableIndexes.Rows)
			{
				// PRIMARY_KEY is cast straight to bool, since both queries return it as a bit
				// column.
				if ((bool)objDataRowIndexes["PRIMARY_KEY"] == false)
				{
					// The list for a column is created the first time the column appears, and
					// later index names are appended to it.
					if (!this.IndexesColumnsCollection.ContainsKey((string)objDataRowIndexes["COLUMN_NAME"])) this.IndexesColumnsCollection.Add((string)objDataRowIndexes["COLUMN_NAME"], new List<string>());
					((List<string>)this.IndexesColumnsCollection[(string)objDataRowIndexes["COLUMN_NAME"]]).Add((string)objDataRowIndexes["INDEX_NAME"]);
				}
			}
		}

		/// <summary>
		/// Recuperar as colunas da tabela selecionada.
		/// </summary>
		private void EnumColumns()
		{
			// Both queries return the same seven aliased columns in column order, so the loop
			// reads a single row shape whatever the source.
			DataSet objDataSet = null;
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objDataSet = Microsoft.ApplicationBlocks.Data.CE.SqlHelper.ExecuteDataset(this.ConnectionString, CommandType.Text,
						"SELECT COLUMN_NAME, IS_NULLABLE, DATA_TYPE, AUTOINC_INCREMENT, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TABLE_NAME ORDER BY ORDINAL_POSITION",
						new SqlCeParameter[]
						{
							new SqlCeParameter("@TABLE_NAME", this.Table)
						}
					);
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					// For MSSQLSRV, IS_NULLABLE is translated from a bit to 'YES' or 'NO' text to
					// match INFORMATION_SCHEMA. AUTOINC_INCREMENT comes from a LEFT JOIN to
					// sys.identity_columns, so it is DBNull for every non-identity column.
					objDataSet = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(this.ConnectionString, CommandType.Text,
						"SELECT CLM.NAME COLUMN_NAME, CASE CLM.IS_NULLABLE WHEN 0 THEN 'NO' WHEN 1 THEN 'YES' ELSE 'NO' END IS_NULLABLE, TYP.NAME DATA_TYPE, IDT.INCREMENT_VALUE AUTOINC_INCREMENT, CLM.MAX_LENGTH CHARACTER_MAXIMUM_LENGTH, CLM.PRECISION NUMERIC_PRECISION, CLM.SCALE NUMERIC_SCALE" +
						" FROM SYS.OBJECTS OBJ JOIN SYS.COLUMNS CLM ON\tCLM.OBJECT_ID = OBJ.OBJECT_ID" +
						" JOIN SYS.TYPES TYP ON TYP.SYSTEM_TYPE_ID = CLM.SYSTEM_TYPE_ID AND\tTYP.USER_TYPE_ID = CLM.USER_TYPE_ID" +
						" LEFT JOIN SYS.IDENTITY_COLUMNS IDT ON IDT.OBJECT_ID = OBJ.OBJECT_ID AND IDT.COLUMN_ID = CLM.COLUMN_ID" +
						" WHERE OBJ.NAME = @TABLE_NAME ORDER BY CLM.COLUMN_ID",
						new SqlParameter("@TABLE_NAME", this.Table)
					);
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			DataTable objDataTableColumns = objDataSet.Tables[0];
			// In one pass, each row produces the entity field and property, the ItemParameter line
			// and the Load line. It also appends to the key, non-key, all-column, insert and
			// per-index fragments.
			foreach (DataRow objDataRowColumns in objDataTableColumns.Rows)
			{
				string sColumnName = (string)objDataRowColumns["COLUMN_NAME"];
				string sDataType = (string)objDataRowColumns["DATA_TYPE"];
				string sDataTypeLenght = string.Empty;
				string sColumnType = null;
				// Nullability only affects value types and the generated null-to-DBNull handling.
				// string and byte[] columns never receive a '?' suffix.
				bool bIsNullable = ((string)objDataRowColumns["IS_NULLABLE"] == "YES");
				// Key membership is tested case-insensitively against the lowercased names. A
				// column counts as identity whenever the source reports an increment value,
				// whether or not it is a key.
				bool bIsPrimaryKey = this.PrimaryKeyColumnsCollection.Contains(sColumnName.ToLower());
				bool bColumnIsIdentity = (objDataRowColumns["AUTOINC_INCREMENT"] != DBNull.Value);
				// A non-key identity column does not set this flag, so for that table the
				// generated MSSQLSRV Insert uses ExecuteNonQuery rather than ExecuteScalar.
				if ((bIsPrimaryKey == true) && (bColumnIsIdentity == true)) this.HasIdentityColumn = true;
				// Maps the database type name, compared lowercased, to a C# type and adds '?' to
				// nullable value types. Example: nullable int gives "int?"; numeric with precision
				// 10 and scale 2 gives "decimal" plus the length suffix "(10, 2)" for procedure
				// declarations.
				switch (sDataType.ToLower())
				{
					case "datetime":
						sColumnType = "DateTime";
						if (bIsNullable) sColumnType += "?";
						break;
					case "bit":
						sColumnType = "bool";
						if (bIsNullable) sColumnType += "?";
						break;
					case "bigint":
						sColumnType = "long";
						if (bIsNullable) sColumnType += "?";
						break;
					case "smallint":
						sColumnType = "short";
						if (bIsNullable) sColumnType += "?";
						break;
					case "tinyint":
						sColumnType = "byte";
						if (bIsNullable) sColumnType += "?";
						break;
					case "int":
					case "integer":
						sColumnType = "int";
						if (bIsNullable) sColumnType += "?";
						break;
					case "float":
						sColumnType = "double";
						if (bIsNullable) sColumnType += "?";
						break;
					case "real":
						sColumnType = "float";
						if (bIsNullable) sColumnType += "?";
						break;
					case "money":
						sColumnType = "decimal";
						if (bIsNullable) sColumnType += "?";
						break;
					case "numeric":
						sColumnType = "decimal";
						if (bIsNullable) sColumnType += "?";
						// The length suffix only feeds procedure parameter declarations; the C#
						// type carries none of it.
						sDataTypeLenght = "(" + objDataRowColumns["NUMERIC_PRECISION"].ToString() + ", " + objDataRowColumns["NUMERIC_SCALE"].ToString() + ")";
						break;
					case "image":
					case "binary":
					case "varbinary":
						sColumnType = "byte[]";
						// For MSSQLSRV the value read here is the sys.columns max_length column,
						// under the CHARACTER_MAXIMUM_LENGTH alias.
						sDataTypeLenght = "(" + objDataRowColumns["CHARACTER_MAXIMUM_LENGTH"].ToString() + ")";
						break;
					// text and ntext get no length suffix, so their procedure parameters are
					// declared with the bare type name.
					case "text":
					case "ntext":
						sColumnType = "string";
						break;
					case "char":
					case "nchar":
					case "varchar":
					case "nvarchar":
						sColumnType = "string";
						sDataTypeLenght = "(" + objDataRowColumns["CHARACTER_MAXIMUM_LENGTH"].ToString() + ")";
						break;
					default:
						// An unmapped type such as uniqueidentifier is written wrapped in bars,
						// e.g. |uniqueidentifier|, wherever the C# type appears in generated code.
						sColumnType = "|" + sDataType + "|";
						break;
				}
				// The backing field is an underscore plus the lowercased column name, e.g.
				// "private int? _qty;" for nullable column Qty. Property and SQL parameter names
				// use the uppercased form QTY.
				Properties.Add(IdentLevels[0] + "private " + sColumnType + " _" + sColumnName.ToLower() + ";");
				Accessors.Add(IdentLevels[0] + "/// <summary>");
				Accessors.Add(IdentLevels[0] + "/// Column " + this.Table + "." + sColumnName);
				Accessors.Add(IdentLevels[0] + "/// </summary>");
				// The property is named with the uppercased column and reads and writes the field
				// directly. The generated Load method assigns through these properties.
				Accessors.Add(IdentLevels[0] + "public " + sColumnType + " " + sColumnName.ToUpper());
				Accessors.Add(IdentLevels[0] + "{");
				Accessors.Add(IdentLevels[1] + "get { return this._" + sColumnName.ToLower() + "; }");
				Accessors.Add(IdentLevels[1] + "set { this._" + sColumnName.ToLower() + " = value; }");
				Accessors.Add(IdentLevels[0] + "}");
				Accessors.Add(IdentLevels[0] + string.Empty);
				switch (this.SourceType)
				{
					// Emits one parameter line per column, named @ plus the uppercased column. For
					// a nullable column the field is replaced by DBNull.Value when it is null, and
					// the (object) cast gives both branches of the conditional a common type.
					// Example: nullable Qty gives oParameters.Add(new
					// System.Data.SqlClient.SqlParameter("@QTY", (this._qty == null ?
					// (object)DBNull.Value : this._qty)));
					case Layer.SOURCE_TYPE_MSSQLCE: ParametersCollection.Add(IdentLevels[0] + "oParameters.Add(new System.Data.SqlServerCe.SqlCeParameter(\"@" + sColumnName.ToUpper() + "\", " + ((bIsNullable) ? "(this._" + sColumnName.ToLower() + " == null ? (object)DBNull.Value : this._" + sColumnName.ToLower() + ")" : "this._" + sColumnName.ToLower()) + "));"); break;
					case Layer.SOURCE_TYPE_MSSQLSRV: ParametersCollection.Add(IdentLevels[0] + "oParameters.Add(new System.Data.SqlClient.SqlParameter(\"@" + sColumnName.ToUpper() + "\", " + ((bIsNullable) ? "(this._" + sColumnName.ToLower() + " == null ? (object)DBNull.Value : this._" + sColumnName.ToLower() + ")" : "this._" + sColumnName.ToLower()) + "));"); break;
					case Layer.SOURCE_TYPE_OLEDB: break;
					default: break;
				}
				// The generated assignment from the row is a plain cast for non-nullable columns,
				// e.g. oReturn.ID = (int)oRow["ID"];. Nullable columns get a DBNull test that
				// yields null.
				LoadDataCollection.Add(IdentLevels[0] + "oReturn." + sColumnName.ToUpper() + " = " + ((!bIsNullable) ? "(" + sColumnType + ")oRow[\"" + sColumnName.ToUpper() + "\"]" : "(oRow[\"" + sColumnName.ToUpper() + "\"] == DBNull.Value ? (null) : ((" + sColumnType + ")oRow[\"" + sColumnName.ToUpper() + "\"]))") + ";");
				// Key columns feed the five key fragments that form method signatures,
				// pass-through arguments and WHERE clauses. Every other column feeds the UPDATE
				// SET fragments instead.
				if (bIsPrimaryKey)
				{
					if (this.sColumnsKeyParameter.Length > 0) this.sColumnsKeyParameter += ", ";
					this.sColumnsKeyParameter += sColumnType + " " + sColumnName.ToLower();

					if (this.sColumnsKeyParameterPassthrow.Length > 0) this.sColumnsKeyParameterPassthrow += ", ";
					this.sColumnsKeyParameterPassthrow += sColumnName.ToLower();

					if (this.sColumnsKeySQLParameterVariables.Length > 0) this.sColumnsKeySQLParameterVariables += " AND ";
					this.sColumnsKeySQLParameterVariables += sColumnName.ToUpper() + " = @" + sColumnName.ToUpper();

					if (this.sColumnsKeySPSQLParameterVariables.Length > 0) this.sColumnsKeySPSQLParameterVariables += ", ";
					this.sColumnsKeySPSQLParameterVariables += "@" + sColumnName.ToUpper() + " " + sDataType + sDataTypeLenght;

					if (this.sColumnsKeySQLParameterValues.Length > 0) this.sColumnsKeySQLParameterValues += ", ";
					switch (this.SourceType)
					{
						// Unlike ItemParameter, these parameter objects read the generated
						// method's own lowercased arguments (e.g. id), not entity fields, because
						// Select, Exists and Delete take key values as arguments.
						case Layer.SOURCE_TYPE_MSSQLCE: this.sColumnsKeySQLParameterValues += "new System.Data.SqlServerCe.SqlCeParameter(\"@" + sColumnName.ToUpper() + "\", " + ((bIsNullable) ? "(" + sColumnName.ToLower() + " == null ? (object)DBNull.Value : " + sColumnName.ToLower() + ")" : sColumnName.ToLower()) + ")"; break;
						case Layer.SOURCE_TYPE_MSSQLSRV: this.sColumnsKeySQLParameterValues += "new System.Data.SqlClient.SqlParameter(\"@" + sColumnName.ToUpper() + "\", " + ((bIsNullable) ? "(" + sColumnName.ToLower() + " == null ? (object)DBNull.Value : " + sColumnName.ToLower() + ")" : sColumnName.ToLower()) + ")"; break;
						case Layer.SOURCE_TYPE_OLEDB: break;
						default: break;
					}
				}
				else
				{
					if (this.sColumnsSQLSet.Length > 0) this.sColumnsSQLSet += ", ";
					this.sColumnsSQLSet += sColumnName.ToUpper() + " = @" + sColumnName.ToUpper();

					if (this.sColumnsSPSQLSet.Length > 0) this.sColumnsSPSQLSet += ", ";
					this.sColumnsSPSQLSet += "@" + sColumnName.ToUpper() + " " + sDataType + sDataTypeLenght;
				}
				// Every column, key or not, goes into the select list and into the all-column
				// variable list.
				if (this.sColumnsSQL.Length > 0) this.sColumnsSQL += ", ";
				this.sColumnsSQL += sColumnName.ToUpper();

				if (this.sColumnsSQLVariables.Length > 0) this.sColumnsSQLVariables += ", ";
				this.sColumnsSQLVariables += "@" + sColumnName.ToUpper();

				// The insert lists skip a column only when it is both a key column and an identity
				// column, so the database assigns that value. Example: an identity key Id plus a
				// Name column gives INSERT INTO T (NAME) VALUES (@NAME).
				if ((bIsPrimaryKey == false) || (bColumnIsIdentity == false))
				{
					if (this.sColumnsSQLInsert.Length > 0) this.sColumnsSQLInsert += ", ";
					this.sColumnsSQLInsert += sColumnName.ToUpper();

					if (this.sColumnsSQLInsertVariables.Length > 0) this.sColumnsSQLInsertVariables += ", ";
					this.sColumnsSQLInsertVariables += "@" + sColumnName.ToUpper();
				}

				// Indexes []
				if (this.IndexesColumnsCollection.ContainsKey(sColumnName))
				{
					// For each index containing this column, the column is appended to all five
					// per-index strings. Columns join an index's fragments in table column order,
					// not in the index's own key order.
					foreach (string sIndexName in (List<string>)this.IndexesColumnsCollection[sColumnName])
					{
						// Parameter
						if (!this.ColumnsIndexesParameterCollection.ContainsKey(sIndexName)) this.ColumnsIndexesParameterCollection.Add(sIndexName, string.Empty);
						// Strings are immutable, so each per-index string is read, extended with a
						// separator and the new column, and stored back under the same key.
						string sIndexColumns = (string)this.ColumnsIndexesParameterCollection[sIndexName];
						if (sIndexColumns.Length > 0) sIndexColumns += ", ";
						sIndexColumns += sColumnType + " " + sColumnName.ToLower();
						this.ColumnsIndexesParameterCollection[sIndexName] = sIndexColumns;
						// Parameter Passthrow
						if (!this.ColumnsIndexesParameterPassthrowCollection.ContainsKey(sIndexName)) this.ColumnsIndexesParameterPassthrowCollection.Add(sIndexName, string.Empty);
						string sIdxColPassthrow = (string)this.ColumnsIndexesParameterPassthrowCollection[sIndexName];
						if (sIdxColPassthrow.Length > 0) sIdxColPassthrow += ", ";
						sIdxColPassthrow += sColumnName.ToLower();
						this.ColumnsIndexesParameterPassthrowCollection[sIndexName] = sIdxColPassthrow;
						// SQLParameterVariables
						if (!this.ColumnsIndexesSQLParameterVariablesCollection.ContainsKey(sIndexName)) this.ColumnsIndexesSQLParameterVariablesCollection.Add(sIndexName, string.Empty);
						string sIdxSQLVars = (string)this.ColumnsIndexesSQLParameterVariablesCollection[sIndexName];
						if (sIdxSQLVars.Length > 0) sIdxSQLVars += " AND ";
						sIdxSQLVars += sColumnName.ToUpper() + " = @" + sColumnName.ToUpper();
						this.ColumnsIndexesSQLParameterVariablesCollection[sIndexName] = sIdxSQLVars;
						// SPSQLParameterVariables
						if (!this.ColumnsIndexesSPSQLParameterVariablesCollection.ContainsKey(sIndexName)) this.ColumnsIndexesSPSQLParameterVariablesCollection.Add(sIndexName, string.Empty);
						string sIdxSPSQLVars = (string)this.ColumnsIndexesSPSQLParameterVariablesCollection[sIndexName];
						if (sIdxSPSQLVars.Length > 0) sIdxSPSQLVars += ", ";
						sIdxSPSQLVars += "@" + sColumnName.ToUpper() + " " + sDataType + sDataTypeLenght;
						this.ColumnsIndexesSPSQLParameterVariablesCollection[sIndexName] = sIdxSPSQLVars;
						// SQLParameterValues
						if (!this.ColumnsSQLParameterValuesCollection.ContainsKey(sIndexName)) this.ColumnsSQLParameterValuesCollection.Add(sIndexName, string.Empty);
						string sIdxSQLParVal = (string)this.ColumnsSQLParameterValuesCollection[sIndexName];
						if (sIdxSQLParVal.Length > 0) sIdxSQLParVal += ", ";
						switch (this.SourceType)
						{
							case Layer.SOURCE_TYPE_MSSQLCE: sIdxSQLParVal += "new System.Data.SqlServerCe.SqlCeParameter(\"@" + sColumnName.ToUpper() + "\", " + ((bIsNullable) ? "(" + sColumnName.ToLower() + " == null ? (object)DBNull.Value : " + sColumnName.ToLower() + ")" : sColumnName.ToLower()) + ")"; break;
							case Layer.SOURCE_TYPE_MSSQLSRV: sIdxSQLParVal += "new System.Data.SqlClient.SqlParameter(\"@" + sColumnName.ToUpper() + "\", " + ((bIsNullable) ? "(" + sColumnName.ToLower() + " == null ? (object)DBNull.Value : " + sColumnName.ToLower() + ")" : sColumnName.ToLower()) + ")"; break;
							case Layer.SOURCE_TYPE_OLEDB: break;
							default: break;
						}
						this.ColumnsSQLParameterValuesCollection[sIndexName] = sIdxSQLParVal;
					}
				}
			}
		}

		/// <summary>
		/// Gerar o arquivo BE
		/// </summary>
		private void GenerateBE()
		{
			// The entity file goes to OutputFolder[/<source>]/BE/<ClassName>.cs, the parts joined with
			// Path.DirectorySeparatorChar, and replaces any existing file.
			string sOutputFolder = this.OutputFolder + this.DBLocalizedNamespacePath + Path.DirectorySeparatorChar + "BE";
			// The folder is created first so the StreamWriter can open the file inside it. Passing
			// false overwrites any existing file instead of appending to it.
			if (!Directory.Exists(sOutputFolder)) Directory.CreateDirectory(sOutputFolder);
			StreamWriter objStreamWriter = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + this.ClassName + ".cs", false);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Collections;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Collections.Generic;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Text;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			// The namespace is Namespace, then the localization suffix, then .BE. GenerateDAL and
			// GenerateBLL build theirs from the same root with .DAL and .BLL.
			objStreamWriter.WriteLine(this.IdentLevels[0] + "namespace " + this.Namespace + this.DBLocalizedNamespaceSuffix + ".BE");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Table " + this.Table);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Generated by C# LayerBuilder");
			// Stamps the local time of generation, so regenerated files differ even when the
			// schema did not change.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// " + DateTime.Now.ToString());
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// http://codegen.example/");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "public class " + this.ClassName);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "{");
			// Backing fields are written first, then the property blocks, each line indented two
			// levels to sit inside the class.
			foreach (string sCode in this.Properties) objStreamWriter.WriteLine(this.IdentLevels[2] + sCode);
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			foreach (string sCode in this.Accessors) objStreamWriter.WriteLine(this.IdentLevels[2] + sCode);
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Entity this.Properties");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <returns>Collection this.Properties</returns>");
			// ItemParameter returns one parameter per column in column order, including an
			// identity key. The generated DAL Insert and Update methods pass this whole array to
			// the database.
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter.WriteLine(this.IdentLevels[2] + "public System.Data.SqlServerCe.SqlCeParameter[] ItemParameter()");
					objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
					objStreamWriter.WriteLine(this.IdentLevels[3] + "List<System.Data.SqlServerCe.SqlCeParameter> oParameters = new List<System.Data.SqlServerCe.SqlCeParameter>();");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objStreamWriter.WriteLine(this.IdentLevels[2] + "public System.Data.SqlClient.SqlParameter[] ItemParameter()");
					objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
					objStreamWriter.WriteLine(this.IdentLevels[3] + "List<System.Data.SqlClient.SqlParameter> oParameters = new List<System.Data.SqlClient.SqlParameter>();");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			foreach (string sCode in this.ParametersCollection) objStreamWriter.WriteLine(this.IdentLevels[3] + sCode);
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return oParameters.ToArray();");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "}");
			objStreamWriter.Close();
		}

		/// <summary>
		/// Gerar os arquivos DAL
		/// </summary>
		private void GenerateDAL()
		{
			// The DAL folder receives two files. <ClassName>_Base_DAL.cs holds all generated
			// methods, and _temp_<ClassName>_DAL.cs holds an empty derived class. Both are
			// overwritten on each run.
			string sOutputFolder = this.OutputFolder + this.DBLocalizedNamespacePath + Path.DirectorySeparatorChar + "DAL";
			if (!Directory.Exists(sOutputFolder)) Directory.CreateDirectory(sOutputFolder);
			StreamWriter objStreamWriter = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + this.ClassName + "_Base_DAL.cs", false);
			StreamWriter objStreamWriter2 = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + "_temp_" + this.ClassName + "_DAL.cs", false);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Collections.Generic;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Text;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Data;");
			// The using directives differ by source: generated MSSQLCE code calls SqlCE.SqlHelper
			// and generated MSSQLSRV code calls SqlSrv.SqlHelper. These aliases must resolve in
			// the project that compiles the output.
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Data.SqlServerCe;");
					objStreamWriter.WriteLine(this.IdentLevels[0] + "using SqlCE = Microsoft.ApplicationBlocks.Data.CE;");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objStreamWriter.WriteLine(this.IdentLevels[0] + "using SqlSrv = Microsoft.ApplicationBlocks.Data;");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "namespace " + this.Namespace + this.DBLocalizedNamespaceSuffix + ".DAL");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Table " + this.Table);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Generated by C# LayerBuilder");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// " + DateTime.Now.ToString());
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// http://codegen.example/");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "public class " + this.ClassName + "_Base_DAL");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Load entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// Load turns one DataRow into an entity using the per-column lines. Select and every
			// Select_<index> call it.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "private static " + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " Load(DataRow oRow)");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " oReturn = new " + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + "();");
			foreach (string sCode in this.LoadDataCollection) objStreamWriter.WriteLine(this.IdentLevels[3] + sCode);
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return oReturn;");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Insert entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int Insert(" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " o" + this.ClassName + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			// For MSSQLCE, Insert runs an inline INSERT over the insertable columns with the
			// entity's ItemParameter array. When the key is an identity column, a second command
			// follows the insert and its result is returned.
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					if (this.HasIdentityColumn == true)
					{
						objStreamWriter.WriteLine(this.IdentLevels[3] + "SqlCE.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"INSERT INTO " + this.Table.ToUpper() + " (" + this.sColumnsSQLInsert + ") VALUES (" + this.sColumnsSQLInsertVariables + ")\", o" + this.ClassName + ".ItemParameter());");
						objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlCE.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"SELECT @@IDENTITY\");");
					}
					else
					{
						objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlCE.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"INSERT INTO " + this.Table.ToUpper() + " (" + this.sColumnsSQLInsert + ") VALUES (" + this.sColumnsSQLInsertVariables + ")\", o" + this.ClassName + ".ItemParameter());");
					}
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					// The procedure name must match the one created by GenerateSQLScript, e.g.
					// dbo.PRC_CUSTOMER_INSERT for table Customer. With an identity key the procedure
					// selects the new identity, which is returned to the caller.
					objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + (this.HasIdentityColumn ? "Convert.ToInt32(SqlSrv.SqlHelper.ExecuteScalar(" : "SqlSrv.SqlHelper.ExecuteNonQuery(") + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_INSERT\", o" + this.ClassName + ".ItemParameter())" + (this.HasIdentityColumn ? ")" : "") + ";");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Search entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// Select takes the key columns as arguments, e.g. Select(int id). It returns null when
			// no row matches, and otherwise the entity loaded from the first row.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static " + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " Select(" + this.sColumnsKeyParameter + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlCE.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper() + " WHERE " + this.sColumnsKeySQLParameterVariables + "\", new System.Data.SqlServerCe.SqlCeParameter[]{ " + this.sColumnsKeySQLParameterValues + " });");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					// Select calls dbo.PRC_<TABLE>_SELECT. GenerateSQLScript builds that
					// procedure's parameter list from the same key fragments, so names like @ID
					// line up.
					objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlSrv.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_SELECT\", new System.Data.SqlClient.SqlParameter[]{ " + this.sColumnsKeySQLParameterValues + " });");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[3] + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " o" + this.ClassName + " = null;");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "if (ds" + this.ClassName + ".Tables[0].Rows.Count > 0)");
			objStreamWriter.WriteLine(this.IdentLevels[4] + "o" + this.ClassName + " = " + this.ClassName + "_Base_DAL.Load(ds" + this.ClassName + ".Tables[0].Rows[0]);");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return o" + this.ClassName + ";");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			// One list-returning Select_<index> is written per non-primary-key index, in the
			// Hashtable's enumeration order rather than the order the database listed the indexes.
			// The index name appears as-is in the method name and uppercased in the procedure
			// name.
			foreach (string sIndexName in this.ColumnsIndexesParameterCollection.Keys)
			{
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Search entity by index " + sIndexName);
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "public static List<" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + "> Select_" + sIndexName + "(" + this.ColumnsIndexesParameterCollection[sIndexName] + ")");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
				switch (this.SourceType)
				{
					case Layer.SOURCE_TYPE_MSSQLCE:
						objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlCE.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper() + " WHERE " + this.ColumnsIndexesSQLParameterVariablesCollection[sIndexName] + "\", new System.Data.SqlServerCe.SqlCeParameter[]{ " + this.ColumnsSQLParameterValuesCollection[sIndexName] + " });");
						break;
					case Layer.SOURCE_TYPE_MSSQLSRV:
						// Select_<index> and Fill_<index> both call dbo.PRC_<TABLE>_FILL_<INDEX>.
						// They differ only in whether the rows are turned into entities.
						objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlSrv.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_FILL_" + sIndexName.ToUpper() + "\",  new System.Data.SqlClient.SqlParameter[]{ " + this.ColumnsSQLParameterValuesCollection[sIndexName] + " });");
						break;
					case Layer.SOURCE_TYPE_OLEDB:
						break;
					default:
						break;
				}
				objStreamWriter.WriteLine(this.IdentLevels[3] + "List<" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + "> oList" + this.ClassName + " = new List<" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + ">();");
				objStreamWriter.WriteLine(this.IdentLevels[3] + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " o" + this.ClassName + " = null;");
				// Each row becomes an entity through Load. No matching rows give an empty list,
				// not null.
				objStreamWriter.WriteLine(this.IdentLevels[3] + "foreach(DataRow dr in ds" + this.ClassName + ".Tables[0].Rows)");
				objStreamWriter.WriteLine(this.IdentLevels[3] + "{");
				objStreamWriter.WriteLine(this.IdentLevels[4] + "o" + this.ClassName + " = " + this.ClassName + "_Base_DAL.Load(dr);");
				objStreamWriter.WriteLine(this.IdentLevels[4] + "oList" + this.ClassName + ".Add(o" + this.ClassName + ");");
				objStreamWriter.WriteLine(this.IdentLevels[3] + "}");
				objStreamWriter.WriteLine(this.IdentLevels[3] + "return oList" + this.ClassName + ";");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
				objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Check if entity exists");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// For MSSQLCE, Exists counts the matching rows. For MSSQLSRV the procedure selects TOP
			// 1 1, so ExecuteScalar yields 1 when a row exists and null otherwise; Convert.ToInt32
			// turns null into 0, which gives false.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static bool Exists(" + this.sColumnsKeyParameter + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE: objStreamWriter.WriteLine(this.IdentLevels[3] + "return Convert.ToInt32(SqlCE.SqlHelper.ExecuteScalar(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"SELECT COUNT(*) FROM " + this.Table.ToUpper() + " WHERE " + this.sColumnsKeySQLParameterVariables + "\", new System.Data.SqlServerCe.SqlCeParameter[] { " + this.sColumnsKeySQLParameterValues + " })) > 0;"); break;
				case Layer.SOURCE_TYPE_MSSQLSRV: objStreamWriter.WriteLine(this.IdentLevels[3] + "return Convert.ToInt32(SqlSrv.SqlHelper.ExecuteScalar(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_EXISTS\", new System.Data.SqlClient.SqlParameter[] { " + this.sColumnsKeySQLParameterValues + " })) > 0;"); break;
				case Layer.SOURCE_TYPE_OLEDB: break;
				default: break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Fill entity list");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// Fill returns the raw first result table with all columns and does not use Load.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static DataTable Fill()");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlCE.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper() + "\");");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlSrv.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_FILL\");");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return ds" + this.ClassName + ".Tables[0];");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			// A second pass over the same index keys writes a DataTable-returning Fill_<index>
			// with the same parameter list as Select_<index>.
			foreach (string sIndexName in this.ColumnsIndexesParameterCollection.Keys)
			{
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Search entity by index " + sIndexName);
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "public static DataTable Fill_" + sIndexName + "(" + this.ColumnsIndexesParameterCollection[sIndexName] + ")");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
				switch (this.SourceType)
				{
					case Layer.SOURCE_TYPE_MSSQLCE:
						objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlCE.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper() + " WHERE " + this.ColumnsIndexesSQLParameterVariablesCollection[sIndexName] + "\", new System.Data.SqlServerCe.SqlCeParameter[]{" + this.ColumnsSQLParameterValuesCollection[sIndexName] + " });");
						break;
					case Layer.SOURCE_TYPE_MSSQLSRV:
						objStreamWriter.WriteLine(this.IdentLevels[3] + "DataSet ds" + this.ClassName + " = SqlSrv.SqlHelper.ExecuteDataset(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_FILL_" + sIndexName.ToUpper() + "\", new System.Data.SqlClient.SqlParameter[]{" + this.ColumnsSQLParameterValuesCollection[sIndexName] + " });");
						break;
					case Layer.SOURCE_TYPE_OLEDB:
						break;
					default:
						break;
				}
				objStreamWriter.WriteLine(this.IdentLevels[3] + "return ds" + this.ClassName + ".Tables[0];");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
				objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Update entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// Update passes the full ItemParameter array. The SET clause covers the non-key
			// columns and the WHERE clause the key columns, so key values identify the row and are
			// never changed.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int Update(" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " o" + this.ClassName + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlCE.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"UPDATE " + this.Table.ToUpper() + " SET " + this.sColumnsSQLSet + " WHERE " + this.sColumnsKeySQLParameterVariables + "\", o" + this.ClassName + ".ItemParameter());");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlSrv.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_UPDATE\", o" + this.ClassName + ".ItemParameter());");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Delete entity record");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// Delete takes key arguments like Select. The generated DELETE omits FROM, which T-SQL
			// accepts.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int Delete(" + this.sColumnsKeyParameter + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE: objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlCE.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"DELETE " + this.Table.ToUpper() + " WHERE " + this.sColumnsKeySQLParameterVariables + "\", new System.Data.SqlServerCe.SqlCeParameter[] { " + this.sColumnsKeySQLParameterValues + " });"); break;
				case Layer.SOURCE_TYPE_MSSQLSRV: objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlSrv.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_DELETE\", new System.Data.SqlClient.SqlParameter[] { " + this.sColumnsKeySQLParameterValues + " });"); break;
				case Layer.SOURCE_TYPE_OLEDB: break;
				default: break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Delete entity ALL records");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// DeleteAll removes every row with TRUNCATE TABLE: directly for MSSQLCE, and through
			// dbo.PRC_<TABLE>_DELETEALL for MSSQLSRV.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int DeleteAll()");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlCE.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.Text, \"TRUNCATE TABLE " + this.Table.ToUpper() + "\");");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objStreamWriter.WriteLine(this.IdentLevels[3] + "return SqlSrv.SqlHelper.ExecuteNonQuery(" + this.DBLocalizedNamespacePrefix + "Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_" + this.Table.ToUpper() + "_DELETEALL\");");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "}");
			// The second file holds <ClassName>_DAL, which derives from <ClassName>_Base_DAL. Its
			// private constructor prevents instances from outside, while the inherited static
			// methods stay callable through the derived name, as the BLL code calls them.
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Collections.Generic;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Text;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Data;");
			switch (this.SourceType)
			{
				case Layer.SOURCE_TYPE_MSSQLCE:
					objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Data.SqlServerCe;");
					objStreamWriter2.WriteLine(this.IdentLevels[0] + "using SqlCE = Microsoft.ApplicationBlocks.Data.CE;");
					break;
				case Layer.SOURCE_TYPE_MSSQLSRV:
					objStreamWriter2.WriteLine(this.IdentLevels[0] + "using SqlSrv = Microsoft.ApplicationBlocks.Data;");
					break;
				case Layer.SOURCE_TYPE_OLEDB:
					break;
				default:
					break;
			}
			objStreamWriter2.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "namespace " + this.Namespace + this.DBLocalizedNamespaceSuffix + ".DAL");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "{");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// <summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// Table " + this.Table);
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// Generated by C# LayerBuilder");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// " + DateTime.Now.ToString());
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// http://codegen.example/");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// Remark: Use this class to write custom code.");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// </summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "public class " + this.ClassName + "_DAL : " + this.ClassName + "_Base_DAL");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "{");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "/// Constructor");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "private " + this.ClassName + "_DAL() { }");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "}");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "}");
			// Both writers are closed only at the end, which flushes their buffered text to disk.
			objStreamWriter.Close();
			objStreamWriter2.Close();
		}

		/// <summary>
		/// Gerar os arquivos BLL
		/// </summary>
		private void GenerateBLL()
		{
			// Follows the same pattern as GenerateDAL: <ClassName>_Base_SVC.cs carries the
			// generated forwarding methods, and _temp_<ClassName>_SVC.cs an empty derived class
			// for custom code.
			string sOutputFolder = this.OutputFolder + this.DBLocalizedNamespacePath + Path.DirectorySeparatorChar + "BLL";
			if (!Directory.Exists(sOutputFolder)) Directory.CreateDirectory(sOutputFolder);
			StreamWriter objStreamWriter = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + this.ClassName + "_Base_SVC.cs", false);
			StreamWriter objStreamWriter2 = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + "_temp_" + this.ClassName + "_SVC.cs", false);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Collections.Generic;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Text;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Reflection;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.ComponentModel;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Data;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "namespace " + this.Namespace + this.DBLocalizedNamespaceSuffix + ".BLL");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Table " + this.Table);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Generated by C# LayerBuilder");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// " + DateTime.Now.ToString());
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// http://codegen.example/");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "public class " + this.ClassName + "_Base_SVC");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Insert entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			// DataObjectMethod, from System.ComponentModel, tags each method with its Insert,
			// Select, Fill, Update or Delete role. true marks the default method for that role, so
			// the index variants and DeleteAll are tagged false.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Insert, true)]");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int Insert(" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " o" + this.ClassName + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			// Each service method forwards to the same-named static method reached through
			// <prefix>DAL.<ClassName>_DAL, the derived DAL class. A static method with the same
			// signature declared in that derived class would be bound here instead of the base
			// one.
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Insert(o" + this.ClassName + ");");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Search entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Select, true)]");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static " + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " Select(" + this.sColumnsKeyParameter + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			// Key arguments are passed on through the pass-through fragment, which lists the same
			// lowercased names in the same order as the signature fragment.
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Select(" + this.sColumnsKeyParameterPassthrow + ");");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			foreach (string sIndexName in this.ColumnsIndexesParameterCollection.Keys)
			{
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Search entity by index " + sIndexName);
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Select, false)]");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "public static List<" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + "> Select_" + sIndexName + "(" + this.ColumnsIndexesParameterCollection[sIndexName] + ")");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
				// Index methods use the per-index pass-through string, stored under the same index
				// name as the signature string, so the argument lists match.
				objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Select_" + sIndexName + "(" + this.ColumnsIndexesParameterPassthrowCollection[sIndexName] + ");");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
				objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Check if entity exists");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static bool Exists(" + this.sColumnsKeyParameter + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Exists(" + this.sColumnsKeyParameterPassthrow + ");");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Fill entity list");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Fill, true)]");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static DataTable Fill()");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Fill();");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			foreach (string sIndexName in this.ColumnsIndexesParameterCollection.Keys)
			{
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Search entity by index " + sIndexName);
				objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Fill, false)]");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "public static DataTable Fill_" + sIndexName + "(" + this.ColumnsIndexesParameterCollection[sIndexName] + ")");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
				objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Fill_" + sIndexName + "(" + this.ColumnsIndexesParameterPassthrowCollection[sIndexName] + ");");
				objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
				objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			}
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Update entity");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Update, true)]");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int Update(" + this.DBLocalizedNamespacePrefix + "BE." + this.ClassName + " o" + this.ClassName + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Update(o" + this.ClassName + ");");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Delete entity record");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Delete, true)]");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int Delete(" + this.sColumnsKeyParameter + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.Delete(" + this.sColumnsKeyParameterPassthrow + ");");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Delete entity ALL records");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "[DataObjectMethod(DataObjectMethodType.Delete, false)]");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static int DeleteAll()");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "return " + this.DBLocalizedNamespacePrefix + "DAL." + this.ClassName + "_DAL.DeleteAll();");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "}");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Collections.Generic;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Text;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Reflection;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.ComponentModel;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Data;");
			// Only the custom-code class file imports System.Linq.
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "using System.Linq;");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "namespace " + this.Namespace + this.DBLocalizedNamespaceSuffix + ".BLL");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "{");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// <summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// Table " + this.Table);
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// Generated by C# LayerBuilder");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// " + DateTime.Now.ToString());
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// http://codegen.example/");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// Remark: Use this class to write custom code.");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "/// </summary>");
			// DataObjectAttribute marks the derived service class as a data object, and that class
			// exposes the tagged static methods it inherits.
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "[DataObjectAttribute]");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "public class " + this.ClassName + "_SVC : " + this.ClassName + "_Base_SVC");
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "{");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "/// Constructor");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter2.WriteLine(this.IdentLevels[2] + "private " + this.ClassName + "_SVC() { }");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter2.WriteLine(this.IdentLevels[1] + "}");
			objStreamWriter2.WriteLine(this.IdentLevels[0] + "}");
			objStreamWriter2.Close();
			objStreamWriter.Close();
		}

		/// <summary>
		/// Gerar arquivo da classe Connection
		/// </summary>
		private void GenerateConnection()
		{
			// Connection.cs sits at the root of OutputFolder[/<source>] (joined with
			// Path.DirectorySeparatorChar) in namespace
			// Namespace[.<source>]. Generated DAL code names it "[<source>.]Connection".
			string sOutputFolder = this.OutputFolder + this.DBLocalizedNamespacePath;
			if (!Directory.Exists(sOutputFolder)) Directory.CreateDirectory(sOutputFolder);
			StreamWriter objStreamWriter = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + "Connection.cs", false);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Collections.Generic;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "using System.Text;");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "namespace " + this.Namespace + this.DBLocalizedNamespaceSuffix);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// Generated by C# LayerBuilder");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// " + DateTime.Now.ToString());
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// http://codegen.example/");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// ");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "public static class Connection");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "{");
			// The connection string is embedded as a C# string literal. Backslashes are doubled so
			// that a server name written with one backslash appears with two in the literal and
			// compiles back to one.
			objStreamWriter.WriteLine(this.IdentLevels[2] + "private static string _connectionString = \"" + this.ConnectionString.Replace("\\","\\\\") + "\";");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// <summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// Connection string");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "/// </summary>");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "public static string ConnectionString");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "{");
			objStreamWriter.WriteLine(this.IdentLevels[3] + "get { return Connection._connectionString; }");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "}");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "}");
			objStreamWriter.Close();
		}

		/// <summary>
		/// Gerar Script das Stored Procedures.
		/// </summary>
		private void GenerateSQLScript()
		{
			// The script path is OutputFolder[/<source>]/SQL Script/SQLScript <Namespace>
			// <TABLE>.sql, e.g. "SQLScript Shop CUSTOMER.sql" for namespace Shop and table
			// Customer. Each procedure is followed by GO because CREATE PROCEDURE must start its
			// own batch.
			string sOutputFolder = this.OutputFolder + this.DBLocalizedNamespacePath + Path.DirectorySeparatorChar + "SQL Script";
			if (!Directory.Exists(sOutputFolder)) Directory.CreateDirectory(sOutputFolder);
			StreamWriter objStreamWriter = new StreamWriter(sOutputFolder + Path.DirectorySeparatorChar + "SQLScript " + this.Namespace + " " + this.Table.ToUpper() + ".sql", false);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " INSERT");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_INSERT");
			// The key parameters plus the non-key parameters declare every column once, identity
			// or not. That matches the full set ItemParameter sends by name. The ", " goes in only when
			// some column is outside the key.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "(" + this.sColumnsKeySPSQLParameterVariables + (this.sColumnsSPSQLSet.Length > 0 ? ", " + this.sColumnsSPSQLSet : "") + ")");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			// SET NOCOUNT ON suppresses the rows-affected messages inside each procedure, and it
			// is switched off again before END.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			// The INSERT uses the insertable-column lists, so an identity key declared as a
			// parameter is accepted but not inserted.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "INSERT INTO " + this.Table.ToUpper() + " (" + this.sColumnsSQLInsert + ")");
			objStreamWriter.WriteLine(this.IdentLevels[2] + "VALUES (" + this.sColumnsSQLInsertVariables + ")");
			if (this.HasIdentityColumn)
			{
				objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
				// Returns the new identity as a one-row result. The generated MSSQLSRV Insert
				// reads it with ExecuteScalar and converts it to int.
				objStreamWriter.WriteLine(this.IdentLevels[1] + "SELECT @@IDENTITY");
			}
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " SELECT");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_SELECT");
			// The SELECT, EXISTS and DELETE procedures take only the key parameters, matching the
			// key parameter array the generated DAL passes.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "(" + this.sColumnsKeySPSQLParameterVariables + ")");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper() + " WHERE " + this.sColumnsKeySQLParameterVariables);
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " EXISTS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_EXISTS");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "(" + this.sColumnsKeySPSQLParameterVariables + ")");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SELECT TOP 1 1 FROM " + this.Table.ToUpper() + " WHERE " + this.sColumnsKeySQLParameterVariables);
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " FILL");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_FILL");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper());
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			// Writes one FILL procedure per non-primary-key index, named with the uppercased index
			// name to match the DAL call and taking that index's columns as parameters.
			foreach (string sIndexName in this.ColumnsIndexesParameterCollection.Keys)
			{
				objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " FILL " + sIndexName.ToUpper());
				objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_FILL_" + sIndexName.ToUpper());
				objStreamWriter.WriteLine(this.IdentLevels[1] + "(" + this.ColumnsIndexesSPSQLParameterVariablesCollection[sIndexName] + ")");
				objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
				objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
				objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
				objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
				objStreamWriter.WriteLine(this.IdentLevels[1] + "SELECT " + this.sColumnsSQL + " FROM " + this.Table.ToUpper() + " WHERE " + this.ColumnsIndexesSQLParameterVariablesCollection[sIndexName]);
				objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
				objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
				objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
				objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
				objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			}
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " UPDATE");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_UPDATE");
			// UPDATE declares the key parameters and then the non-key parameters, the same set
			// ItemParameter sends by name.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "(" + this.sColumnsKeySPSQLParameterVariables + ", " + this.sColumnsSPSQLSet + ")");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "UPDATE " + this.Table.ToUpper() + " SET " + this.sColumnsSQLSet + " WHERE " + this.sColumnsKeySQLParameterVariables);
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " DELETE");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_DELETE");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "(" + this.sColumnsKeySPSQLParameterVariables + ")");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "DELETE " + this.Table.ToUpper() + " WHERE " + this.sColumnsKeySQLParameterVariables);
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[0] + "-- " + this.Table.ToUpper() + " DELETE ALL");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "CREATE PROCEDURE dbo.PRC_" + this.Table.ToUpper() + "_DELETEALL");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "AS");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "BEGIN");
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT ON");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			// TRUNCATE TABLE removes every row in a single statement instead of deleting them one
			// at a time.
			objStreamWriter.WriteLine(this.IdentLevels[1] + "TRUNCATE TABLE " + this.Table.ToUpper());
			objStreamWriter.WriteLine(this.IdentLevels[1] + string.Empty);
			objStreamWriter.WriteLine(this.IdentLevels[1] + "SET NOCOUNT OFF");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "END");
			objStreamWriter.WriteLine(this.IdentLevels[0] + "GO");
			objStreamWriter.WriteLine(this.IdentLevels[0] + string.Empty);
			objStreamWriter.Close();
		}
	}
}
