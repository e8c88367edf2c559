/*
 * Holds process-wide defaults as static members of a partial class: shared fonts, float marker
 * values that stand in for readings, date and time format strings, the language list, key names
 * and flags that other code reads and sets. DateTimeFormat and GraphDateTimeFormat are built once
 * from DateType and TimeType when the type initializes. If DateType or TimeType is changed later,
 * ResetDateTimeFormat must be called, or the combined formats keep the old pattern. SetDefaultFont
 * points LocalFont at either CnFont or EnFont. LocalFont therefore shares one Font instance with
 * one of those fields, so disposing it would also dispose the shared font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanroVel.Conf;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Reflection;

namespace LanroVel.Consts
{
    /// <summary>
    /// 系统的默认设置
    /// </summary>
    public partial class Default
    {
        /// <summary>
        /// 适用于中文的字体
        /// </summary>
        public static Font CnFont = new System.Drawing.Font("微软雅黑", Control.DefaultFont.Size);

        /// <summary>
        /// 适用于西文的字体
        /// </summary>
        public static Font EnFont = new System.Drawing.Font("Arial", Control.DefaultFont.Size);

        /// <summary>
        /// 系统当前使用的字体
        /// </summary>
        public static Font LocalFont = new System.Drawing.Font("Arial", Control.DefaultFont.Size);

        /// <summary>
        /// 温度单位绘画
        /// </summary>
        public static Font TempUnitFont = new System.Drawing.Font("Times New Roman", Control.DefaultFont.Size);

        public const float USBTempHardware = -101;
        public const float ErrorNegative = -100;//GSP8的错误负数是-100,硬件返回的
        public const float GSP8AErrorNegativeHumi = 102;
        public const float LowDataHardware = -111;

        
        /// <summary>
        /// 888.8f cannot be stored exactly in binary, so an == comparison only matches a value
        /// produced as the same float. A double 888.8 is not equal to (double)888.8f.
        /// </summary>
        public const float ComErrorTemp = 888.8f;
        public const float ComErrorTemp_8880 = 888;
        public const float UnsedHumi = 400; // UnsedHumi：RC 可能设置无湿度功能
        public const float DataByteError = -409.5f;//数据的3个字节，可能是FAFAFA，FCFCFC，FAFAFA，极限负数是-409.4499938
        public const float USBValueSoftware = -1001; // 软件上不用的
        public const float LowValueSoftware = -1002; // 软件上不用的

        public const float UnsedValue = -1003; // 软件上不用的
        /// <summary>
        /// This one is static, not const, so it can be reassigned at run time. The marker values
        /// around it are fixed at compile time.
        /// </summary>
        public static float ErrorValueSoftware = -1000; //读出 -20.xx，转换后值通过这个判断字节UI上全部会变成 -999.9

        public const float NullValue = -9999f; // 软件上不用的

        /// <summary>
        /// 未使用的值的显示
        /// </summary>
        public const string UnsedValueDesc = "--";

        /// <summary>
        /// 数据库的日期时间格式
        /// </summary>
        public const string DBDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 数据名称的日期时间格式
        /// </summary>
        public const string DBDataNameDateTimeFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// 不适用
        /// </summary>
        public static string NotApplicable = "N/A";
        /// <summary>
        /// 不适用
        /// </summary>
        public static string NullValueDesc = " ";

        public static string illuminationSymbol = "•";

        /// <summary>
        /// 设置模式器上，屏蔽的值显示的Zero value " "
        /// </summary>
        public static DateTime ZeroDateTime1 = new DateTime(2000, 1, 1, 1, 1, 1);
        /// <summary>
        /// Year 1, January 1, midnight is the same value as DateTime.MinValue, which is also the
        /// default of an unassigned DateTime.
        /// </summary>
        public static DateTime ZeroDateTime2 = new DateTime(1, 1, 1, 0, 0, 0);

        /// <summary>
        /// C#上，显示1位小数点
        /// </summary>
        public static string OneDecimalPoint = "F1";

        /// <summary>
        /// Index 0 is the initial DateType, so the order matters. Pairs such as "dd-MM-yy" and
        /// "MM-dd-yy" read the same text differently: "01-02-03" is 1 February under the first and
        /// 2 January under the second.
        /// </summary>
        public static string[] AvailableDateFormats = new string[]
        {
           "yyyy-MM-dd",
            "dd-MM-yyyy",
            "MM-dd-yyyy",
            "yy-MM-dd",
            "dd-MM-yy",
            "MM-dd-yy",

            "yyyy/MM/dd",
            "dd/MM/yyyy",
            "MM/dd/yyyy",
            "yy/MM/dd",
            "dd/MM/yy",
            "MM/dd/yy",
        };
        public static string DateFormatEn =  "dd/MM/yyyy";
        /// <summary>
        /// This array has a single entry, so TimeType always starts as "HH:mm:ss".
        /// </summary>
        public static string[] AvailableTimeFormats = new string[]
        {
            "HH:mm:ss",
        };

        /// <summary>
        /// 数据的日期格式
        /// </summary>
        public static string DateType = AvailableDateFormats[0];
        /// <summary>
        /// 数据的时间格式
        /// </summary>
        public static string TimeType = AvailableTimeFormats[0];

        /// <summary>
        /// 日期时间格式
        /// </summary>
        public static string DateTimeFormat = DateType + " " + TimeType;

        /// <summary>
        /// 图表曲线上的日期时间格式
        /// </summary>
        public static string GraphDateTimeFormat = DateType + "\n  " + TimeType;

        /// <summary>
        /// 国际化的服务
        /// </summary>
        public static IFormatProvider FormatProvider = DateTimeFormatInfo.InvariantInfo;

        /// <summary>
        /// 语言，中文、英文
        /// </summary>
        public static Dictionary<string, string> AvailableLanguages
            = new Dictionary<string, string>() { 
            { "zh", "中文" } ,  
            { "zh-TW", "中文繁體" } ,  
            { "en","English" } , 
             {"es","Español"} ,
             {"pt","Português"} ,
             {"de","Deutsch"} ,
             {"fr","Français"} ,
             {"it","Italiano"} ,
             {"ja","にほんご"}
        };
        /// <summary>
        /// Looks up a language code from its display name by scanning AvailableLanguages. The match
        /// is exact and case-sensitive: "English" gives "en", while "english" or an unknown name
        /// gives "".
        /// </summary>
        public static string GetLanguageCode(string languageName)
        {
            foreach (var item in AvailableLanguages)
            {
                if (item.Value == languageName)
                {
                    return item.Key;
                }
            }
            return "";
        }
        public const string RootName = @"{BA3BA252-6989-4856-AAD0-F762C42DC072}";

        public const string DBKeyName = "DBPath";
        public const string FDAKeyName = "Deploy";

        public const string UpdateState = "UpdateState";

        /// <summary>
        /// Evaluated once, at type initialization. It is the directory that contains the assembly
        /// holding this code.
        /// </summary>
        public static string AssemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// SecurityPolicy and CloudSetting are reference-type statics that start as null until
        /// something assigns them, so readers must allow for null.
        /// </summary>
        public static SecurityPolicy SecurityPolicy;

        public const int EXPIRES_HINT_DAYS = 3;

        /// <summary>
        /// 是否登录超时-退出软件
        /// </summary>
        public static Boolean IsHookSystemMessage;

        /// <summary>
        /// 软件操作超时
        /// </summary>
        public static Boolean IsShowInactiveTimeoutLogin;


        /// <summary>
        /// 下次是否提示，需保存
        /// </summary>
        public static CloudSetting CloudSetting;
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public static bool ExitAppNoConfirm;
        /// <summary>
        /// 二进制值判断
        /// </summary>
        public const int ShadowIntervalValue = 3600;
        /// <summary>
        /// 设备信息的占位符
        /// </summary>
        public static string DeviceInfoPlaceHolder = "- -";
        /// <summary>
        /// Setup模式器的 冒号在中文符号"："
        /// </summary>
        public static string CaptionTail = "：";

        /// <summary>
        /// Rebuilds the combined formats from the current DateType and TimeType. With DateType
        /// "dd/MM/yyyy" and TimeType "HH:mm:ss", DateTimeFormat becomes "dd/MM/yyyy HH:mm:ss".
        /// GraphDateTimeFormat becomes "dd/MM/yyyy", a newline, two spaces and "HH:mm:ss", which
        /// puts the time on a second line of a chart label.
        /// </summary>
        public static void ResetDateTimeFormat()
        {
            Default.DateTimeFormat = Default.DateType + " " + Default.TimeType;
            Default.GraphDateTimeFormat = Default.DateType + "\n  " + Default.TimeType;
        }

        /// <summary>
        /// 设置指定的字体
        /// </summary>
        public static void SetDefaultFont()
        {
            // Lower-casing makes the check case-insensitive, so "zh-TW" matches "zh-tw". Any other
            // code, including "zh-CN", falls through to EnFont.
            string r = T.CurrLang.ToLower();
            if (r == "zh")
                LocalFont = CnFont;//设置为中文
            else if (r == "zh-tw")
                LocalFont = CnFont;//设置为中文繁体
            else
                LocalFont = EnFont;//设置为英文

        }
    }
}
