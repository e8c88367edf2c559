using System;
using System.Globalization;
using System.IO;
using LanroVel.Conf;
using NGettext;

namespace LanroVel
{
    /// <summary>
    /// 界面文字翻译（gettext 目录 Resource\Langs\语言代码.mo，原文为中文）
    /// </summary>
    public class T
    {
        private static ICatalog catalog = new Catalog();

        /// <summary>
        /// 当前界面语言代码（Consts.Default.AvailableLanguages 的键）
        /// </summary>
        public static string CurrLang { get; private set; } = "zh";

        /// <summary>
        /// 按通用设置的界面语言加载翻译目录，并用其日期时间格式
        /// </summary>
        public static void LoadLang()
        {
            string lang = null;
            try
            {
                General gen = Db.ReadGeneralConf();
                lang = gen?.UILanguage;
                //日期时间格式
                if (Array.IndexOf(Consts.Default.AvailableDateFormats, gen?.DateFormat) >= 0) Consts.Default.DateType = gen.DateFormat;
                if (Array.IndexOf(Consts.Default.AvailableTimeFormats, gen?.TimeFormat) >= 0) Consts.Default.TimeType = gen.TimeFormat;
                Consts.Default.ResetDateTimeFormat();
            }
            catch (Exception)
            {
            }
            LoadLang(string.IsNullOrEmpty(lang) ? SystemLang() : lang);
        }

        /// <summary>
        /// 加载指定语言的翻译目录，没有目录时显示原文
        /// </summary>
        public static void LoadLang(string lang)
        {
            CurrLang = Consts.Default.AvailableLanguages.ContainsKey(lang) ? lang : "en";
            string path = string.Format("{0}\\Resource\\Langs\\{1}.mo", Consts.Public.BasePath, CurrLang);
            catalog = new Catalog();
            try
            {
                if (File.Exists(path))
                {
                    using (FileStream fs = File.OpenRead(path))
                    {
                        catalog = new Catalog(fs, new CultureInfo(CurrLang));
                    }
                }
            }
            catch (Exception)
            {
            }
            Consts.Default.SetDefaultFont();
        }

        private static string SystemLang()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            if (name == "zh-TW" || name == "zh-HK")
            {
                return "zh-TW";
            }
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return Consts.Default.AvailableLanguages.ContainsKey(code) ? code : "en";
        }

        public static string _(string text)
        {
            return catalog.GetString(text);
        }

        public static string _(string text, params object[] args)
        {
            return string.Format(catalog.GetString(text), args);
        }

        /// <summary>
        /// 中文界面取中文，其他语言取英文
        /// </summary>
        public static string _m(string zh, string en)
        {
            return CurrLang.StartsWith("zh") ? zh : en;
        }
    }
}

namespace LanroVel.Consts
{
    /// <summary>
    /// LanroVel.T 在 Consts 下的名称
    /// </summary>
    public class T : LanroVel.T
    {
    }
}
