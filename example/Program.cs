using System;
using LayerBuilder;

namespace LayerBuilder.Example
{
	/// <summary>
	/// Generates the layers of one table, as a caller of Layer would.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Arguments: source type, connection string, table, namespace, class name, output folder,
		/// and --localized to use UseDBLocalizedNamespace.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length < 6)
			{
				Console.Error.WriteLine("usage: Example MSSQLCE|MSSQLSRV <connection string> <table> <namespace> <class name> <output folder> [--localized]");
				return 2;
			}
			Layer objLayer = new Layer();
			objLayer.SourceType = args[0];
			objLayer.ConnectionString = args[1];
			objLayer.Table = args[2];
			objLayer.Namespace = args[3];
			objLayer.ClassName = args[4];
			objLayer.OutputFolder = args[5];
			objLayer.UseDBLocalizedNamespace = args.Length > 6 && args[6] == "--localized";
			objLayer.Generate();
			Console.WriteLine("Generated " + objLayer.ClassName + " under " + objLayer.OutputFolder);
			return 0;
		}
	}
}
