namespace ralnelin
{
	/// <summary>
	/// SpreadsheetML attribute values, indexed by the enums of ssceCodesDefs.cs: each table must
	/// keep the order of its enum.
	/// </summary>
	public class XMLDef
	{
		public static readonly string[] vssAlignment = { "Automatic", "Top", "Bottom", "Center", "Justify" };	// ssVertical
		public static readonly string[] vssType = { "Number", "DateTime", "Boolean", "String", "Error" };		// ssType
		public static readonly string[] vssPosition = { "Left", "Top", "Right", "Bottom" };					// ssPosition
		public static readonly string[] vssLineStyle = { "None", "Continuous", "Dash", "Dot", "DashDot", "DashDotDot" };	// ssLineStyle
		public static readonly string[] vssPattern = {															// ssPattern
			"None", "Solid", "Gray75", "Gray50", "Gray25", "Gray125", "Gray0625", "HorzStripe",
			"VertStripe", "ReverseDiagStripe", "DiagStripe", "DiagCross", "ThickDiagCross",
			"ThinHorzStripe", "ThinVertStripe", "ThinReverseDiagStripe", "ThinDiagStripe",
			"ThinHorzCross", "ThinDiagCross" };
		public static readonly string[] vssFormat = {															// ssFormat
			"General", "General Number", "General Date", "Long Date", "Medium Date", "Short Date",
			"Long Time", "Medium Time", "Short Time", "Currency", "Euro Currency", "Fixed",
			"Standard", "Percent", "Scientific", "Yes/No", "True/False", "On/Off" };

		/// <summary>
		/// Text as an XPath string literal, such as a sheet name in [@ss:Name=...]: in apostrophes,
		/// in quotes when it holds an apostrophe, and joined by concat() when it holds both.
		/// </summary>
		public static string XPathLiteral(string Text)
		{
			if (Text.IndexOf('\'') < 0) return "'" + Text + "'";
			if (Text.IndexOf('"') < 0) return "\"" + Text + "\"";
			return "concat('" + Text.Replace("'", "', \"'\", '") + "')";
		}
	}
}
