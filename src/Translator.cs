using System.Resources;

namespace DataExchange
{
	/// <summary>
	/// The texts of the user interface, from Strings.resx.
	/// </summary>
	public static class Translator
	{
		private static readonly ResourceManager rmStrings =
			new ResourceManager("DataExchange.Strings", typeof(Translator).Assembly);
		
		public static string GetString(string sKey)
		{
			return rmStrings.GetString(sKey);
		}
	}
}
