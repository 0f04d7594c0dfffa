/*
 * Tests for Layer.Generate. Each one writes a schema to a new SQLite file through CreateLayer,
 * generates the layers of one table, then reads the written files and checks their text. That file
 * is read with SQL Server type names. xUnit builds a new instance for each test, so the
 * constructor gives every test its own temporary folder, and Dispose deletes that folder with the
 * database files and the generated output inside it. Files land under out/<source type>, in BE,
 * DAL, BLL and SQL Script subfolders, with Connection.cs at the top.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LayerBuilder;
using Microsoft.Data.Sqlite;
using Xunit;

namespace LayerBuilder.Tests
{
	/// <summary>
	/// Generates from a schema written to a temporary SQLite file and reads the files written.
	/// </summary>
	public class LayerTests : IDisposable
	{
		/// <summary>
		/// Identity key ID, two NOT NULL nvarchar columns, a numeric with precision and scale, a
		/// nullable datetime and a bit, plus two non-key indexes: IX_NAME on two columns and
		/// IX_BIRTH on one. The assertions expect the column names upper-cased in the output, e.g.
		/// FirstName becomes FIRSTNAME.
		/// </summary>
		private const string CUSTOMER =
			"CREATE TABLE Customer (ID int IDENTITY(1,1) PRIMARY KEY, FirstName nvarchar(50) NOT NULL, LastName nvarchar(50) NOT NULL, Credit numeric(18,2), BirthDate datetime, Active bit NOT NULL);" +
			"CREATE INDEX IX_NAME ON Customer (FirstName, LastName);" +
			"CREATE INDEX IX_BIRTH ON Customer (BirthDate);";

		/// <summary>
		/// The key clause lists Shop before Code while the columns are declared Code, Shop. The
		/// tests expect generated parameters in column order, (code, shop), and there is no
		/// identity column.
		/// </summary>
		private const string PRODUCT = "CREATE TABLE Product (Code nchar(10) NOT NULL, Shop int NOT NULL, Name nvarchar(40) NOT NULL, PRIMARY KEY (Shop, Code));";

		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so each test's folder name is
		/// unique.
		/// </summary>
		private readonly string sFolder = Path.Combine(Path.GetTempPath(), "LayerTests" + Guid.NewGuid().ToString("N"));

		public LayerTests()
		{
			Directory.CreateDirectory(this.sFolder);
		}

		public void Dispose()
		{
			// The recursive delete removes the database files too. It only succeeds because
			// CreateLayer's connection turns pooling off, so no pooled connection still holds the
			// file open.
			Directory.Delete(this.sFolder, true);
		}

		/// <summary>
		/// Write the schema to a new database file and return a Layer set up to read its table.
		/// </summary>
		private Layer CreateLayer(string sSourceType, string sSchema, string sTable)
		{
			// The source type is part of the file name, so one test can generate the same table
			// for both source types. A second call with the same pair would run CREATE TABLE on a
			// file that already has the table.
			string sDatabase = Path.Combine(this.sFolder, sSourceType + sTable + ".db");
			using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + sDatabase + ";Pooling=False"))
			{
				objConnection.Open();
				// The schema constants hold several statements; this command runs all of them, so
				// the indexes follow their table.
				using (SqliteCommand objCommand = new SqliteCommand(sSchema, objConnection)) objCommand.ExecuteNonQuery();
			}
			Layer objLayer = new Layer();
			objLayer.SourceType = sSourceType;
			objLayer.ConnectionString = "Data Source=" + sDatabase;
			objLayer.Table = sTable;
			objLayer.Namespace = "Shop";
			objLayer.ClassName = sTable;
			objLayer.OutputFolder = Path.Combine(this.sFolder, "out", sSourceType);
			return objLayer;
		}

		private string Generate(string sSourceType, string sSchema, string sTable)
		{
			this.CreateLayer(sSourceType, sSchema, sTable).Generate();
			// This is the folder CreateLayer set. It holds the output only while
			// UseDBLocalizedNamespace is false; the localized test looks one level deeper.
			return Path.Combine(this.sFolder, "out", sSourceType);
		}

		private static string Read(string sFolder, params string[] sPath)
		{
			// Path.Combine(sPath) joins the subfolder and file name parts before the output folder
			// is prefixed.
			return File.ReadAllText(Path.Combine(sFolder, Path.Combine(sPath)));
		}

		[Fact]
		public void SqlServerWritesTheClassesAndTheProcedureScriptOfTheTable()
		{
			string sOutput = this.Generate(Layer.SOURCE_TYPE_MSSQLSRV, LayerTests.CUSTOMER, "Customer");
			string sEntity = LayerTests.Read(sOutput, "BE", "Customer.cs");
			string sDataAccess = LayerTests.Read(sOutput, "DAL", "Customer_Base_DAL.cs");
			string sService = LayerTests.Read(sOutput, "BLL", "Customer_Base_SVC.cs");
			string sScript = LayerTests.Read(sOutput, "SQL Script", "SQLScript Shop CUSTOMER.sql");
			Assert.Contains("namespace Shop.BE", sEntity);
			Assert.Contains("public int ID", sEntity);
			Assert.Contains("public string FIRSTNAME", sEntity);
			Assert.Contains("public decimal? CREDIT", sEntity);
			Assert.Contains("public DateTime? BIRTHDATE", sEntity);
			Assert.Contains("public bool ACTIVE", sEntity);
			// A nullable column sends DBNull.Value when its field is null.
			Assert.Contains("new System.Data.SqlClient.SqlParameter(\"@CREDIT\", (this._credit == null ? (object)DBNull.Value : this._credit))", sEntity);
			Assert.Contains("public static BE.Customer Select(int id)", sDataAccess);
			Assert.Contains("public static List<BE.Customer> Select_IX_NAME(string firstname, string lastname)", sDataAccess);
			Assert.Contains("public static DataTable Fill_IX_BIRTH(DateTime? birthdate)", sDataAccess);
			Assert.Contains("public class Customer_DAL : Customer_Base_DAL", LayerTests.Read(sOutput, "DAL", "_temp_Customer_DAL.cs"));
			Assert.Contains("return DAL.Customer_DAL.Select_IX_NAME(firstname, lastname);", sService);
			Assert.Contains("public class Customer_SVC : Customer_Base_SVC", LayerTests.Read(sOutput, "BLL", "_temp_Customer_SVC.cs"));
			// Removing "\r" makes the newline checks hold whatever line ending the generator
			// writes.
			Assert.Contains("namespace Shop\n", LayerTests.Read(sOutput, "Connection.cs").Replace("\r", string.Empty));
			Assert.Contains("CREATE PROCEDURE dbo.PRC_CUSTOMER_FILL_IX_NAME\n\t(@FIRSTNAME nvarchar(50), @LASTNAME nvarchar(50))", sScript.Replace("\r", string.Empty));
			Assert.Contains("UPDATE CUSTOMER SET FIRSTNAME = @FIRSTNAME, LASTNAME = @LASTNAME, CREDIT = @CREDIT, BIRTHDATE = @BIRTHDATE, ACTIVE = @ACTIVE WHERE ID = @ID", sScript);
			// Every procedure that the DAL calls is created by the script.
			MatchCollection objCalls = Regex.Matches(sDataAccess, "\"(dbo\\.PRC_\\w+)\"");
			// The Customer DAL is expected to call exactly 11 stored procedures.
			Assert.Equal(11, objCalls.Count);
			// The trailing newline makes each name match whole, so a shorter name cannot be
			// satisfied by a longer one that starts with it, such as PRC_CUSTOMER_FILL_IX_NAME.
			foreach (Match objCall in objCalls) Assert.Contains("CREATE PROCEDURE " + objCall.Groups[1].Value + "\n", sScript.Replace("\r", string.Empty));
		}

		[Fact]
		public void LoadUnboxesEachNumericColumnAsTheTypeThatTheProviderReturns()
		{
			string sDataAccess = LayerTests.Read(this.Generate(Layer.SOURCE_TYPE_MSSQLSRV, "CREATE TABLE Reading (ID int IDENTITY(1,1) PRIMARY KEY, Level tinyint NOT NULL, Value float NOT NULL, Ratio real);", "Reading"), "DAL", "Reading_Base_DAL.cs");
			// Each numeric type is unboxed as the CLR type for it: tinyint to byte, float to
			// double, and real to float. The nullable RATIO is checked against DBNull before the
			// cast to float?.
			Assert.Contains("oReturn.LEVEL = (byte)oRow[\"LEVEL\"];", sDataAccess);
			Assert.Contains("oReturn.VALUE = (double)oRow[\"VALUE\"];", sDataAccess);
			Assert.Contains("oReturn.RATIO = (oRow[\"RATIO\"] == DBNull.Value ? (null) : ((float?)oRow[\"RATIO\"]));", sDataAccess);
		}

		[Fact]
		public void CompactWritesTheClassesWithInlineSqlAndNoScript()
		{
			string sOutput = this.Generate(Layer.SOURCE_TYPE_MSSQLCE, LayerTests.CUSTOMER, "Customer");
			string sDataAccess = LayerTests.Read(sOutput, "DAL", "Customer_Base_DAL.cs");
			Assert.Contains("System.Data.SqlServerCe.SqlCeParameter[] ItemParameter()", LayerTests.Read(sOutput, "BE", "Customer.cs"));
			// Compact has no stored procedures here; the DAL sends inline SQL as CommandType.Text.
			Assert.Contains("CommandType.Text, \"SELECT ID, FIRSTNAME, LASTNAME, CREDIT, BIRTHDATE, ACTIVE FROM CUSTOMER WHERE FIRSTNAME = @FIRSTNAME AND LASTNAME = @LASTNAME\"", sDataAccess);
			Assert.Contains("\"UPDATE CUSTOMER SET FIRSTNAME = @FIRSTNAME, LASTNAME = @LASTNAME, CREDIT = @CREDIT, BIRTHDATE = @BIRTHDATE, ACTIVE = @ACTIVE WHERE ID = @ID\"", sDataAccess);
			Assert.DoesNotContain("PRC_", sDataAccess);
			Assert.True(File.Exists(Path.Combine(sOutput, "DAL", "_temp_Customer_DAL.cs")));
			Assert.Contains("Customer_DAL.Fill_IX_BIRTH(birthdate)", LayerTests.Read(sOutput, "BLL", "Customer_Base_SVC.cs"));
			Assert.True(File.Exists(Path.Combine(sOutput, "BLL", "_temp_Customer_SVC.cs")));
			Assert.True(File.Exists(Path.Combine(sOutput, "Connection.cs")));
			// The Compact source writes no procedure script, not even its folder.
			Assert.False(Directory.Exists(Path.Combine(sOutput, "SQL Script")));
		}

		[Theory]
		[InlineData(Layer.SOURCE_TYPE_MSSQLCE)]
		[InlineData(Layer.SOURCE_TYPE_MSSQLSRV)]
		public void LocalizedNamespaceWritesUnderTheSourceFolderAndNamespace(string sSourceType)
		{
			Layer objLayer = this.CreateLayer(sSourceType, LayerTests.CUSTOMER, "Customer");
			objLayer.UseDBLocalizedNamespace = true;
			objLayer.Generate();
			// With the localized namespace, output goes under an extra folder named for the source
			// type, and the namespaces, type references and Connection class gain that segment.
			string sOutput = Path.Combine(objLayer.OutputFolder, sSourceType);
			Assert.Contains("namespace Shop." + sSourceType + ".BE", LayerTests.Read(sOutput, "BE", "Customer.cs"));
			string sDataAccess = LayerTests.Read(sOutput, "DAL", "Customer_Base_DAL.cs");
			Assert.Contains("namespace Shop." + sSourceType + ".DAL", sDataAccess);
			Assert.Contains("private static " + sSourceType + ".BE.Customer Load(DataRow oRow)", sDataAccess);
			Assert.Contains("(" + sSourceType + ".Connection.ConnectionString, ", sDataAccess);
			Assert.Contains("return " + sSourceType + ".DAL.Customer_DAL.Insert(oCustomer);", LayerTests.Read(sOutput, "BLL", "Customer_Base_SVC.cs"));
			Assert.Contains("namespace Shop." + sSourceType + "\n", LayerTests.Read(sOutput, "Connection.cs").Replace("\r", string.Empty));
			// Only the SQL Server source writes the script.
			Assert.Equal(sSourceType == Layer.SOURCE_TYPE_MSSQLSRV, File.Exists(Path.Combine(sOutput, "SQL Script", "SQLScript Shop CUSTOMER.sql")));
		}

		[Fact]
		public void PropertyLeftNullIsRefusedByName()
		{
			Layer objLayer = this.CreateLayer(Layer.SOURCE_TYPE_MSSQLSRV, LayerTests.CUSTOMER, "Customer");
			objLayer.ClassName = null;
			// The null property is reported as "<name> is NULL!" in a plain Exception.
			Exception objException = Assert.Throws<Exception>(() => objLayer.Generate());
			Assert.Equal("ClassName is NULL!", objException.Message);
			// The check happens before anything is written, so the output folder is never created.
			Assert.False(Directory.Exists(objLayer.OutputFolder));
		}

		[Fact]
		public void IdentityKeyIsLeftOutOfTheInsertAndBringsTheNewIdentity()
		{
			string sCompact = LayerTests.Read(this.Generate(Layer.SOURCE_TYPE_MSSQLCE, LayerTests.CUSTOMER, "Customer"), "DAL", "Customer_Base_DAL.cs");
			// The identity column ID is left out of the Compact INSERT; a second statement, SELECT
			// @@IDENTITY, fetches the new key.
			Assert.Contains("\"INSERT INTO CUSTOMER (FIRSTNAME, LASTNAME, CREDIT, BIRTHDATE, ACTIVE) VALUES (@FIRSTNAME, @LASTNAME, @CREDIT, @BIRTHDATE, @ACTIVE)\"", sCompact);
			Assert.Contains("CommandType.Text, \"SELECT @@IDENTITY\")", sCompact);
			string sOutput = this.Generate(Layer.SOURCE_TYPE_MSSQLSRV, LayerTests.CUSTOMER, "Customer");
			// The SQL Server DAL returns the scalar of the insert procedure converted to int.
			Assert.Contains("return Convert.ToInt32(SqlSrv.SqlHelper.ExecuteScalar(Connection.ConnectionString, CommandType.StoredProcedure, \"dbo.PRC_CUSTOMER_INSERT\", oCustomer.ItemParameter()));", LayerTests.Read(sOutput, "DAL", "Customer_Base_DAL.cs"));
			string sScript = LayerTests.Read(sOutput, "SQL Script", "SQLScript Shop CUSTOMER.sql").Replace("\r", string.Empty);
			// The procedure still declares @ID, since it is handed every item parameter, though
			// its INSERT leaves ID out and ends with SELECT @@IDENTITY.
			Assert.Contains("PRC_CUSTOMER_INSERT\n\t(@ID int, @FIRSTNAME nvarchar(50), @LASTNAME nvarchar(50), @CREDIT numeric(18, 2), @BIRTHDATE datetime, @ACTIVE bit)", sScript);
			Assert.Contains("INSERT INTO CUSTOMER (FIRSTNAME, LASTNAME, CREDIT, BIRTHDATE, ACTIVE)\n\t\tVALUES (@FIRSTNAME, @LASTNAME, @CREDIT, @BIRTHDATE, @ACTIVE)\n\t\n\tSELECT @@IDENTITY", sScript);
		}

		[Fact]
		public void CompositeKeyGivesItsParametersInColumnOrderAndIsInserted()
		{
			string sOutput = this.Generate(Layer.SOURCE_TYPE_MSSQLCE, LayerTests.PRODUCT, "Product");
			string sDataAccess = LayerTests.Read(sOutput, "DAL", "Product_Base_DAL.cs");
			Assert.Contains("public static BE.Product Select(string code, int shop)", sDataAccess);
			// The WHERE clause and the parameter array follow column order (CODE, then SHOP), not
			// the order of the PRIMARY KEY clause.
			Assert.Contains("WHERE CODE = @CODE AND SHOP = @SHOP\", new System.Data.SqlServerCe.SqlCeParameter[] { new System.Data.SqlServerCe.SqlCeParameter(\"@CODE\", code), new System.Data.SqlServerCe.SqlCeParameter(\"@SHOP\", shop) })", sDataAccess);
			Assert.Contains("return DAL.Product_DAL.Delete(code, shop);", LayerTests.Read(sOutput, "BLL", "Product_Base_SVC.cs"));
			Assert.Contains("\"INSERT INTO PRODUCT (CODE, SHOP, NAME) VALUES (@CODE, @SHOP, @NAME)\", oProduct.ItemParameter());", sDataAccess);
			// With no identity key, the key columns are inserted like the others and no new
			// identity is read back.
			Assert.DoesNotContain("@@IDENTITY", sDataAccess);
		}

		[Fact]
		public void InsertProcedureDeclaresEachColumnOnceForAKeyThatIsNoIdentity()
		{
			string sScript = LayerTests.Read(this.Generate(Layer.SOURCE_TYPE_MSSQLSRV, LayerTests.PRODUCT, "Product"), "SQL Script", "SQLScript Shop PRODUCT.sql").Replace("\r", string.Empty);
			// The greedy .* stops at the line's end, so it captures the whole parameter list of
			// the insert procedure up to the closing parenthesis before the newline.
			string sDeclarations = Regex.Match(sScript, "PRC_PRODUCT_INSERT\n\t\\((.*)\\)\n").Groups[1].Value;
			// Each of the three columns is declared exactly once, keys included, in column order.
			Assert.Equal(new[] { "@CODE nchar(10)", "@SHOP int", "@NAME nvarchar(40)" }, sDeclarations.Split(", "));
			Assert.DoesNotContain("@@IDENTITY", sScript);
			// A link table has every column in the key and so no non-key parameter to join on.
			string sLinkScript = LayerTests.Read(this.Generate(Layer.SOURCE_TYPE_MSSQLSRV, "CREATE TABLE BookAuthor (Isbn nchar(13) NOT NULL, AuthorId int NOT NULL, PRIMARY KEY (Isbn, AuthorId));", "BookAuthor"), "SQL Script", "SQLScript Shop BOOKAUTHOR.sql").Replace("\r", string.Empty);
			// Every column of BookAuthor is in the key, and the insert procedure still declares
			// both.
			Assert.Contains("PRC_BOOKAUTHOR_INSERT\n\t(@ISBN nchar(13), @AUTHORID int)\n", sLinkScript);
		}

		[Fact]
		public void PrimaryKeyIndexGivesNoSelectMethod()
		{
			string sOutput = this.Generate(Layer.SOURCE_TYPE_MSSQLSRV, LayerTests.CUSTOMER, "Customer");
			string sDataAccess = LayerTests.Read(sOutput, "DAL", "Customer_Base_DAL.cs");
			// The leading space and "(" pick out Select_ method declarations. Sorting makes the
			// check independent of order: only the two non-key indexes give one, and the
			// primary-key index gives none.
			Assert.Equal(new[] { "IX_BIRTH", "IX_NAME" }, Regex.Matches(sDataAccess, @" Select_(\w+)\(").Select(objMatch => objMatch.Groups[1].Value).OrderBy(sName => sName));
			// The script has no fill procedure for the primary-key index either.
			Assert.DoesNotContain("FILL_PK", LayerTests.Read(sOutput, "SQL Script", "SQLScript Shop CUSTOMER.sql"));
		}
	}
}
