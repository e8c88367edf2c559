/*
 * Builds a multi-device report workbook in the binary Excel 97-2003 format with NPOI and writes it
 * to report.FileName. A statistics sheet puts each device in two side-by-side columns (label,
 * value) and fills about seventy rows of settings, statistics and alarm details. A data sheet puts
 * each device's records in its own block of columns, and a chart sheet embeds the image at
 * report.PicPath. Two more sheets, for sign-off and audit logs, are added only when
 * Public.EnableFDAModule is set. The row counter r moves down each sheet in order, and cell styles
 * built once at the start are reused throughout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HSSF.Record;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using iTextSharp.text;
using iTextSharp.text.pdf;

using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Report
{
    public partial class Export
    {
        /// <summary>
        /// Returns true only after the whole workbook has been serialized and copied to
        /// report.FileName. It returns false in two cases: ReportProgress asks it to stop while
        /// data rows are being written, or any exception occurs. In both cases no file is created,
        /// because nothing touches the disk until the final block. The report must supply
        /// Parameters, FileName and PicPath. Each element of Parameters must expose the
        /// description, limit and alarm arrays read below. The limit and alarm arrays are indexed
        /// up to [2], so they must hold at least three entries wherever those rows are reached.
        /// </summary>
        private bool ExportExcelMultiple(Report report)
        {
            // Every failure goes to the single catch at the bottom: a missing picture file, an
            // index past the end of a limit array, or a locked output file. The catch logs the
            // exception and returns false, so callers cannot tell one cause from another.
            try
            {
                // This scratch string is shared by the maximum, minimum and average rows. Each of
                // those loops resets it for every device before building the combined value text.
                string reason = string.Empty;
                // HSSFWorkbook produces the binary .xls format. The sheets are created in this
                // order so the tabs read statistics, data table, chart. The optional FDA sheets
                // are created later and therefore appear after these three.
                HSSFWorkbook workbook = new HSSFWorkbook();
                HSSFSheet sheetInfo = (HSSFSheet)workbook.CreateSheet(T._("统计信息"));
                HSSFSheet sheetData = (HSSFSheet)workbook.CreateSheet(T._("数据表"));
                HSSFSheet sheetPic = (HSSFSheet)workbook.CreateSheet(T._("曲线图"));

                int i;
                // Column widths are in units of 1/256 of a character, so 6400 is 25 characters.
                // Each device takes two columns on the statistics sheet. With 3 devices this loop
                // widens columns 0 to 5.
                for (i = 0; i < report.Parameters.Count * 2; i++)
                {
                    sheetInfo.SetColumnWidth(i, 6400);
                }

                // r is the zero-based index of the row being built on whichever sheet is current;
                // every new row is created at ++r. i2 later holds the first data-row index on the
                // data sheet, and later still it serves as a loop counter in the FDA section.
                int i2 = 0;
                int r = 0;


                // In NPOI a cell style carries exactly one font, so each text colour needs its own
                // font object. These five coloured fonts are shared by the coloured time and value
                // styles defined below.
                HSSFFont fontBrightGreen = (HSSFFont)workbook.CreateFont();
                fontBrightGreen.Color = NPOI.HSSF.Util.HSSFColor.BrightGreen.Index;
                HSSFFont fontBlack = (HSSFFont)workbook.CreateFont();
                fontBlack.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                HSSFFont fontRed = (HSSFFont)workbook.CreateFont();
                fontRed.Color = NPOI.HSSF.Util.HSSFColor.Red.Index;
                HSSFFont fontBlue = (HSSFFont)workbook.CreateFont();
                fontBlue.Color = NPOI.HSSF.Util.HSSFColor.Blue.Index;
                HSSFFont fontGrey = (HSSFFont)workbook.CreateFont();
                fontGrey.Color = NPOI.HSSF.Util.HSSFColor.Grey50Percent.Index;

                // Font for the report title row, which is also made taller than the other rows.
                HSSFFont titleFont = (HSSFFont)workbook.CreateFont();
                titleFont.FontHeightInPoints = 20;
                titleFont.Boldweight = (short)FontBoldWeight.Normal;

                HSSFCellStyle titleCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                titleCellStyle.SetFont(titleFont);
                titleCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                // Despite its name, this style is used for every device header cell and every
                // section heading on all sheets. Those cells sit in merged two-column ranges, and
                // the style keeps the text left-aligned at 15 points.
                HSSFCellStyle createTimeCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont createTimeFont = (HSSFFont)workbook.CreateFont();
                createTimeFont.FontHeightInPoints = 15;
                createTimeFont.Boldweight = 300;
                createTimeCellStyle.SetFont(createTimeFont);
                createTimeCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;

                HSSFCellStyle infoCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont infoFont = (HSSFFont)workbook.CreateFont();
                infoFont.Color = NPOI.HSSF.Util.HSSFColor.Red.Index;
                infoFont.FontHeightInPoints = 14;
                infoFont.Boldweight = 100;
                infoCellStyle.SetFont(infoFont);
                infoCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;

                // Centred 14-point style, used here only for the file-creation timestamp row under
                // the title.
                HSSFCellStyle infoCellStyle2 = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont infoFont2 = (HSSFFont)workbook.CreateFont();
                infoFont2.FontHeightInPoints = 14;
                infoFont2.Boldweight = 100;
                infoCellStyle2.SetFont(infoFont2);
                infoCellStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                // This is the normal style for label and value cells that apply to a device. Its
                // built-in "0.0" format only affects numeric cells, such as the alarm counts
                // written as doubles further down. Text cells are shown exactly as given.
                HSSFCellStyle headherCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont headerFont = (HSSFFont)workbook.CreateFont();
                headerFont.FontHeightInPoints = 10;
                headerFont.Boldweight = 200;
                headherCellStyle.SetFont(headerFont);
                headherCellStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                headherCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;

                // GetFormat registers the custom DateTimeFormat pattern with this workbook and
                // returns its index. That is why the pattern must come from this workbook's own
                // HSSFDataFormat rather than the built-in table used for "0.0".
                HSSFDataFormat format = (HSSFDataFormat)workbook.CreateDataFormat();

                // The five time styles share the date format and alignment and differ only in font
                // colour: bright green, grey, red, blue, black. The grey one, timeCellStyle1, is
                // also reused on the statistics sheet to grey out rows that do not apply to a
                // device. All five are handed to DataTableRowExcel.
                HSSFCellStyle timeCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                timeCellStyle.DataFormat = format.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                timeCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                timeCellStyle.SetFont(fontBrightGreen);

                HSSFCellStyle timeCellStyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
                timeCellStyle1.DataFormat = format.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                timeCellStyle1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                timeCellStyle1.SetFont(fontGrey);

                HSSFCellStyle timeCellStyle2 = (HSSFCellStyle)workbook.CreateCellStyle();
                timeCellStyle2.DataFormat = format.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                timeCellStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                timeCellStyle2.SetFont(fontRed);

                HSSFCellStyle timeCellStyle3 = (HSSFCellStyle)workbook.CreateCellStyle();
                timeCellStyle3.DataFormat = format.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                timeCellStyle3.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                timeCellStyle3.SetFont(fontBlue);

                HSSFCellStyle timeCellStyle4 = (HSSFCellStyle)workbook.CreateCellStyle();
                timeCellStyle4.DataFormat = format.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                timeCellStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                timeCellStyle4.SetFont(fontBlack);

                // These five value styles pair with the time styles above: the same fonts, with a
                // one-decimal number format. The black one, tempCellStyle4, also styles every cell
                // on the signature and audit sheets.
                HSSFCellStyle tempCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                tempCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                tempCellStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                tempCellStyle.SetFont(fontBrightGreen);

                HSSFCellStyle tempCellStyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
                tempCellStyle1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                tempCellStyle1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                tempCellStyle1.SetFont(fontGrey);

                HSSFCellStyle tempCellStyle2 = (HSSFCellStyle)workbook.CreateCellStyle();
                tempCellStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                tempCellStyle2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                tempCellStyle2.SetFont(fontRed);

                HSSFCellStyle tempCellStyle3 = (HSSFCellStyle)workbook.CreateCellStyle();
                tempCellStyle3.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                tempCellStyle3.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                tempCellStyle3.SetFont(fontBlue);

                HSSFCellStyle tempCellStyle4 = (HSSFCellStyle)workbook.CreateCellStyle();
                tempCellStyle4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                tempCellStyle4.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                tempCellStyle4.SetFont(fontBlack);

                HSSFCellStyle humiCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                humiCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                humiCellStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0");
                humiCellStyle.SetFont(fontRed);

                HSSFCellStyle humiCellStyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
                humiCellStyle1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                humiCellStyle1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0");
                humiCellStyle1.SetFont(fontBlue);

                HSSFCellStyle humiCellStyle2 = (HSSFCellStyle)workbook.CreateCellStyle();
                humiCellStyle2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                humiCellStyle2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0");
                humiCellStyle2.SetFont(fontBlack);

                // The workbook's document properties are set to blank strings. As a result, file
                // metadata carries no company, author or title, only the creation time.
                DocumentSummaryInformation dsi1 = PropertySetFactory.CreateDocumentSummaryInformation();
                dsi1.Company = "";
                workbook.DocumentSummaryInformation = dsi1;

                // CreateDateTime is stamped with local time at export. The visible "created at"
                // row below calls DateTime.Now again, so the two can differ by the time spent in
                // between.
                SummaryInformation si1 = PropertySetFactory.CreateSummaryInformation();
                si1.Author = "";
                si1.ApplicationName = "";
                si1.LastAuthor = "";
                si1.Comments = "";
                si1.Title = "";
                si1.Subject = "";
                si1.CreateDateTime = DateTime.Now;
                workbook.SummaryInformation = si1;

                // Row 0 holds the title. Its height, like every statistics row, is fixed at 25
                // points so the larger fonts are not clipped.
                HSSFRow row1 = (HSSFRow)sheetInfo.CreateRow(r); row1.HeightInPoints = 25;
                row1.CreateCell(0).SetCellValue(T._("数据报告"));
                row1.GetCell(0).CellStyle = titleCellStyle;
                // The title is merged from column 0 through column Count*2 inclusive, so 2 devices
                // give columns 0 to 4. The same span is used for the timestamp row below.
                sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, 0, report.Parameters.Count * 2));

                HSSFRow row2 = (HSSFRow)sheetInfo.CreateRow(++r); row2.HeightInPoints = 25;
                // The timestamp uses the shared DateTimeFormat and FormatProvider, so it matches
                // the date style used in the signature sheet.
                row2.CreateCell(0).SetCellValue(T._("文件创建于:") + DateTime.Now.ToString(LanroVel.Consts.Default.DateTimeFormat, LanroVel.Consts.Default.FormatProvider));
                row2.GetCell(0).CellStyle = infoCellStyle2;
                sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, 0, report.Parameters.Count * 2));

                HSSFRow row3 = (HSSFRow)sheetInfo.CreateRow(++r); row3.HeightInPoints = 25;
                // The device header row labels each device with a 1-based number and its SerialNum
                // and TravelNum joined by an underscore. Device i starts at column i*2, so the
                // second device's header sits at column 2.
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row3.CreateCell(i * 2).SetCellValue(T._("设备型号") + (i + 1) + ": "
                        + report.Parameters[i].SerialNum + "_" + report.Parameters[i].TravelNum);
                    row3.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    // Each header is merged over its device's label and value columns. Without
                    // this the text would be clipped at 25 characters.
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }


                // This section heading is repeated per device and merged over two columns, like
                // the device header. The same pattern is used for every later heading row.
                HSSFRow row4 = (HSSFRow)sheetInfo.CreateRow(++r); row4.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row4.CreateCell(i * 2).SetCellValue(T._("设备信息"));
                    row4.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                // From here on, each statistics row writes the label at column i*2 and the value
                // at i*2+1 for every device, then styles both cells.
                HSSFRow row5 = (HSSFRow)sheetInfo.CreateRow(++r); row5.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row5.CreateCell(i * 2).SetCellValue(T._("设备型号"));
                    row5.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ModelDesc);
                    row5.GetCell(i * 2).CellStyle = headherCellStyle;
                    row5.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Interval text comes ready-formatted from IntervalDesc; no unit is added here.
                HSSFRow row6 = (HSSFRow)sheetInfo.CreateRow(++r); row6.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row6.CreateCell(i * 2).SetCellValue(T._("记录间隔"));
                    row6.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].IntervalDesc);
                    row6.GetCell(i * 2).CellStyle = headherCellStyle;
                    row6.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                //添加温度单位
                HSSFRow rowTempUnit = (HSSFRow)sheetInfo.CreateRow(++r); rowTempUnit.HeightInPoints = 25;
                // The temperature unit is the single global Sensor1Unit, so every device shows the
                // same unit regardless of its own settings.
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    rowTempUnit.CreateCell(i * 2).SetCellValue(T._("温度单位"));
                    rowTempUnit.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Public.Sensor1Unit);
                    rowTempUnit.GetCell(i * 2).CellStyle = headherCellStyle;
                    rowTempUnit.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }
                
                //添加传感器类型
                HSSFRow rowSensorType = (HSSFRow)sheetInfo.CreateRow(++r); rowSensorType.HeightInPoints = 25;
                // The sensor type is shown only when ModelValue equals 21. Every other model gets
                // NotApplicable, yet still in the normal header style rather than grey.
                for (i = 0; i < report.Parameters.Count; i++)
                {  
                    rowSensorType.CreateCell(i * 2).SetCellValue(T._("传感器类型"));
                    if (report.Parameters[i].ModelValue == 21)
                    {
                        rowSensorType.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].SensorTypeTempDesc);
                    }
                    else
                    {
                        rowSensorType.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }               
                    rowSensorType.GetCell(i * 2).CellStyle = headherCellStyle;
                    rowSensorType.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // This row sets the pattern used by most rows below. When the device's Available
                // flag is true, the description is shown in the normal style. Otherwise the label
                // still appears, but both cells read NotApplicable in the grey timeCellStyle1, so
                // the row layout stays the same for every device.
                HSSFRow row7 = (HSSFRow)sheetInfo.CreateRow(++r); row7.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].StartModelAvailable)
                    {
                        row7.CreateCell(i * 2).SetCellValue(T._("启动模式"));
                        row7.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StartModelDesc);
                        row7.GetCell(i * 2).CellStyle = headherCellStyle;
                        row7.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row7.CreateCell(i * 2).SetCellValue(T._("启动模式"));
                        row7.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row7.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row7.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Two conditions apply here. RepeatedlyStartAvailable decides between normal and
                // grey styling. Within the available case, only ModelValue 21 shows the real
                // description; other models show NotApplicable in normal styling.
                HSSFRow row8 = (HSSFRow)sheetInfo.CreateRow(++r); row8.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].RepeatedlyStartAvailable)
                    {
                        row8.CreateCell(i * 2).SetCellValue(T._("多重启动"));
                        if (report.Parameters[i].ModelValue == 21)
                        {
                            row8.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].RepeatedlyStartDesc);
                        }
                        else
                        {
                            row8.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }                   
                        row8.GetCell(i * 2).CellStyle = headherCellStyle;
                        row8.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row8.CreateCell(i * 2).SetCellValue(T._("多重启动"));
                        row8.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row8.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row8.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Firmware version and start delay have no availability flag and are always
                // written in normal style.
                HSSFRow row9 = (HSSFRow)sheetInfo.CreateRow(++r); row9.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row9.CreateCell(i * 2).SetCellValue(T._("版本"));
                    row9.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirmwareVersionDesc);
                    row9.GetCell(i * 2).CellStyle = headherCellStyle;
                    row9.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                HSSFRow row10 = (HSSFRow)sheetInfo.CreateRow(++r); row10.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row10.CreateCell(i * 2).SetCellValue(T._("启动延时"));
                    row10.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].DelayTimeDSC);
                    row10.GetCell(i * 2).CellStyle = headherCellStyle;
                    row10.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Pause permission follows the same two-level rule as the multiple-start row: the
                // flag picks the style, and ModelValue 21 picks real text over NotApplicable.
                HSSFRow row11 = (HSSFRow)sheetInfo.CreateRow(++r); row11.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].PauseAllowAvailable)
                    {
                        row11.CreateCell(i * 2).SetCellValue(T._("允许暂停"));
                        if (report.Parameters[i].ModelValue == 21) 
                            row11.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].PauseAllowDesc);
                        else row11.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row11.GetCell(i * 2).CellStyle = headherCellStyle;
                        row11.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row11.CreateCell(i * 2).SetCellValue(T._("允许暂停"));
                        row11.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row11.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row11.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Time zone, button stop, key tone, alarm tone and storage rows all follow the
                // flag-or-grey pattern with their own Available flag.
                HSSFRow row12 = (HSSFRow)sheetInfo.CreateRow(++r); row12.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].TimeZoneAvailable)
                    {
                        row12.CreateCell(i * 2).SetCellValue(T._("时区"));
                        row12.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TimeZoneDesc);
                        row12.GetCell(i * 2).CellStyle = headherCellStyle;
                        row12.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row12.CreateCell(i * 2).SetCellValue(T._("时区"));
                        row12.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row12.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row12.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row13 = (HSSFRow)sheetInfo.CreateRow(++r); row13.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].ButtonStopAllowAvailable)
                    {
                        row13.CreateCell(i * 2).SetCellValue(T._("手动按键停止"));
                        row13.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ButtonStopAllowDesc);
                        row13.GetCell(i * 2).CellStyle = headherCellStyle;
                        row13.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row13.CreateCell(i * 2).SetCellValue(T._("手动按键停止"));
                        row13.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row13.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row13.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row14 = (HSSFRow)sheetInfo.CreateRow(++r); row14.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].KeyToneAllowAvailable)
                    {
                        row14.CreateCell(i * 2).SetCellValue(T._("按键提示音"));
                        row14.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].KeyToneAllowDesc);
                        row14.GetCell(i * 2).CellStyle = headherCellStyle;
                        row14.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row14.CreateCell(i * 2).SetCellValue(T._("按键提示音"));
                        row14.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row14.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row14.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row15 = (HSSFRow)sheetInfo.CreateRow(++r); row15.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].AlarmToneAllowAvailable)
                    {
                        row15.CreateCell(i * 2).SetCellValue(T._("报警"));
                        row15.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmToneAllowDesc);
                        row15.GetCell(i * 2).CellStyle = headherCellStyle;
                        row15.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row15.CreateCell(i * 2).SetCellValue(T._("报警"));
                        row15.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row15.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row15.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Storage mode uses StroageModelAvailable and StroageModelDesc, spelled as the
                // model declares them.
                HSSFRow row16 = (HSSFRow)sheetInfo.CreateRow(++r); row16.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].StroageModelAvailable)
                    {
                        row16.CreateCell(i * 2).SetCellValue(T._("存储方式"));
                        row16.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StroageModelDesc);
                        row16.GetCell(i * 2).CellStyle = headherCellStyle;
                        row16.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row16.CreateCell(i * 2).SetCellValue(T._("存储方式"));
                        row16.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row16.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row16.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // The label wording depends on the runtime type: USBParameters devices get one
                // phrasing and all others a second, in both the available and unavailable
                // branches. The value cell follows the usual flag-or-grey rule.
                HSSFRow row17 = (HSSFRow)sheetInfo.CreateRow(++r); row17.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].IntervalShortenedAvailable)
                    {
                        if (report.Parameters[i] is USBParameters)
                            row17.CreateCell(i * 2).SetCellValue(T._("超限后间隔缩短"));
                        else 
                            row17.CreateCell(i * 2).SetCellValue(T._("超限间隔缩短"));
                        row17.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].IntervalShortenedDesc);
                        row17.GetCell(i * 2).CellStyle = headherCellStyle;
                        row17.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        if (report.Parameters[i] is USBParameters)
                            row17.CreateCell(i * 2).SetCellValue(T._("超限后间隔缩短"));
                        else
                            row17.CreateCell(i * 2).SetCellValue(T._("超限间隔缩短"));
                        row17.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row17.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row17.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This heading introduces the trip section. It reuses the same text key as the
                // trip-description row that follows.
                HSSFRow row18 = (HSSFRow)sheetInfo.CreateRow(++r); row18.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row18.CreateCell(i * 2).SetCellValue(T._("行程描述"));
                    row18.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                // The trip number is shown only when TravelNumAvailable is set. The header rows
                // use TravelNum unconditionally, whatever this flag says.
                HSSFRow row19 = (HSSFRow)sheetInfo.CreateRow(++r); row19.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].TravelNumAvailable)
                    {
                        row19.CreateCell(i * 2).SetCellValue(T._("行程编码"));
                        row19.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TravelNum);
                        row19.GetCell(i * 2).CellStyle = headherCellStyle;
                        row19.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row19.CreateCell(i * 2).SetCellValue(T._("行程编码"));
                        row19.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row19.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row19.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row20 = (HSSFRow)sheetInfo.CreateRow(++r); row20.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row20.CreateCell(i * 2).SetCellValue(T._("行程描述"));
                    row20.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TravelDesc);
                    row20.GetCell(i * 2).CellStyle = headherCellStyle;
                    row20.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Heading for the statistics block: maximum, minimum, average, MKT, stop modes,
                // record count and record times.
                HSSFRow row21 = (HSSFRow)sheetInfo.CreateRow(++r); row21.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row21.CreateCell(i * 2).SetCellValue(T._("统计信息"));
                    row21.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }


                // The value combines both sensors. For example, MaxTemDSC "25.3" and MaxHumiDSC
                // "60" give "25.3/60" followed by Sensor2Unit. If IsUnsedSensor1 reports the
                // temperature value unused, the first part becomes NotApplicable. The humidity
                // part is appended only when Sensor2AlarmAviable is true.
                HSSFRow row22 = (HSSFRow)sheetInfo.CreateRow(++r); row22.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row22.CreateCell(i * 2).SetCellValue(T._("最大值"));
                    // The reset is required because reason outlives the loop. Without it, the +=
                    // in the else branch would append this device's text to the previous device's
                    // value.
                    reason = string.Empty;
                    if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].MaxTemValue))
                    {
                        reason = LanroVel.Consts.Default.NotApplicable;
                    }
                    else
                    {
                        reason += report.Parameters[i].MaxTemDSC;
                    }
                    // The humidity part is always added after a slash, whether it is a real value
                    // or NotApplicable. So a device with both sensors unused shows NotApplicable
                    // twice, separated by "/".
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].MaxHumiValue))
                        {
                            reason = reason + "/" + LanroVel.Consts.Default.NotApplicable;
                        }
                        else
                        {
                            reason = reason + "/" + report.Parameters[i].MaxHumiDSC + LanroVel.Consts.Public.Sensor2Unit;
                        }
                    }
                    row22.CreateCell(1 + i * 2).SetCellValue(reason);
                    row22.GetCell(i * 2).CellStyle = headherCellStyle;
                    row22.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Minimum follows the same build as maximum, using the Min values and
                // descriptions.
                HSSFRow row23 = (HSSFRow)sheetInfo.CreateRow(++r); row23.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row23.CreateCell(i * 2).SetCellValue(T._("最小值"));
                    reason = string.Empty;
                    if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].MinTemValue))
                    {
                        reason = LanroVel.Consts.Default.NotApplicable;
                    }
                    else
                    {
                        reason += report.Parameters[i].MinTemDSC;
                    }
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].MinHumiValue))
                        {
                            reason = reason + "/" + LanroVel.Consts.Default.NotApplicable;
                        }
                        else
                        {
                            reason = reason + "/" + report.Parameters[i].MinHumiDSC + LanroVel.Consts.Public.Sensor2Unit;
                        }
                    }
                    row23.CreateCell(1 + i * 2).SetCellValue(reason);
                    row23.GetCell(i * 2).CellStyle = headherCellStyle;
                    row23.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Average follows the same build, with the Average fields.
                HSSFRow row24 = (HSSFRow)sheetInfo.CreateRow(++r); row24.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row24.CreateCell(i * 2).SetCellValue(T._("平均值"));
                    reason = string.Empty;
                    if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].AverageTemValue))
                    {
                        reason = LanroVel.Consts.Default.NotApplicable;
                    }
                    else
                    {
                        reason += report.Parameters[i].AverageTemDSC;
                    }
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].AverageHumiValue))
                        {
                            reason = reason + "/" + LanroVel.Consts.Default.NotApplicable;
                        }
                        else
                        {
                            reason = reason + "/" + report.Parameters[i].AverageHumiDSC + LanroVel.Consts.Public.Sensor2Unit;
                        }
                    }
                    row24.CreateCell(1 + i * 2).SetCellValue(reason);
                    row24.GetCell(i * 2).CellStyle = headherCellStyle;
                    row24.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // MKT is shown only when MKTAvailable is set and neither IsUnsedSensor1 nor
                // IsUnsedSensor2 reports MKTValue as unused. A hit on either check gives
                // NotApplicable while keeping normal styling. The unit appended is Sensor1Unit.
                HSSFRow row25 = (HSSFRow)sheetInfo.CreateRow(++r); row25.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].MKTAvailable)
                    {
                        row25.CreateCell(i * 2).SetCellValue(T._("平均动力学温度(MKT)"));
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].MKTValue) || Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].MKTValue))
                        {
                            row25.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row25.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].MKTDSC + LanroVel.Consts.Public.Sensor1Unit);
                        }
                        row25.GetCell(i * 2).CellStyle = headherCellStyle;
                        row25.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row25.CreateCell(i * 2).SetCellValue(T._("平均动力学温度(MKT)"));
                        row25.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row25.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row25.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // There are two stop-mode rows with the same label. This one shows
                // StopModeActualDesc under StopModeActualAvailable; the next shows StopModeSetDesc
                // under StopModeSetAvailable. Each is greyed out on its own flag.
                HSSFRow row25Add = (HSSFRow)sheetInfo.CreateRow(++r); row25Add.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                        if( report.Parameters[i].StopModeActualAvailable ) {
                            row25Add.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                            row25Add.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StopModeActualDesc);
                            row25Add.GetCell(i * 2).CellStyle = headherCellStyle;
                            row25Add.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                        } else
                        {
                            row25Add.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                            row25Add.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            row25Add.GetCell(i * 2).CellStyle = timeCellStyle1;
                            row25Add.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                        }               
                }

                HSSFRow row25Add1 = (HSSFRow)sheetInfo.CreateRow(++r); row25Add1.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].StopModeSetAvailable)
                    {
                        row25Add1.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        row25Add1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].StopModeSetDesc);
                        row25Add1.GetCell(i * 2).CellStyle = headherCellStyle;
                        row25Add1.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row25Add1.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        row25Add1.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row25Add1.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row25Add1.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // The record count is written as text, so Excel will not treat it as a number even
                // with the 0.0 format.
                HSSFRow row26 = (HSSFRow)sheetInfo.CreateRow(++r); row26.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row26.CreateCell(i * 2).SetCellValue(T._("数据点数"));
                    row26.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].RecordsNumberRead.ToString());
                    row26.GetCell(i * 2).CellStyle = headherCellStyle;
                    row26.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // The first-record, last-record and elapsed-time rows always show the model's
                // preformatted strings in normal style.
                HSSFRow row27 = (HSSFRow)sheetInfo.CreateRow(++r); row27.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row27.CreateCell(i * 2).SetCellValue(T._("首条记录时间"));
                    row27.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirstRecordTimeDSC);
                    row27.GetCell(i * 2).CellStyle = headherCellStyle;
                    row27.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                HSSFRow row28 = (HSSFRow)sheetInfo.CreateRow(++r); row28.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row28.CreateCell(i * 2).SetCellValue(T._("末条记录时间"));
                    row28.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LastRecordTIimeDSC);
                    row28.GetCell(i * 2).CellStyle = headherCellStyle;
                    row28.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                HSSFRow row28_1 = (HSSFRow)sheetInfo.CreateRow(++r); row28_1.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row28_1.CreateCell(i * 2).SetCellValue(T._("记录时长"));
                    row28_1.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ElapsedTimeDesc);
                    row28_1.GetCell(i * 2).CellStyle = headherCellStyle;
                    row28_1.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // The first-alarm rows are filled only for devices whose DeviceProtocolMode is
                // CommunicationProtocol.CUR. For every other protocol, both label and value are
                // greyed out as NotApplicable. The label carries the sensor name in brackets.
                HSSFRow row29 = (HSSFRow)sheetInfo.CreateRow(++r); row29.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row29.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + Consts.Public.Sensor1Name + ")");
                        row29.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirstTiggeredTempDSC);
                        row29.GetCell(i * 2).CellStyle = headherCellStyle;
                        row29.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row29.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + Consts.Public.Sensor1Name + ")");
                        row29.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row29.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row29.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Same rule for the second sensor's first alarm, using FirstTiggeredHumiDSC.
                HSSFRow row30 = (HSSFRow)sheetInfo.CreateRow(++r); row30.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row30.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + Consts.Public.Sensor2Name + ")");
                        row30.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].FirstTiggeredHumiDSC);
                        row30.GetCell(i * 2).CellStyle = headherCellStyle;
                        row30.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row30.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + Consts.Public.Sensor2Name + ")");
                        row30.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row30.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row30.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This heading opens the alarm threshold block. UpperLimitTempValue[0], [1] and
                // [2] feed the "above 1/2/3" rows; LowerLimitTempValue[0] and [1] feed "below
                // 1/2".
                HSSFRow row31 = (HSSFRow)sheetInfo.CreateRow(++r); row31.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row31.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row31.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                // The level-3 upper threshold needs all of the following: a CUR device, an alarm
                // mode other than Close or Min, and a value not flagged by IsUnsedSensor1. Any
                // miss gives NotApplicable. Only non-CUR devices are greyed out. A CUR device with
                // alarms off keeps normal styling.
                HSSFRow row32 = (HSSFRow)sheetInfo.CreateRow(++r); row32.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row32.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row32.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row32.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row32.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // Thresholds use the OneDecimalPoint format plus Sensor1Unit. For
                                // example, 8 becomes "8.0" followed by the unit, provided that
                                // format keeps one decimal place as its name says.
                                row32.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        row32.GetCell(i * 2).CellStyle = headherCellStyle;
                        row32.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row32.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                        row32.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row32.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row32.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Level 2 applies the same three checks as level 3 to UpperLimitTempValue[1].
                HSSFRow row33 = (HSSFRow)sheetInfo.CreateRow(++r); row33.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row33.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row33.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row33.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row33.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row33.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        row33.GetCell(i * 2).CellStyle = headherCellStyle;
                        row33.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row33.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        row33.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row33.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row33.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // At level 1, only Close hides the value; Min does not. Unlike levels 2 and 3,
                // non-CUR devices also show the level-1 limit, in normal style, unless
                // IsUnsedSensor1 flags it.
                HSSFRow row34 = (HSSFRow)sheetInfo.CreateRow(++r); row34.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row34.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row34.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                            {
                                row34.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row34.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        row34.GetCell(i * 2).CellStyle = headherCellStyle;
                        row34.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row34.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                        {
                            row34.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row34.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                        }
                        row34.GetCell(i * 2).CellStyle = headherCellStyle;
                        row34.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                }

                // The ideal range runs from the first lower limit to the first upper limit, with
                // no protocol check. It is NotApplicable when the alarm mode is Close or Min. The
                // limits use plain ToString() here, not OneDecimalPoint, so 2 and 8 print as "2"
                // and "8".
                HSSFRow row35 = (HSSFRow)sheetInfo.CreateRow(++r); row35.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row35.CreateCell(i * 2).SetCellValue(T._("理想区域"));
                    if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close || report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                    {
                        row35.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        row35.CreateCell(1 + i * 2).SetCellValue(T._("理想区域") + ":" + report.Parameters[i].LowerLimitTempValue[0].ToString()
                            + " " + T._("至") + " " + report.Parameters[i].UpperLimitTempValue[0].ToString() + LanroVel.Consts.Public.Sensor1Unit);
                    }
                    row35.GetCell(i * 2).CellStyle = headherCellStyle;
                    row35.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // The level-1 lower limit mirrors the level-1 upper row: CUR devices hide it only
                // for Close, and non-CUR devices still show it unless flagged unused.
                HSSFRow row36 = (HSSFRow)sheetInfo.CreateRow(++r); row36.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row36.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row36.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                            {
                                row36.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row36.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        row36.GetCell(i * 2).CellStyle = headherCellStyle;
                        row36.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row36.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                        {
                            row36.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row36.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                        }
                        row36.GetCell(i * 2).CellStyle = headherCellStyle;
                        row36.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                }

                // The level-2 lower limit is shown only for CUR devices. Among those, only Close
                // hides it, while the level-2 upper row also hid Min.
                HSSFRow row37 = (HSSFRow)sheetInfo.CreateRow(++r); row37.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row37.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row37.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row37.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row37.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        row37.GetCell(i * 2).CellStyle = headherCellStyle;
                        row37.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row37.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        row37.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row37.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row37.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Humidity rows are gated by Sensor2AlarmAviable rather than by protocol. Even so,
                // they use AlarmModeTempValue, so turning off the temperature alarm mode also
                // shows the humidity limit as NotApplicable. The label is written before the
                // branch, so it appears in both branches.
                HSSFRow row38 = (HSSFRow)sheetInfo.CreateRow(++r); row38.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row38.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row38.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row38.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row38.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor2Unit);
                            }
                        }
                        row38.GetCell(i * 2).CellStyle = headherCellStyle;
                        row38.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row38.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row38.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row38.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // The humidity lower limit follows the same rules as the humidity upper row,
                // reading LowerLimitHumiValue[0].
                HSSFRow row39 = (HSSFRow)sheetInfo.CreateRow(++r); row39.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row39.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row39.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row39.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row39.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor2Unit);
                            }
                        }
                        row39.GetCell(i * 2).CellStyle = headherCellStyle;
                        row39.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row39.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row39.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row39.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This heading opens the alarm-delay block. Its rows mirror the threshold rows,
                // but the shown value is the matching entry of an AlarmDelay description array
                // instead of the limit itself.
                HSSFRow row40 = (HSSFRow)sheetInfo.CreateRow(++r); row40.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row40.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row40.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                // Level-3 delay: CUR only, hidden for Close and Min and when IsUnsedSensor1 flags
                // the limit. The limit is tested here, not the delay, so an unused limit hides its
                // delay.
                HSSFRow row41 = (HSSFRow)sheetInfo.CreateRow(++r); row41.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row41.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row41.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row41.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row41.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row41.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperTempDesc[2]);
                            }
                        }
                        row41.GetCell(i * 2).CellStyle = headherCellStyle;
                        row41.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row41.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                        row41.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row41.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row41.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Level-2 delay applies the same checks to UpperLimitTempValue[1] and shows
                // AlarmDelayUpperTempDesc[1].
                HSSFRow row42 = (HSSFRow)sheetInfo.CreateRow(++r); row42.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        row42.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row42.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row42.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row42.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row42.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperTempDesc[1]);
                            }
                        }
                        row42.GetCell(i * 2).CellStyle = headherCellStyle;
                        row42.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row42.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        row42.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row42.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row42.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Level-1 upper delay: for CUR devices only Close hides it. Non-CUR devices are
                // greyed out entirely, unlike the level-1 threshold row, which still showed them.
                HSSFRow row43 = (HSSFRow)sheetInfo.CreateRow(++r); row43.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row43.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row43.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                            {
                                row43.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row43.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperTempDesc[0]);
                            }
                        }
                        row43.GetCell(i * 2).CellStyle = headherCellStyle;
                        row43.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row43.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                        row43.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row43.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row43.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Level-1 lower delay uses the same gate and tests LowerLimitTempValue[0] before
                // showing AlarmDelayLowerTempDesc[0].
                HSSFRow row44 = (HSSFRow)sheetInfo.CreateRow(++r); row44.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row44.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row44.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                            {
                                row44.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row44.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayLowerTempDesc[0]);
                            }
                        }
                        row44.GetCell(i * 2).CellStyle = headherCellStyle;
                        row44.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row44.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                        row44.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row44.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row44.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Level-2 lower delay also hides Min. This differs from the level-2 lower
                // threshold row, which hid only Close.
                HSSFRow row45 = (HSSFRow)sheetInfo.CreateRow(++r); row45.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row45.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row45.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row45.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row45.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row45.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayLowerTempDesc[1]);
                            }
                        }
                        row45.GetCell(i * 2).CellStyle = headherCellStyle;
                        row45.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row45.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                        row45.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row45.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row45.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This humidity delay row is gated by protocol, not by Sensor2AlarmAviable as in
                // the threshold rows. Like the other humidity rows, it reads the temperature alarm
                // mode.
                HSSFRow row46 = (HSSFRow)sheetInfo.CreateRow(++r); row46.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row46.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row46.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row46.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row46.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row46.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayUpperHumiDesc[0]);
                            }
                        }
                        row46.GetCell(i * 2).CellStyle = headherCellStyle;
                        row46.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row46.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row46.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row46.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Humidity lower delay follows the same protocol and mode checks before showing
                // AlarmDelayLowerHumiDesc[0].
                HSSFRow row47 = (HSSFRow)sheetInfo.CreateRow(++r); row47.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row47.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row47.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row47.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row47.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row47.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmDelayLowerHumiDesc[0]);
                            }
                        }
                        row47.GetCell(i * 2).CellStyle = headherCellStyle;
                        row47.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row47.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row47.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row47.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This heading opens the over-limit duration block. Each value is a preformatted
                // total-time description for one threshold level.
                HSSFRow row48 = (HSSFRow)sheetInfo.CreateRow(++r); row48.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row48.CreateCell(i * 2).SetCellValue(T._("超限时长"));
                    row48.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                // Level-3 over-limit time applies the same CUR, mode and unused-limit checks as
                // the level-3 threshold, then shows TotalTimeUpTempDesc[2].
                HSSFRow row49 = (HSSFRow)sheetInfo.CreateRow(++r); row49.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row49.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row49.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row49.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row49.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row49.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[2]);
                            }
                        }
                        row49.GetCell(i * 2).CellStyle = headherCellStyle;
                        row49.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row49.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row49.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row49.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row50 = (HSSFRow)sheetInfo.CreateRow(++r); row50.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row50.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row50.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row50.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row50.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row50.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[1]);
                            }
                        }
                        row50.GetCell(i * 2).CellStyle = headherCellStyle;
                        row50.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row50.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row50.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row50.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // For CUR devices, level-1 over-limit time is hidden only when the alarm mode is
                // Close. Non-CUR devices always show TotalTimeUpTempDesc[0] in normal style, with
                // no unused-limit check.
                HSSFRow row51 = (HSSFRow)sheetInfo.CreateRow(++r); row51.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row51.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row51.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                            {
                                row51.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row51.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[0]);
                            }
                        }
                        row51.GetCell(i * 2).CellStyle = headherCellStyle;
                        row51.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row51.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpTempDesc[0]);
                        row51.GetCell(i * 2).CellStyle = headherCellStyle;
                        row51.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                }

                // Time in the ideal zone: CUR devices show it unless the alarm mode is Close.
                // Non-CUR devices always show ReasonableTimeTempDSC.
                HSSFRow row52 = (HSSFRow)sheetInfo.CreateRow(++r); row52.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row52.CreateCell(i * 2).SetCellValue(T._("理想区域"));
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row52.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row52.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ReasonableTimeTempDSC);
                        }
                        row52.GetCell(i * 2).CellStyle = headherCellStyle;
                        row52.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row52.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].ReasonableTimeTempDSC);
                        row52.GetCell(i * 2).CellStyle = headherCellStyle;
                        row52.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                }

                // Level-1 below-limit time follows the same split: CUR devices are checked for
                // Close and for an unused lower limit, while non-CUR devices show
                // TotalTimeDownTempDesc[0] directly.
                HSSFRow row53 = (HSSFRow)sheetInfo.CreateRow(++r); row53.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row53.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row53.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                            {
                                row53.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row53.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownTempDesc[0]);
                            }
                        }
                        row53.GetCell(i * 2).CellStyle = headherCellStyle;
                        row53.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row53.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownTempDesc[0]);
                        row53.GetCell(i * 2).CellStyle = headherCellStyle;
                        row53.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                }

                // Level-2 below-limit time is limited to CUR devices and hidden for Close or Min.
                // Non-CUR devices are greyed out.
                HSSFRow row54 = (HSSFRow)sheetInfo.CreateRow(++r); row54.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row54.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row54.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row54.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row54.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row54.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownTempDesc[1]);
                            }
                        }
                        row54.GetCell(i * 2).CellStyle = headherCellStyle;
                        row54.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row54.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row54.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row54.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // Humidity over and under times are gated by Sensor2AlarmAviable and hidden when
                // the temperature alarm mode is Close or Min, or when IsUnsedSensor2 flags the
                // limit.
                HSSFRow row55 = (HSSFRow)sheetInfo.CreateRow(++r); row55.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row55.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row55.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row55.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row55.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row55.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeUpHumiDesc[0]);
                            }
                        }
                        row55.GetCell(i * 2).CellStyle = headherCellStyle;
                        row55.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row55.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row55.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row55.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row56 = (HSSFRow)sheetInfo.CreateRow(++r); row56.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row56.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row56.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row56.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row56.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row56.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].TotalTimeDownHumiDesc[0]);
                            }
                        }
                        row56.GetCell(i * 2).CellStyle = headherCellStyle;
                        row56.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row56.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row56.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row56.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This heading opens the alarm event count block. The counts come from the
                // AlarmEvent arrays, indexed by threshold level like the limits.
                HSSFRow row57 = (HSSFRow)sheetInfo.CreateRow(++r); row57.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row57.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row57.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                HSSFRow row58 = (HSSFRow)sheetInfo.CreateRow(++r); row58.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row58.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row58.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row58.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row58.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // The level-3 count is written as text through ToString(). The
                                // later count rows cast to double instead, so their cells are
                                // numeric.
                                row58.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmEventUpTemp[2].ToString());
                            }
                        }
                        row58.GetCell(i * 2).CellStyle = headherCellStyle;
                        row58.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row58.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row58.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row58.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row59 = (HSSFRow)sheetInfo.CreateRow(++r); row59.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row59.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row59.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row59.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row59.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // Casting to double makes the cell numeric, so headherCellStyle's
                                // "0.0" format applies and a count of 3 displays as "3.0".
                                row59.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventUpTemp[1]);
                            }
                        }
                        row59.GetCell(i * 2).CellStyle = headherCellStyle;
                        row59.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row59.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row59.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row59.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // The level-1 upper and lower counts have no protocol check. Every device shows
                // them unless the alarm mode is Close or IsUnsedSensor1 flags the limit.
                HSSFRow row60 = (HSSFRow)sheetInfo.CreateRow(++r); row60.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row60.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                    {
                        row60.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                        {
                            row60.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row60.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventUpTemp[0]);
                        }
                    }
                    row60.GetCell(i * 2).CellStyle = headherCellStyle;
                    row60.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                HSSFRow row61 = (HSSFRow)sheetInfo.CreateRow(++r); row61.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row61.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                    {
                        row61.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                        {
                            row61.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row61.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventDownTemp[0]);
                        }
                    }
                    row61.GetCell(i * 2).CellStyle = headherCellStyle;
                    row61.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Level-2 lower count: CUR only, hidden for Close and Min, numeric like the
                // level-1 counts.
                HSSFRow row62 = (HSSFRow)sheetInfo.CreateRow(++r); row62.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row62.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row62.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row62.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row62.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row62.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventDownTemp[1]);
                            }
                        }
                        row62.GetCell(i * 2).CellStyle = headherCellStyle;
                        row62.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row62.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row62.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row62.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // The humidity counts are gated by Sensor2AlarmAviable and the temperature alarm
                // mode. The lower count reads the array named AlarmEventDwonHumi.
                HSSFRow row63 = (HSSFRow)sheetInfo.CreateRow(++r); row63.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row63.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row63.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row63.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row63.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row63.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventUpHumi[0]);
                            }
                        }
                        row63.GetCell(i * 2).CellStyle = headherCellStyle;
                        row63.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row63.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row63.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row63.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row64 = (HSSFRow)sheetInfo.CreateRow(++r); row64.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row64.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row64.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row64.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row64.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row64.CreateCell(1 + i * 2).SetCellValue((double)report.Parameters[i].AlarmEventDwonHumi[0]);
                            }
                        }
                        row64.GetCell(i * 2).CellStyle = headherCellStyle;
                        row64.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row64.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row64.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row64.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // This heading opens the alarm status block. Its rows use the same gates as the
                // matching count rows but show preformatted AlarmStatus descriptions.
                HSSFRow row65 = (HSSFRow)sheetInfo.CreateRow(++r); row65.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row65.CreateCell(i * 2).SetCellValue(T._("报警"));
                    row65.GetCell(i * 2).CellStyle = createTimeCellStyle;
                    sheetInfo.AddMergedRegion(new CellRangeAddress(r, r, i * 2, i * 2 + 1));
                }

                HSSFRow row66 = (HSSFRow)sheetInfo.CreateRow(++r); row66.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row66.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row66.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row66.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[2]))
                            {
                                row66.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row66.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpTempDesc[2]);
                            }
                        }
                        row66.GetCell(i * 2).CellStyle = headherCellStyle;
                        row66.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row66.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row66.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row66.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row67 = (HSSFRow)sheetInfo.CreateRow(++r); row67.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row67.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row67.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row67.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[1]))
                            {
                                row67.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row67.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpTempDesc[1]);
                            }
                        }
                        row67.GetCell(i * 2).CellStyle = headherCellStyle;
                        row67.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row67.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row67.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row67.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // As with the counts, the level-1 status rows skip the protocol check, so non-CUR
                // devices show them too.
                HSSFRow row68 = (HSSFRow)sheetInfo.CreateRow(++r); row68.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row68.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                    {
                        row68.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].UpperLimitTempValue[0]))
                        {
                            row68.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row68.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpTempDesc[0]);
                        }
                    }
                    row68.GetCell(i * 2).CellStyle = headherCellStyle;
                    row68.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                HSSFRow row69 = (HSSFRow)sheetInfo.CreateRow(++r); row69.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row69.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                    {
                        row69.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[0]))
                        {
                            row69.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            row69.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusDownTempDesc[0]);
                        }
                    }
                    row69.GetCell(i * 2).CellStyle = headherCellStyle;
                    row69.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                }

                // Level-2 lower status: CUR only, hidden for Close and Min and when the second
                // lower limit is flagged unused.
                HSSFRow row70 = (HSSFRow)sheetInfo.CreateRow(++r); row70.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row70.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + Consts.Public.Sensor1Name + ")");
                    if (report.Parameters[i].DeviceProtocolMode == CommunicationProtocol.CUR)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row70.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row70.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor1(report.Parameters[i], report.Parameters[i].LowerLimitTempValue[1]))
                            {
                                row70.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row70.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusDownTempDesc[1]);
                            }
                        }
                        row70.GetCell(i * 2).CellStyle = headherCellStyle;
                        row70.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row70.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row70.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row70.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                // The humidity status rows close the statistics sheet. They use the same sensor-2
                // gate as the humidity count rows.
                HSSFRow row71 = (HSSFRow)sheetInfo.CreateRow(++r); row71.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row71.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row71.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row71.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].UpperLimitHumiValue[0]))
                            {
                                row71.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row71.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusUpHumiDesc[0]);
                            }
                        }
                        row71.GetCell(i * 2).CellStyle = headherCellStyle;
                        row71.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row71.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row71.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row71.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }

                HSSFRow row72 = (HSSFRow)sheetInfo.CreateRow(++r); row72.HeightInPoints = 25;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    row72.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + Consts.Public.Sensor2Name + ")");
                    if (report.Parameters[i].Sensor2AlarmAviable)
                    {
                        if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Close)
                        {
                            row72.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (report.Parameters[i].AlarmModeTempValue == AlarmMode.Min)
                        {
                            row72.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (Public.IsUnsedSensor2(report.Parameters[i], report.Parameters[i].LowerLimitHumiValue[0]))
                            {
                                row72.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                row72.CreateCell(1 + i * 2).SetCellValue(report.Parameters[i].AlarmStatusDownHumiDesc[0]);
                            }
                        }
                        row72.GetCell(i * 2).CellStyle = headherCellStyle;
                        row72.GetCell(1 + i * 2).CellStyle = headherCellStyle;
                    }
                    else
                    {
                        row72.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        row72.GetCell(i * 2).CellStyle = timeCellStyle1;
                        row72.GetCell(1 + i * 2).CellStyle = timeCellStyle1;
                    }
                }


                //第二个Sheet
                r = 0;
                // The data sheet's first 150 columns are set to 3750 units, about 14.6 characters.
                // Columns beyond 150, reached only when the device blocks together exceed that
                // width, keep Excel's default width.
                for (int j = 0; j < 150; j++)
                {
                    sheetData.SetColumnWidth(j, 3750);
                }
                // r was reset to 0 and is pre-incremented, so the device header row is row 1 and
                // row 0 stays empty.
                HSSFRow rowExcel1 = (HSSFRow)sheetData.CreateRow(++r); rowExcel1.HeightInPoints= 25;
                int colStart = 0;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    // TotalColumn is the helper's column count plus one. Devices sit side by side,
                    // each starting where the previous one ended: two devices needing 3 and 4
                    // columns occupy columns 0 to 2 and 3 to 6.
                    int TotalColumn = Helper.CalculateDataTableColumn(report.Parameters[i]) + 1;
                    rowExcel1.CreateCell(colStart).SetCellValue(T._("设备型号") + (i + 1) + ": "
                    + report.Parameters[i].SerialNum + "_" + report.Parameters[i].TravelNum);
                    rowExcel1.GetCell(colStart).CellStyle = createTimeCellStyle;
                    // Each device header is merged across its full block. For the 4-column device
                    // at colStart 3, the range is columns 3 to 6.
                    sheetData.AddMergedRegion(new CellRangeAddress(r, r, colStart, colStart + (TotalColumn - 1)));
                    colStart += TotalColumn;
                }

                // The column title row is row 2. It uses a separate bold style created here and
                // not used anywhere else.
                HSSFRow rowTitle = (HSSFRow)sheetData.CreateRow(++r);
                HSSFCellStyle headherCellStyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont headerFont1 = (HSSFFont)workbook.CreateFont();
                headerFont1.FontHeightInPoints = 10;
                headerFont1.Boldweight = (short)FontBoldWeight.Bold;
                headherCellStyle1.SetFont(headerFont1);
                headherCellStyle1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                colStart = 0;
                for (i = 0; i < report.Parameters.Count; i++)
                {
                    // The flag stays false unless ContainProperty confirms that a property named
                    // IlluminationAviable exists. Only then is its value read, so devices without
                    // that member keep the default.
                    bool illuminationflag = false;//是否有光照强度

                    int TotalColumn = Helper.CalculateDataTableColumn(report.Parameters[i]) + 1;

                    if (Public.ContainProperty(report.Parameters[i], "IlluminationAviable"))
                    {
                        if (report.Parameters[i].IlluminationAviable)
                        {
                            illuminationflag = true;
                        }
                    }

                    // Titles depend on the block width and the illumination flag. Five columns add
                    // an unnamed fifth column. Four columns show both sensors without
                    // illumination, but put a blank title in place of the second sensor when
                    // illumination is present. Three columns show only the first sensor. Any other
                    // width writes no titles.
                    if (TotalColumn == 5)
                    {
                        rowTitle.CreateCell(colStart).SetCellValue(T._("序号"));
                        rowTitle.CreateCell(1 + colStart).SetCellValue(T._("时间"));
                        rowTitle.CreateCell(2 + colStart).SetCellValue(Public.Sensor1Name);
                        rowTitle.CreateCell(3 + colStart).SetCellValue(Public.Sensor2Name);
                        rowTitle.CreateCell(4 + colStart).SetCellValue(string.Empty);
                        rowTitle.GetCell(colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(1 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(2 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(3 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(4 + colStart).CellStyle = headherCellStyle1;
                    }
                    else if (TotalColumn == 4 && !illuminationflag)
                    {
                        rowTitle.CreateCell(colStart).SetCellValue(T._("序号"));
                        rowTitle.CreateCell(1 + colStart).SetCellValue(T._("时间"));
                        rowTitle.CreateCell(2 + colStart).SetCellValue(Public.Sensor1Name);
                        rowTitle.CreateCell(3 + colStart).SetCellValue(Public.Sensor2Name);
                        rowTitle.GetCell(colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(1 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(2 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(3 + colStart).CellStyle = headherCellStyle1;
                    }
                    else if (TotalColumn == 4 && illuminationflag)
                    {
                        rowTitle.CreateCell(colStart).SetCellValue(T._("序号"));
                        rowTitle.CreateCell(1 + colStart).SetCellValue(T._("时间"));
                        rowTitle.CreateCell(2 + colStart).SetCellValue(Public.Sensor1Name);
                        rowTitle.CreateCell(3 + colStart).SetCellValue(string.Empty);
                        rowTitle.GetCell(colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(1 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(2 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(3 + colStart).CellStyle = headherCellStyle1;
                    }
                    else if (TotalColumn == 3)
                    {
                        rowTitle.CreateCell(colStart).SetCellValue(T._("序号"));
                        rowTitle.CreateCell(1 + colStart).SetCellValue(T._("时间"));
                        rowTitle.CreateCell(2 + colStart).SetCellValue(Public.Sensor1Name);
                        rowTitle.GetCell(colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(1 + colStart).CellStyle = headherCellStyle1;
                        rowTitle.GetCell(2 + colStart).CellStyle = headherCellStyle1;
                    }
                    // The offset advances even when no title branch matched, so later devices keep
                    // their columns.
                    colStart += TotalColumn;

                }

                // A style with NPOI's defaults, used only for the padding cells of devices that
                // have run out of records.
                HSSFCellStyle charBackGroundCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFCellStyle timeBackGroundCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();

                // i2 becomes 3, the first data row, so record k of every device goes on sheet row
                // 3+k.
                i2 = ++r;
                int maxRows = Helper.MultipleRecordMaxRows(report.Parameters);
                int totalRows = Helper.MultipleRecordTotalRows(report.Parameters);

                // maxRows comes from the helper over all devices. When it is zero or less, the
                // data sheet keeps only its two header rows and the progress callback is never
                // invoked.
                if (maxRows > 0)
                {
                    for (int i3 = 0; i3 < maxRows; i3++)
                    {
                        // Progress is reported once per output row. When ReportProgress returns
                        // false, the method returns false at once, before the picture, FDA sheets
                        // or file are produced.
                        int progress = Helper.MultipleRecordProgress(i3, maxRows, totalRows);
                        if (!ReportProgress(progress, totalRows))
                        {
                            return false;
                        }
                        // A single row object holds every device's cells for this record index.
                        // DataTableRowExcel receives it by reference and writes into it from
                        // colStart.
                        HSSFRow rowx = (HSSFRow)sheetData.CreateRow(i2 + i3);
                        colStart = 0;
                        for (int j3 = 0; j3 < report.Parameters.Count; j3++)
                        {
                            int TotalColumn = Helper.CalculateDataTableColumn(report.Parameters[j3]) + 1;

                            // A device supplies a record only while i3 is below its
                            // RecordsNumberRead. Its RecordDT must therefore contain at least that
                            // many rows, or Rows[i3] throws and the export fails through the
                            // catch.
                            if (report.Parameters[j3].RecordsNumberRead > i3)
                            {
                                // DataTableRowExcel also receives sheetInfo, i2 and the ten
                                // coloured style objects in an interleaved value/time order. That
                                // order must match its parameter list, or values get the wrong
                                // colour.
                                DataTableRowExcel(report.Parameters[j3], sheetInfo, i2, report.Parameters[j3].RecordDT.Rows[i3],
                                    tempCellStyle1, timeCellStyle1, tempCellStyle2, timeCellStyle2, tempCellStyle4,
                                    timeCellStyle4, tempCellStyle3, timeCellStyle3, tempCellStyle, timeCellStyle,
                                    ref rowx, colStart);
                            }
                            else
                            {
                                // Devices with fewer records are padded with empty cells across
                                // their full TotalColumn width, so every column in the row range
                                // exists and carries a style.
                                for (int j4 = 0; j4 < TotalColumn; j4++)
                                {
                                    HSSFCell cell5xx = (HSSFCell)rowx.CreateCell(colStart + j4);
                                    cell5xx.SetCellValue(string.Empty);
                                    cell5xx.CellStyle = charBackGroundCellStyle;
                                }
                            }
                            colStart += TotalColumn;
                        }
                    }
                }

                //写入 Sheet3
                //读取图片
                byte[] bytes = System.IO.File.ReadAllBytes(report.PicPath);
                //将图片添加到HSSFWorkbook
                int pictureIdx = workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);

                // The picture read from report.PicPath is registered as JPEG whatever its actual
                // encoding. A missing file throws before this point and ends the export with
                // false. The drawing patriarch holds all shapes for the chart sheet.
                HSSFPatriarch patriarch = (HSSFPatriarch)sheetPic.CreateDrawingPatriarch();
                // The anchor starts at column 0, row 0. The end at column 1, row 3 with dx2 1023,
                // the full width of a column in HSSF anchor units, is only provisional.
                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);
                HSSFPicture picture = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIdx);
                // Resize recomputes the bottom-right corner from the image's own pixel size. So
                // the picture shows at natural size from the top-left cell, not stretched to the
                // provisional anchor.
                picture.Resize();

                // The signature and audit sheets exist only when this global switch is on. They
                // are added after the chart sheet, so they come last in the tab order.
                if (Public.EnableFDAModule)
                {
                  
                    r = 0;
                    // One list of signature entries per device, in Parameters order. It is
                    // collected in the same loop that writes the device headers, so list index j2
                    // later matches device j2.
                    List<List<SignInfo>> signInfosList = new List<List<SignInfo>>();
                    HSSFSheet sheetSigninfo = (HSSFSheet)workbook.CreateSheet(T._("签注信息"));
                    IRow signInfoRow1 = sheetSigninfo.CreateRow(r);
                    for (i2 = 0; i2 < report.Parameters.Count; i2++)
                    {
                        signInfosList.Add(Helper.GetSignInfos(report.Parameters[i2]));
                        signInfoRow1.CreateCell(i2 * 5).SetCellValue(T._("设备型号") + (i2 + 1) + ": "
                            + report.Parameters[i2].SerialNum + "_" + report.Parameters[i2].TravelNum);
                        signInfoRow1.GetCell(i2 * 5).CellStyle = createTimeCellStyle;
                        // Each device takes five columns on this sheet. The header for device 2
                        // (i2 = 1) is merged over columns 5 to 9.
                        sheetSigninfo.AddMergedRegion(new CellRangeAddress(r, r, i2 * 5, i2 * 5 + 4));
                    }

                    // The column titles are index, user name, full name, meaning and signing time.
                    // They use tempCellStyle4, the black value style.
                    IRow signInfoRow2 = sheetSigninfo.CreateRow(++r); signInfoRow2.HeightInPoints = 25;
                    for (i2 = 0; i2 < report.Parameters.Count; i2++)
                    {
                        int index = i2 * 5;
                        signInfoRow2.CreateCell(index).SetCellValue(T._("序号"));
                        signInfoRow2.CreateCell(index+1).SetCellValue(T._("用户名"));
                        signInfoRow2.CreateCell(index+2).SetCellValue(T._("真实姓名"));
                        signInfoRow2.CreateCell(index+3).SetCellValue(T._("签注"));
                        signInfoRow2.CreateCell(index+4).SetCellValue(T._("签名时间"));
                        signInfoRow2.GetCell(index).CellStyle = tempCellStyle4;
                        signInfoRow2.GetCell(index+1).CellStyle = tempCellStyle4;
                        signInfoRow2.GetCell(index+2).CellStyle = tempCellStyle4;
                        signInfoRow2.GetCell(index+3).CellStyle = tempCellStyle4;
                        signInfoRow2.GetCell(index+4).CellStyle = tempCellStyle4;
                    }

                    // The sheet gets as many rows as the longest device list. With no devices the
                    // list is empty, Max throws, and the export returns false through the catch.
                    int maxCount = signInfosList.Max(s => s.Count);

                    // r continues from the title row, so the first signature row is row 2 on this
                    // sheet.
                    for (i2 = 0; i2 < maxCount; i2++)
                    {
                        IRow rowSignInfo = sheetSigninfo.CreateRow(++r);
                        rowSignInfo.HeightInPoints = 25;
                        for (int j2 = 0; j2 < signInfosList.Count; j2++)
                        {
                            List<SignInfo> sinInfos = signInfosList[j2];
                            int index = j2 * 5;
                            // Devices with fewer signatures get five empty cells. The styling loop
                            // below relies on this: GetCell returns null for a missing cell, and
                            // setting CellStyle on it would throw.
                            if (i2 < sinInfos.Count)
                            {
                                SignInfo info = sinInfos[i2];
                                rowSignInfo.CreateCell(index).SetCellValue(info.Index.ToString());
                                rowSignInfo.CreateCell(index + 1).SetCellValue(info.Username);
                                rowSignInfo.CreateCell(index + 2).SetCellValue(info.Fullname);
                                rowSignInfo.CreateCell(index + 3).SetCellValue(info.Meaning);
                                // The signature time uses the shared DateTimeFormat and
                                // FormatProvider and is stored as text, not as an Excel date.
                                rowSignInfo.CreateCell(index + 4).SetCellValue(info.Time.ToString(LanroVel.Consts.Default.DateTimeFormat, LanroVel.Consts.Default.FormatProvider));
                            }
                            else
                            {
                                for (int j3 = 0; j3 < 5; j3++)
                                {
                                    rowSignInfo.CreateCell(index + j3).SetCellValue("");
                                }
                            }
                            for (int j3 = 0; j3 < 5; j3++)
                            {
                                rowSignInfo.GetCell(index + j3).CellStyle = tempCellStyle4;
                            }
                        }
                    }

                    // The audit sheet restarts at row 0 and uses four columns per device: time,
                    // user name, action and details.
                    r = 0;
                    List<List<UserLog>> operLogsList = new List<List<UserLog>>();
                    HSSFSheet sheetOperInfo = (HSSFSheet)workbook.CreateSheet(T._("审计信息"));
                    IRow OperInfoRow1 = sheetOperInfo.CreateRow(r);
                    for (i2 = 0; i2 < report.Parameters.Count; i2++)
                    {
                        operLogsList.Add(Helper.GetLogInfos(report.Parameters[i2]));
                        OperInfoRow1.CreateCell(i2 * 4).SetCellValue(T._("设备型号") + (i2 + 1) + ": "
                            + report.Parameters[i2].SerialNum + "_" + report.Parameters[i2].TravelNum);
                        OperInfoRow1.GetCell(i2 * 4).CellStyle = createTimeCellStyle;
                        // The header merge spans four columns per device, so device 2 covers
                        // columns 4 to 7.
                        sheetOperInfo.AddMergedRegion(new CellRangeAddress(r, r, i2 * 4, i2 * 4 + 3));
                    }

                    IRow OperInfoRow2 = sheetOperInfo.CreateRow(++r); OperInfoRow2.HeightInPoints = 25;
                    for (i2 = 0; i2 < report.Parameters.Count; i2++)
                    {
                        int index = i2 * 4;
                        OperInfoRow2.CreateCell(index).SetCellValue(T._("时间"));
                        OperInfoRow2.CreateCell(index + 1).SetCellValue(T._("用户名"));
                        OperInfoRow2.CreateCell(index + 2).SetCellValue(T._("操作"));
                        OperInfoRow2.CreateCell(index + 3).SetCellValue(T._("详情"));
                        OperInfoRow2.GetCell(index).CellStyle = tempCellStyle4;
                        OperInfoRow2.GetCell(index + 1).CellStyle = tempCellStyle4;
                        OperInfoRow2.GetCell(index + 2).CellStyle = tempCellStyle4;
                        OperInfoRow2.GetCell(index + 3).CellStyle = tempCellStyle4;
                    }

                    // As on the signature sheet, the row count is the longest log list, and an
                    // empty device list makes Max throw.
                    int maxOper = operLogsList.Max(s => s.Count);

                    for (i2 = 0; i2 < maxOper; i2++)
                    {
                        IRow rowOperInfo = sheetOperInfo.CreateRow(++r);
                        rowOperInfo.HeightInPoints = 25;
                        for (int j2 = 0; j2 < operLogsList.Count; j2++)
                        {
                            int index = j2 * 4;
                            List<UserLog> infos = operLogsList[j2];
                            if (i2 < infos.Count)
                            {
                                UserLog info = infos[i2];
                                // CreatedAt uses parameterless ToString(), so this column follows
                                // the current culture rather than the shared DateTimeFormat used
                                // on the signature sheet.
                                rowOperInfo.CreateCell(index).SetCellValue(info.CreatedAt.ToString());
                                rowOperInfo.CreateCell(index + 1).SetCellValue(info.Username);
                                // The stored action key is passed through the translation
                                // function, so it appears in the UI language. User name and
                                // details are written as stored.
                                rowOperInfo.CreateCell(index + 2).SetCellValue(T._(info.Action));
                                rowOperInfo.CreateCell(index + 3).SetCellValue(info.Details);
                            }
                            else
                            {
                                // Missing entries are padded with four empty cells for the same
                                // reason as on the signature sheet: the styling loop below needs
                                // every cell to exist.
                                for (int j3 = 0; j3 < 4; j3++)
                                {
                                    rowOperInfo.CreateCell(index + j3).SetCellValue("");
                                }
                            }
                            for (int j3 = 0; j3 < 4; j3++)
                            {
                                rowOperInfo.GetCell(index + j3).CellStyle = tempCellStyle4;
                            }
                        }
                    }
                }

                // The workbook is fully serialized in memory first. An error during Write
                // therefore surfaces before the output file is opened, and an earlier file at that
                // path is left untouched.
                using (MemoryStream ms = new MemoryStream())
                {
                    workbook.Write(ms);
                    ms.Flush();
                    ms.Position = 0;
                    sheetInfo = null;

                    // FileMode.Create truncates an existing file or creates a new one. ToArray
                    // copies the whole buffer regardless of Position, and the using blocks close
                    // both streams even when Write throws.
                    using (FileStream fs = new FileStream(report.FileName, FileMode.Create, FileAccess.Write))
                    {
                        byte[] data = ms.ToArray();
                        fs.Write(data, 0, data.Length);
                        fs.Flush();
                    }
                }
                // True is returned only after every sheet was built and the bytes reached the file
                // stream.
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text is logged at Debug level under SYSTEM_EVENT. The caller
                // only receives false, so the log is the only record of the cause.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }
    }
}
