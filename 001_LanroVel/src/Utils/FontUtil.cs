/*
 * Chooses and applies UI fonts: it locates a Traditional Chinese font file in the system Fonts
 * folder, picks Default.LocalFont from the current language, and copies that font family onto
 * whole control trees while keeping each control's size and style. FindAndSetLocalFont should run
 * before ResetFont, which reads Default.LocalFont.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Belsavia.UI.WinForm;
using Belsavia.UI.WinForm.Controls;
using LanroVel.Consts;

namespace LanroVel.Utils
{
    class FontUtil
    {
        static string sysFontPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

        //获取繁体验字体文件
        public static string GetFontZhTW()
        {
            // The list order sets priority, and the first file that exists is returned.
            List<string> fonts = new List<string>() {
                "mingliu.ttc",
                "msjh.ttc",
                "msjhbd.ttc",
                "msjhl.ttc"
            };

            String fontPath = string.Empty;

            foreach (string name in fonts)
            {
                string fullpath = Path.Combine(sysFontPath, name);
                if (File.Exists(fullpath))
                {
                    fontPath = fullpath;
                    break;
                }
            }

            if (Path.GetExtension(fontPath).ToLower() == ".ttc")
            {
                // A .ttc path gets ",0" to select the first face in the collection, giving a path
                // ending in "mingliu.ttc,0"; if no file exists, fontPath stays empty and "" is
                // returned.
                fontPath += ",0";
            }

            return fontPath;
        }

        //对默认界面重置字体
        public static void FindAndSetLocalFont()
        {
            String lang = T.CurrLang.ToLower();
            // The comparison uses the lower-cased code, so "ZH-TW" also matches; every language
            // other than zh and zh-tw uses EnFont.
            if (lang == "zh")
            {
                Default.LocalFont = Default.CnFont;
            }
            else if (lang == "zh-tw")
            {
                Default.LocalFont = Default.CnFont;
            } else{
                Default.LocalFont = Default.EnFont;
            }
        }

        //对界面控件的字体重置
        public static void ResetFont(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                c.Font = new Font(Default.LocalFont.Name, c.Font.Size, c.Font.Style);
                if (c is Belsavia.UI.WinForm.Controls.EDataGridView)
                {
                    (c as Belsavia.UI.WinForm.Controls.EDataGridView).SetFont(Default.LocalFont);
                }

                // Recurses depth-first, so controls inside nested containers are covered too.
                if (c.Controls != null)
                {
                    ResetFont(c.Controls);
                }
            }
        }

        public static void ResetFont(Control control, Font font)
        {
            try
            {
                // Any failure is swallowed, and the control keeps its current font.
                control.Font = new Font(font.Name, control.Font.Size, control.Font.Style);
            }
            catch (Exception ex)
            {

            }
        }
    }
}
