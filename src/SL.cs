/*
 * Names cell styles by ID and groups them by name prefix: header, measurement-channel info,
 * legend, data, configuration and information tables. The members take default sequential values
 * from 0. The order here therefore fixes each ID's number, and inserting a member shifts every
 * later one.
 */
namespace ralnelin
{
	//short for style IDs
	public enum SL
	{
		Default,
		DataType,

		//Шрифт заголовка таблиц
		HeaderTable_TopLeft,
		HeaderTable_TopRigth,

		HeaderTable_MiddleLeft,
		HeaderTable_MiddleRight,

		HeaderTable_BottomLeft,
		HeaderTable_BottomRight,

		HeaderTable_Space,

		//Шрифт информационных данных таблицы данных
		MCInfoTable_Header,
		MCInfoTable_Header_Single_Left,
		MCInfoTable_Header_Single_Center,
		MCInfoTable_Header_Single_Right,

		MCInfoTable_Data_Up_Left,
		MCInfoTable_Data_Up_Center,
		MCInfoTable_Data_Up_Right,

		MCInfoTable_Data_Center_Left,
		MCInfoTable_Data_Center_Center,
		MCInfoTable_Data_Center_Right,

		MCInfoTable_Data_Bottom_Left,
		MCInfoTable_Data_Bottom_Center,
		MCInfoTable_Data_Bottom_Right,
		//Шрифт заголовков таблицы
		TableLegend_State_0,
		TableLegend_State_1,
		TableLegend_State_2,
		TableLegend_State_3,
		TableLegend_State_4,
		TableLegend_State_5,
		TableLegend_State_6,

		TableLegend_Value,

		DataTable_DataTime_HEADER,
		DataTable_DataTime_Value,

		DataTable_State_White,
		DataTable_State_White_5,
		DataTable_State_0,
		DataTable_State_White_0,
		DataTable_State_1,
		DataTable_State_2,
		DataTable_State_3,
		DataTable_State_4,
		DataTable_State_5,
		DataTable_State_6,
		DataTable_Value,

		DataTable_State_Empty,

		DataTable_MC_Name,

		Cgf_Header_Table_Left,
		Cgf_Header_Table_Center,
		Cgf_Header_Table_Right,

		Cgf_Name_Table_Left,
		Cgf_Name_Table_Center,
		Cgf_Name_Table_Rigth,

		Cfg_Table_Left,
		Cfg_Table_Right,

		Cfg_Table_Left_Top,
		Cfg_Table_Left_Middle,
		Cfg_Table_Left_Bottom,

		Cfg_Table_Right_Top,
		Cfg_Table_Right_Middle,
		Cfg_Table_Right_Bottom,

		Cgf_GroupName,

		Inf_Table_Right_Top,
		Inf_Table_Left_Top,

		Inf_Table_Right_Midle,
		Inf_Table_Left_Midle,

		Inf_Table_Right_Bottom,
		Inf_Table_Left_Bottom,

		DeliverExports,
		/// <summary>
		/// Must stay last: its value equals the count of styles declared before it, so new styles
		/// go above it.
		/// </summary>
		Styles_N
	}
}
