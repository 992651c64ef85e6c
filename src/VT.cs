 namespace ralnelin
{
	/// <summary>
	/// Types of informational data values
	/// </summary>
	internal enum VT
	{
		/// <summary>
		/// VT_NONE is last and marks no value type.
		/// </summary>
		VT_INSTANT,				// мгновенное значение
		VT_AVERAGE,				// среднее значение
		VT_MAXIMUM,				// максимальное значение
		VT_MINIMUM,				// минимальное значение
		VT_INCREASED,			// суммарное приращение за период усреднения
		VT_INTERVAL,			// мгновенное значение за промежуток (особенный)
		VT_FIXED,				// мгновенное фиксированное значение (переносится с начала в конец периода)
		VT_INTERVAL_INCREASED,	// приращение за промежуток [t1; t2]
		VT_NONE
	}

	internal enum PT
	{
		/// <summary>
		/// P_NONE is last and marks no period.
		/// </summary>
		P_SECOND,
		P_MINUTE,
		P_HOUR,
		P_DAY,
		P_MONTH,
		P_YEAR,
		P_CURRENT,
		P_NONE
	}
	
}
