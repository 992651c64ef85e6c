using ralnelin.ExportConfig;
using System;
using System.Windows.Forms;

namespace ralnelin
{
    /// <summary>
    /// Главный менеджер. 
    /// Осуществляет все замимодействия линейного интерфейса с объектами системы.
    /// </summary>
    public class Main
    {

        public static dlgtGetCaptionText fpGetCaptionText;

        /// <summary>
        /// Указатель на менеджер 
        /// </summary>
        public static StdTableManager TableManager;

        /// <summary>
        /// This is a separate static field from TableManager. Activate and DeActivate never set it.
        /// </summary>
        public static StdTableManager TaRRRRRRRRRRRR;

        /// <summary>
        /// Метод возвращает информацию о состоянии системы.
        /// </summary>
        /// <returns>Возвращает 1 - если система активна. 0 - если система не активна.</returns>
        public static bool IsActivate()
        {
            if (TableManager == null)
                return false;
            return true;
        }



        /// <summary>
        /// Метод осуществляет активацию системы
        /// </summary>
        /// <returns>ERR_OK если удалось </returns>
        public static int Activate()
        {
            try
            {
                TableManager = new StdTableManager();
                return (int)enErrorsID.ERR_OK;
            }
            catch (ATLibraryException ERR)
            {
                return (ERR.GetErrorCode());
            }
            catch (ATFormatException ERFORMAT)
            {
                throw new CustomException((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
            catch (CustomException customex)
            {
                throw new CustomException((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
        }

        /// <summary>
        /// Despite its name, this only recreates TableManager, the same as Activate. Here, though,
        /// every caught error is rethrown instead of returned.
        /// </summary>
        public static int CheckSaveDeviceConfig()
        {
            try
            {
                TableManager = new StdTableManager();

                return ((int)enErrorsID.ERR_OK);
            }
            catch (ATLibraryException ERR)
            {
                throw new CustomException((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
            catch (ATFormatException ERFORMAT)
            {
                throw new CustomException((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
            catch (CustomException customex)
            {
                throw new CustomException((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }

        }


        private Main()
        {
        }

        /// <summary>
        /// Метод освобождает ресурсы занятые библиотекой.
        /// </summary>
        /// <returns>В случае успеного завершения работы возвращает ERR_OK. Иначе см. enErrors</returns>
        public static int DeActivate()
        {
            try
            {
                // Setting the field to null cannot throw, so in practice this always returns
                // ERR_OK.
                TableManager = null;
                return (int)enErrorsID.ERR_OK;
            }
            catch (ATLibraryException ERR)
            {
                return (ERR.GetErrorCode());
            }
            catch (ATFormatException ERFORMAT)
            {
                MessageBox.Show(enErrorsID.ERR_XML_FILE_INCORRECT.ToString());
                return ((int)enErrorsID.ERR_XML_FILE_INCORRECT);
            }
            catch (CustomException customex)
            {
                return ((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
            catch (Exception ERR)
            {
                return ((int)enErrorsID.ERR_FILE_WRITE_ERROR);
            }
        }


        /// <summary>
        /// Метод осуществляет инициализацию создания нового журнала.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int NewList(TableType type, enNodeType NodeType, ST_DEVICE_KEY DeviceKey )
        {
            // Calling this before Activate throws NullReferenceException on TableManager. The
            // general Exception handler turns that into ERR_FILE_WRITE_ERROR.
            try
            {
                TableManager.NewList(type, NodeType,DeviceKey);
                return (int)enErrorsID.ERR_OK;
            }
            catch (ATLibraryException ERR)
            {
                return (ERR.GetErrorCode());
            }
            catch (ATFormatException ERFORMAT)
            {
                return ((int)enErrorsID.ERR_XML_FILE_INCORRECT);
            }
            catch (Exception ERR)
            {
                return ((int)enErrorsID.ERR_FILE_WRITE_ERROR);
            }
        }

        /// <summary>
        /// Метод осуществляет сохранения текущего состояния системы в файе конфигурации.
        /// </summary>
        /// <returns></returns>
        public static int Save()
        {
            // There is no try/catch here, so errors from Save reach the caller as exceptions. The
            // same applies to OwerFlowFile.
            TableManager.Save();
            return (int)enErrorsID.ERR_OK;
        }

        public static bool OwerFlowFile()
        {
            return TableManager.OwerFlowFile();
        }

        /// <summary>
        /// Метод возвращает информацию о состоянии системы.
        /// </summary>
        /// <returns>Возвращает 1 - если система активна. 0 - если система не активна.</returns>
        public static bool State()
        {
            if (TableManager == null)
                return false;
            return true;
        }

    }
}
