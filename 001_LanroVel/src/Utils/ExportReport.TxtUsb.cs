/*
 * Builds a logger's plain-text report as one string. It starts with a centred title and a creation
 * timestamp, then labelled parameter lines, mark times, summary statistics and alarm-limit rows,
 * and ends with a fixed-width table holding one line per row of the record DataTable. Sensor-2
 * content appears only when Sensor2AlarmAviable is true and the case where IsGSP8AProduct() holds
 * with SensorTypeTempDesc equal to the translated "内置" label does not apply. That same test is
 * repeated in the statistics, the alarm rows, the table header and the data rows, so the header
 * and the data columns agree. Labels go through T._, and header widths depend on T.CurrLang and
 * IsWin10.
 */
using System;
using System.Data;
using System.Text;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using LanroVel.Consts;
using NPOI.HSSF.UserModel;
using LanroVel.Models;
using static LanroVel.Report.Export;

namespace LanroVel.Utils
{
    partial class ExportReport
    {
        /// <summary>
        /// Returns the whole report as a single string with "\r\n" line breaks; nothing is written
        /// out here. Every value comes from loggerPar apart from the creation time and the
        /// IsRecalculated flag.
        /// </summary>
        public String spliceTxtContentUsb(Parameters loggerPar)
        {

            // GB2312 is used only to measure the title's width: the byte count divided by two
            // approximates how many columns the title takes. For example, a four-character Chinese
            // title is 8 bytes, giving 45 - 4 = 41 columns of leading padding.
            var Gb2312 = Encoding.GetEncoding("gb2312");
            var str = " ";
            // padedString is built only to measure its length for padRightNum. The title line
            // itself is rebuilt with the same expression two lines below, so both expressions must
            // be changed together.
            var padedString = str.PadRight(45 - Gb2312.GetBytes(T._("数据报告")).Length / 2, ' ') + T._("数据报告");
            var mystring = new StringBuilder();
            // With the 41-column padding and a four-character title, padRightNum is 45 + 15 = 60.
            // The creation line therefore starts after 60 columns, further right than the title.
            var padRightNum = padedString.Length + 15;
            mystring.Append(str.PadRight(45 - Gb2312.GetBytes(T._("数据报告")).Length / 2, ' ') + T._("数据报告") + Environment.NewLine);
            mystring.Append(str.PadLeft(padRightNum) + T._("文件创建于:") + DateTime.Now.ToString(Default.DateTimeFormat) + Environment.NewLine);
            // Each parameter line is prefixed with "\r\n" rather than suffixed, because the
            // creation line already ends with Environment.NewLine. formateParStr lays out each
            // label/value pair.
            mystring.Append("\r\n" + formateParStr(T._("设备型号"), loggerPar.ModelDesc));
            mystring.Append("\r\n" + formateParStr(T._("序列号"), loggerPar.SerialNum));
            mystring.Append("\r\n" + formateParStr(T._("固件版本号"), loggerPar.FirmwareVersionDesc));
            mystring.Append("\r\n" + formateParStr(T._("行程编码"), loggerPar.TravelNum));
            mystring.Append("\r\n" + formateParStr(T._("行程描述"), loggerPar.TravelDesc));
            mystring.Append("\r\n" + formateParStr(T._("启动模式"), loggerPar.StartModelDesc));
            mystring.Append("\r\n" + formateParStr(T._("记录间隔"), loggerPar.IntervalDesc));
            mystring.Append("\r\n" + formateParStr(T._("启动延时"), loggerPar.DelayTimeDSC));
            mystring.Append("\r\n" + formateParStr(T._("多重启动"), loggerPar.RepeatedlyStartDesc));
            mystring.Append("\r\n" + formateParStr(T._("时区"), loggerPar.TimeZoneDesc));
            mystring.Append("\r\n" + formateParStr(T._("停止模式"), loggerPar.StopModeSetDesc));
            mystring.Append("\r\n" + formateParStr(T._("光照"), loggerPar.IlluminationDesc));
            mystring.Append("\r\n" + formateParStr(T._("超限后间隔缩短"), loggerPar.IntervalShortenedDesc));
            // The mark-time heading is followed by one line per mark. When there are no marks, N/A
            // is appended on the heading's own line after four spaces instead.
            mystring.Append("\r\n" + T._("标记时间"));
            if (loggerPar.MarkRecord.Count > 0)
            {
                for (var i = 0; i < loggerPar.MarkRecord.Count; i++)
                {
                    var MarkTime = loggerPar.MarkRecord[i];
                    // For USBParameters the stored mark value is passed through
                    // Report.Helper.GetMarkRecord together with the parameters before it is
                    // written. For any other Parameters type the stored value is written
                    // unchanged.
                    if (loggerPar is USBParameters)
                    {
                        MarkTime = Report.Helper.GetMarkRecord((USBParameters)loggerPar, loggerPar.MarkRecord[i]);
                    }
                    mystring.Append("\r\n" + MarkTime);
                }
            }
            else
            {
                mystring.Append("    " + T._("N/A") + "");
            }
            mystring.Append("\r\n" + formateParStr(T._("首条记录时间"), loggerPar.FirstRecordTimeDSC));
            mystring.Append("\r\n" + formateParStr(T._("末条记录时间"), loggerPar.LastRecordTIimeDSC));
            // tmp collects "sensor1" or "sensor1 / sensor2" for the maximum row. Sensor 1 shows
            // Default.NotApplicable when its value equals either unused-sensor value returned by
            // Public. Sensor 2 is appended after " / " only when its value is not one of those
            // unused values and the sensor-2 condition holds. For example, a valid maximum
            // temperature with an unused humidity maximum yields just MaxTemDSC.
            var tmp = string.Empty;
            if (loggerPar.MaxTemValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.MaxTemValue == Public.UnsedLowerSensor1(loggerPar))
            {
                tmp = tmp + Default.NotApplicable;
            }
            else
            {
                tmp = tmp + loggerPar.MaxTemDSC;
            }
            // Each of the two skip branches appends an empty string, so tmp stays as the sensor-1
            // text alone.
            if ((loggerPar.MaxHumiValue == Public.UnsedUpperSensor2(loggerPar) || loggerPar.MaxHumiValue == Public.UnsedLowerSensor2(loggerPar))
                || !loggerPar.Sensor2AlarmAviable
                )
            {
                tmp = tmp + "";
            }
            else if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
            {
                tmp = tmp + "";
            }
            else
            {
                tmp = tmp + " / " + loggerPar.MaxHumiDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("最大值"), tmp));
            // tmp must be reset before each statistic, because the pattern appends to it. The
            // minimum row follows the same rules as the maximum.
            tmp = string.Empty;
            if (loggerPar.MinTemValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.MinTemValue == Public.UnsedLowerSensor1(loggerPar))
            {
                tmp = tmp + Default.NotApplicable;
            }
            else
            {
                tmp = tmp + loggerPar.MinTemDSC;
            }
            if ((loggerPar.MinHumiValue == Public.UnsedUpperSensor2(loggerPar) || loggerPar.MinHumiValue == Public.UnsedLowerSensor2(loggerPar))
                || !loggerPar.Sensor2AlarmAviable
                )
            {
                tmp = tmp + "";
            }
            else if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
            {
                tmp = tmp + "";
            }
            else
            {
                tmp = tmp + " / " + loggerPar.MinHumiDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("最小值"), tmp));
            // The average row uses the same sensor-1 / sensor-2 rules as the maximum and minimum
            // rows.
            tmp = string.Empty;
            if (loggerPar.AverageTemValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.AverageTemValue == Public.UnsedLowerSensor1(loggerPar))
            {
                tmp = tmp + Default.NotApplicable;
            }
            else
            {
                tmp = tmp + loggerPar.AverageTemDSC;
            }
            if ((loggerPar.AverageHumiValue == Public.UnsedUpperSensor2(loggerPar) || loggerPar.AverageHumiValue == Public.UnsedLowerSensor2(loggerPar))
                || !loggerPar.Sensor2AlarmAviable
                )
            {
                tmp = tmp + "";
            }
            else if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
            {
                tmp = tmp + "";
            }
            else
            {
                tmp = tmp + " / " + loggerPar.AverageHumiDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("平均值"), tmp));
            tmp = string.Empty;
            // MKT covers sensor 1 only, so tmp is assigned directly and no sensor-2 part is added.
            if (loggerPar.MKTValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.MKTValue == Public.UnsedLowerSensor1(loggerPar))
            {
                tmp = Default.NotApplicable;
            }
            else
            {
                tmp = loggerPar.MKTDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("平均动力学温度(MKT)"), tmp));
            mystring.Append("\r\n" + formateParStr(T._("记录时长"), loggerPar.ElapsedTimeDesc));
            mystring.Append("\r\n" + formateParStr(T._("数据点数"), loggerPar.RecordsNumberActual.ToString()));
            // Both first-alarm lines are written unconditionally. Unlike the statistics and the
            // alarm rows, the sensor-2 line does not depend on Sensor2AlarmAviable.
            mystring.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor1Name + ")", loggerPar.FirstTiggeredTempDSC));
            mystring.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor2Name + ")", loggerPar.FirstTiggeredHumiDSC));

            // stb holds one alarm row at a time. It is appended to mystring and then cleared, so
            // no text carries over into the next row.
            var stb = new StringBuilder();
            // Alarm-limit rows are written only when AlarmModeTempValue is 1 or 2; any other value
            // omits the whole block. Sensor 1 rows run upper 3, 2, 1 (indices 2, 1, 0), then lower
            // 1, 2 (indices 0, 1). The upper arrays therefore need at least three entries and the
            // lower arrays at least two.
            if (loggerPar.AlarmModeTempValue == 1 || loggerPar.AlarmModeTempValue == 2)
            {
                // A limit equal to the unused upper value prints only the label and NotApplicable.
                // Otherwise the row lists the limit to one decimal with its unit, the delay, the
                // total time, the event count and the status, separated by four spaces.
                if (loggerPar.UpperLimitTempValue[2] == Public.UnsedUpperSensor1(loggerPar))
                {
                    stb.Append(T._("高于3:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("高于3:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(loggerPar.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(loggerPar.AlarmDelayUpperTempDesc[2] + "    ");
                    stb.Append(loggerPar.TotalTimeUpTempDesc[2] + "    ");
                    stb.Append(loggerPar.AlarmEventUpTemp[2].ToString() + "    ");
                    stb.Append(loggerPar.AlarmStatusUpTempDesc[2]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (loggerPar.UpperLimitTempValue[1] == Public.UnsedUpperSensor1(loggerPar))
                {
                    stb.Append(T._("高于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("高于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(loggerPar.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(loggerPar.AlarmDelayUpperTempDesc[1] + "    ");
                    stb.Append(loggerPar.TotalTimeUpTempDesc[1] + "    ");
                    stb.Append(loggerPar.AlarmEventUpTemp[1].ToString() + "    ");
                    stb.Append(loggerPar.AlarmStatusUpTempDesc[1]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                // Upper level 1 is at index 0 and follows the same layout as levels 3 and 2.
                if (loggerPar.UpperLimitTempValue[0] == Public.UnsedUpperSensor1(loggerPar))
                {
                    stb.Append(T._("高于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("高于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(loggerPar.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(loggerPar.AlarmDelayUpperTempDesc[0] + "    ");
                    stb.Append(loggerPar.TotalTimeUpTempDesc[0].ToString() + "    ");
                    stb.Append(loggerPar.AlarmEventUpTemp[0].ToString() + "    ");
                    stb.Append(loggerPar.AlarmStatusUpTempDesc[0].ToString());
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                // Lower limits are compared against the unused lower value rather than the upper
                // one.
                if (loggerPar.LowerLimitTempValue[0] == Public.UnsedLowerSensor1(loggerPar))
                {
                    stb.Append(T._("低于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("低于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(loggerPar.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(loggerPar.AlarmDelayLowerTempDesc[0] + "    ");
                    stb.Append(loggerPar.TotalTimeDownTempDesc[0] + "    ");
                    stb.Append(loggerPar.AlarmEventDownTemp[0].ToString() + "    ");
                    stb.Append(loggerPar.AlarmStatusDownTempDesc[0]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (loggerPar.LowerLimitTempValue[1] == Public.UnsedLowerSensor1(loggerPar))
                {
                    stb.Append(T._("低于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("低于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(loggerPar.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(loggerPar.AlarmDelayLowerTempDesc[1] + "    ");
                    stb.Append(loggerPar.TotalTimeDownTempDesc[1] + "    ");
                    stb.Append(loggerPar.AlarmEventDownTemp[1].ToString() + "    ");
                    stb.Append(loggerPar.AlarmStatusDownTempDesc[1]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                // Sensor 2 gets one upper row and one lower row, both from index 0, under the same
                // sensor-2 condition used everywhere else in this method.
                if (loggerPar.Sensor2AlarmAviable && !(loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")))
                {
                    if (loggerPar.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(loggerPar))
                    {
                        stb.Append(T._("高于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(Default.NotApplicable);
                    }
                    else
                    {
                        stb.Append(T._("高于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(loggerPar.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit + "    ");
                        stb.Append(loggerPar.AlarmDelayUpperHumiDesc[0] + "    ");
                        stb.Append(loggerPar.TotalTimeUpHumiDesc[0] + "    ");
                        stb.Append(loggerPar.AlarmEventUpHumi[0].ToString() + "    ");
                        stb.Append(loggerPar.AlarmStatusUpHumiDesc[0]);
                    }
                    mystring.Append("\r\n" + stb);
                    stb.Clear();
                    // The sensor-2 lower row compares against UnsedLowerSensor2 and uses the same
                    // column layout as the sensor-1 rows.
                    if (loggerPar.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(loggerPar))
                    {
                        stb.Append(T._("低于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(Default.NotApplicable);
                    }
                    else
                    {
                        stb.Append(T._("低于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(loggerPar.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit + "    ");
                        stb.Append(loggerPar.AlarmDelayLowerHumiDesc[0] + "    ");
                        stb.Append(loggerPar.TotalTimeDownHumiDesc[0] + "    ");
                        stb.Append(loggerPar.AlarmEventDwonHumi[0].ToString() + "    ");
                        stb.Append(loggerPar.AlarmStatusDownHumiDesc[0]);
                    }
                    mystring.Append("\r\n" + stb);
                    stb.Clear();
                }
            }
            // IsRecalculated belongs to this class, not to loggerPar. The line is written only
            // when it is true; otherwise nothing is written.
            if (this.IsRecalculated)
            {
                mystring.Append("\r\n" + formateParStr(T._("重新计算"), T._("是")));
            }
            // Two breaks end the last summary line and leave one blank line before the table
            // header.
            mystring.Append("\r\n");
            mystring.Append("\r\n");

            // The header padding differs by language and by IsWin10, because translated labels
            // differ in width. Each language has three variants that mirror the data-row branches:
            // temperature only, temperature only in the GSP8A internal-sensor case, and
            // temperature plus humidity.
            switch (T.CurrLang)
            {
                case "zh":
                    if (!loggerPar.Sensor2AlarmAviable)
                    {
                        mystring.Append(T._("序号").PadLeft(10, ' ') + T._("时间").PadLeft(IsWin10 ? 20 : 16, ' ') + T._("温度").PadLeft(IsWin10 ? 20 : 16, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
                    {
                        mystring.Append(T._("序号").PadLeft(10, ' ') + T._("时间").PadLeft(IsWin10 ? 20 : 16, ' ') + T._("温度").PadLeft(IsWin10 ? 17 : 8, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else
                    {
                        mystring.Append(T._("序号").PadLeft(10, ' ') + T._("时间").PadLeft(IsWin10 ? 20 : 16, ' ') + T._("温度").PadLeft(17, ' ') + Public.Sensor1Unit + T._("湿度").PadLeft(10, ' ') + Public.Sensor2Unit + "\r\n");
                    }
                    break;
                default:
                    if (!loggerPar.Sensor2AlarmAviable)
                    {
                        mystring.Append(T._("序号").PadLeft(10, ' ') + T._("时间").PadLeft(IsWin10 ? 25 : 26, ' ') + T._("温度").PadLeft(IsWin10 ? 18 : 16, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
                    {
                        mystring.Append(T._("序号").PadLeft(10, ' ') + T._("时间").PadLeft(IsWin10 ? 25 : 25, ' ') + T._("温度").PadLeft(IsWin10 ? 18 : 16, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else
                    {
                        mystring.Append(T._("序号").PadLeft(10, ' ') + T._("时间").PadLeft(IsWin10 ? 25 : 25, ' ') + T._("温度").PadLeft(18, ' ') + Public.Sensor1Unit + T._("湿度").PadLeft(10, ' ') + Public.Sensor2Unit + "\r\n");
                    }
                    break;
            }
            // Each row is laid out as Id padded to 10, Time to 30, Value1 to 10 and, when present,
            // Value2 to 17. These widths are independent of the header widths chosen above.
            foreach (DataRow dr in loggerPar.RecordDT.Rows)
            {
                mystring.Append(dr["Id"].ToString().PadLeft(10, ' '));
                mystring.Append(dr["Time"].ToString().PadLeft(30, ' '));
                var temerrtext = string.Empty;
                var value1 = dr["Value1"];
                // A DBNull value, or a value equal to Default.ErrorValueSoftware, prints as "NC".
                // Any other value is rounded to one decimal, so 23.46 prints as 23.5. The column
                // must hold boxed float values, because the (float) unboxing cast throws for any
                // other type.
                if (value1 is DBNull)
                {
                    temerrtext = T._("NC");
                }
                else
                {
                    if ((float)dr["Value1"] == Default.ErrorValueSoftware || (float)dr["Value1"] == Default.ErrorValueSoftware)
                    {
                        temerrtext = T._("NC");
                    }
                    else
                    {
                        temerrtext = Math.Round(Convert.ToSingle(dr["Value1"]), 1).ToString();
                    }
                }
                mystring.Append(temerrtext.PadLeft(10, ' '));
                // The Value2 column is written under the same condition that chose the
                // three-column header. This keeps the data row and the header in step.
                if (loggerPar.Sensor2AlarmAviable && !(loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")))
                {
                    var value2 = dr["Value2"];
                    if (value2 is DBNull)
                    {
                        temerrtext = T._("NC");
                    }
                    else
                    {
                        // Value2 gets the same treatment as Value1: DBNull or the software error
                        // value prints "NC", and anything else is rounded to one decimal.
                        if ((float)dr["Value2"] == Default.ErrorValueSoftware || (float)dr["Value2"] == Default.ErrorValueSoftware)
                        {
                            temerrtext = T._("NC");
                        }
                        else
                        {
                            temerrtext = Math.Round(Convert.ToSingle(dr["Value2"]), 1).ToString();
                        }
                    }
                    mystring.Append(temerrtext.PadLeft(17, ' '));
                }
                // Every data row ends with "\r\n", so the returned string ends with a line break
                // even when RecordDT has no rows.
                mystring.Append("\r\n");
            }
            return mystring.ToString();
        }

    }
}
