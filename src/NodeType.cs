 namespace ralnelin
{
	/// <summary>
	/// Типы информационных секций представления данных
	/// </summary>
	public enum enNodeType
	{
		Autorization,
		DataTime,
		Information,
		Command,
		Config,
		State,
		DataMeas,
		Journal
	}

	public enum enTableType
	{
		/// <summary>
		/// Null is 0, the default of an unset enTableType field.
		/// </summary>
		Null,

		ConfigHeaderTable,
		ConfigDataTable,
		
		DataHeaderTable,
		DataMCInfoTable,
		DataLegendTable,
		DataMeasTable,

		InfoHeader,
		InfoData

	}

	/// <summary>
	/// Members take values 0 to 3 by position, so inserting one shifts the rest.
	/// </summary>
	public enum enExportType
	{
		Standart,
		AllInOne,
		OnDeviceKey,
		OnNodeType
	}

	public enum enMCIDShowStyle
	{
		DateTimeInRows,
		DateTimeInCollumns
	}

	/// <summary>
	/// Null is the "no session" value of a row. Sessions are numbered from 0, so Null is -1.
	/// </summary>
	public enum enRowType
	{
		Null = -1
	}
}
