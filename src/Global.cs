namespace ralnelin
{
	public enum	enCaptionsID{
		CAP_EMPTY,											// Пустой заголовок
		CAP_EXPORT_IN_EXCEL,								// Выгрузка в Excel
		/// <summary>
		/// Must stay last: its value equals the count of captions above, so new captions go before
		/// it.
		/// </summary>
		CAPS_N												// Кол-во заголовков переменных

	}

	public enum	enErrorsID{
		ERR_OK,												// нет ошибки
		ERR_INCORRECT_STRING_ID,							// ошибочный номер строки
		ERR_UNKNOWN_ERROR_CODE,								// ошибочный код ошибки
		ERR_UNKNOWN_USER_TYPE,								// ошибочный тип пользователя
		ERR_XML_FILE_INCORRECT,								// ошибочный формат файла
		ERR_INTERNAL_LIBRARY_ERROR,							// внутренняя ошибка библиотеки
		ERR_CANT_LOAD_DEVICE_LIBRARY,						// невозможно загрузить библиотеку устройств
		ERR_ERROR_IN_LOAD_LIBRARY,							// ошибка запуска библиотеки
		ERR_IMPORT_NO_SUPPORT,								// не поддерживается импорт конфигурации
		ERR_CFG_NO_SUPPORT,									// не поддерживается конфигурация устройств
		ERR_FILE_ACSESS_ERROR,								// ошибка доступа к файлу
		ERR_FILE_SIZE_ERROR,								// ошибка размера файла
		ERR_INCORRECT_SETTINGS_STRUCT,						// ошибка в структуре файла настроек
		ERR_INCORRECT_FILE_PATH,							// ошибка в файле данных
		ERR_IMPORT_INFORMATION_MO_SUPPORT,					// данные информационного объекта не поддерживаются при импорте
		ERR_INC_CALL_ORDER_FUNK,							// некорректный порядок вызову ф-ий
		ERR_FILE_WRITE_ERROR,								// ошибка записи файла
		/// <summary>
		/// Must stay last: its value is the count of error codes, so new codes go before it; ERR_OK
		/// is 0, so 0 means success.
		/// </summary>
		ERRS_N												// количество ошибок библиотеки

	}



	/// <summary>
	/// Status flags of a reading's State, one bit each, in the order of the legend.
	/// </summary>
	public enum	AT_STATUSES{
		DATA_WAS_OVERFLOW = 0x01,							// переполнение
		DATA_WAS_RESTORED = 0x02,							// значение восстановлено
		DATA_WAS_CHANGED_BY_OPERATOR = 0x04,				// изменено оператором
		DATA_VALUE_CAN_BE_NOT_ACCURATE = 0x08,				// значение может быть неточным
		DATA_PARAPMETERS_WAS_CHANGED = 0x10,				// изменены параметры
		DATA_VALUE_OUT_OF_LIMIT = 0x20,						// значение вне допустимых пределов
		DATA_WAS_DAMAGED = 0x40								// данные повреждены
	}

	/// <summary>
	/// Members take values 0 to 4 in this order; reordering changes every stored or compared value.
	/// </summary>
	public enum	enSectionType{
		SECTION_COMMAND,									// секция команд
		SECTION_CONFIG,										// секция конфигурации
		SECTION_STATE,										// секция состояний
		SECTION_DATA,										// секция данных
		SECTION_JOURNAL										// журнал событий

	}
	public enum	eDllType{
		AUDIT_LIBRARY,										// библиотеки аудита
		GROUP_LIBRARY,										// библиотеки групп устройств
		DEVICE_LIBRARY,										// библиотек устройств
		PROTOCOL_LIBRARY,									// библиотеки протоколов
		COMM_LIBRARY,										// библиотеки коммутационного уровня
		STORAGE_LIBRARY,									// библиотеки базы данных
		REPORT_LIBRARY										// библиотеки отчетов

	}
}
