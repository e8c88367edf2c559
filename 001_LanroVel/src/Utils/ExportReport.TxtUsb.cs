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
        public String spliceTxtContentUsb(Parameters LanroVelar)
        {

            var Gb2312 = Encoding.GetEncoding("gb2312");
            var str = " ";
            var padedString = str.PadRight(45 - Gb2312.GetBytes(T._("数据报告")).Length / 2, ' ') + T._("数据报告");
            var mystring = new StringBuilder();
            var padRightNum = padedString.Length + 15;
            mystring.Append(str.PadRight(45 - Gb2312.GetBytes(T._("数据报告")).Length / 2, ' ') + T._("数据报告") + Environment.NewLine);
            mystring.Append(str.PadLeft(padRightNum) + T._("文件创建于:") + DateTime.Now.ToString(Default.DateTimeFormat) + Environment.NewLine);
            mystring.Append("\r\n" + formateParStr(T._("设备型号"), LanroVelar.ModelDesc));
            mystring.Append("\r\n" + formateParStr(T._("序列号"), LanroVelar.SerialNum));
            mystring.Append("\r\n" + formateParStr(T._("固件版本号"), LanroVelar.FirmwareVersionDesc));
            mystring.Append("\r\n" + formateParStr(T._("行程编码"), LanroVelar.TravelNum));
            mystring.Append("\r\n" + formateParStr(T._("行程描述"), LanroVelar.TravelDesc));
            mystring.Append("\r\n" + formateParStr(T._("启动模式"), LanroVelar.StartModelDesc));
            mystring.Append("\r\n" + formateParStr(T._("记录间隔"), LanroVelar.IntervalDesc));
            mystring.Append("\r\n" + formateParStr(T._("启动延时"), LanroVelar.DelayTimeDSC));
            mystring.Append("\r\n" + formateParStr(T._("多重启动"), LanroVelar.RepeatedlyStartDesc));
            mystring.Append("\r\n" + formateParStr(T._("时区"), LanroVelar.TimeZoneDesc));
            mystring.Append("\r\n" + formateParStr(T._("停止模式"), LanroVelar.StopModeSetDesc));
            mystring.Append("\r\n" + formateParStr(T._("光照"), LanroVelar.IlluminationDesc));
            mystring.Append("\r\n" + formateParStr(T._("超限后间隔缩短"), LanroVelar.IntervalShortenedDesc));
            mystring.Append("\r\n" + T._("标记时间"));
            if (LanroVelar.MarkRecord.Count > 0)
            {
                for (var i = 0; i < LanroVelar.MarkRecord.Count; i++)
                {
                    var MarkTime = LanroVelar.MarkRecord[i];
                    if (LanroVelar is USBParameters)
                    {
                        MarkTime = Report.Helper.GetMarkRecord((USBParameters)LanroVelar, LanroVelar.MarkRecord[i]);
                    }
                    mystring.Append("\r\n" + MarkTime);
                }
            }
            else
            {
                mystring.Append("    " + T._("N/A") + "");
            }
            mystring.Append("\r\n" + formateParStr(T._("首条记录时间"), LanroVelar.FirstRecordTimeDSC));
            mystring.Append("\r\n" + formateParStr(T._("末条记录时间"), LanroVelar.LastRecordTIimeDSC));
            var tmp = string.Empty;
            if (LanroVelar.MaxTemValue == Public.UnsedUpperSensor1(LanroVelar) || LanroVelar.MaxTemValue == Public.UnsedLowerSensor1(LanroVelar))
            {
                tmp = tmp + Default.NotApplicable;
            }
            else
            {
                tmp = tmp + LanroVelar.MaxTemDSC;
            }
            if ((LanroVelar.MaxHumiValue == Public.UnsedUpperSensor2(LanroVelar) || LanroVelar.MaxHumiValue == Public.UnsedLowerSensor2(LanroVelar))
                || !LanroVelar.Sensor2AlarmAviable
                )
            {
                tmp = tmp + "";
            }
            else if (LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置"))
            {
                tmp = tmp + "";
            }
            else
            {
                tmp = tmp + " / " + LanroVelar.MaxHumiDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("最大值"), tmp));
            tmp = string.Empty;
            if (LanroVelar.MinTemValue == Public.UnsedUpperSensor1(LanroVelar) || LanroVelar.MinTemValue == Public.UnsedLowerSensor1(LanroVelar))
            {
                tmp = tmp + Default.NotApplicable;
            }
            else
            {
                tmp = tmp + LanroVelar.MinTemDSC;
            }
            if ((LanroVelar.MinHumiValue == Public.UnsedUpperSensor2(LanroVelar) || LanroVelar.MinHumiValue == Public.UnsedLowerSensor2(LanroVelar))
                || !LanroVelar.Sensor2AlarmAviable
                )
            {
                tmp = tmp + "";
            }
            else if (LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置"))
            {
                tmp = tmp + "";
            }
            else
            {
                tmp = tmp + " / " + LanroVelar.MinHumiDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("最小值"), tmp));
            tmp = string.Empty;
            if (LanroVelar.AverageTemValue == Public.UnsedUpperSensor1(LanroVelar) || LanroVelar.AverageTemValue == Public.UnsedLowerSensor1(LanroVelar))
            {
                tmp = tmp + Default.NotApplicable;
            }
            else
            {
                tmp = tmp + LanroVelar.AverageTemDSC;
            }
            if ((LanroVelar.AverageHumiValue == Public.UnsedUpperSensor2(LanroVelar) || LanroVelar.AverageHumiValue == Public.UnsedLowerSensor2(LanroVelar))
                || !LanroVelar.Sensor2AlarmAviable
                )
            {
                tmp = tmp + "";
            }
            else if (LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置"))
            {
                tmp = tmp + "";
            }
            else
            {
                tmp = tmp + " / " + LanroVelar.AverageHumiDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("平均值"), tmp));
            tmp = string.Empty;
            if (LanroVelar.MKTValue == Public.UnsedUpperSensor1(LanroVelar) || LanroVelar.MKTValue == Public.UnsedLowerSensor1(LanroVelar))
            {
                tmp = Default.NotApplicable;
            }
            else
            {
                tmp = LanroVelar.MKTDSC;
            }
            mystring.Append("\r\n" + formateParStr(T._("平均动力学温度(MKT)"), tmp));
            mystring.Append("\r\n" + formateParStr(T._("记录时长"), LanroVelar.ElapsedTimeDesc));
            mystring.Append("\r\n" + formateParStr(T._("数据点数"), LanroVelar.RecordsNumberActual.ToString()));
            mystring.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor1Name + ")", LanroVelar.FirstTiggeredTempDSC));
            mystring.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor2Name + ")", LanroVelar.FirstTiggeredHumiDSC));

            var stb = new StringBuilder();
            if (LanroVelar.AlarmModeTempValue == 1 || LanroVelar.AlarmModeTempValue == 2)
            {
                if (LanroVelar.UpperLimitTempValue[2] == Public.UnsedUpperSensor1(LanroVelar))
                {
                    stb.Append(T._("高于3:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("高于3:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(LanroVelar.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(LanroVelar.AlarmDelayUpperTempDesc[2] + "    ");
                    stb.Append(LanroVelar.TotalTimeUpTempDesc[2] + "    ");
                    stb.Append(LanroVelar.AlarmEventUpTemp[2].ToString() + "    ");
                    stb.Append(LanroVelar.AlarmStatusUpTempDesc[2]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (LanroVelar.UpperLimitTempValue[1] == Public.UnsedUpperSensor1(LanroVelar))
                {
                    stb.Append(T._("高于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("高于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(LanroVelar.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(LanroVelar.AlarmDelayUpperTempDesc[1] + "    ");
                    stb.Append(LanroVelar.TotalTimeUpTempDesc[1] + "    ");
                    stb.Append(LanroVelar.AlarmEventUpTemp[1].ToString() + "    ");
                    stb.Append(LanroVelar.AlarmStatusUpTempDesc[1]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (LanroVelar.UpperLimitTempValue[0] == Public.UnsedUpperSensor1(LanroVelar))
                {
                    stb.Append(T._("高于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("高于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(LanroVelar.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(LanroVelar.AlarmDelayUpperTempDesc[0] + "    ");
                    stb.Append(LanroVelar.TotalTimeUpTempDesc[0].ToString() + "    ");
                    stb.Append(LanroVelar.AlarmEventUpTemp[0].ToString() + "    ");
                    stb.Append(LanroVelar.AlarmStatusUpTempDesc[0].ToString());
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (LanroVelar.LowerLimitTempValue[0] == Public.UnsedLowerSensor1(LanroVelar))
                {
                    stb.Append(T._("低于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("低于1:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(LanroVelar.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(LanroVelar.AlarmDelayLowerTempDesc[0] + "    ");
                    stb.Append(LanroVelar.TotalTimeDownTempDesc[0] + "    ");
                    stb.Append(LanroVelar.AlarmEventDownTemp[0].ToString() + "    ");
                    stb.Append(LanroVelar.AlarmStatusDownTempDesc[0]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (LanroVelar.LowerLimitTempValue[1] == Public.UnsedLowerSensor1(LanroVelar))
                {
                    stb.Append(T._("低于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(Default.NotApplicable);
                }
                else
                {
                    stb.Append(T._("低于2:") + "(" + Public.Sensor1Name + ")    ");
                    stb.Append(LanroVelar.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + "    ");
                    stb.Append(LanroVelar.AlarmDelayLowerTempDesc[1] + "    ");
                    stb.Append(LanroVelar.TotalTimeDownTempDesc[1] + "    ");
                    stb.Append(LanroVelar.AlarmEventDownTemp[1].ToString() + "    ");
                    stb.Append(LanroVelar.AlarmStatusDownTempDesc[1]);
                }
                mystring.Append("\r\n" + stb);
                stb.Clear();
                if (LanroVelar.Sensor2AlarmAviable && !(LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置")))
                {
                    if (LanroVelar.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(LanroVelar))
                    {
                        stb.Append(T._("高于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(Default.NotApplicable);
                    }
                    else
                    {
                        stb.Append(T._("高于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(LanroVelar.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit + "    ");
                        stb.Append(LanroVelar.AlarmDelayUpperHumiDesc[0] + "    ");
                        stb.Append(LanroVelar.TotalTimeUpHumiDesc[0] + "    ");
                        stb.Append(LanroVelar.AlarmEventUpHumi[0].ToString() + "    ");
                        stb.Append(LanroVelar.AlarmStatusUpHumiDesc[0]);
                    }
                    mystring.Append("\r\n" + stb);
                    stb.Clear();
                    if (LanroVelar.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(LanroVelar))
                    {
                        stb.Append(T._("低于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(Default.NotApplicable);
                    }
                    else
                    {
                        stb.Append(T._("低于1:") + "(" + Public.Sensor2Name + ")    ");
                        stb.Append(LanroVelar.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit + "    ");
                        stb.Append(LanroVelar.AlarmDelayLowerHumiDesc[0] + "    ");
                        stb.Append(LanroVelar.TotalTimeDownHumiDesc[0] + "    ");
                        stb.Append(LanroVelar.AlarmEventDwonHumi[0].ToString() + "    ");
                        stb.Append(LanroVelar.AlarmStatusDownHumiDesc[0]);
                    }
                    mystring.Append("\r\n" + stb);
                    stb.Clear();
                }
            }
            if (this.IsRecalculated)
            {
                mystring.Append("\r\n" + formateParStr(T._("重新计算"), T._("是")));
            }
            mystring.Append("\r\n");
            mystring.Append("\r\n");

            switch (T.CurrLang)
            {
                case "zh":
                    if (!LanroVelar.Sensor2AlarmAviable)
                    {
                        mystring.Append(T._("序号").ToString().PadLeft(10, ' ') + T._("时间").ToString().PadLeft(IsWin10 ? 20 : 16, ' ') + T._("温度").ToString().PadLeft(IsWin10 ? 20 : 16, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else if (LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置"))
                    {
                        mystring.Append(T._("序号").ToString().PadLeft(10, ' ') + T._("时间").ToString().PadLeft(IsWin10 ? 20 : 16, ' ') + T._("温度").ToString().PadLeft(IsWin10 ? 17 : 8, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else
                    {
                        mystring.Append(T._("序号").ToString().PadLeft(10, ' ') + T._("时间").ToString().PadLeft(IsWin10 ? 20 : 16, ' ') + T._("温度").ToString().PadLeft(17, ' ') + Public.Sensor1Unit + T._("湿度").ToString().PadLeft(10, ' ') + Public.Sensor2Unit + "\r\n");
                    }
                    break;
                default:
                    if (!LanroVelar.Sensor2AlarmAviable)
                    {
                        mystring.Append(T._("序号").ToString().PadLeft(10, ' ') + T._("时间").ToString().PadLeft(IsWin10 ? 25 : 26, ' ') + T._("温度").ToString().PadLeft(IsWin10 ? 18 : 16, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else if (LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置"))
                    {
                        mystring.Append(T._("序号").ToString().PadLeft(10, ' ') + T._("时间").ToString().PadLeft(IsWin10 ? 25 : 25, ' ') + T._("温度").ToString().PadLeft(IsWin10 ? 18 : 16, ' ') + Public.Sensor1Unit + "\r\n");
                    }
                    else
                    {
                        mystring.Append(T._("序号").ToString().PadLeft(10, ' ') + T._("时间").ToString().PadLeft(IsWin10 ? 25 : 25, ' ') + T._("温度").ToString().PadLeft(18, ' ') + Public.Sensor1Unit + T._("湿度").ToString().PadLeft(10, ' ') + Public.Sensor2Unit + "\r\n");
                    }
                    break;
            }
            foreach (DataRow dr in LanroVelar.RecordDT.Rows)
            {
                mystring.Append(dr["Id"].ToString().PadLeft(10, ' '));
                mystring.Append(dr["Time"].ToString().PadLeft(30, ' '));
                var temerrtext = string.Empty;
                var value1 = dr["Value1"];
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
                if (LanroVelar.Sensor2AlarmAviable && !(LanroVelar.IsGSP8AProduct() && LanroVelar.SensorTypeTempDesc == T._("内置")))
                {
                    var value2 = dr["Value2"];
                    if (value2 is DBNull)
                    {
                        temerrtext = T._("NC");
                    }
                    else
                    {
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
                mystring.Append("\r\n");
            }
            return mystring.ToString();
        }

    }
}
