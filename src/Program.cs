/*
 * Starts the Windows Forms application with visual styles enabled and GDI text rendering as the
 * default, and runs dlgSetting as the main form.
 */
using System;
using System.Windows.Forms;


namespace ralnelin
{
    public static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new dlgSetting());
        }
        
        public static int GetCaptionDescription(Int32 CaptionID, String Description, Byte Lenght)
        {
            // All arguments are ignored and 0 is returned.
            return 0;
        }
    }
}
