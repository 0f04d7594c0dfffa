// Stand-in for SQL Server Compact's SqlCeParameter, which no registry serves: only the
// constructor that Layer calls, keeping the name and value for the stand-in SqlHelper.
namespace System.Data.SqlServerCe
{
	/// <summary>
	/// A named parameter of a SQL Server Compact command.
	/// </summary>
	public class SqlCeParameter
	{
		/// <summary>
		/// Create a parameter with its name, e.g. "@TABLE_NAME", and its value.
		/// </summary>
		public SqlCeParameter(string parameterName, object value)
		{
			this.ParameterName = parameterName;
			this.Value = value;
		}

		internal string ParameterName { get; }

		internal object Value { get; }
	}
}
