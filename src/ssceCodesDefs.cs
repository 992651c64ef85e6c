/*
 * Lists the choices for spreadsheet cell styling: horizontal and vertical alignment, number
 * format, fill pattern, border line style and side, value type, underline and text wrap. Several
 * end with _IsEmty or _IsEmpty, whose value lies past every real option, such as 7 in
 * ssHorizontal.
 */
using System;

namespace ralnelin
{
	public enum	ssHorizontal
	{	Automatic, Left, Center, Right, Fill, Justify, CenterAcrossSelection, _IsEmty	}
	public enum	ssVertical
	{	Automatic, Top, Bottom, Center, Justify, _IsEmty								}
	public enum	ssFormat
	{	General, General_Number, General_Date, Long_Date, Medium_Date, Short_Date, 	Long_Time, Medium_Time, Short_Time, Currency, Euro_Currency, Fixed, 	Standard, Percent, Scientific, Yes_No, True_False, On_Off			}
	public enum	ssPattern
	{	None, Solid, Gray75, Gray50, Gray25, Gray125, Gray0625, HorzStripe, 	VertStripe, ReverseDiagStripe, DiagStripe, DiagCross, ThickDiagCross, 	ThinHorzStripe, ThinVertStripe, ThinReverseDiagStripe, ThinDiagStripe, 	ThinHorzCross, ThinDiagCross, _IsEmty										}
	public enum	ssLineStyle
	{	None, Continuous, Dash, Dot, DashDot, DashDotDot, _IsEmpty					}
	public enum	ssPosition
	{	Left, Top, Right, Bottom										}
	public enum	ssType
	{	Number, DateTime, Boolean, String, Error							}
	public enum	ssUnderline
	{	None, Single, Double, SingleAccounting, DoubleAccounting, _IsEmty			}
	/// <summary>
	/// _false is 0 and _true is 1; the underscores are needed because false and true are C#
	/// keywords.
	/// </summary>
	public enum	ssWrapText
	{	_false, _true							}
}
