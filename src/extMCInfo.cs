/*
 * Holds report data for one measuring channel: its numeric id, a display name, three PQ text
 * fields and the tariffs linked to the channel, each tariff an id with a description in
 * extTariffInfo.
 */
using System;

namespace ralnelin
{
    //Специализированные классы для формирования отчетов.
    /*Класс расширенной информации о метке линии
     */
    public class extMCInfo
    {
        private int _MCID;
        /// <summary>
        /// The tariffs of this channel.
        /// </summary>
        public extTariffInfo[] Tariffs;
        private String _MCIDName;
        private String _PQGroup;
        private String _PQType;
        private String _PQMSU;

        /// <summary>
        /// MCIDName starts as the id in decimal, so 17 gives "17", until a name is set; the tariff
        /// array starts empty rather than null.
        /// </summary>
        public extMCInfo(int MCID)
        {
            _MCID = MCID;
            _MCIDName = MCID.ToString();
            Tariffs = new extTariffInfo[0];
        }

        public int MCID 
        {
            get
            {            
                return _MCID;
            }
        }

        /// <summary>
        /// Copies the array into one that is a single slot longer and puts the new tariff last, so
        /// tariffs keep the order of addition and duplicates are kept.
        /// </summary>
        public void AddTariff(extTariffInfo newTariff)
        {
            extTariffInfo[] Tmp = Tariffs;
            Tariffs = new extTariffInfo[Tmp.Length + 1];
            Array.Copy(Tmp, Tariffs, Tmp.Length);

            Tariffs[Tmp.Length] = newTariff;
        }

        public String MCIDName
        {
            get
            {
                return _MCIDName;
            }
            set
            {
                _MCIDName = value;
            }
        }

        public String PQGroup
        {
            get
            {
                return _PQGroup;
            }
            set
            {
                _PQGroup = value;
            }
        }

        public String PQType
        {
            get
            {
                return _PQType;
            }
            set
            {
                _PQType = value;
            }
        }

        public String PQMSU
        {
            get
            {
                return _PQMSU;
            }
            set
            {
                _PQMSU = value;
            }
        }
    }

    /*Класс сожержит информацию о тарифе с которым связан измерительный канал
     */
    public class extTariffInfo
    {
        public int ID;
        public String Desc;

        public extTariffInfo(int ID, String Desc)
        {
            this.ID = ID;
            this.Desc = Desc;
        }
    }
}
