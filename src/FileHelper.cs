/*
 * Declares a journal line record (four strings, a row number and a flag) and a Data/Config table
 * kind.
 */
namespace ralnelin
{
	 public struct StructLineJournal
    {
		public string CaptionName;
		public string DiscriptionName;
		public string DateTimeEvent;
		public string DataEvent;
		
		public int NumbRow;
		public  bool DataEvent_DatTim;
		
     
    }


	
	public enum TableType
	{
		Data, Config
	}

	

}
