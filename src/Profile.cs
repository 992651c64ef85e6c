using System;

namespace ralnelin
{
	/// <summary>
	/// define sizes and font names settings file
	/// </summary>
	static class Profile
	{
		public const double GlobalFontSize		= 8;
		public const String GlobalFontName		= "Tahoma";

		public const String HeaderFontName		= "Tahoma";



	

		//Размеры линий
		public const double BoldLine			= 2;
		public const double StdLine				= 1;
		public const double HearLine			= 0;

	




		/// <summary>
		///  Размер ячейки таблицы данных в характеристиках
		/// </summary>

		public const int CollumnWidthmm			= 3;
		/// <summary>
		/// CollumnWidth and CollumnRealWidth are separate constants; changing one does not change
		/// the other.
		/// </summary>
		public const int CollumnWidth			= 10;
		public const int CollumnRealWidth		= 12;

		//Начальные координаты таблицы
		public const int HeaderTableX			= 0;	//Заголовок
		public const int HeaderTableY			= 0;	//Заголовок

		public const int MCInfoTableX			= 0;	
		/// <summary>
		/// The channel info table starts at row 6, below the header table at row 0; a taller header
		/// table would overlap it.
		/// </summary>
		public const int MCInfoTableY			= 6;	

		public const int DataTableX				= 0;	//Данные


		// Размеры таблицы стстус-величина

		public const int LegendTableSizeX		= 7;	//X
		/// <summary>
		/// The legend table is 7 columns by 2 rows.
		/// </summary>
		public const int LegendTableSizeY		= 2;	//Y

		public const int TableHeaderInfo		= 5;	//информационный столбцец











		//Заголовок таблицы условных обозначений
		public const int LegengHeaderMergeAcross = LegendTableSizeX;

		//ячейки таблицы условых обозначений
		public const int LegengMergeAcross		= LegendTableSizeX;

		//Размеры пустой строчки (всегда всего -!- одна)
		public const int Empty_Row				= 1;

		//ширина заголовка столбцецов таблицы
		//equal maximal number of collumn
		public const String DataColumWidth				= "XXXXXXXXXXXXXXX";
		/// <summary>
		/// The length of these strings sets the column width: 15 characters standard, 18 extended.
		/// </summary>
		public const String DataColumWidthExtend		= "XXXXXXXXXXXXXXXXXX";
	}
}
