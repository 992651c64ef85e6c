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

	/// <summary>
	/// The periods of PT under the short names that the data table compares with.
	/// </summary>
	internal enum enPeriodType
	{
		ss = PT.P_SECOND,
		mm = PT.P_MINUTE,
		hh = PT.P_HOUR,
		dd = PT.P_DAY,
		mt = PT.P_MONTH,
		yy = PT.P_YEAR,
		rr = PT.P_CURRENT
	}

	/// <summary>
	/// Kinds of values in extHeader.__ValueType. d_FULL is the instantaneous type (VT_INSTANT),
	/// which gets the wide value column here as in StdTableManager.
	/// </summary>
	internal enum enSpeedType
	{
		d_FULL = VT.VT_INSTANT,	// мгновенные значения
		d_POUINT,
		d_HEAT,					// тепло
		d_COLD,					// холод
		d_WATER,				// вода
		d_INFO					// информационные значения
	}
	
}
