/*
 * Builds an xlsx report for one device record set with NPOI's streaming workbook and writes it to
 * report.FileName. An overview sheet lists device, trip, configuration, alarm and statistics
 * fields as label and value cells. It is followed by one or more record sheets, a sheet holding
 * the chart picture, and, when the FDA module is on, signature and audit-log sheets. The cell
 * styles are built once at the start and shared by every sheet. rowNumber and columnSpan are
 * passed by ref through the Helper calls, so the order of those calls sets the layout. The method
 * returns false only when progress reporting asks to stop, and the workbook is disposed on every
 * exit path.
 */
using LanroVel.Models;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Streaming;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using System.Data;
using System.Linq;
using LanroVel.Consts;

namespace LanroVel.Report
{
    public partial class Export
    {
        /// <summary>
        /// Returns true once the file has been written, and false if ReportProgress refuses to
        /// continue; in that case no file is written. Exceptions, such as a missing picture file,
        /// propagate after the finally block disposes the workbook.
        /// </summary>
        private bool ExportExcelSingleCom(Report report)
        {
            // Only the first Parameters entry is read, so a report carrying several entries still
            // produces a single-device workbook.
            Parameters parameters = report.Parameters[0];
            // Shared cursor into the overview sheet; the Helper calls receive it by ref and move
            // it forward, and each record sheet later resets it to 0.
            int rowNumber = 0;
            // Column cursor shared by the AppendCellValue calls through ref, so consecutive
            // appends land next to each other.
            int columnSpan = 0;
            // Most overview lines append five cells in a label, value, empty, label, value
            // pattern, matching this span of 5; the trip, remark and alarm blocks pass 2 instead
            // for two-cell lines.
            int rowSpan = 5;

            // SXSSF keeps only a window of rows in memory and spills older rows to temporary
            // files, which lets very large record sets be exported; those temporary files are
            // released by Dispose in the finally block.
            SXSSFWorkbook workbook = new SXSSFWorkbook();
            try
            {
            ISheet overview = workbook.CreateSheet(T._("概要信息"));
            for (var i = 0; i < 6; ++i)
            {
                // Column width is in 1/256ths of a character, so 16 * 400 = 6400 gives each of the
                // first six columns about 25 characters.
                overview.SetColumnWidth(i, 16 * 400);
            }
            // Each CreateFont adds a new font entry to the workbook, and the colored fonts below
            // are shared by several cell styles rather than recreated per style.
            XSSFFont brightGreenFont = (XSSFFont)workbook.CreateFont();
            brightGreenFont.Color = HSSFColor.BrightGreen.Index;
            XSSFFont blackFont = (XSSFFont)workbook.CreateFont();
            blackFont.Color = HSSFColor.Black.Index;
            XSSFFont redFont = (XSSFFont)workbook.CreateFont();
            redFont.Color = HSSFColor.Red.Index;
            XSSFFont blueFont = (XSSFFont)workbook.CreateFont();
            blueFont.Color = HSSFColor.Blue.Index;
            XSSFFont greyFont = (XSSFFont)workbook.CreateFont();
            greyFont.Color = HSSFColor.Grey50Percent.Index;
            XSSFFont headFont = (XSSFFont)workbook.CreateFont();
            headFont.FontHeightInPoints = 10;
            headFont.Boldweight = (short)FontBoldWeight.Bold;

            XSSFCellStyle titleCellStyle;
            XSSFFont title;
            titleCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            title = (XSSFFont)workbook.CreateFont();
            title.FontHeightInPoints = 20;
            title.Boldweight = (short)FontBoldWeight.Normal;
            titleCellStyle.SetFont(title);
            titleCellStyle.Alignment = HorizontalAlignment.Center;

            XSSFCellStyle bCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFFont ore = (XSSFFont)workbook.CreateFont();
            ore.FontHeightInPoints = 15;
            ore.Boldweight = (short)300;
            bCellStyle.SetFont((IFont)ore);
            bCellStyle.Alignment = HorizontalAlignment.Left;

            XSSFCellStyle redRightCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFFont m = (XSSFFont)workbook.CreateFont();
            m.Color = HSSFColor.Red.Index;
            m.FontHeightInPoints = 14;
            m.Boldweight = (short)100;
            redRightCellStyle.SetFont((IFont)m);
            redRightCellStyle.Alignment = HorizontalAlignment.Right;

            XSSFCellStyle normalCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFFont w = (XSSFFont)workbook.CreateFont();
            w.FontHeightInPoints = 14;
            w.Boldweight = (short)100;
            normalCellStyle.SetFont((IFont)w);
            normalCellStyle.Alignment = HorizontalAlignment.Right;

            XSSFCellStyle normalValueCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFFont f = (XSSFFont)workbook.CreateFont();
            f.FontHeightInPoints = 10;
            f.Boldweight = (short)200;
            normalValueCellStyle.SetFont((IFont)f);
            // The built-in "0.0" format shows numeric cells with one decimal place; it does not
            // affect string cells.
            normalValueCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            normalValueCellStyle.Alignment = HorizontalAlignment.Left;

            XSSFCellStyle greyValueCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            f.Boldweight = (short)200;
            greyValueCellStyle.SetFont((IFont)greyFont);
            greyValueCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            greyValueCellStyle.Alignment = HorizontalAlignment.Left;

            XSSFCellStyle maximumStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFFont gr = (XSSFFont)workbook.CreateFont();
            gr.Color = HSSFColor.Grey50Percent.Index;
            gr.FontHeightInPoints = 10;
            gr.Boldweight = (short)200;
            maximumStyle.SetFont((IFont)gr);
            maximumStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            maximumStyle.Alignment = HorizontalAlignment.Left;

            XSSFCellStyle headStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            headStyle.SetFont((IFont)headFont);
            headStyle.Alignment = HorizontalAlignment.Center;

            XSSFCellStyle style;
            // GetFormat registers the custom date-time pattern in the workbook and returns its
            // index, so the date styles below all point to the same format entry.
            XSSFDataFormat ss = (XSSFDataFormat)workbook.CreateDataFormat();
            style = (XSSFCellStyle)workbook.CreateCellStyle();
            style.DataFormat = ss.GetFormat(Consts.Default.DateTimeFormat);
            style.Alignment = HorizontalAlignment.Center;
            style.SetFont((IFont)brightGreenFont);
            XSSFCellStyle dateGreyCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            dateGreyCellStyle.DataFormat = ss.GetFormat(Consts.Default.DateTimeFormat);
            dateGreyCellStyle.Alignment = HorizontalAlignment.Center;
            dateGreyCellStyle.SetFont((IFont)greyFont);

            XSSFCellStyle dateRedCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            dateRedCellStyle.DataFormat = ss.GetFormat(Consts.Default.DateTimeFormat);
            dateRedCellStyle.Alignment = HorizontalAlignment.Center;
            dateRedCellStyle.SetFont((IFont)redFont);
            XSSFCellStyle maximumDateStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            maximumDateStyle.DataFormat = ss.GetFormat(Consts.Default.DateTimeFormat);
            maximumDateStyle.Alignment = HorizontalAlignment.Center;
            maximumDateStyle.SetFont((IFont)blueFont);
            XSSFCellStyle warnCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            warnCellStyle.DataFormat = ss.GetFormat(Consts.Default.DateTimeFormat);
            warnCellStyle.Alignment = HorizontalAlignment.Center;
            warnCellStyle.SetFont((IFont)blackFont);
            XSSFCellStyle normalValuCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFFont t = (XSSFFont)workbook.CreateFont();
            t.FontHeightInPoints = 10;
            t.Boldweight = (short)200;
            normalValuCellStyle.SetFont((IFont)f);
            normalValuCellStyle.DataFormat = ss.GetFormat(Consts.Default.DateTimeFormat);
            normalValuCellStyle.Alignment = HorizontalAlignment.Left;

            XSSFCellStyle alarmCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            alarmCellStyle.Alignment = HorizontalAlignment.Left;
            alarmCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            alarmCellStyle.SetFont((IFont)blackFont);
            XSSFCellStyle redFontalarmCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            redFontalarmCellStyle.Alignment = HorizontalAlignment.Left;
            redFontalarmCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            redFontalarmCellStyle.SetFont((IFont)redFont);
            XSSFCellStyle greyFontalarmCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            greyFontalarmCellStyle.Alignment = HorizontalAlignment.Left;
            greyFontalarmCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            greyFontalarmCellStyle.SetFont((IFont)greyFont);
            XSSFCellStyle tCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            tCellStyle.Alignment = HorizontalAlignment.Center;
            tCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            tCellStyle.SetFont((IFont)brightGreenFont);
            XSSFCellStyle cellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle.SetFont((IFont)greyFont);
            XSSFCellStyle redCenterCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            redCenterCellStyle.Alignment = HorizontalAlignment.Center;
            redCenterCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            redCenterCellStyle.SetFont((IFont)redFont);
            XSSFCellStyle blueCenterCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            blueCenterCellStyle.Alignment = HorizontalAlignment.Center;
            blueCenterCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            blueCenterCellStyle.SetFont((IFont)blueFont);
            XSSFCellStyle blackCenterCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            blackCenterCellStyle.Alignment = HorizontalAlignment.Center;
            blackCenterCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            blackCenterCellStyle.SetFont((IFont)blackFont);
            XSSFCellStyle redLeftCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            redLeftCellStyle.Alignment = HorizontalAlignment.Left;
            redLeftCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            redLeftCellStyle.SetFont((IFont)redFont);
            XSSFCellStyle blueLeftCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            blueLeftCellStyle.Alignment = HorizontalAlignment.Left;
            blueLeftCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            blueLeftCellStyle.SetFont((IFont)blueFont);
            XSSFCellStyle blackLeftCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            blackLeftCellStyle.Alignment = HorizontalAlignment.Left;
            blackLeftCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            blackLeftCellStyle.SetFont((IFont)blackFont);

            // Title and creation-time rows come first; CreateExcelRow writes a whole line and
            // advances rowNumber, while AppendCellValue fills cells along the current line.
            Helper.CreateExcelRow(overview, T._("数据报告"), titleCellStyle, rowSpan, ref rowNumber);
            Helper.CreateExcelRow(overview, T._("文件创建于:") + report.Time.ToString(Consts.Default.DateTimeFormat, Consts.Default.FormatProvider), normalCellStyle, rowSpan, ref rowNumber);
            // An empty row separates the title block from the device section.
            Helper.CreateExcelRow(overview, string.Empty, bCellStyle, rowSpan, ref rowNumber);
            Helper.CreateExcelRow(overview, T._("设备信息"), bCellStyle, rowSpan, ref rowNumber);
            // Device model, sensor type, serial number and firmware version form two five-cell
            // lines, the empty append acting as a spacer between the two label and value pairs.
            Helper.AppendCellValue(overview, T._("设备型号"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.ModelDesc, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("传感器类型"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            // The 1 passed here is the same argument GetExcelReportAlarms receives below; its
            // meaning is defined inside Helper.
            Helper.AppendCellValue(overview, Helper.GetSensorType(parameters, 1), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("序列号"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.SerialNum, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("固件版本号"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.FirmwareVersionDesc, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.CreateExcelRow(overview, T._("行程信息"), bCellStyle, rowSpan, ref rowNumber);
            // The trip description uses a span of 2, so label and value form their own short line
            // instead of sharing a five-cell line.
            Helper.AppendCellValue(overview, T._("行程描述"), normalValueCellStyle, 2, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.TravelDesc, normalValueCellStyle, 2, ref rowNumber, ref columnSpan);
            // The remark pair is written only when Remarks is non-null and non-empty, so the rows
            // below shift up by one line when there is no remark.
            if (!string.IsNullOrEmpty(parameters.Remarks))
            {
                Helper.AppendCellValue(overview, T._("备注"), normalValueCellStyle, 2, ref rowNumber, ref columnSpan);
                Helper.AppendCellValue(overview, parameters.Remarks, normalValueCellStyle, 2, ref rowNumber, ref columnSpan);
            }
            Helper.CreateExcelRow(overview, T._("配置信息"), bCellStyle, rowSpan, ref rowNumber);
            // Configuration fields continue the five-cell pattern: button stop, interval, key
            // tone, interval shortening, alarm tone and storage mode.
            Helper.AppendCellValue(overview, T._("手动按键停止"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.ButtonStopAllowDesc, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("记录间隔"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            // IntervalValue is cast to long before TimeToString, which drops any fractional part,
            // and the resulting text is then shortened by GetShortTimeDHMS.
            Helper.AppendCellValue(overview, Helper.GetShortTimeDHMS(Public.TimeToString((long)parameters.IntervalValue, true)), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("按键提示音"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetKeyToneAllowDesc(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("超限间隔缩短"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetIntervalShortenedDesc(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("报警音"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetAlarmToneAllowDesc(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("存储方式"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetStroageModelDesc(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            // Header pair for the alarm table, written with a span of 2 to match the value and
            // status rows that follow.
            Helper.AppendCellValue(overview, T._("报警设置"), normalValueCellStyle, 2, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("报警状态"), normalValueCellStyle, 2, ref rowNumber, ref columnSpan);
            // The three fonts are handed over so Helper can attach one of them to each alarm item;
            // the loop then turns the chosen font into a cell style.
            List<ExcelReportAlarmItem> excelReportAlarmItems = Helper.GetExcelReportAlarms(parameters, blackFont, redFont, blueFont, 1);
            foreach (var item in excelReportAlarmItems)
            {
                // A fresh style is created per alarm item because each item may carry a different
                // font, so the number of styles in the workbook grows with the number of alarms.
                XSSFCellStyle fontcellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
                fontcellStyle.Alignment = HorizontalAlignment.Left;
                fontcellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
                fontcellStyle.SetFont((IFont)item.Font);
                Helper.AppendCellValue(overview, item.Value, fontcellStyle, 2, ref rowNumber, ref columnSpan);
                Helper.AppendCellValue(overview, item.Statue, fontcellStyle, 2, ref rowNumber, ref columnSpan);
            }
            var statisticalInformation = T._("统计信息");
            // When IsRecalculated is set, the statistics heading gets an extra parenthesized
            // marker so readers can tell the figures were recomputed.
            if (IsRecalculated)
            {
                statisticalInformation = T._("统计信息") + "(" + T._("重新计算") + ")";
            }
            Helper.CreateExcelRow(overview, statisticalInformation, bCellStyle, rowSpan, ref rowNumber);
            // Statistics lines follow the same five-cell pattern as above: maximum with first
            // record time, minimum with last record time, average with duration, MKT with point
            // count.
            Helper.AppendCellValue(overview, T._("最大值"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetMaximumValueString(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("首条记录时间"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.FirstRecordTimeDSC.ToString(), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("最小值"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetMinimumValueString(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("末条记录时间"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.LastRecordTIimeDSC, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("平均值"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetAaverageValueString(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("记录时长"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.ElapsedTimeDesc, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("平均动力学温度(MKT)"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, Helper.GetMKTString(parameters), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, T._("数据点数"), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            Helper.AppendCellValue(overview, parameters.RecordsNumberRead.ToString(), normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
            // First-alarm cells depend on which sensors have alarms: with only sensor 2, one pair
            // for sensor 2; with sensor 1, its pair, and if sensor 2 also has alarms, a spacer and
            // then the sensor 2 pair; with neither, nothing is written.
            if (parameters.Sensor1AlarmAviable == false)
            {
                if (parameters.Sensor2AlarmAviable)
                {
                    Helper.AppendCellValue(overview, T._("首次报警") + "(" + Public.Sensor2Name + ")", normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                    Helper.AppendCellValue(overview, parameters.FirstTiggeredHumiDSC, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                }
            }
            else
            {
                Helper.AppendCellValue(overview, T._("首次报警") + "(" + Public.Sensor1Name + ")", normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                Helper.AppendCellValue(overview, parameters.FirstTiggeredTempDSC, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                if (parameters.Sensor2AlarmAviable)
                {
                    // The empty append keeps the sensor 2 pair in the label, value, empty, label,
                    // value layout used on the lines above.
                    Helper.AppendCellValue(overview, string.Empty, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                    Helper.AppendCellValue(overview, T._("首次报警") + "(" + Public.Sensor2Name + ")", normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                    Helper.AppendCellValue(overview, parameters.FirstTiggeredHumiDSC, normalValueCellStyle, rowSpan, ref rowNumber, ref columnSpan);
                }
            }
            // This style is created without any settings and is passed to the signature and
            // audit-log table writers.
            XSSFCellStyle tableCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();
            XSSFCellStyle plainCellStyle = (XSSFCellStyle)workbook.CreateCellStyle();

            int j = 0;
            // Each record sheet holds at most 1,000,000 data rows, below the xlsx limit of
            // 1,048,576 rows per sheet, which leaves room for the header row.
            int transRows = 1000000;
            // Ceiling division: for 2,500,000 records DivRem gives 2 with remainder 500,000, so j2
            // becomes 3 sheets; with 0 records j2 stays 0 and no record sheet is created.
            int j2 = Math.DivRem(parameters.RecordsNumberRead, transRows, out int remainder);
            if (remainder > 0)
            {
                j2++;
            }
            for (int i = 0; i < j2; i++)
            {
                rowNumber = 0;
                string sheetNum = "";
                // A number is appended to the sheet name only when more than one record sheet
                // exists, so a single sheet keeps the plain name.
                if (j2 > 1)
                {
                    sheetNum = (i + 1).ToString();
                }
                ISheet recordSheet = workbook.CreateSheet(T._("数据表") + sheetNum);
                for (var j1 = 0; j1 < 6; ++j1)
                {
                    recordSheet.SetColumnWidth(j1, 16 * 400);
                }

                // Tracks which header columns were actually created, so styling below touches only
                // existing cells; columns 0 and 1 (index and time) are always present.
                List<int> indexList = new List<int>() { 0, 1 };
                var rowIndexHeader = recordSheet.CreateRow(rowNumber++);
                rowIndexHeader.CreateCell(0).SetCellValue(T._("序号"));
                rowIndexHeader.CreateCell(1).SetCellValue(T._("时间"));
                // The sensor 1 column sits at index 2 only when sensor 1 alarms are available.
                if (!(parameters.Sensor1AlarmAviable == false))
                {
                    rowIndexHeader.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
                    indexList.Add(2);
                }
                if (parameters.Sensor2AlarmAviable)
                {
                    // Sensor 2 takes the next free column: 3 when sensor 1 is present, otherwise
                    // 2.
                    int index2 = indexList.Max() + 1;
                    rowIndexHeader.CreateCell(index2).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
                    indexList.Add(index2);
                }

                // GetCell is called only for the indexes that were created, because a missing cell
                // would give null and fail when its style is set.
                indexList.ForEach(s => rowIndexHeader.GetCell(s).CellStyle = headStyle);
                int skip = i * transRows;
                // Every sheet takes transRows rows except the last, which takes the remainder when
                // there is one; for 2,500,000 records the third sheet (i = 2) skips 2,000,000 and
                // takes 500,000.
                int take = i == j2 - 1 && remainder > 0 ? remainder : transRows;

                // Skip and Take walk the DataTable rows from the start each time, and ToList
                // materializes only this sheet's slice.
                var dts = parameters.RecordDT.Rows.Cast<DataRow>().Skip(skip).Take(take).ToList();

                foreach (var item in dts)
                {
                    var rowIndex = recordSheet.CreateRow(rowNumber++);
                    // DataTableRowExcel fills the new row's cells from the DataRow and picks among
                    // the colored styles; the final 0 is passed as its starting column argument.
                    DataTableRowExcel(parameters, item, warnCellStyle, cellStyle, redCenterCellStyle, blackCenterCellStyle, blueCenterCellStyle,
                        tCellStyle, ref rowIndex, 0);
                    // LastRowNum is zero-based and row 0 is the header, so rows are flushed to the
                    // temporary file each time the data row index reaches a multiple of 10,000,
                    // such as 10,000 or 20,000.
                    if (recordSheet.LastRowNum % 10000 == 0)
                    {
                        ((SXSSFSheet)recordSheet).FlushRows();
                    }
                    // j counts processed records across all sheets, so progress runs against the
                    // full RecordsNumberRead total rather than restarting on each sheet.
                    if (ReportProgress(j, parameters.RecordsNumberRead))
                    {
                        j++;
                    }
                    else
                    {
                        // Returning false here aborts the export; the finally block still disposes
                        // the workbook, and the output file is never opened.
                        return false;
                    }
                }
                ((SXSSFSheet)recordSheet).FlushRows();
            }

            ISheet picSheet = workbook.CreateSheet(T._("曲线图"));
            // The chart image is read fully into memory and registered as JPEG; a missing file
            // throws and ends the export.
            byte[] bt = File.ReadAllBytes(report.PicPath);
            int pictureIndex = workbook.AddPicture(bt, NPOI.SS.UserModel.PictureType.JPEG);
            var patriarch = picSheet.CreateDrawingPatriarch();
            // The anchor starts at the top-left cell, column 0 and row 0; Resize below then sizes
            // the picture to its own dimensions from that corner.
            XSSFClientAnchor anchor = new XSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);
            IPicture pict = patriarch.CreatePicture(anchor, pictureIndex);
            pict.Resize();
            // Signature and audit-log sheets exist only with the FDA module enabled, and each one
            // is created only when its list has entries, so an empty list adds no sheet.
            if (Public.EnableFDAModule)
            {
                List<SignInfo> signInfos = Helper.GetSignInfos(parameters);
                if (signInfos.Count > 0)
                {
                    ISheet signsheet = workbook.CreateSheet(T._("签注信息"));
                    SignTableExcel(signsheet, tableCellStyle, signInfos);
                }
                List<UserLog> logInfos = Helper.GetLogInfos(parameters);
                if (logInfos.Count > 0)
                {
                    ISheet logtSheet = workbook.CreateSheet(T._("审计信息"));
                    RecentLogsTableEXCEL(logtSheet, tableCellStyle, logInfos);
                }
            }
            // FileMode.Create overwrites any existing file. The file is opened only after every
            // sheet is built, so a cancelled or failed export leaves no partly written file from
            // this call.
            using (FileStream fs = new FileStream(report.FileName, FileMode.Create))
            {
                workbook.Write(fs);
            }
            return true;
            }
            finally
            {
                // Disposing the streaming workbook releases the temporary files behind the flushed
                // rows, whether the method returned true, returned false or threw.
                workbook.Dispose();
            }
        }
    }
}
