/*
 * Turns logger records and report parameters into export output. Two overloads of
 * DataTableRowExcel each fill one spreadsheet row for a data record: one for NPOI HSSF (.xls) rows
 * and one for XSSF/IRow rows. Both pick a cell style from pause, mark, sentinel values and alarm
 * limits. SignTableExcel and RecentLogsTableEXCEL write signature and user-log tables into a
 * sheet, but only while Public.EnableFDAModule is on. ExportToEsf hands the first parameter set to
 * CommonFileConvert. ExportToTxt picks a USB or COM text layout, and each layout builds the whole
 * report in memory before appending it to report.FileName. The text layouts also read the shared
 * IsRecalculated flag.
 */
using LanroVel.Models;
using LanroVel.Consts;
using LanroVel.Models.CommonFile;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing.Printing;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using System.Data.SQLite;
using NPOI.HSSF.UserModel;
using System.Security.Cryptography;
using NPOI.HPSF;
using NPOI.SS.Util;
using NPOI.OpenXmlFormats.Dml;

namespace LanroVel.Report
{
	public partial class Export
	{
		#region EXCEL

        /// <summary>
        /// Writes the Id cell at excelColumnIndex, then the time cell, then optional value,
        /// humidity and illumination cells to the right, and returns the same row object it was
        /// given. cellStyle colours the value cells and cellStyle2 is its date-formatted twin for
        /// the time cell. The two are always switched together. excelColumnIndex is passed by
        /// value, so the caller never sees how far it advanced.
        /// </summary>
        private HSSFRow DataTableRowExcel(Parameters loggerPar, HSSFSheet sheet, int rowIndex, DataRow row, HSSFCellStyle cellStylePause, HSSFCellStyle dateStylePause,
                                        HSSFCellStyle cellStyleUp, HSSFCellStyle dateStyleUp, HSSFCellStyle cellStyleNormal, HSSFCellStyle dateStyleNormal,
                                        HSSFCellStyle cellStyleDown, HSSFCellStyle dateStyleDown, HSSFCellStyle cellStyleMark, HSSFCellStyle dateStyleMark, ref HSSFRow hssfrow, int excelColumnIndex)
        {
            var hssfrow1 = hssfrow;
            // Normal is the default. When Value1 is DBNull no branch below changes it, so only a
            // Mark can give such a row another style.
            HSSFCellStyle cellStyle = cellStyleNormal;
            HSSFCellStyle cellStyle2 = dateStyleNormal;
            if (row["Value1"] is DBNull)
            {
            }
            else
            {
                // This reads as: Value1 equals the error sentinel or the USB sentinel, or the
                // record is paused. The (float) unboxing needs Value1 stored as a boxed float, and
                // this method has no catch around it.
                if (!((float)row["Value1"] != Default.ErrorValueSoftware && (float)row["Value1"] != Default.USBValueSoftware) || (bool)row["Pause"])
                {
                    cellStyle = cellStylePause;
                    cellStyle2 = dateStylePause;
                }
                else if ((float)row["Value1"] == Default.LowValueSoftware)
                {
                    // The low-voltage sentinel takes the up style, not the pause style.
                    cellStyle = cellStyleUp;
                    cellStyle2 = dateStyleUp;
                }
                else
                {
                    // When the temperature alarm mode description equals the translated no-alarm
                    // text, the limits are not consulted at all.
                    if (loggerPar.AlarmModeTempDesc == T._("无报警"))
                    {
                        cellStyle = cellStyleNormal;
                        cellStyle2 = dateStyleNormal;
                    }
                    else
                    {
                        // The comparisons are strict and use only element 0 of each limit array.
                        // With limits 2.0 and 8.0, a value of 8.0 stays normal, 8.1 becomes up and
                        // 1.9 becomes down.
                        if ((float)row["Value1"] > loggerPar.UpperLimitTempValue[0])
                        {
                            cellStyle = cellStyleUp;
                            cellStyle2 = dateStyleUp;
                        }
                        else if ((float)row["Value1"] < loggerPar.LowerLimitTempValue[0])
                        {
                            cellStyle = cellStyleDown;
                            cellStyle2 = dateStyleDown;
                        }
                        else
                        {
                            cellStyle = cellStyleNormal;
                            cellStyle2 = dateStyleNormal;
                        }
                        #region 双通道湿度

                        // Humidity can only recolour the row when second-sensor alarms are
                        // enabled, and not for model value 53256 with the built-in sensor
                        // description.
                        if (loggerPar.Sensor2AlarmAviable) //双探头，分别超限报警
                        {
                            if (loggerPar.ModelValue == 53256 && loggerPar.SensorTypeTempDesc == T._("内置"))
                            {
                                //53256内置传感器时，无湿度探头
                            }
                            else
                                {
                                try
                                {
                                    // Humidity is checked only when temperature left the style at
                                    // normal, so a temperature alarm wins. With temperature 9.0
                                    // over an 8.0 limit the row is up, whatever the humidity.
                                    if (cellStyle == cellStyleNormal)
                                    {
                                        if (row["Value2"] is DBNull)
                                        {

                                        }
                                        else
                                        {
                                            // These are the same strict comparisons, made against
                                            // element 0 of the humidity limit arrays.
                                            if ((float)row["Value2"] > loggerPar.UpperLimitHumiValue[0])
                                            {
                                                cellStyle = cellStyleUp;
                                                cellStyle2 = dateStyleUp;
                                            }
                                            else if ((float)row["Value2"] < loggerPar.LowerLimitHumiValue[0])
                                            {
                                                cellStyle = cellStyleDown;
                                                cellStyle2 = dateStyleDown;
                                            }
                                        }
                                    }

                                }
                                catch (Exception e)
                                {
                                    // A failed cast of Value2, for example when it is not a boxed
                                    // float, lands here and resets both styles to normal.
                                    cellStyle = cellStyleNormal;
                                    cellStyle2 = dateStyleNormal;
                                }
                            }
                        }

                        #endregion
                    }
                }
            }
            // Mark is checked last, so it overrides every state above, pause and alarms included.
            if ((bool)row["Mark"])
            {
                cellStyle = cellStyleMark;
                cellStyle2 = dateStyleMark;
            }

            HSSFCell hssfcell = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
            string value = row["Id"].ToString();
            // Id is written as text, not as a number.
            hssfcell.SetCellValue(value);
            hssfcell.CellStyle = cellStyle;
            excelColumnIndex++;
            HSSFCell hssfcell1 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
            string text;
            // The time column shows the low-voltage text instead of a timestamp when Value1 is
            // DBNull or the low-voltage sentinel.
            if (row["Value1"] is DBNull)
            {
                text = T._("低电压");
            }
            else
            {
                if ((float)row["Value1"] == Default.LowValueSoftware)
                {
                    text = T._("低电压");
                }
                else
                {
                    // Time goes through Convert.ToDateTime and is then formatted with the
                    // project-wide format string and provider.
                    text = Convert.ToDateTime(row["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider);
                }
            }
            hssfcell1.SetCellValue(text);
            hssfcell1.CellStyle = cellStyle2;
            // The value column is created when the record is paused or Value1 is not DBNull. For a
            // DBNull, non-paused record no cell is made here, and the humidity and illumination
            // cells take this column index instead.
            if ((bool)row["Pause"])
            {
                excelColumnIndex++;
                HSSFCell hssfcell3 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                hssfcell3.SetCellValue(T._("暂停"));
                hssfcell3.CellStyle = cellStyle;
            }
            else if (!(row["Value1"] is DBNull))
            {
                if ((float)row["Value1"] == Default.USBValueSoftware)
                {
                    excelColumnIndex++;
                    HSSFCell hssfcell3 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                    hssfcell3.SetCellValue(T._("USB"));
                    hssfcell3.CellStyle = cellStyle;
                }
                else if ((float)row["Value1"] == Default.ErrorValueSoftware)
                {
                    excelColumnIndex++;
                    HSSFCell hssfcell3 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                    hssfcell3.SetCellValue(T._("NC"));
                    hssfcell3.CellStyle = cellStyle;
                }
                else if ((float)row["Value1"] == Default.LowValueSoftware)
                {
                    excelColumnIndex++;
                    HSSFCell hssfcell3 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                    // For the low-voltage sentinel the value cell is left empty, because the time
                    // column already carries the low-voltage text.
                    hssfcell3.SetCellValue("");
                    hssfcell3.CellStyle = cellStyle;
                }
                else
                {
                    excelColumnIndex++;
                    HSSFCell hssfcell3 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                    // This is stored as a numeric cell rounded to one decimal. For example 23.46
                    // becomes 23.5. Math.Round defaults to rounding midpoints to even, applied to
                    // the widened double.
                    double value2 = Math.Round((double)Convert.ToSingle(row["Value1"]), 1);
                    hssfcell3.SetCellValue(value2);
                    hssfcell3.CellStyle = cellStyle;
                }
            }
            // This uses the same gate as the humidity style block, so the humidity cell and its
            // colouring appear under the same conditions.
            if (loggerPar.Sensor2AlarmAviable)
            {
                if (loggerPar.ModelValue == 53256 && loggerPar.SensorTypeTempDesc == T._("内置"))
                {
                    //53256内置传感器时，无湿度探头
                }
                else
                {
                    excelColumnIndex++;
                    HSSFCell hssfcell3 = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                    if ((bool)row["Pause"])
                    {
                        hssfcell3.SetCellValue(T._("暂停"));
                        hssfcell3.CellStyle = cellStyle;
                    }
                    else if (!(row["Value1"] is DBNull) && (float)row["Value1"] == Default.USBValueSoftware)
                    {
                        hssfcell3.SetCellValue(T._("USB"));
                        hssfcell3.CellStyle = cellStyle;
                    }
                    else if (!(row["Value1"] is DBNull) && (float)row["Value1"] == Default.ErrorValueSoftware)
                    {
                        hssfcell3.SetCellValue(T._("NC"));
                        hssfcell3.CellStyle = cellStyle;
                    }
                    else
                    {
                        try
                        {
                            // Convert.ToSingle throws for DBNull or for text that cannot be
                            // parsed. The catch below then writes NC instead of a number.
                            double value2 = Math.Round((double)Convert.ToSingle(row["Value2"]), 1);
                            hssfcell3.SetCellValue(value2);
                            hssfcell3.CellStyle = cellStyle;
                        }
                        catch (Exception e)
                        {
                            hssfcell3.SetCellValue(T._("NC"));
                            hssfcell3.CellStyle = cellStyle;
                        }
                    }
                }
            }
            if (loggerPar.IlluminationAviable)
            {
                excelColumnIndex++;
                HSSFCell dt = (HSSFCell)hssfrow1.CreateCell(excelColumnIndex);
                // This is object equality, so only a stored string "1" matches. A boxed integer 1
                // would give an empty cell.
                if (row["Illumination"].Equals("1"))
                {
                    dt.SetCellValue(Default.illuminationSymbol);
                    dt.CellStyle = cellStyle;
                }
                else
                {
                    dt.SetCellValue("");
                    dt.CellStyle = cellStyle;
                }
            }
            // The returned row is the one passed in by reference; no new row is created.
            return hssfrow1;
        }

        /// <summary>
        /// This overload fills an XSSF/IRow row. Mark and Pause are tested before the values, and
        /// values are read with float.TryParse instead of casts. Limits can be inclusive through
        /// IsAlarmtTresholdIncluded. Temperature and humidity each get their own style, and
        /// readings are written as one-decimal text rather than numbers. The temperature column
        /// appears only when Sensor1AlarmAviable is set.
        /// </summary>
        private IRow DataTableRowExcel(Parameters loggerPar, DataRow row, XSSFCellStyle dateStyle, XSSFCellStyle pauseStyle,
                                        XSSFCellStyle upStyle, XSSFCellStyle normalStyle, XSSFCellStyle downStyle, XSSFCellStyle markStyle, ref IRow hssfrow, int excelColumnIndex)
        {

            var hssfrow1 = hssfrow;
            // cellStyle colours the temperature cell and cellStyle2 the humidity cell. Both start
            // as normal and stay so when their sensor is off.
            XSSFCellStyle cellStyle = normalStyle;
            XSSFCellStyle cellStyle2 = normalStyle;
            // cellStyle3 is fixed to the up style and is used only for the illumination column.
            XSSFCellStyle cellStyle3 = upStyle;

            #region 温度
            // The precedence is Mark, then Pause, then the value status.
            if ((bool)row["Mark"])
            {
                #region Mark
                cellStyle = markStyle;
                #endregion
            }
            else if ((bool)row["Pause"])
            {
                #region 暂停
                cellStyle = pauseStyle;
                #endregion
            }
            else if (loggerPar.Sensor1AlarmAviable != false)
            {
                #region 温度可用
                //Value1状态判断
                float tempVal;
                // ToString and TryParse both use the current culture, so a float round-trips.
                // DBNull gives an empty string, fails the parse and lands in the pause style.
                if (!float.TryParse(row["Value1"].ToString(), out tempVal))
                {
                    cellStyle = pauseStyle;
                }
                else if (tempVal == Default.ErrorValueSoftware || tempVal == Default.USBValueSoftware ||
                    tempVal == Default.LowValueSoftware || tempVal == Default.UnsedValue)
                {
                    // Every sentinel, including the unused marker, shares the pause style.
                    cellStyle = pauseStyle;
                }
                else
                {
                    if (loggerPar.AlarmModeTempDesc == T._("无报警"))
                    {
                        cellStyle = normalStyle;
                    }
                    else
                    {
                        // The threshold can be made inclusive. With an upper limit of 8.0 and a
                        // reading of 8.0, the cell is up when IsAlarmtTresholdIncluded returns
                        // true and normal otherwise.
                        if (tempVal > loggerPar.UpperLimitTempValue[0] || (loggerPar.IsAlarmtTresholdIncluded() && tempVal >= loggerPar.UpperLimitTempValue[0]))
                        {
                            cellStyle = upStyle;
                        }
                        else if (tempVal < loggerPar.LowerLimitTempValue[0] || (loggerPar.IsAlarmtTresholdIncluded() && tempVal <= loggerPar.LowerLimitTempValue[0]))
                        {
                            cellStyle = downStyle;
                        }
                        else
                        {
                            cellStyle = normalStyle;
                        }
                    }

                }
                #endregion
            }
            #endregion

            #region 湿度
            // The humidity style is worked out independently of temperature, so both cells can
            // show different alarm colours in the same row. It is skipped when
            // IsGSP8ASingleTemperature is true.
            if (loggerPar.Sensor2AlarmAviable)
            {
                #region 湿度可用
                if (loggerPar.IsGSP8ASingleTemperature())
                {
                }
                else
                {
                    //表格样式
                    try
                    {
                        if ((bool)row["Mark"])
                        {
                            #region Mark
                            // Mark and Pause take precedence for humidity exactly as for
                            // temperature.
                            cellStyle2 = markStyle;
                            #endregion
                        }
                        else if ((bool)row["Pause"])
                        {
                            #region 暂停
                            cellStyle2 = pauseStyle;
                            #endregion
                        }
                        else
                        {
                            float humiVal;
                            if (!float.TryParse(row["Value2"].ToString(), out humiVal))
                            {
                                // Unparsable or empty Value2 text gets the pause style.
                                cellStyle2 = pauseStyle;
                            }
                            else if (humiVal == Default.ErrorValueSoftware || humiVal == Default.USBValueSoftware ||
                                humiVal == Default.LowValueSoftware || humiVal == Default.UnsedValue)
                            {
                                cellStyle2 = pauseStyle;
                            }
                            else
                            {
                                // The humidity colouring is also switched off by the temperature
                                // alarm mode description.
                                if (loggerPar.AlarmModeTempDesc == T._("无报警"))
                                {
                                    cellStyle2 = normalStyle;
                                }
                                else
                                {
                                    // This is the same inclusive-or-strict rule with humidity
                                    // limits. With an upper limit of 70 and a reading of 70, the
                                    // cell is up only when thresholds are included.
                                    if (humiVal > loggerPar.UpperLimitHumiValue[0] || (loggerPar.IsAlarmtTresholdIncluded() && humiVal >= loggerPar.UpperLimitHumiValue[0]))
                                    {
                                        cellStyle2 = upStyle;
                                    }
                                    else if (humiVal < loggerPar.LowerLimitHumiValue[0] || (loggerPar.IsAlarmtTresholdIncluded() && humiVal <= loggerPar.LowerLimitHumiValue[0]))
                                    {
                                        cellStyle2 = downStyle;
                                    }
                                    else
                                    {
                                        cellStyle2 = normalStyle;
                                    }
                                }

                            }

                        }

                    }
                    catch (Exception e)
                    {
                        // Any exception while resolving the humidity style falls back to normal
                        // instead of failing the row.
                        cellStyle2 = normalStyle;
                    }
                }
                #endregion
            }
            #endregion

            //序号
            var index = row["Id"].ToString();
            //序号内容
            ICell cell1 = hssfrow1.CreateCell(excelColumnIndex);
            // The Id and time cells never reflect mark or alarm state. They always use the normal
            // and date styles.
            cell1.CellStyle = normalStyle;
            cell1.SetCellValue(index);

            excelColumnIndex++;

            //时间内容
            var data = Convert.ToDateTime(row["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider);
            ICell cell3 = hssfrow1.CreateCell(excelColumnIndex);
            // Unlike the HSSF overload, the time column always shows the timestamp, even for
            // low-voltage records.
            cell3.CellStyle = dateStyle;
            cell3.SetCellValue(data);

            //温度可用
            if (loggerPar.Sensor1AlarmAviable != false)
            {
                excelColumnIndex++;
                //温度内容
                ICell cell6 = hssfrow1.CreateCell(excelColumnIndex);
                // The style is set first. Every branch below then only chooses the text.
                cell6.CellStyle = cellStyle;
                //暂停
                if ((bool)row["Pause"])
                {

                    cell6.SetCellValue(T._("暂停"));
                }
                else
                {
                    //DBNULL
                    if (row["Value1"] is DBNull)
                    {
                        // A DBNull reading shows NC here, though its style was resolved to pause
                        // above.
                        cell6.SetCellValue(T._("NC"));
                    }
                    else
                    {
                        //Value1状态判断
                        float tempVal;
                        if (!float.TryParse(row["Value1"].ToString(), out tempVal))
                        {
                            cell6.SetCellValue(T._("NC"));
                        }
                        else if (tempVal == Default.UnsedValue)
                        {
                            // The unused marker is shown as a dash pair, not as a number.
                            cell6.SetCellValue("--");
                        }
                        else if (tempVal == Default.USBValueSoftware)
                        {
                            cell6.SetCellValue(T._("USB"));
                        }
                        else if (tempVal == Default.ErrorValueSoftware)
                        {
                            cell6.SetCellValue(T._("NC"));
                        }
                        else if (tempVal == Default.LowValueSoftware)
                        {
                            // Low voltage appears in the value cell here, whereas the HSSF
                            // overload shows it in the time column.
                            cell6.SetCellValue(T._("低电压"));
                        }
                        else
                        {
                            // This is formatted with Default.OneDecimalPoint and stored as text,
                            // so Excel will not treat it as a number.
                            cell6.SetCellValue(tempVal.ToString(Default.OneDecimalPoint));
                        }
                    }
                }
            }

            //湿度
            if (loggerPar.Sensor2AlarmAviable)
            {
                // This uses the same gate as the humidity style block. When it is skipped, no
                // humidity column is created and illumination moves one column left.
                if (loggerPar.IsGSP8ASingleTemperature())
                {
                }
                else
                {
                    excelColumnIndex++;
                    //湿度内容
                    ICell cell8 = hssfrow1.CreateCell(excelColumnIndex);

                    // cellStyle2 was resolved above and may differ from the temperature cell's
                    // style.
                    cell8.CellStyle = cellStyle2;

                    if ((bool)row["Pause"])
                    {

                        cell8.SetCellValue(T._("暂停"));
                    }
                    else
                    {
                        if (row["Value2"] is DBNull)
                        {
                            // DBNull humidity shows NC, mirroring the temperature cell.
                            cell8.SetCellValue(T._("NC"));
                        }
                        else
                        {
                            float humiVal;
                            if (!float.TryParse(row["Value2"].ToString(), out humiVal))
                            {
                                cell8.SetCellValue(T._("NC"));
                            }
                            else if (humiVal == Default.UnsedValue)
                            {
                                // The humidity sentinels map to the same texts as the temperature
                                // ones.
                                cell8.SetCellValue("--");
                            }
                            else if (humiVal == Default.USBValueSoftware)
                            {
                                cell8.SetCellValue(T._("USB"));
                            }
                            else if (humiVal == Default.ErrorValueSoftware)
                            {
                                cell8.SetCellValue(T._("NC"));
                            }
                            else if (humiVal == Default.LowValueSoftware)
                            {
                                cell8.SetCellValue(T._("低电压"));
                            }
                            else
                            {
                                // Normal humidity readings are written as text with the same
                                // one-decimal format.
                                cell8.SetCellValue(humiVal.ToString(Default.OneDecimalPoint));
                            }

                        }
                    }
                }
            }

            //光照
            if (loggerPar.IlluminationAviable)
            {
                excelColumnIndex++;
                //光照内容
                ICell cell10 = hssfrow1.CreateCell(excelColumnIndex);

                // The illumination cell always uses the up style, whatever the record's state.
                cell10.CellStyle = cellStyle3;
                // Only a stored string "1" shows the illumination symbol; anything else leaves the
                // cell empty.
                if (row["Illumination"].Equals("1"))
                {
                    cell10.SetCellValue(Default.illuminationSymbol);
                }
                else
                {
                    cell10.SetCellValue("");
                }
            }
            // The row passed in is returned after its cells have been filled.
            return hssfrow1;

        }

        /// <summary>
        /// 电子签名
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="style"></param>
        /// <param name="signInfos"></param>
        internal static void SignTableExcel(ISheet sheet, ICellStyle style, List<SignInfo> signInfos)
        {
            // Every exception is swallowed. A failure partway leaves the rows written so far and
            // reports nothing to the caller.
            try
            {
                int rowIndex = 0;
                // This changes the caller's style object itself, so any other cells sharing it
                // become centred too.
                style.Alignment = HorizontalAlignment.Center;
                // Nothing is written unless the FDA module is enabled and at least one signature
                // exists. A null list throws at Count and the catch turns that into an empty
                // sheet.
                if (Public.EnableFDAModule)
                {
                    if (signInfos.Count > 0)
                    {
                        // The header goes in row 0, and the pre-increment below puts signatures in
                        // rows 1 to n. For example, three signatures fill rows 1, 2 and 3.
                        var rowHeader = sheet.CreateRow(rowIndex);
                        rowHeader.HeightInPoints = 25;
                        rowHeader.CreateCell(0).SetCellValue(T._("序号"));
                        rowHeader.CreateCell(1).SetCellValue(T._("用户名"));
                        rowHeader.CreateCell(2).SetCellValue(T._("真实姓名"));
                        rowHeader.CreateCell(3).SetCellValue(T._("签注"));
                        rowHeader.CreateCell(4).SetCellValue(T._("签名时间"));

                        rowHeader.GetCell(0).CellStyle = style;
                        rowHeader.GetCell(1).CellStyle = style;
                        rowHeader.GetCell(2).CellStyle = style;
                        rowHeader.GetCell(3).CellStyle = style;
                        rowHeader.GetCell(4).CellStyle = style;


                        foreach (var info in signInfos)
                        {
                            var row = sheet.CreateRow(++rowIndex);
                            row.HeightInPoints = 25;

                            // Index is written as text, like the Id column in the data rows.
                            row.CreateCell(0).SetCellValue(info.Index.ToString());
                            row.CreateCell(1).SetCellValue(info.Username);
                            row.CreateCell(2).SetCellValue(info.Fullname);
                            row.CreateCell(3).SetCellValue(info.Meaning);
                            // The signature time uses the same format and provider as the data
                            // rows.
                            row.CreateCell(4).SetCellValue(info.Time.ToString(Default.DateTimeFormat, Default.FormatProvider));

                            row.GetCell(0).CellStyle = style;
                            row.GetCell(1).CellStyle = style;
                            row.GetCell(2).CellStyle = style;
                            row.GetCell(3).CellStyle = style;
                            row.GetCell(4).CellStyle = style;
                        }



                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="style"></param>
        /// <param name="logs"></param>
        internal static void RecentLogsTableEXCEL(ISheet sheet, ICellStyle style, List<UserLog> logs)
        {
            // This follows the signature table's pattern: errors are swallowed, output needs the
            // FDA module and a non-empty list, and the header sits in row 0 with one row per entry
            // after it.
            try
            {
                int rowIndex = 0;
                // The passed style is mutated here as well, centring every cell that shares it.
                style.Alignment = HorizontalAlignment.Center;
                if (Public.EnableFDAModule)
                {
                    if (logs.Count > 0)
                    {
                        var rowHeader = sheet.CreateRow(rowIndex);
                        rowHeader.HeightInPoints = 25;
                        rowHeader.CreateCell(0).SetCellValue(T._("时间"));
                        rowHeader.CreateCell(1).SetCellValue(T._("用户名"));
                        rowHeader.CreateCell(2).SetCellValue(T._("操作"));
                        rowHeader.CreateCell(3).SetCellValue(T._("详情"));

                        rowHeader.GetCell(0).CellStyle = style;
                        rowHeader.GetCell(1).CellStyle = style;
                        rowHeader.GetCell(2).CellStyle = style;
                        rowHeader.GetCell(3).CellStyle = style;


                        foreach (var l in logs)
                        {
                            var row = sheet.CreateRow(++rowIndex);
                            row.HeightInPoints = 25;

                            // CreatedAt uses its parameterless ToString, so it follows the current
                            // culture's default format rather than Default.DateTimeFormat.
                            row.CreateCell(0).SetCellValue(l.CreatedAt.ToString());
                            row.CreateCell(1).SetCellValue(l.Username);
                            // The stored action is passed through the translation lookup before
                            // display; username and details are written unchanged.
                            row.CreateCell(2).SetCellValue(T._(l.Action));
                            row.CreateCell(3).SetCellValue(l.Details);

                            row.GetCell(0).CellStyle = style;
                            row.GetCell(1).CellStyle = style;
                            row.GetCell(2).CellStyle = style;
                            row.GetCell(3).CellStyle = style;
                        }



                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 系统内部保存文件
        /// <summary>
        ///导出ESF数据文件
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        private bool ExportToEsf(Report report)
        {
            try
            {
                // Only the first parameter set is exported. An empty list throws here and the
                // method returns false.
                var par = report.Parameters[0];


                if (Public.EnableFDAModule)
                {
                    // With the FDA module on, signatures and logs are fetched fresh from Helper
                    // and attached to the parameters, so the exported file carries them.
                    List<SignInfo> signInfos = Helper.GetSignInfos(par);
                    List<UserLog> logInfos = Helper.GetLogInfos(par);

                    par.Signs = null;
                    par.Signs = signInfos;
                    par.Logs = null;
                    par.Logs = logInfos;
                }

                // On success report.FileName holds the exported data and true is returned.
                CommonFileConvert.Export(par, report.FileName, "");
                return true;
            }
            catch (Exception e)
            {
                // Any failure collapses to false, and the exception details are discarded.
                return false;
            }
        }
        #endregion

        #region 导出TXT
        /// <summary>
        ///导出TXT 数据
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        private bool ExportToTxt(Report report)
        {
            try
            {
                var par = report.Parameters[0];

                USBParameters usbPar = par as USBParameters;
                // The USB layout is used only for USBParameters that do not report a COM-to-USB
                // conversion. Every other case, including parameters that are not USBParameters at
                // all (the as-cast gives null), uses the COM layout.
                if (usbPar != null && !usbPar.IsConvertCOMToUSB())
                {
                    return ExportTxtSingleUsb(report);
                }
            
                    return ExportTxtSingleCom(report);
              
            }
            catch (Exception e)
            {
                // Exceptions thrown while dispatching are turned into false, the same as in the
                // two layouts.
                return false;
            }
        }

        /// <summary>
        /// Builds the USB text report in this order: a centred title, a creation timestamp, device
        /// and trip settings, summary statistics, alarm lines, the data table from DataTableTxt,
        /// and, with the FDA module, signatures and user logs.
        /// </summary>
        private bool ExportTxtSingleUsb(Report report)
        {
            try
            {
                var par = report.Parameters[0];

                // GB2312 is used only to measure the title's width, where each Chinese character
                // counts as two bytes.
                Encoding gb2312 = Encoding.GetEncoding("GB2312");
                string pad = " ";
                char c = Convert.ToChar(" ");
                StringBuilder builder = new StringBuilder();
                int headerPad = 40;
                // Worked example with the untranslated title of four Chinese characters: GB2312
                // gives 8 bytes, so the padding width is 45 - 8/2 = 41. Padding the single space
                // to 41 and adding 4 characters gives 45, plus 15 makes headerPad 60.
                headerPad = (pad.PadRight((45 - gb2312.GetBytes(T._("数据报告")).Length / 2), c) + T._("数据报告")).Length + 15;
                builder.Append(pad.PadRight((45 - gb2312.GetBytes(T._("数据报告")).Length / 2), c) + T._("数据报告") + Environment.NewLine);
                // The timestamp line starts with headerPad spaces, which places it to the right of
                // the title's end.
                builder.Append(pad.PadLeft(headerPad, c) + T._("文件创建于:") + DateTime.Now.ToString(Default.DateTimeFormat, Default.FormatProvider) + Environment.NewLine);
                // Each field line is prefixed with CRLF, so every field starts on a new line after
                // the previous text.
                builder.Append("\r\n" + formateParStr(T._("设备型号"), par.ModelDesc));
                builder.Append("\r\n" + formateParStr(T._("序列号"), par.SerialNum));
                builder.Append("\r\n" + formateParStr(T._("固件版本号"), par.FirmwareVersionDesc));
                builder.Append("\r\n" + formateParStr(T._("行程编码"), par.TravelNum));
                builder.Append("\r\n" + formateParStr(T._("行程描述"), par.TravelDesc));
                // The remarks line appears only when Remarks has text.
                if (!String.IsNullOrEmpty(par.Remarks))
                {
                    builder.Append("\r\n" + formateParStr(T._("备注"), par.Remarks));
                }
                builder.Append("\r\n" + formateParStr(T._("启动模式"), par.StartModelDesc));
                builder.Append("\r\n" + formateParStr(T._("记录间隔"), par.IntervalDesc));
                builder.Append("\r\n" + formateParStr(T._("启动延时"), par.DelayTimeDSC));
                builder.Append("\r\n" + formateParStr(T._("多重启动"), par.RepeatedlyStartDesc));
                builder.Append("\r\n" + formateParStr(T._("时区"), par.TimeZoneDesc));
                builder.Append("\r\n" + formateParStr(T._("停止模式"), par.StopModeSetDesc));
                builder.Append("\r\n" + formateParStr(T._("光照"), par.IlluminationDesc));
                builder.Append("\r\n" + formateParStr(T._("超限后间隔缩短"), Helper.GetIntervalShortenedDesc(par)));
                builder.Append("\r\n" + formateParStr(T._("标记时间"), Helper.GetMarkRecordList4Txt(par)));

                builder.Append("\r\n" + formateParStr(T._("首条记录时间"), par.FirstRecordTimeDSC));
                builder.Append("\r\n" + formateParStr(T._("末条记录时间"), par.LastRecordTIimeDSC));
                builder.Append("\r\n" + formateParStr(T._("数据点数"), par.RecordsNumberRead.ToString()));
                builder.Append("\r\n" + formateParStr(T._("记录时长"), par.ElapsedTimeDesc));
                builder.Append("\r\n" + formateParStr(T._("最大值"), Helper.GetMaximumValueString(par)));
                builder.Append("\r\n" + formateParStr(T._("最小值"), Helper.GetMinimumValueString(par)));
                builder.Append("\r\n" + formateParStr(T._("平均值"), Helper.GetAaverageValueString(par)));
                builder.Append("\r\n" + formateParStr(T._("平均动力学温度(MKT)"), Helper.GetMKTString(par)));
                // The first-alarm lines are labelled with the sensor names held in Public.
                builder.Append("\r\n" + formateParStr(T._("首次报警")+"("+Public.Sensor1Name +")", par.FirstTiggeredTempDSC));
                builder.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor2Name + ")", par.FirstTiggeredHumiDSC));
                // Mode 0 selects the alarm lines for this layout. Each string is appended as
                // returned, with no separator added.
                List<String> alarms = Helper.GetTxtReportAlarms(par, 0);
                foreach (var tmp in alarms)
                {
                    builder.Append(tmp);
                }

                // IsRecalculated is shared state on Export; when it is set, the report gains a
                // recalculated line.
                if (IsRecalculated)
                {
                    builder.Append("\r\n" + formateParStr(T._("重新计算"), T._("是")));
                }
                // The two CRLFs end the last field line and leave a blank line before the data
                // table.
                builder.Append("\r\n");
                builder.Append("\r\n");

                String contents = DataTableTxt(par);
                builder.Append(contents);


                if (Public.EnableFDAModule)
                {
                    // Each FDA section is preceded by its own CRLF.
                    var txt = GenFdaSignInfos4Txt(par);
                    builder.Append("\r\n");
                    builder.Append(txt);

                    var txtLog = GenFdaUserLogs4Txt(par);
                    builder.Append("\r\n");
                    builder.Append(txtLog);
                }


                // The whole report is built in memory first, so an error while building leaves the
                // file untouched. FileMode.Append keeps any existing content and creates the file
                // if it is absent.
                using (FileStream fs = new FileStream(report.FileName, FileMode.Append))
                {
                    // The text is written with Encoding.Default, not the GB2312 encoding used
                    // above for measuring.
                    using (StreamWriter writer = new StreamWriter(fs, Encoding.Default))
                    {
                        writer.Write(builder.ToString() + "\r\n");
                        writer.Flush();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Any failure, whether building or writing, returns false and drops the exception.
                return false;
            }
        }

        /// <summary>
        /// The COM text layout has the same title, structure and append behaviour as the USB one.
        /// Its setting fields differ: start time, button stop, storage mode and alarm tone. Its
        /// maximum, minimum and average use the temperature-specific helpers labelled with the
        /// first sensor's name, and alarm lines use mode 1.
        /// </summary>
        private bool ExportTxtSingleCom(Report report)
        {
            try
            {
                var par = report.Parameters[0];

                Encoding gb2312 = Encoding.GetEncoding("GB2312");
                string pad = " ";
                char c = Convert.ToChar(" ");
                StringBuilder builder = new StringBuilder();
                int headerPad = 40;
                // The title padding is computed exactly as in the USB layout: 60 for the
                // untranslated four-character title.
                headerPad = (pad.PadRight((45 - gb2312.GetBytes(T._("数据报告")).Length / 2), c) + T._("数据报告")).Length + 15;
                builder.Append(pad.PadRight((45 - gb2312.GetBytes(T._("数据报告")).Length / 2), c) + T._("数据报告") + Environment.NewLine);
                builder.Append(pad.PadLeft(headerPad, c) + T._("文件创建于:") + DateTime.Now.ToString(Default.DateTimeFormat, Default.FormatProvider) + Environment.NewLine);
                builder.Append("\r\n" + formateParStr(T._("设备型号"), par.ModelDesc));
                builder.Append("\r\n" + formateParStr(T._("序列号"), par.SerialNum));
                builder.Append("\r\n" + formateParStr(T._("行程描述"), par.TravelDesc));
                if (!String.IsNullOrEmpty(par.Remarks))
                {
                    builder.Append("\r\n" + formateParStr(T._("备注"), par.Remarks));
                }
                builder.Append("\r\n" + formateParStr(T._("记录间隔"), par.IntervalDesc));
                builder.Append("\r\n" + formateParStr(T._("启动时间"), par.LoggerStartTimeDSC));
                builder.Append("\r\n" + formateParStr(T._("手动按键停止"), par.ButtonStopAllowDesc));
                // Storage mode, alarm tone and interval shortening come from Helper descriptions
                // rather than direct properties.
                builder.Append("\r\n" + formateParStr(T._("存储方式"), Helper.GetStroageModelDesc(par)));
                builder.Append("\r\n" + formateParStr(T._("报警音"), Helper.GetAlarmToneAllowDesc(par)));
                builder.Append("\r\n" + formateParStr(T._("超限间隔缩短"), Helper.GetIntervalShortenedDesc(par)));

                builder.Append("\r\n" + formateParStr(T._("首条记录时间"), par.FirstRecordTimeDSC));
                builder.Append("\r\n" + formateParStr(T._("末条记录时间"), par.LastRecordTIimeDSC));
                builder.Append("\r\n" + formateParStr(T._("已记录次数"), par.RecordsNumberRead.ToString()));
                builder.Append("\r\n" + formateParStr(T._("记录时长"), par.ElapsedTimeDesc.ToString()));
                // These statistics cover only the first sensor, and the label carries its name.
                builder.Append("\r\n" + formateParStr(T._("最大值")+"("+Public.Sensor1Name  +")", Helper.GetMaximumTemString(par)));
                builder.Append("\r\n" + formateParStr(T._("最小值") + "(" + Public.Sensor1Name + ")", Helper.GetMinimumTemString(par)));
                builder.Append("\r\n" + formateParStr(T._("平均值") + "(" + Public.Sensor1Name + ")", Helper.GetAaverageTemString(par)));

                builder.Append("\r\n" + formateParStr(T._("平均动力学温度(MKT)"), Helper.GetMKTString(par)));
                builder.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor1Name + ")", par.FirstTiggeredTempDSC));
                builder.Append("\r\n" + formateParStr(T._("首次报警") + "(" + Public.Sensor2Name + ")", par.FirstTiggeredHumiDSC));

                // Mode 1 selects the alarm lines for the COM layout.
                List<String> alarms = Helper.GetTxtReportAlarms(par, 1);
                foreach (var tmp in alarms)
                {
                    builder.Append(tmp);
                }

                // This uses the same shared recalculated flag as the USB layout.
                if (IsRecalculated)
                {
                    builder.Append("\r\n" + formateParStr(T._("重新计算"), T._("是")));
                }
                builder.Append("\r\n");
                builder.Append("\r\n");

                // The data table comes from the same DataTableTxt renderer as the USB layout.
                String contents = DataTableTxt(par);
                builder.Append(contents);


                if (Public.EnableFDAModule)
                {
                    var txt = GenFdaSignInfos4Txt(par);
                    builder.Append("\r\n");
                    builder.Append(txt);

                    var txtLog = GenFdaUserLogs4Txt(par);
                    builder.Append("\r\n");
                    builder.Append(txtLog);
                }


                // The whole text is appended in one write, as in the USB layout, so the existing
                // file content stays in front of it.
                using (FileStream fs = new FileStream(report.FileName, FileMode.Append))
                {
                    using (StreamWriter writer = new StreamWriter(fs, Encoding.Default))
                    {
                        writer.Write(builder.ToString() + "\r\n");
                        writer.Flush();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Every failure maps to false with no detail.
                return false;
            }
        }

        #endregion

    }
}
