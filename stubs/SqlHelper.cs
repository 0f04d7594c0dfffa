// Stand-in for the SQL Server data-access helper (Microsoft.ApplicationBlocks.Data), which no
// registry serves: it hands the command to CatalogDatabase, which runs it on a SQLite file.
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LayerBuilder.Stubs;

namespace Microsoft.ApplicationBlocks.Data
{
	/// <summary>
	/// Runs commands on the database that a connection string names.
	/// </summary>
	public static class SqlHelper
	{
		/// <summary>
		/// Run the command text with its parameters by name and return its rows.
		/// </summary>
		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return CatalogDatabase.ExecuteDataset(connectionString, commandType, commandText, commandParameters.Select(objParameter => (objParameter.ParameterName, objParameter.Value)));
		}
	}
}
