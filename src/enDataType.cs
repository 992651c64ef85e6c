 namespace ralnelin
{
	public enum enDataType
	{
		/// <summary>
		/// Values pair up: each even code is a caption and the odd code after it (code + 1) is its
		/// value, e.g. 0x504 caption, 0x505 value.
		/// </summary>
		Null = 0x0000,



		/// <summary>
		/// Config header codes use the 0x500 block and data header codes the 0x600 block; keep new
		/// codes inside their block.
		/// </summary>
		CfgHeader_DataTime = 0x500, 		//Дата-время запроса конфигурации
		CfgHeader_DataTimeVal = 0x501,		

		CfgHeader_DeviceVersionName = 0x502, //имя конфигурации
		CfgHeader_DeviceVersionNameVal = 0x503,	

		CfgHeader_ObjAddress = 0x504,
		CfgHeader_ObjAddressVal = 0x505,

		CfgHeader_DevAddress = 0x506,
		CfgHeader_DevAddressVal = 0x507,

		CfgHeader_DevIdent = 0x508,					//идентификатор прибора
		CfgHeader_DevIdentVal = 0x509,			

		CfgHeader_FactoryNumber =	0x50A,			//заводской номер
		CfgHeader_FactoryNumberVal =0x50B,			

		CfgHeader_NodeType =		0x50C,			//тип запрашиваемой секции
		CfgHeader_NodeTypeVal =		0x50D,			

		DHeader_DeviceVersionName = 0x600,			//Версия прибора
		DHeader_DeviceVersionNameVal = 0x601,		

		DHeader_ObjectAddress = 0x602,				//Адрес объекта
		DHeader_ObjectAddressVal = 0x603,			

		DHeader_DeviceAddress = 0x604,				//Адрес прибора
		DHeader_DeviceAddressVal = 0x605,			

		DHeader_DeviceIdent =		0x606,			//Идентификатор прибора
		DHeader_DeviceIdentVal =	0x607,			

		DHeader_FactoryNumber =		0x608,			//заводской номер
		DHeader_FactoryNumberVal =	0x609,		

		DHeader_DateTime = 0x60A,					//дата-время опроса
		DHeader_DateTimeVal = 0x60B,				
		
		DHeader_DataType =	0x60C,					//тип данных
		DHeader_DataTypeVal =		0x60D,

		DHeader_ValueType =			0x60E,			//тип значения
		DHeader_ValueTypeVal =		0x60F,

		DHeader_Period =			0x610,			//период интегрирования [мин]
		DHeader_PeriodVal =			0x611,

		DHeader_PeriodCount =		0x612,			//количество периодов интегрирования
		DHeader_PeriodCountVal =	0x613,

		/// <summary>
		/// Here the pairing breaks: the four captions 0x614 to 0x617 come first, then their values
		/// 0x618 to 0x61B, so value = caption + 4.
		/// </summary>
		DMCInfo_MeasChannel = 0x614,				//измерительный канал
		DMCInfo_ValueGroup =	0x615,				//группа значений	
		DMCInfo_ValueType =		0x616,				//вид значения
		DMCInfo_KDE =			0x617,				//Коэффициент дествия энергии
		DMCInfo_MeasChannelVal = 0x618,				//номер измерительного канала
		DMCInfo_ValueGroupVal =	0x619,
		DMCInfo_ValueTypeVal =	0x61A,
		DMCInfo_KDEVal	=		0x61B,

		/// <summary>
		/// Legend, table dates, values and statuses sit in the 0x700 and 0x800 blocks and have no
		/// value pair.
		/// </summary>
		DMLegendTable	=		0x700,				//Таблица условных обозначений

		DMDate		=			0x800,				//Значение даты
		TableStart	=			0x801,				//Начало таблицы
		DMValue		=			0x802,				// Значениие
		DMStatus	=			0x803				//Статус
	}
}
