using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using System.Drawing;
using LanroVel.Conf;
using System.Threading;
using System.Drawing.Imaging;
using LanroVel.Models;
using System.Linq;
using LanroVel.Devices.Usb;
using System.Net;
using LanroVel.Controls;
using LanroVel.Utils;
using Belsavia.UI.WinForm.Controls;
using LanroVel.OTA;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Belsavia.UI.WinForm;

namespace LanroVel.Consts
{
    public partial class Public
    {
        public static Form ForegroundWindow;
        /// <summary>
        /// This is safe before TempUnitC is declared, because constants are not order-dependent
        /// static fields.
        /// </summary>
        public static String Sensor1Unit = TempUnitC;
        public static String Sensor2Unit = HumiUnit;
        public static String Sensor1Name;
        public static String Sensor2Name;

        public const String TempUnitC = "°C";
        public const String TempUnitF = "°F";
        public const String HumiUnit = "%RH";
        /// <summary>
        /// Temperature calibration runs from -5 to 5 in steps of 0.1. Humidity calibration runs
        /// from -20 to 20 in steps of 1.
        /// </summary>
        public const decimal CalibrationRangMaxValueTem = 5M;
        public const decimal CalibrationRangMinValueTem = -5M;
        public const decimal CalibrationIncremntTem = 0.1M;
        public const decimal CalibrationRangMaxValueHum = 20M;
        public const decimal CalibrationRangMinValueHum = -20M;
        public const decimal CalibrationIncremntHum = 1M;

        public static User LoginUser;

        public static string companyName;
        public static string softwareType;
        public static string softwareVersion;
        public static string url;
        public static bool showGuide;
        public static bool showWelcome;
        public static bool IsQuickSetMode;
        public static Parameters QuickSetParams;
        public static bool EnableFDAModule = true;

        public static string UpdateStateValue = "0";

