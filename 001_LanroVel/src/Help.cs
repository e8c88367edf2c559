/*
 * Opens the user manual: a customized build launches its website address; otherwise it shell-opens
 * the PDF under the Help folder that matches the current language. Any failure is only written to
 * the debug log.
 */
using System;
using System.Diagnostics;

namespace LanroVel
{
    /// <summary>
    /// Helping class
    /// </summary>
    public static class Help
    {
        /// <summary>
        /// Open user manual
        /// </summary>
        public static void OpenUserManual()
        {
            try
            {
                if (Consts.Segment.IsCustomized()) // open online url first
                {
                    Process.Start(Consts.Segment.WebsiteUrl);
                    return;
                }
                
                string lang = T.CurrLang;
                // zh-TW is mapped onto the zh file name, e.g. Help\zh.pdf; other languages use
                // their code unchanged.
                if (T.CurrLang == "zh-TW") lang = "zh";
                string path = string.Format("{0}\\Help\\{1}.pdf", Appliance.StartupPath, lang);
                Process.Start(path);
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
            }
        }
    }
}