        public static bool RegistryReadable
        {
            get
            {
                // A fresh lookup is made on every read, so the result can change between calls.
                RegistryHelper st = RegistryHelper.GetRegistry();
                if (st != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Paths are fixed once at type load from the executable's folder and use Windows
        /// separators.
        /// </summary>
        public static string BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static string DBFilePath = string.Format("{0}\\DB\\data.db3", BasePath);
        public static string SysConfigPath = string.Format("{0}\\Resource\\SysConfig.xml", BasePath);
        public static string TemporaryFiles = string.Format("{0}\\TemporaryFiles", BasePath);
        public static XmlDocument xmlDoc = new XmlDocument();
        public static int CurveShowType { get; set; } = -1;
        public static bool showLimitLines = true;
        public static bool displayLine = false;
        public static CookieContainer cookies = new CookieContainer();
        public static bool ifAutoUploadFile = false;
        public static Email generalEmail = new Email();
        public static Email securityEmail = new Email();
        public static UploadConf uploadConf = new UploadConf();
        public static bool EnableUploadCloud = false;
        public static string JalnoDorWebsiteURL = "http://www.vendor-us.example";
        public static string RC51BlackModel = "RC-51";
        public static string RC51HBlackModel = "RC-51H";
        public static String[] Arguments;

        public static int XAxisStyle { get; set; } = 0;
        /// <summary>
        /// 数据存储图片和编码文件的格式不同，有4bytes和8bytes两种数据格式
        /// </summary>
        /// <remarks>
        /// 高温品质版RC51HB bytes是 8 ，是8bytes数据格式，其它bytes是 4 ，是4bytes数据格式。
        /// </remarks>
        public static int DataBytes = 8;

        public static DateTime DeviceTime = DateTime.Now;

        public static List<OTAServer> OTAServers = new List<OTAServer>();

        public static void loadSysConfig()
        {
            // The clock thread starts before the XML load, so it runs even if loading throws. Each
            // call starts another such thread.
            Public.ListenDeviceTime();

            xmlDoc.Load(SysConfigPath);
            XmlNode system = xmlDoc.SelectSingleNode("System/softType");
            XmlNode version = xmlDoc.SelectSingleNode("System/softwareVersion");
            XmlNode name = xmlDoc.SelectSingleNode("System/companyName");
            XmlNode add = xmlDoc.SelectSingleNode("System/emailAdd");
            XmlNode guide = xmlDoc.SelectSingleNode("System/showGuide");
            XmlNode welcome = xmlDoc.SelectSingleNode("System/showWelcome");
            // A missing node makes this throw a NullReferenceException. The two flags below need
            // "True" or "False" text, or Convert.ToBoolean throws a FormatException.
            softwareType = system.InnerText.ToString();
            softwareVersion = version.InnerText.ToString();
            companyName = name.InnerText.ToString();
            url = add.InnerText.ToString();
            showGuide = Convert.ToBoolean(guide.InnerText);
            showWelcome = Convert.ToBoolean(welcome.InnerText);
        }

        private static void ListenDeviceTime()
        {
            Thread thread = new Thread(SyncDeviceTime);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// DeviceTime moves on by one second per sleep, so it stays in step with real time only as
        /// closely as Sleep does. It starts from the value given at startup or set since then.
        /// </summary>
        private static void SyncDeviceTime()
        {
            while (true)
            {
                try
                {
                    DeviceTime = DeviceTime.AddSeconds(1);
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                }
                catch (Exception)
                {
                }
            }
        }

        public static DateTime NewDate(int year, int month, int day)
        {
            try
            {
                return new DateTime(year, month, day);
            }
            catch (Exception)
            {

                // Out-of-range parts such as month 13 or 30 February return Default.ZeroDateTime1
                // instead of throwing.
                return Default.ZeroDateTime1;
            }
        }

        public static DateTime NewDateTime(int year, int month, int day, int hour, int minute, int second)
        {
            try
            {
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception)
            {

                return Default.ZeroDateTime1;
            }
        }

        public static string GetNow()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Id auto-increments from 0 in steps of 1 and is the primary key, so rows added without an
        /// Id are numbered 0, 1, 2 and so on.
        /// </summary>
        public static System.Data.DataTable CreateTable()
        {
            DataTable dt = new DataTable();
            DataColumn num = new DataColumn();
            num.DataType = System.Type.GetType("System.Int32");
            num.ColumnName = "num";
            dt.Columns.Add(num);
            DataColumn Id = new DataColumn();
            Id.DataType = System.Type.GetType("System.Int32");
            Id.ColumnName = "Id";
            Id.AutoIncrement = true;//设置自动增加
            Id.AutoIncrementSeed = 0;//起始值
            Id.AutoIncrementStep = 1;//步长
            dt.Columns.Add(Id);
            DataColumn Time = new DataColumn();
            Time.DataType = System.Type.GetType("System.DateTime");
            Time.ColumnName = "Time";
            dt.Columns.Add(Time);

            DataColumn Value1 = new DataColumn();
            Value1.DataType = System.Type.GetType("System.Single");
            Value1.ColumnName = "Value1";
            Value1.AllowDBNull = true;
            dt.Columns.Add(Value1);
            DataColumn Value2 = new DataColumn();
            Value2.DataType = System.Type.GetType("System.Single");
            Value2.ColumnName = "Value2";
            Value2.AllowDBNull = true;
            dt.Columns.Add(Value2);
            DataColumn Value3 = new DataColumn();
            Value3.DataType = System.Type.GetType("System.Single");
            Value3.ColumnName = "Value3";
            Value3.AllowDBNull = true;
            dt.Columns.Add(Value3);
            DataColumn Value4 = new DataColumn();
            Value4.DataType = System.Type.GetType("System.Single");
            Value4.ColumnName = "Value4";
            Value4.AllowDBNull = true;
            dt.Columns.Add(Value4);
            DataColumn Mark = new DataColumn();
            Mark.DataType = System.Type.GetType("System.Boolean");
            Mark.ColumnName = "Mark";//"Measurement points" filed in software
            dt.Columns.Add(Mark);
            DataColumn Pause = new DataColumn();
            Pause.DataType = System.Type.GetType("System.Boolean");
            Pause.ColumnName = "Pause";
            dt.Columns.Add(Pause);

            DataColumn Stop = new DataColumn();
            Stop.DataType = System.Type.GetType("System.Boolean");
            Stop.ColumnName = "Stop";
            dt.Columns.Add(Stop);
            //光照
            DataColumn Illumination = new DataColumn();
            Illumination.DataType = System.Type.GetType("System.String");
            Illumination.ColumnName = "Illumination";
            dt.Columns.Add(Illumination);
            //震动
            DataColumn Vibration = new DataColumn();
            Vibration.DataType = System.Type.GetType("System.String");
            Vibration.ColumnName = "Vibration";
            dt.Columns.Add(Vibration);

            DataColumn[] PrimaryKey = new DataColumn[1];
            PrimaryKey[0] = Id;
            dt.PrimaryKey = PrimaryKey;
            return dt;
        }

        public static bool codeingEcfg(string path, Parameters rcCfg)
        {
            return true;
        }

        /// <summary>
        /// 温度值C转F
        /// </summary>
        /// <param name="value">要转换的值</param>
        /// <param name="unit">温度单位</param>
        /// <returns>转换之后的值</returns>
        public static float TempValueCToF(float value, int unit)
        {
            if (unit == 19)
            {

                try
                {
                    // Only unit code 19 converts, rounding to one decimal, so 25.0 becomes 77.0.
                    // Every other code returns the input as it is.
                    float tempF = (float)Math.Round(32 + value * 1.8, 1);
                    return tempF;
                }
                catch
                {
                    return value;
                }
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// 温度转C
        /// </summary>
        /// <param name="value"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static float TempValueFToC(float value, int t)
        {
            if (t == 19)
            {

                try
                {
                    // With code 19, 77.0 becomes 25.0. If the arithmetic throws, the value 10003
                    // is returned in place of a temperature.
                    float tempC = (float)Math.Round((value - 32) * 5 / 9, 1);
                    return tempC;
                }
                catch
                {
                    return 10003;
                }
            }
            else
            {
                return value;
            }
        }

        public static float TempCalibrationFToC(float tempValue, int unit)
        {
            float result = tempValue;
            if (unit == 19)
            {
                // Only the 5/9 scale is applied, with no 32 shift, so an offset of 1.8 in
                // Fahrenheit becomes 1.0 in Celsius. Unit codes other than 19 pass through
                // unchanged.
                result = (float)Math.Round(tempValue * 5 / 9, 1);
            }
            return result;
        }

        public static string TimeToString(long totaltime, bool isInterval)
        {
            string timeToString = string.Empty;
            if (totaltime > 0)
            {
                // For 90061 s this gives 1 day, 1 hour, 1 minute and 1 second. Zero or negative
                // totals take the fixed zero strings below.
                long day = totaltime / 60 / 60 / 24;
                long hour = totaltime % 86400 / 60 / 60;
                long minute = totaltime % 3600 / 60;
                long second = totaltime % 3600 % 60;
                if (isInterval)
                {
                    // Interval mode omits the day part, and the hour is only the hour within the
                    // day, so whole days are not shown.
                    timeToString = hour + "H " + minute + "M " + second + "S";
                }
                else
                {
                    timeToString = day + "D " + hour + "H " + minute + "M " + second + "S";
                }
            }
            else
            {
                if (isInterval)
                {
                    timeToString = "0H 0M 0S";
                }
                else
                    timeToString = "0D 0H 0M 0S";
            }
            return timeToString;
        }

        public static String TimeToString(TimeSpan timeSpan)
        {
            // This takes the components of the TimeSpan, so hours stay within 0..23 and a negative
            // span shows negative parts.
            var timeToString = string.Format("{0}D {1}H {2}M {3}S", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            return timeToString;
        }

        public static string IntervalTimeToString(long intervalValue)
        {
            string intervalTime = string.Empty;
            if (intervalValue > 0)
            {

                long day = intervalValue / 60 / 60 / 24;
                // Whole days are folded into the hours, so 90061 s reads "25H 1M 1S". TimeToString
                // in interval mode drops the days and shows "1H 1M 1S" for the same value.
                long hour = 24 * day + intervalValue % 86400 / 60 / 60;
                long minute = intervalValue % 3600 / 60;
                long second = intervalValue % 3600 % 60;
                intervalTime = hour + "H " + minute + "M " + second + "S";
            }
            else
            {
                intervalTime = "0H 0M 0S";
            }
            return intervalTime;
        }

        /// <summary>
        /// 当前时分秒转为整秒
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static long GetSeconsByDateTimeHMS(DateTime dt)
        {
            // This counts seconds since midnight, so 13:05:09 gives 47109. The maximum of 86399
            // fits in an int.
            int second = dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second;
            return second;
        }

        /// <summary>
        /// 以秒为单位,计算时间小时数
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static long GetHoursBySeconds(long seconds)
        {
            // Integer division drops any partial hour, so 7199 gives 1.
            return seconds / 60 / 60;
        }

        public static DateTime GetDateTimeBySeconds(double seconds)
        {
            DateTime dtret = DateTime.Now;
            // The format string holds no date specifiers, so the parse always lands on midnight of
            // 1 January 1970 with Kind Unspecified. No time-zone shift is applied, so 86400 gives
            // 2 January 1970 00:00:00.
            dtret = DateTime.Parse(dtret.ToString("1970-01-01 00:00:00"));
            return dtret.AddSeconds(seconds);
        }



        /// <summary>
        /// 根据小时数量以秒为单位返回相应的值
        /// </summary>
        /// <param name="hour"></param>
        /// <returns></returns>
        public static int GetSecondsByHourDesc(string hour)
        {
            try
            {
                int seconds = 0;
                float hourValue = Convert.ToSingle(hour);
                double hourInt = Math.Truncate(hourValue);
                double floatt = hourValue - hourInt;

                // Only the whole hours are scaled by 3600. The fraction is scaled by 6 and
                // truncated, so "1.5" gives 3600 + 3 = 3603 and "2" gives 7200. Text that cannot
                // be parsed returns 0.
                seconds = (int)(hourInt * 3600f) + (int)(floatt * 6f);

                return seconds;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static DateTime CalculateTimeZoneTime(string zone, DateTime localT)
        {
            try
            {
                DateTime UTC = localT;
                int addMin = 0;
                if (zone.IndexOf("UTC") != -1)
                {
                    // The hour offset is expected at index 4 with its sign, followed by two
                    // digits, as in "(UTC+08:00)", which gives +8. Any other layout throws and the
                    // catch returns localT unchanged.
                    int tmpTimeH = Convert.ToInt32(zone.Substring(4, 3));
                    int div = tmpTimeH * 60;    //小时差数

                    int tmpTimeM = Convert.ToInt32(zone.Substring(zone.IndexOf(":") + 1, 2));
                    // A positive hour adds the minutes and a negative hour subtracts them.
                    // "(UTC+05:30)" gives +330 and "(UTC-03:30)" gives -210. A zero hour takes the
                    // negative branch, so "+00:00" adds nothing.
                    if (div > 0)
                    {
                        addMin = div + tmpTimeM;
                    }
                    else
                    {
                        addMin = -(Math.Abs(div) + tmpTimeM);
                    }
                    UTC = localT.AddMinutes(addMin);
                    return UTC;
                }
                return UTC;
            }
            catch (Exception)
            {
                return localT;
            }

        }

        public static bool ContainProperty(Parameters instance, string propertyName)
        {
            if (instance != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyInfo pi = instance.GetType().GetProperty(propertyName);
                return pi != null;
            }
            return false;
        }


        /// <summary>
        /// 是否是没有使用的通道1：即"LowLimitTemp", "HighLimitTemp", "CalibrationTemp"字段都为指定值
        /// <para>uppercase指定值:300,-300,400,-400</para>
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsUnsedSensor1(Parameters instance, float value)
        {
            // The decision rests on value alone. Any one of the four marker values counts as an
            // unused channel.
            return value == 300 || value == -300 || value == 400 || value == -400;
        }

        /// <summary>
        /// 是否是没有使用的通道2：即"LowLimitTemp", "HighLimitTemp", "CalibrationTemp"字段都为指定值
        /// <para>uppercase指定值:300,-300,400,-400</para>
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsUnsedSensor2(Parameters instance, float value)
        {
            return value == 300 || value == -300 || value == 400 || value == -400;
        }


        /// <summary>
        /// 下通道1的温度上限值
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UnsedUpperSensor1(Parameters instance)
        {
            var upper = 300f;
            // The property is looked up by reflection on the runtime type. A null instance, or a
            // type without the property, falls back to 300.
            if (ContainProperty(instance, "UnsedUpperSensor1"))
            {
                upper = instance.UnsedUpperSensor1;
            }
            else
            {
                upper = 300;
            }
            return upper;
        }

        /// <summary>
        /// 下通道1的温度下限值
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UnsedLowerSensor1(Parameters instance)
        {
            var lower = -300f;
            if (ContainProperty(instance, "UnsedLowerSensor1"))
            {
                lower = instance.UnsedLowerSensor1;
            }
            else
            {
                lower = -300;
            }
            return lower;
        }

        /// <summary>
        /// 下通道2的湿度上限值
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UnsedUpperSensor2(Parameters instance)
        {
            float upper = 300f;
            if (ContainProperty(instance, "UnsedUpperSensor2"))
            {
                upper = instance.UnsedUpperSensor2;
            }
            else
            {
                upper = 300;
            }
            return upper;
        }

        /// <summary>
        /// 下通道2的湿度下限值
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UnsedLowerSensor2(Parameters instance)
        {
            float lower = -300;
            if (ContainProperty(instance, "UnsedLowerSensor2"))
            {
                lower = instance.UnsedLowerSensor2;
            }
            else
            {
                lower = -300;
            }
            return lower;
        }


        /// <summary>
        /// 通道1温度上限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UpperTempTxtToSingle(Belsavia.UI.WinForm.Controls.ETextBox TB, Parameters instance)
        {
            // Blank or whitespace-only text means the channel is unused and yields the instance's
            // marker value. Other text is parsed with the current culture and throws on
            // non-numeric input.
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedUpperSensor1(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }

        /// <summary>
        /// 通道1温度下限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float LowerTempTxtToSingle(Belsavia.UI.WinForm.Controls.ETextBox TB, Parameters instance)
        {
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedLowerSensor1(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }


        /// <summary>
        /// 通道2湿度上限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UpperHumiTxtToSingle(Belsavia.UI.WinForm.Controls.ETextBox TB, Parameters instance)
        {
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedUpperSensor2(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }

        /// <summary>
        /// 通道2湿度下限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float LowerHumiTxtToSingle(Belsavia.UI.WinForm.Controls.ETextBox TB, Parameters instance)
        {
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedLowerSensor2(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }

        /// <summary>
        /// 通道1温度上限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UpperTempTxtToSingle(TextBox TB, Parameters instance)
        {
            // This follows the same rule as the ETextBox overload, applied to a standard TextBox.
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedUpperSensor1(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }

        /// <summary>
        /// 通道1温度下限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float LowerTempTxtToSingle(TextBox TB, Parameters instance)
        {
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedLowerSensor1(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }


        /// <summary>
        /// 通道2湿度上限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UpperHumiTxtToSingle(TextBox TB, Parameters instance)
        {
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedUpperSensor2(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }

        /// <summary>
        /// 通道2湿度下限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float LowerHumiTxtToSingle(TextBox TB, Parameters instance)
        {
            if (TB.Text.Trim() == string.Empty)
            {
                return UnsedLowerSensor2(instance);
            }
            else
            {
                return System.Convert.ToSingle(TB.Text.Trim());
            }
        }



        /// <summary>
        /// 检测字符串是否是数值(IP地址)
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IsIPAddress(string ip)
        {
            try
            {
                System.Net.IPAddress iPAddress = System.Net.IPAddress.Parse(ip);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 画图并保存图片
        /// </summary>
        /// <param name="listPar"></param>
        /// 画图并保存图片
        /// <returns></returns>
        public static bool drawCurveAndSave(List<Parameters> listPar)
        {
            return drawCurveAndSaveExt(listPar, null);
        }

        public static bool drawCurveAndSave(List<Parameters> listPar, string picFilePath)
        {
            return drawCurveAndSaveExt(listPar, picFilePath);
        }

        /// <summary>
        /// 画图并保存图片
        /// </summary>
        /// <param name="listPar"></param>
        /// <returns></returns>
        private static bool drawCurveAndSaveExt(List<Parameters> listPar, string picFilePath)
        {
            try
            {
                Controls2.ECurve cc = new Controls2.ECurve();
                List<bool> callSelected = new List<bool>();
                // Every curve is flagged visible, one entry per parameter set in the same order.
                for (int i = 0; i < listPar.Count; i++)
                {
                    callSelected.Add(true);
                }
                // A single GSP8A logger maps sensor type 0 to show type 1 and type 1 to show type
                // 0. Anything else uses the sensor count. Several loggers always use show type 1.
                if (listPar.Count == 1)
                {
                    if (listPar[0].IsGSP8AProduct())
                    {
                        if (listPar[0].SensorTypeValue == 0)
                        {
                            cc.SetShowType(1);
                        }
                        else if (listPar[0].SensorTypeValue == 1)
                        {
                            cc.SetShowType(0);
                        }
                        else
                        {
                            cc.SetShowType(listPar[0].SensorNumberValue);
                        }
                    }
                    else
                    {
                        cc.SetShowType(listPar[0].SensorNumberValue);
                    }
                }
                else
                {
                    cc.SetShowType(1);
                }
                cc.CurveDisplayState = callSelected;
                cc.GetGraph(listPar);
                // A null or empty path saves through the parameterless SaveBtmp, which picks its
                // own target.
                if (string.IsNullOrEmpty(picFilePath))
                {
                    cc.SaveBtmp();
                }
                else
                {
                    cc.SaveBtmp(picFilePath);
                }
                return true;
            }
            catch (Exception)
            {
                // Failures are swallowed without logging, unlike drawCurveAndSaveExt2.
                return false;
            }
        }


        /// <summary>
        /// 画图并保存图片(2)
        /// </summary>
        /// <param name="listPar"></param>
        /// <param name="picFilePath"></param>
        /// <returns></returns>
        public static bool drawCurveAndSave2(List<Parameters> listPar, string picFilePath = null)
        {
            return drawCurveAndSaveExt2(listPar, picFilePath);
        }

        private static bool drawCurveAndSaveExt2(List<Parameters> listPar, string picFilePath)
        {
            try
            {
                Controls2.ECurve cc = new Controls2.ECurve(true, XAxisStyle);
                // An empty list throws here. The catch logs it and returns false.
                if (listPar[0].IsGSP8AProduct())
                {
                    // The comparison is against translated text, so it matches the description
                    // only in the current UI language.
                    if (listPar[0].SensorTypeTempDesc == T._("内置") || listPar[0].SensorTypeTempDesc == T._("外置凝胶瓶"))
                    {
                        // CurveShowType is static and is only filled while it is still -1. The
                        // first list drawn therefore fixes the show type for all later calls until
                        // something resets it.
                        if (CurveShowType == -1)
                        {
                            CurveShowType = 1;
                        }
                    }
                    else if (listPar[0].SensorTypeTempDesc == T._("外置"))
                    {
                        if (CurveShowType == -1)
                        {
                            CurveShowType = 0;
                        }
                    }
                    else
                    {
                        //开机未停止,内置外置探头都存在
                        if (CurveShowType == -1)
                        {
                            CurveShowType = listPar[0].SensorNumberValue;
                        }
                    }
                }
                else
                {
                    if (CurveShowType == -1)
                    {
                        CurveShowType = listPar[0].SensorNumberValue;
                    }
                }
                cc.SetShowType(CurveShowType);
                cc.GetGraph(listPar);
                cc.SaveBtmp(picFilePath);
                return true;
            }
            catch (Exception ex)
            {
                LanroVel.logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        #region 处理文本框的输入值将其变成float类型

        /// <summary>
        /// 通道1温度上限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UpperTempToSingle(string tempText, Parameters instance)
        {
            // Same rule as the text-box versions: an empty string yields the unused marker. A null
            // string throws on Trim.
            if (tempText.Trim() == string.Empty)
            {
                return UnsedUpperSensor1(instance);
            }
            else
            {
                return System.Convert.ToSingle(tempText.Trim());
            }
        }

        /// <summary>
        /// 通道1温度下限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float LowerTempToSingle(string tempText, Parameters instance)
        {
            if (tempText.Trim() == string.Empty)
            {
                return UnsedLowerSensor1(instance);
            }
            else
            {
                return System.Convert.ToSingle(tempText.Trim());
            }
        }


        /// <summary>
        /// 通道2湿度上限值
        /// </summary>
        /// <param name="TB"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static float UpperHumiToSingle(string humiText, Parameters instance)
        {
            if (humiText.Trim() == string.Empty)
            {
                return UnsedUpperSensor2(instance);
            }
            else
            {
                return System.Convert.ToSingle(humiText.Trim());
            }
        }
        #endregion

        private static List<string> _cloudSupportDeviceSN
        {
            get;
            set;
        }

        private static void GetCloudSupportDevice()
        {
            try
            {
                // The USB device initials come first and the config entries are appended after
                // them. If a step throws, whatever was gathered before it is kept. If the first
                // assignment itself fails, the list stays null.
                _cloudSupportDeviceSN = Consts.USB.DeviceList.Select(s => s.Initial).ToList();
                XmlDocument xml = new XmlDocument();
                xml.Load(SysConfigPath);
                // Every Version node needs a softwareSerial attribute. One missing attribute
                // throws, and the config entries are then left out entirely.
                List<string> cloudSupportDeviceSN = xml.SelectNodes("System/hardSerial/Version").Cast<XmlNode>().Select(s => s.Attributes["softwareSerial"].Value).ToList();
                _cloudSupportDeviceSN.AddRange(cloudSupportDeviceSN);
            }
            catch (Exception)
            {

            }
        }

        public static bool IsCloudSupportDevice(string serialnumber)
        {
            if (_cloudSupportDeviceSN == null)
            {
                GetCloudSupportDevice();
            }
            // This is a prefix match: a serial counts as supported when it starts with any
            // collected entry. While the list is still null, every call retries the load.
            return _cloudSupportDeviceSN.Exists(s => serialnumber.StartsWith(s));
        }

        /// <summary>
        /// 判断数值是不是属于不确定系列 800 -800 300 400 1000
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsNotApplicable(Object obj)
        {
            try
            {
                // A value matches when it equals Default.NotApplicable as text, or when it parses
                // to one of the listed numbers or ErrorValueSoftware. The values -300 and -400 are
                // not in this set. A null obj ends up in the catch and returns false.
                if (obj.ToString().Equals(Default.NotApplicable))
                {
                    return true;
                }
                float value;
                if (float.TryParse(obj.ToString(), out value))
                {
                    if (value == 800 ||
                        value == -800 ||
                        value == 300 ||
                        value == 400 ||
                        value == 1000 ||
                        value == Consts.Default.ErrorValueSoftware)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string ParseUserType(Object userType)
        {
            // Convert.ToString turns null into an empty string, so null and any unlisted role map
            // to the unknown label.
            switch (Convert.ToString(userType))
            {
                case "sa":
                    return T._("超级管理员");

                case "admin":
                    return T._("管理员");

                case "supervisor":
                    return T._("主管");

                case "user":
                    return T._("用户");
                default:
                    return T._("未知");


            }

        }

        /// <summary>
        /// The numeric codes have no super-admin entry. Only 0, 1 and 2 are named.
        /// </summary>
        public static string ParseUserType(int type)
        {
            if (type == 2)
            {
                return T._("管理员");
            }
            else if (type == 1)
            {
                return T._("主管");
            }
            else if (type == 0)
            {
                return T._("用户");
            }
            return T._("未知");
        }

        public static decimal NumericUpDownValue(NumericUpDown numericUpDown, decimal value)
        {
            // Out-of-range values become 0, not the nearest bound. With a range of -5..5, a value
            // of 7 gives 0.
            if (value >= numericUpDown.Minimum && value <= numericUpDown.Maximum)
            {
                return value;
            }
            else
            {
                return (decimal)0;
            }
        }

        public static bool DoQuickSetWork(Parameters p)
        {
            // Quick-set stays active only while each device has the same model as QuickSetParams.
            // A mismatch leaves the mode with a warning. Missing QuickSetParams leaves it
            // silently.
            if (IsQuickSetMode)
            {
                if (QuickSetParams == null)
                {
                    IsQuickSetMode = false;
                    return false;
                }
                if (QuickSetParams.ModelValue != p.ModelValue)
                {
                    IsQuickSetMode = false;
                    Utils.Message.ShowWarning(T._("重要：快速配置模式已退出"), -1);
                    return false;
                }
                else
                    return p.CanSet;
            }
            else
            {
                IsQuickSetMode = false;
                return false;
            }
        }


        /// <summary>
        /// 检测输入的字符是否满足任务描述的要求
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsTravelDescChar(char c)
        {
            List<char> allowzs = new List<char> { '-', ',', '.', ' ', '?', '_', '+', '/', ':', ';', '!', '"', '\'', '&' };
            // Character code 8 is backspace, so deletion still passes when this is used as a key
            // filter. Letters outside ASCII are rejected.
            bool b = (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || (c == 8) || allowzs.Contains(c);
            return b;
        }
    }

    public class Segment
    {
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);

        /// <summary>
        /// Sysinfo.dat is read as an INI file through the Windows profile API.
        /// </summary>
        private static readonly string SysinfoPath = Path.Combine(Public.BasePath, "Resource\\Sysinfo.dat");
        private static readonly string DefaultProfileString = "Unknown";


        public static SegmentType Type { get; set; }

        public static String Name { get; set; }

        public static String ServerName { get; set; }

        public static String Version { get; set; }

        public static String AppVerName
        {
            get
            {
                return $"{Name} {Version}";
            }
        }

        public static System.Drawing.Icon Icon { get; set; }

        public static System.Drawing.Image Trademark { get; set; }

        public static String WebsiteUrl { get; set; }

        public static String CloudPlatformUrl { get; set; }

        public static bool IsQCUse = false;

        public static void loadSysConfig()
        {
            loadArguments();
            // Type is set here before the switch, so the brand fields always come from the
            // Belsavia case.
            Type = SegmentType.Belsavia;
            Version = $"V{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(4)}";
            switch (Type)
            {
                case SegmentType.PrivaRo:
                    Name = "数据中心";
                    ServerName = "JCDC";
                    Icon = LanroVel.Properties.Resources.PrivaRo;
                    Trademark = LanroVel.Properties.Resources.PrivaRoLogo;
                    WebsiteUrl = "www.vendor.example";
                    CloudPlatformUrl = "http://api.vendor.example";
                    break;

                case SegmentType.Belsavia:
                    Name = "LanroVel";
                    ServerName = "LanroVel";
                    Icon = LanroVel.Properties.Resources.belsavia;
                    Trademark = LanroVel.Properties.Resources.lanroVelo;
                    WebsiteUrl = "www.loggerapp.example";
                    CloudPlatformUrl = "";
                    break;

                case SegmentType.Galtetor:
                    Name = "Galtetor Log";
                    ServerName = "GaltetorLog";
                    Icon = LanroVel.Properties.Resources.Galtetor;
                    Trademark = LanroVel.Properties.Resources.GaltetorLogo;
                    WebsiteUrl = "www.partner.example";
                    CloudPlatformUrl = "";
                    break;
                    
                // ServerName is not set in this case and keeps its previous value.
                case SegmentType.Customized:
                    Name = "LanroVel";
                    Icon = LanroVel.Utils.UIUtil.LoadUIBrandIcon("app.ico");
                    Trademark = LanroVel.Utils.UIUtil.LoadUIBrandImage("Trademark.png");
                    WebsiteUrl = "";
                    CloudPlatformUrl = "";
                    break;

                case SegmentType.Neutral:
                    Name = "DataLog";
                    ServerName = "DataLog";
                    Icon = LanroVel.Properties.Resources.Tem;
                    Trademark = null;
                    WebsiteUrl = "";
                    CloudPlatformUrl = "";
                    break;

                default:
                    break;
            }
        }

        private static void loadArguments() 
        {
            try
            {
                IsQCUse = false;
                if(Public.Arguments != null && Public.Arguments.Length >0)
                {
                    bool temBool;
                    // Only the first argument is read. "true" or "false" in any letter case is
                    // accepted, and anything else leaves IsQCUse false.
                    if(bool.TryParse(Public.Arguments[0],out temBool))
                    {
                        IsQCUse = temBool;
                    }
                    else
                    {
                        IsQCUse = false;
                    }
                }
                else
                {
                    IsQCUse = false;
                }
            }
            catch(Exception)
            {
                IsQCUse = false;
            }
        }


        /// <summary>
        /// Customized maps to the "Customer" folder, and any unlisted type falls back to Belsavia.
        /// </summary>
        public static String GetDeviceBrandFolder()
        {
            switch (Type)
            {
                case SegmentType.PrivaRo:
                    return "PrivaRo";

                case SegmentType.Belsavia:
                    return "Belsavia";

                case SegmentType.Galtetor:
                    return "Galtetor";

                case SegmentType.Customized:
                    return "Customer";

                case SegmentType.Neutral:
                    return "Neutral";

                default:
                    return "Belsavia";
            }
        }

        public static bool IsPrivaRo()
        {
            return Type == SegmentType.PrivaRo;
        }

        public static bool IsBelsavia()
        {
            return Type == SegmentType.Belsavia;
        }

        public static bool IsGaltetor()
        {
            return Type == SegmentType.Galtetor;
        }
        
        public static bool IsCustomized()
        {
            return Type == SegmentType.Customized;
        }

        public static bool IsNeutral()
        {
            return Type == SegmentType.Neutral;
        }

        public static bool EnableUploadCloud()
        {
            // Customized is checked first. After that, only Belsavia and PrivaRo enable uploading.
            if(IsCustomized())
            {
                return false;
            }
            return (IsBelsavia() || IsPrivaRo());
        }

        public static string Read(string section, string key)
        {
            // The buffer holds 1024 characters, so longer values are cut to 1023. A missing file,
            // section or key yields "Unknown".
            var val = new System.Text.StringBuilder(1024);
            GetPrivateProfileString(section, key, DefaultProfileString, val, 1024, SysinfoPath);
            return val.ToString();
        }
    }
}
