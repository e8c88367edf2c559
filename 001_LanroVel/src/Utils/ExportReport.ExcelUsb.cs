/*
 * Turns one USB logger's readings and settings into an Excel 97-2003 (.xls) workbook built with
 * NPOI and returns it as a MemoryStream. One method fills a report sheet from top to bottom
 * through a shared row counter: title and creation time, then device, trip and configuration
 * details, mark times, an alarm-threshold table whose shape depends on the alarm mode, statistics,
 * and one row per recorded sample. A second data sheet takes the samples beyond the .xls limit of
 * 65,536 rows. A chart sheet holds the image read from picPath, and signature and audit sheets are
 * added only when they have entries.
 */
namespace LanroVel.Utils {
    using LanroVel.Consts;
    using LanroVel.Models;
    using ICSharpCode.SharpZipLib.Zip;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using NGettext;
    using NPOI.HPSF;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    internal partial class ExportReport {
        /// <summary>
        /// Everything shown in the workbook comes from loggerPar, except two things: the time text,
        /// which is appended as given after the creation label, and the image at picPath. Styles
        /// are built first, then rows are written in report order, so any new block inserted
        /// between sections shifts every later row index. The finished workbook is written into a
        /// MemoryStream at the end.
        /// </summary>
        internal MemoryStream ExportExcelSingleUsb(USBParameters loggerPar, string time, string picPath) {
            // Builds the combined "sensor 1 / sensor 2" text for the max, min and average
            // statistics cells. It starts empty here and is first filled for the max row, then
            // reset before the min and average rows.
            string temp = string.Empty;
            HSSFWorkbook workbook = new HSSFWorkbook();
            // Both data-sheet references start as null. sheet is always assigned before rows are
            // written, but sheet_1 stays null unless the record count or the row-overflow test in
            // the data loop creates it.
            HSSFSheet sheet = null;
            HSSFSheet sheet_1 = null;
            string sheetName = T._("数据表");
            // An .xls sheet holds at most 65,536 rows (indices 0 to 65535), and the report block
            // above the samples also takes rows. When the read count alone reaches 65535 the split
            // is certain, so both sheets are created here with the suffixes _1 and _2. Creating
            // them now puts them next to each other ahead of the chart sheet.
            if (loggerPar.RecordsNumberRead >= 65535) {
                sheetName = T._("数据表") + "_1";
                sheet = (HSSFSheet)workbook.CreateSheet(sheetName);
                sheet_1 = (HSSFSheet)workbook.CreateSheet(T._("数据表") + "_2");
                // NPOI column widths are in 1/256ths of a character, so 20 * 320 = 6400 gives
                // about 25 characters for each of columns 0 to 5. The same widths are set on the
                // first sheet further down.
                sheet_1.SetColumnWidth(0, 20 * 320);
                sheet_1.SetColumnWidth(1, 20 * 320);
                sheet_1.SetColumnWidth(2, 20 * 320);
                sheet_1.SetColumnWidth(3, 20 * 320);
                sheet_1.SetColumnWidth(4, 20 * 320);
                sheet_1.SetColumnWidth(5, 20 * 320);
            }
            // This runs when the read count is below the threshold. The single data sheet then
            // gets the plain name with no _1 suffix.
            if (sheet == null) {
                sheet = (HSSFSheet)workbook.CreateSheet(sheetName);
            }
            // The chart sheet is created after the data sheet or sheets, so its tab follows them.
            // It receives only the picture added below.
            HSSFSheet sheet_2 = (HSSFSheet)workbook.CreateSheet(T._("曲线图"));
            sheet.SetColumnWidth(0, 20 * 320);
            sheet.SetColumnWidth(1, 20 * 320);
            sheet.SetColumnWidth(2, 20 * 320);
            sheet.SetColumnWidth(3, 20 * 320);
            sheet.SetColumnWidth(4, 20 * 320);
            sheet.SetColumnWidth(5, 20 * 320);
            // Holds the index of the most recently created row. Nearly every block below calls
            // CreateRow(++_rowIndex), so the order of the blocks is the order of the rows in the
            // sheet.
            var _rowIndex = 0;
            // Five coloured fonts are shared between the date-format and number-format style
            // families below, so each colour exists once in the workbook's font table.
            HSSFFont font_BrightGreen = (HSSFFont)workbook.CreateFont();
            font_BrightGreen.Color = IndexedColors.BrightGreen.Index;
            HSSFFont font_Black = (HSSFFont)workbook.CreateFont();
            font_Black.Color = IndexedColors.Black.Index;
            HSSFFont font_Red = (HSSFFont)workbook.CreateFont();
            font_Red.Color = IndexedColors.Red.Index;
            HSSFFont font_Blue = (HSSFFont)workbook.CreateFont();
            font_Blue.Color = IndexedColors.Blue.Index;
            HSSFFont font_Grey = (HSSFFont)workbook.CreateFont();
            font_Grey.Color = IndexedColors.Grey50Percent.Index;
            // Title style: 20-point blue text, centred. It is used only for the report heading in
            // row 0.
            HSSFCellStyle cellReportStyle = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont fontReport = (HSSFFont)workbook.CreateFont();
            fontReport.FontHeightInPoints = 20;
            fontReport.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Normal;
            fontReport.Color = IndexedColors.Blue.Index;
            cellReportStyle.SetFont(fontReport);
            cellReportStyle.Alignment = HorizontalAlignment.Center;
            // Section-heading style: 15-point, left-aligned, with the raw Boldweight value 300. It
            // is used for the device, trip, configuration, mark time, alarm and statistics
            // headings, and for the blank row written for alarm modes other than 1 and 2.
            HSSFCellStyle cellReportStyle_data = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont fontReport_data = (HSSFFont)workbook.CreateFont();
            fontReport_data.FontHeightInPoints = 15;
            fontReport_data.Boldweight = 300;
            cellReportStyle_data.SetFont(fontReport_data);
            cellReportStyle_data.Alignment = HorizontalAlignment.Left;
            // Red, right-aligned 14-point style. It is applied only to the empty spacer row under
            // the creation time.
            HSSFCellStyle cellReportStyle_des = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont fontReport_des = (HSSFFont)workbook.CreateFont();
            fontReport_des.Color = IndexedColors.Red.Index;
            fontReport_des.FontHeightInPoints = 14;
            fontReport_des.Boldweight = 100;
            cellReportStyle_des.SetFont(fontReport_des);
            cellReportStyle_des.Alignment = HorizontalAlignment.Right;
            // Right-aligned 14-point style for the creation-time line in row 1.
            HSSFCellStyle cellReportStyle_time = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont fontReport_time = (HSSFFont)workbook.CreateFont();
            fontReport_time.FontHeightInPoints = 14;
            fontReport_time.Boldweight = 100;
            cellReportStyle_time.SetFont(fontReport_time);
            cellReportStyle_time.Alignment = HorizontalAlignment.Right;
            // General body style: 10-point, left-aligned, with the built-in "0.0" number format.
            // Most label/value rows in the report block use it.
            HSSFCellStyle cellReportStyle_1 = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont fontReport_1 = (HSSFFont)workbook.CreateFont();
            fontReport_1.FontHeightInPoints = 10;
            fontReport_1.Boldweight = 200;
            cellReportStyle_1.SetFont(fontReport_1);
            cellReportStyle_1.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellReportStyle_1.Alignment = HorizontalAlignment.Left;
            // GetFormat on this workbook format table returns the index of Default.DateTimeFormat
            // and adds the format the first time it is requested. The five date styles below
            // therefore share one format entry.
            HSSFDataFormat dataFormatCustom = (HSSFDataFormat)workbook.CreateDataFormat();  //创建一个数据格式
            // The cellStyle0_* styles format date-time values, one style per font colour. Each is
            // passed to DataTableExcel together with the matching cellStyle1_* number style.
            HSSFCellStyle cellStyle0_BrightGreen = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle0_BrightGreen.DataFormat = dataFormatCustom.GetFormat(Default.DateTimeFormat);  //应用数据格式  
            cellStyle0_BrightGreen.Alignment = HorizontalAlignment.Center;
            cellStyle0_BrightGreen.SetFont(font_BrightGreen);
            HSSFCellStyle cellStyle0_Grey = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle0_Grey.DataFormat = dataFormatCustom.GetFormat(Default.DateTimeFormat);  //应用数据格式  
            cellStyle0_Grey.Alignment = HorizontalAlignment.Center;
            cellStyle0_Grey.SetFont(font_Grey);
            HSSFCellStyle cellStyle0_Red = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle0_Red.DataFormat = dataFormatCustom.GetFormat(Default.DateTimeFormat);  //应用数据格式  
            cellStyle0_Red.Alignment = HorizontalAlignment.Center;
            cellStyle0_Red.SetFont(font_Red);
            HSSFCellStyle cellStyle0_Blue = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle0_Blue.DataFormat = dataFormatCustom.GetFormat(Default.DateTimeFormat);  //应用数据格式  
            cellStyle0_Blue.Alignment = HorizontalAlignment.Center;
            cellStyle0_Blue.SetFont(font_Blue);
            HSSFCellStyle cellStyle0_Black = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle0_Black.DataFormat = dataFormatCustom.GetFormat(Default.DateTimeFormat);  //应用数据格式  
            cellStyle0_Black.Alignment = HorizontalAlignment.Center;
            cellStyle0_Black.SetFont(font_Black);
            // The cellStyle1_* styles are centred, with the built-in one-decimal "0.0" format and
            // one colour each. Besides the data rows, bright green is used for mark times, grey
            // for the second sensor's ideal-zone row, blue for breached lower limits and black for
            // the signature sheet.
            HSSFCellStyle cellStyle1_brightgreen = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_brightgreen.Alignment = HorizontalAlignment.Center;
            cellStyle1_brightgreen.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_brightgreen.SetFont(font_BrightGreen);
            HSSFCellStyle cellStyle1_grey = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_grey.Alignment = HorizontalAlignment.Center;
            cellStyle1_grey.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_grey.SetFont(font_Grey);
            HSSFCellStyle cellStyle1_red = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_red.Alignment = HorizontalAlignment.Center;
            cellStyle1_red.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_red.SetFont(font_Red);
            HSSFCellStyle cellStyle1_blue = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_blue.Alignment = HorizontalAlignment.Center;
            cellStyle1_blue.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_blue.SetFont(font_Blue);
            HSSFCellStyle cellStyle1_black = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_black.Alignment = HorizontalAlignment.Center;
            cellStyle1_black.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_black.SetFont(font_Black);

            //cell style state
            HSSFCellStyle cellStyle1_state = (HSSFCellStyle)workbook.CreateCellStyle();
            // Left-aligned black style for alarm rows whose status text equals T._("正常") and for
            // rows whose limit is unset.
            cellStyle1_state.Alignment = HorizontalAlignment.Left;
            cellStyle1_state.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_state.SetFont(font_Black);

            // Left-aligned red variant, applied to upper-limit alarm rows whose status text is
            // anything other than T._("正常").
            HSSFCellStyle cellStyle1_state_red = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_state_red.Alignment = HorizontalAlignment.Left;
            cellStyle1_state_red.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_state_red.SetFont(font_Red);

            // Left-aligned grey variant, used for the ideal-zone row, the mode-1 spacer row and
            // the illumination or interval-shortening cells when those options are unavailable.
            HSSFCellStyle cellStyle1_state_grey = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_state_grey.Alignment = HorizontalAlignment.Left;
            cellStyle1_state_grey.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyle1_state_grey.SetFont(font_Grey);

            //cell style times
            HSSFCellStyle cellStyle1_times_red = (HSSFCellStyle)workbook.CreateCellStyle();
            // The "times" styles use the built-in integer format "0" instead of "0.0", in red,
            // blue and black.
            cellStyle1_times_red.Alignment = HorizontalAlignment.Left;
            cellStyle1_times_red.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
            cellStyle1_times_red.SetFont(font_Red);

            HSSFCellStyle cellStyle1_times_blue = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_times_blue.Alignment = HorizontalAlignment.Left;
            cellStyle1_times_blue.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
            cellStyle1_times_blue.SetFont(font_Blue);

            HSSFCellStyle cellStyle1_times_black = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyle1_times_black.Alignment = HorizontalAlignment.Left;
            cellStyle1_times_black.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
            cellStyle1_times_black.SetFont(font_Black);

            // File.ReadAllBytes throws when picPath does not exist or cannot be read, which aborts
            // the export before any rows are written.
            byte[] bytes = System.IO.File.ReadAllBytes(picPath);//将图片先读入一个字节数组
            // The bytes are registered as JPEG whatever their actual encoding. The returned index
            // is what CreatePicture uses to refer to this image.
            int pictureIdx = workbook.AddPicture(bytes, PictureType.JPEG);
            // The patriarch is the chart sheet's drawing layer, and the picture must be placed
            // through it.
            HSSFPatriarch patriarch = (HSSFPatriarch)sheet_2.CreateDrawingPatriarch();
            //col1: Integer; row1: Integer定义的是左上角的单元格位置row = 1 指的是第二行，而行起始row = 0 第一行  colunm 列起始 =  0 
            //col2: Integer; row2: Integer定义的是右下角的单元格位置
            HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);
            HSSFPicture pict = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIdx);
            //修改图片大小
            pict.Resize();
            //设置SummaryInformation  
            DocumentSummaryInformation dsi2 = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi2.Company = "";
            workbook.DocumentSummaryInformation = dsi2;
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Author = (""); //填加xls文件作者信息
            si.ApplicationName = ("");//填加xls文件创建程序信息
            si.LastAuthor = ("");//填加xls文件最后保存者信息
            si.Comments = ("");
            si.Title = ("");//填加xls文件标题信息
            si.Subject = ("");//填加文件主题信息
            // The creation timestamp is the local clock at export time, not the time string passed
            // in.
            si.CreateDateTime = DateTime.Now;
            workbook.SummaryInformation = si;
            // Row 0 holds the report title, merged across columns 0 to 4 so the centred text spans
            // the table width.
            HSSFRow createRows = (HSSFRow)sheet.CreateRow(_rowIndex);
            createRows.HeightInPoints = 25;
            createRows.CreateCell(0).SetCellValue(T._("数据报告"));
            createRows.GetCell(0).CellStyle = cellReportStyle;
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 4));//参数：1：起始行 2：结束行 3：起始列 4：结束列  
            // Row 1 shows the creation label followed by the caller's time string exactly as
            // given, with no date formatting.
            HSSFRow timeRows = (HSSFRow)sheet.CreateRow(++_rowIndex);
            timeRows.HeightInPoints = 25;//此行的高度
            timeRows.CreateCell(0).SetCellValue(T._("文件创建于:") + time);//文件创建于
            timeRows.GetCell(0).CellStyle = cellReportStyle_time;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 4));//参数：1：起始行 2：结束行 3：起始列 4：结束列  
            // Row 2 is an empty merged spacer before the device section.
            HSSFRow createRows_null = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRows_null.HeightInPoints = 25;
            createRows_null.CreateCell(0).SetCellValue(string.Empty);
            createRows_null.GetCell(0).CellStyle = cellReportStyle_des;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 4));//参数：1：起始行 2：结束行 3：起始列 4：结束列  

            // 设备信息头
            HSSFRow createRow1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow1.HeightInPoints = 25;
            createRow1.CreateCell(0).SetCellValue(T._("设备信息"));
            createRow1.GetCell(0).CellStyle = cellReportStyle_data;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 5));


            //设备型号
            HSSFRow createRow2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow2.HeightInPoints = 25;
            createRow2.CreateCell(0).SetCellValue(T._("设备型号"));
            createRow2.CreateCell(1).SetCellValue(loggerPar.ModelDesc);
            createRow2.CreateCell(2).SetCellValue(string.Empty);
            createRow2.CreateCell(3).SetCellValue(T._("传感器类型"));
            // The sensor text depends on two tests. With no second-sensor alarm, only Sensor1Name
            // is shown. With one, a GSP8A product whose sensor type equals T._("内置") still shows
            // Sensor1Name only, and every other product shows "Sensor1Name & Sensor2Name". The
            // sensor type text is added in parentheses in all three cases.
            if (!loggerPar.Sensor2AlarmAviable) {
                createRow2.CreateCell(4).SetCellValue(Public.Sensor1Name + "(" + loggerPar.SensorTypeTempDesc + ")");
            } else {
                // This two-part test recurs in the alarm table, the statistics and both data
                // header rows to decide whether second-sensor content appears. It compares against
                // the string T._ returns for "内置", so it matches only if SensorTypeTempDesc holds
                // exactly that text.
                if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                    createRow2.CreateCell(4).SetCellValue(Public.Sensor1Name + "(" + loggerPar.SensorTypeTempDesc + ")");
                } else {
                    createRow2.CreateCell(4).SetCellValue(Public.Sensor1Name + " & " + Public.Sensor2Name + "(" + loggerPar.SensorTypeTempDesc + ")");
                }
            }
            createRow2.GetCell(0).CellStyle = cellReportStyle_1;
            createRow2.GetCell(1).CellStyle = cellReportStyle_1;
            createRow2.GetCell(2).CellStyle = cellReportStyle_1;
            createRow2.GetCell(3).CellStyle = cellReportStyle_1;
            createRow2.GetCell(4).CellStyle = cellReportStyle_1;

            //序列号
            HSSFRow createRow3 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow3.HeightInPoints = 25;
            createRow3.CreateCell(0).SetCellValue(T._("序列号"));
            createRow3.CreateCell(1).SetCellValue(loggerPar.SerialNum);
            createRow3.CreateCell(2).SetCellValue(string.Empty);
            createRow3.CreateCell(3).SetCellValue(T._("固件版本号"));
            createRow3.CreateCell(4).SetCellValue(loggerPar.FirmwareVersionDesc);
            createRow3.GetCell(0).CellStyle = cellReportStyle_1;
            createRow3.GetCell(1).CellStyle = cellReportStyle_1;
            createRow3.GetCell(2).CellStyle = cellReportStyle_1;
            createRow3.GetCell(3).CellStyle = cellReportStyle_1;
            createRow3.GetCell(4).CellStyle = cellReportStyle_1;

            //行程描述
            HSSFRow createRow4 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow4.HeightInPoints = 25;
            createRow4.CreateCell(0).SetCellValue(T._("行程描述"));
            createRow4.GetCell(0).CellStyle = cellReportStyle_data;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 4));

            //行程编码
            HSSFRow createRow5 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow5.HeightInPoints = 25;
            createRow5.CreateCell(0).SetCellValue(T._("行程编码"));
            createRow5.CreateCell(1).SetCellValue(loggerPar.TravelNum);
            createRow5.GetCell(0).CellStyle = cellReportStyle_1;
            createRow5.GetCell(1).CellStyle = cellReportStyle_1;

            //begintravelDec
            HSSFRow createRow6 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow6.HeightInPoints = 25;
            createRow6.CreateCell(0).SetCellValue(T._("行程描述"));
            createRow6.CreateCell(1).SetCellValue(loggerPar.TravelDesc);
            createRow6.GetCell(0).CellStyle = cellReportStyle_1;
            createRow6.GetCell(1).CellStyle = cellReportStyle_1;

            //设备配置
            HSSFRow createRow7 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow7.HeightInPoints = 25;
            createRow7.CreateCell(0).SetCellValue(T._("配置信息"));
            createRow7.GetCell(0).CellStyle = cellReportStyle_data;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 5));

            //启动模式、记录间隔
            HSSFRow createRow8 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow8.HeightInPoints = 25;
            createRow8.CreateCell(0).SetCellValue(T._("启动模式"));
            createRow8.CreateCell(1).SetCellValue(loggerPar.StartModelDesc);
            createRow8.CreateCell(2).SetCellValue(string.Empty);
            createRow8.CreateCell(3).SetCellValue(T._("记录间隔"));
            createRow8.CreateCell(4).SetCellValue(loggerPar.IntervalDesc);
            createRow8.GetCell(0).CellStyle = cellReportStyle_1;
            createRow8.GetCell(1).CellStyle = cellReportStyle_1;
            createRow8.GetCell(2).CellStyle = cellReportStyle_1;
            createRow8.GetCell(3).CellStyle = cellReportStyle_1;
            createRow8.GetCell(4).CellStyle = cellReportStyle_1;

            // startDy 、repeatedly
            HSSFRow createRow9 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow9.HeightInPoints = 25;
            createRow9.CreateCell(0).SetCellValue(T._("启动延时"));
            createRow9.CreateCell(1).SetCellValue(loggerPar.DelayTimeDSC);
            createRow9.CreateCell(2).SetCellValue(string.Empty);
            createRow9.CreateCell(3).SetCellValue(T._("多重启动"));
            createRow9.CreateCell(4).SetCellValue(loggerPar.RepeatedlyStartDesc);
            createRow9.GetCell(0).CellStyle = cellReportStyle_1;
            createRow9.GetCell(1).CellStyle = cellReportStyle_1;
            createRow9.GetCell(2).CellStyle = cellReportStyle_1;
            createRow9.GetCell(3).CellStyle = cellReportStyle_1;
            createRow9.GetCell(4).CellStyle = cellReportStyle_1;

            // timeZone、stopMode
            HSSFRow createRow10 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow10.HeightInPoints = 25;
            createRow10.CreateCell(0).SetCellValue(T._("时区"));
            createRow10.CreateCell(1).SetCellValue(loggerPar.TimeZoneDesc);
            createRow10.CreateCell(2).SetCellValue(string.Empty);
            createRow10.CreateCell(3).SetCellValue(T._("停止模式"));
            createRow10.CreateCell(4).SetCellValue(loggerPar.StopModeSetDesc);
            createRow10.GetCell(0).CellStyle = cellReportStyle_1;
            createRow10.GetCell(1).CellStyle = cellReportStyle_1;
            createRow10.GetCell(2).CellStyle = cellReportStyle_1;
            createRow10.GetCell(3).CellStyle = cellReportStyle_1;
            createRow10.GetCell(4).CellStyle = cellReportStyle_1;

            // light、intervalShortened
            HSSFRow createRow11 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow11.HeightInPoints = 25;
            createRow11.CreateCell(0).SetCellValue(T._("光照"));
            createRow11.CreateCell(1).SetCellValue(loggerPar.IlluminationDesc);
            createRow11.CreateCell(2).SetCellValue(string.Empty);
            createRow11.CreateCell(3).SetCellValue(T._("超限后间隔缩短"));
            createRow11.CreateCell(4).SetCellValue(loggerPar.IntervalShortenedDesc);
            HSSFCellStyle useStyle = cellReportStyle_1;
            if (!loggerPar.IlluminationAviable) {
                useStyle = cellStyle1_state_grey;
            }
            createRow11.GetCell(0).CellStyle = useStyle;
            createRow11.GetCell(1).CellStyle = useStyle;
            createRow11.GetCell(2).CellStyle = useStyle;
            // useStyle is chosen again from scratch here, so a grey illumination pair does not
            // carry over to the interval-shortening cells.
            if (loggerPar.IntervalShortenedAvailable) {
                useStyle = cellReportStyle_1;
            } else {
                useStyle = cellStyle1_state_grey;
            }
            createRow11.GetCell(3).CellStyle = useStyle;
            createRow11.GetCell(4).CellStyle = useStyle;

            //2021-08-26
            //标记时间
            HSSFRow createRow12 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow12.HeightInPoints = 25;
            createRow12.CreateCell(0).SetCellValue(T._("标记时间"));
            createRow12.GetCell(0).CellStyle = cellReportStyle_data;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 6));
            // Both content rows are created before the marks are counted. With five marks or fewer
            // the second row stays empty, and with none the first row holds only N/A.
            HSSFRow markTimeContenRow1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            markTimeContenRow1.HeightInPoints = 25;    // 此行的高度
            HSSFRow markTimeContenRow2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            markTimeContenRow2.HeightInPoints = 25;
            // Marks are laid out five per row. With 7 marks, indices 0 to 4 fill columns 0 to 4 of
            // the first row, and indices 5 and 6 go to columns 0 and 1 of the second row. From the
            // eleventh mark on, the second row runs past column 4, so index 11 lands in column 6.
            if (loggerPar.MarkRecord.Count > 0) {
                for (int markTimeIndex = 0; markTimeIndex < loggerPar.MarkRecord.Count; markTimeIndex++) {
                    // Each mark's cell text comes from Report.Helper.GetMarkRecord, which receives
                    // both the whole parameter set and the single mark entry.
                    string markTimeContent = Report.Helper.GetMarkRecord(loggerPar, loggerPar.MarkRecord[markTimeIndex]);
                    // Every mark gets the centred bright-green style. No per-mark condition
                    // changes the colour.
                    HSSFCellStyle markTimeStyle = cellStyle1_brightgreen;
                    if (markTimeIndex < 5) {
                        markTimeContenRow1.CreateCell(markTimeIndex).SetCellValue(markTimeContent);
                        markTimeContenRow1.GetCell(markTimeIndex).CellStyle = markTimeStyle;
                    } else {
                        markTimeContenRow2.CreateCell(markTimeIndex - 5).SetCellValue(markTimeContent);
                        markTimeContenRow2.GetCell(markTimeIndex - 5).CellStyle = markTimeStyle;
                    }
                }
            } else {
                // With an empty MarkRecord, a single N/A in the body style takes the place of the
                // mark list.
                markTimeContenRow1.CreateCell(0).SetCellValue(T._("N/A"));
                markTimeContenRow1.GetCell(0).CellStyle = cellReportStyle_1;
            }

            //报警信息头
            HSSFRow createRow9_sub = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow9_sub.HeightInPoints = 25;
            createRow9_sub.CreateCell(0).SetCellValue(T._("报警阈值"));
            createRow9_sub.CreateCell(1).SetCellValue(T._("报警延迟"));
            createRow9_sub.CreateCell(2).SetCellValue(T._("超限时长"));
            createRow9_sub.CreateCell(3).SetCellValue(T._("超限次数"));
            createRow9_sub.CreateCell(4).SetCellValue(T._("报警状态"));
            createRow9_sub.GetCell(0).CellStyle = cellReportStyle_data;
            createRow9_sub.GetCell(1).CellStyle = cellReportStyle_data;
            createRow9_sub.GetCell(2).CellStyle = cellReportStyle_data;
            createRow9_sub.GetCell(3).CellStyle = cellReportStyle_data;
            createRow9_sub.GetCell(4).CellStyle = cellReportStyle_data;

            // Alarm mode 2 writes rows from highest to lowest: above 3, above 2, above 1, the
            // ideal zone, below 1 and below 2, then the second sensor's rows if it has alarms.
            // Array index 2 is level 3 and index 0 is level 1.
            if (loggerPar.AlarmModeTempValue == 2) {
                // 高于 3
                if (loggerPar.UpperLimitTempValue[2] == Public.UnsedUpperSensor1(loggerPar) || loggerPar.UpperLimitTempValue[2] == Public.UnsedLowerSensor1(loggerPar)) {
                    HSSFCellStyle rowStyle = cellStyle1_state;
                    HSSFRow createCtempRow_3 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createCtempRow_3.HeightInPoints = 25; //此行的高度
                    createCtempRow_3.CreateCell(0).SetCellValue(T._("高于3:"));
                    createCtempRow_3.CreateCell(1).SetCellValue(string.Empty);
                    createCtempRow_3.CreateCell(2).SetCellValue(string.Empty);
                    createCtempRow_3.CreateCell(3).SetCellValue(string.Empty);
                    createCtempRow_3.CreateCell(4).SetCellValue(string.Empty);
                    createCtempRow_3.GetCell(0).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(1).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(2).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(3).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(4).CellStyle = rowStyle;
                } else {
                    // A set limit is shown black when its status text equals T._("正常") and red
                    // otherwise, for all five cells.
                    HSSFCellStyle rowStyle;
                    if (loggerPar.AlarmStatusUpTempDesc[2] == T._("正常")) {
                        rowStyle = cellStyle1_state;
                    } else {
                        rowStyle = cellStyle1_state_red;
                    }
                    HSSFRow createCtempRow_3 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createCtempRow_3.HeightInPoints = 25;   //此行的高度
                    // The limit is written as text, formatted with Default.OneDecimalPoint and
                    // followed by Sensor1Unit. That means the "0.0" format of the style has no
                    // effect on it.
                    createCtempRow_3.CreateCell(0).SetCellValue(T._("高于3:") + loggerPar.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                    createCtempRow_3.CreateCell(1).SetCellValue(loggerPar.AlarmDelayUpperTempDesc[2]);
                    createCtempRow_3.CreateCell(2).SetCellValue(loggerPar.TotalTimeUpTempDesc[2]);
                    // The event count is converted to a string, so this cell holds text rather
                    // than a number too.
                    createCtempRow_3.CreateCell(3).SetCellValue(loggerPar.AlarmEventUpTemp[2].ToString());
                    createCtempRow_3.CreateCell(4).SetCellValue(loggerPar.AlarmStatusUpTempDesc[2]);
                    createCtempRow_3.GetCell(0).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(1).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(2).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(3).CellStyle = rowStyle;
                    createCtempRow_3.GetCell(4).CellStyle = rowStyle;
                }

                // 高于 2
                if (loggerPar.UpperLimitTempValue[1] == Public.UnsedUpperSensor1(loggerPar) || loggerPar.UpperLimitTempValue[1] == Public.UnsedLowerSensor1(loggerPar)) {
                    HSSFCellStyle rowStyle = cellStyle1_state;
                    HSSFRow createCtempRow_2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createCtempRow_2.HeightInPoints = 25;   //此行的高度
                    createCtempRow_2.CreateCell(0).SetCellValue(T._("高于2:"));
                    createCtempRow_2.CreateCell(1).SetCellValue(string.Empty);
                    createCtempRow_2.CreateCell(2).SetCellValue(string.Empty);
                    createCtempRow_2.CreateCell(3).SetCellValue(string.Empty);
                    createCtempRow_2.CreateCell(4).SetCellValue(string.Empty);
                    createCtempRow_2.GetCell(0).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(1).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(2).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(3).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(4).CellStyle = rowStyle;
                } else {
                    HSSFCellStyle rowStyle;
                    if (loggerPar.AlarmStatusUpTempDesc[1] == T._("正常")) {
                        rowStyle = cellStyle1_state;
                    } else {
                        rowStyle = cellStyle1_state_red;
                    }
                    HSSFRow createCtempRow_2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createCtempRow_2.HeightInPoints = 25;   //此行的高度
                    createCtempRow_2.CreateCell(0).SetCellValue(T._("高于2:") + loggerPar.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                    createCtempRow_2.CreateCell(1).SetCellValue(loggerPar.AlarmDelayUpperTempDesc[1]);
                    createCtempRow_2.CreateCell(2).SetCellValue(loggerPar.TotalTimeUpTempDesc[1]);
                    createCtempRow_2.CreateCell(3).SetCellValue(loggerPar.AlarmEventUpTemp[1].ToString());
                    createCtempRow_2.CreateCell(4).SetCellValue(loggerPar.AlarmStatusUpTempDesc[1]);
                    createCtempRow_2.GetCell(0).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(1).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(2).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(3).CellStyle = rowStyle;
                    createCtempRow_2.GetCell(4).CellStyle = rowStyle;
                }

                //  高于1 
                HSSFCellStyle tempC;
                if (loggerPar.AlarmStatusUpTempDesc[0] == T._("正常")) {
                    tempC = cellStyle1_state;
                } else {
                    tempC = cellStyle1_state_red;
                }
                HSSFRow createCtempRow_1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                createCtempRow_1.HeightInPoints = 25;    //此行的高度
                createCtempRow_1.CreateCell(0).SetCellValue(T._("高于1:") + loggerPar.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                createCtempRow_1.CreateCell(1).SetCellValue(loggerPar.AlarmDelayUpperTempDesc[0]);
                createCtempRow_1.CreateCell(2).SetCellValue(loggerPar.TotalTimeUpTempDesc[0]);
                createCtempRow_1.CreateCell(3).SetCellValue(loggerPar.AlarmEventUpTemp[0].ToString());
                createCtempRow_1.CreateCell(4).SetCellValue(loggerPar.AlarmStatusUpTempDesc[0]);
                createCtempRow_1.GetCell(0).CellStyle = tempC;
                createCtempRow_1.GetCell(1).CellStyle = tempC;
                createCtempRow_1.GetCell(2).CellStyle = tempC;
                createCtempRow_1.GetCell(3).CellStyle = tempC;
                createCtempRow_1.GetCell(4).CellStyle = tempC;

                // 理想区域
                HSSFRow createCtempRow_0 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                createCtempRow_0.HeightInPoints = 25;   // 此行高度
                createCtempRow_0.CreateCell(0).SetCellValue(T._("理想区域"));
                createCtempRow_0.CreateCell(1).SetCellValue(T._("不限"));
                createCtempRow_0.CreateCell(2).SetCellValue(loggerPar.ReasonableTimeTempDSC);
                createCtempRow_0.CreateCell(3).SetCellValue(string.Empty);
                createCtempRow_0.CreateCell(4).SetCellValue(string.Empty);
                createCtempRow_0.GetCell(0).CellStyle = cellStyle1_state_grey;
                createCtempRow_0.GetCell(1).CellStyle = cellStyle1_state_grey;
                createCtempRow_0.GetCell(2).CellStyle = cellStyle1_state_grey;
                createCtempRow_0.GetCell(3).CellStyle = cellStyle1_state_grey;
                createCtempRow_0.GetCell(4).CellStyle = cellStyle1_state_grey;

                // 低于 1
                HSSFCellStyle useCell;
                if (loggerPar.AlarmStatusDownTempDesc[0] == T._("正常")) {
                    useCell = cellStyle1_state;
                } else {
                    useCell = cellStyle1_blue;
                }
                HSSFRow createCtempRow_u3 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                createCtempRow_u3.HeightInPoints = 25;  //此行的高度
                createCtempRow_u3.CreateCell(0).SetCellValue(T._("低于1:") + loggerPar.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                createCtempRow_u3.CreateCell(1).SetCellValue(loggerPar.AlarmDelayLowerTempDesc[0]);
                createCtempRow_u3.CreateCell(2).SetCellValue(loggerPar.TotalTimeDownTempDesc[0]);
                createCtempRow_u3.CreateCell(3).SetCellValue(loggerPar.AlarmEventDownTemp[0].ToString());
                createCtempRow_u3.CreateCell(4).SetCellValue(loggerPar.AlarmStatusDownTempDesc[0]);
                createCtempRow_u3.GetCell(0).CellStyle = useCell;
                createCtempRow_u3.GetCell(1).CellStyle = useCell;
                createCtempRow_u3.GetCell(2).CellStyle = useCell;
                createCtempRow_u3.GetCell(3).CellStyle = useCell;
                createCtempRow_u3.GetCell(4).CellStyle = useCell;

                //低于2
                if (loggerPar.LowerLimitTempValue[1] == Public.UnsedUpperSensor1(loggerPar) || loggerPar.LowerLimitTempValue[1] == Public.UnsedLowerSensor1(loggerPar)) {
                    HSSFCellStyle rowStyle = cellStyle1_state;
                    HSSFRow createCtempRow_u2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createCtempRow_u2.HeightInPoints = 25;  //此行的高度
                    createCtempRow_u2.CreateCell(0).SetCellValue(T._("低于2:"));
                    createCtempRow_u2.CreateCell(1).SetCellValue(string.Empty);
                    createCtempRow_u2.CreateCell(2).SetCellValue(string.Empty);
                    createCtempRow_u2.CreateCell(3).SetCellValue(string.Empty);
                    createCtempRow_u2.CreateCell(4).SetCellValue(string.Empty);
                    createCtempRow_u2.GetCell(0).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(1).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(2).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(3).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(4).CellStyle = rowStyle;
                } else {
                    HSSFCellStyle rowStyle;
                    if (loggerPar.AlarmStatusDownTempDesc[1] == T._("正常")) {
                        rowStyle = cellStyle1_state;
                    } else {
                        rowStyle = cellStyle1_blue;
                    }
                    HSSFRow createCtempRow_u2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createCtempRow_u2.HeightInPoints = 25;  //此行的高度
                    createCtempRow_u2.CreateCell(0).SetCellValue(T._("低于2:") + loggerPar.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                    createCtempRow_u2.CreateCell(1).SetCellValue(loggerPar.AlarmDelayLowerTempDesc[1]);
                    createCtempRow_u2.CreateCell(2).SetCellValue(loggerPar.TotalTimeDownTempDesc[1]);
                    createCtempRow_u2.CreateCell(3).SetCellValue(loggerPar.AlarmEventDownTemp[1].ToString());
                    createCtempRow_u2.CreateCell(4).SetCellValue(loggerPar.AlarmStatusDownTempDesc[1]);
                    createCtempRow_u2.GetCell(0).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(1).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(2).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(3).CellStyle = rowStyle;
                    createCtempRow_u2.GetCell(4).CellStyle = rowStyle;
                }

                // 传感器2报警
                if (loggerPar.Sensor2AlarmAviable) {
                    if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                        //没有这一栏
                    } else {
                        // The second sensor has a single level at index 0. It is checked against
                        // the second sensor's unused values from Public.
                        if (loggerPar.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(loggerPar) || loggerPar.UpperLimitHumiValue[0] == Public.UnsedLowerSensor2(loggerPar)) {
                            HSSFCellStyle rowStyle = cellStyle1_state;
                            HSSFRow createCtempRow_21 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                            createCtempRow_21.HeightInPoints = 25;
                            createCtempRow_21.CreateCell(0).SetCellValue(T._("高于:"));
                            createCtempRow_21.CreateCell(1).SetCellValue(string.Empty);
                            createCtempRow_21.CreateCell(2).SetCellValue(string.Empty);
                            createCtempRow_21.CreateCell(3).SetCellValue(string.Empty);
                            createCtempRow_21.CreateCell(4).SetCellValue(string.Empty);
                            createCtempRow_21.GetCell(0).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(1).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(2).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(3).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(4).CellStyle = rowStyle;
                        } else {
                            HSSFCellStyle rowStyle;
                            if (loggerPar.AlarmStatusUpHumiDesc[0] == T._("正常")) {
                                rowStyle = cellStyle1_state;
                            } else {
                                rowStyle = cellStyle1_state_red;
                            }
                            HSSFRow createCtempRow_21 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                            createCtempRow_21.HeightInPoints = 25; //此行的高度
                            // Second-sensor limits use Sensor2Unit but the same one-decimal
                            // formatting as the first sensor.
                            createCtempRow_21.CreateCell(0).SetCellValue(T._("高于:") + loggerPar.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                            createCtempRow_21.CreateCell(1).SetCellValue(loggerPar.AlarmDelayUpperHumiDesc[0]);
                            createCtempRow_21.CreateCell(2).SetCellValue(loggerPar.TotalTimeUpHumiDesc[0]);
                            createCtempRow_21.CreateCell(3).SetCellValue(loggerPar.AlarmEventUpHumi[0].ToString());
                            createCtempRow_21.CreateCell(4).SetCellValue(loggerPar.AlarmStatusUpHumiDesc[0]);
                            createCtempRow_21.GetCell(0).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(1).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(2).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(3).CellStyle = rowStyle;
                            createCtempRow_21.GetCell(4).CellStyle = rowStyle;
                        }
                        // This ideal-zone row uses the centred grey number style, while the first
                        // sensor's ideal zone uses the left-aligned grey state style.
                        HSSFRow createCtempRow_02 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                        createCtempRow_02.HeightInPoints = 25; //此行的高度
                        createCtempRow_02.CreateCell(0).SetCellValue(T._("理想区域"));
                        createCtempRow_02.CreateCell(1).SetCellValue(T._("不限"));
                        // If either limit matches any of the unused values tested here, the
                        // time-in-range cell is left blank, because it is only meaningful when
                        // both bounds are set.
                        if (loggerPar.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(loggerPar) || loggerPar.UpperLimitHumiValue[0] == Public.UnsedLowerSensor1(loggerPar) || (loggerPar.LowerLimitHumiValue[0] == Public.UnsedUpperSensor2(loggerPar) || loggerPar.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(loggerPar))) {
                            createCtempRow_02.CreateCell(2).SetCellValue(string.Empty);
                        } else {
                            createCtempRow_02.CreateCell(2).SetCellValue(loggerPar.ReasonableTimeHumiDSC);
                        }
                        createCtempRow_02.CreateCell(3).SetCellValue(string.Empty);
                        createCtempRow_02.CreateCell(4).SetCellValue(string.Empty);
                        createCtempRow_02.GetCell(0).CellStyle = cellStyle1_grey;
                        createCtempRow_02.GetCell(1).CellStyle = cellStyle1_grey;
                        createCtempRow_02.GetCell(2).CellStyle = cellStyle1_grey;
                        createCtempRow_02.GetCell(3).CellStyle = cellStyle1_grey;
                        createCtempRow_02.GetCell(4).CellStyle = cellStyle1_grey;

                        // The lower second-sensor row mirrors the upper one, but uses blue instead
                        // of red when the status is not normal.
                        if (loggerPar.LowerLimitHumiValue[0] == Public.UnsedUpperSensor2(loggerPar) || loggerPar.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(loggerPar)) {
                            HSSFCellStyle rowStyle = cellStyle1_state;
                            HSSFRow createCtempRow_3u = (HSSFRow)sheet.CreateRow(++_rowIndex);
                            createCtempRow_3u.HeightInPoints = 25; //此行的高度
                            createCtempRow_3u.CreateCell(0).SetCellValue(T._("低于:"));
                            createCtempRow_3u.CreateCell(1).SetCellValue(string.Empty);
                            createCtempRow_3u.CreateCell(2).SetCellValue(string.Empty);
                            createCtempRow_3u.CreateCell(3).SetCellValue(string.Empty);
                            createCtempRow_3u.CreateCell(4).SetCellValue(string.Empty);
                            createCtempRow_3u.GetCell(0).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(1).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(2).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(3).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(4).CellStyle = rowStyle;
                        } else {
                            HSSFCellStyle rowStyle;
                            if (loggerPar.AlarmStatusDownHumiDesc[0] == T._("正常")) {
                                rowStyle = cellStyle1_state;
                            } else {
                                rowStyle = cellStyle1_blue;
                            }
                            HSSFRow createCtempRow_3u = (HSSFRow)sheet.CreateRow(++_rowIndex);
                            createCtempRow_3u.HeightInPoints = 25; //此行的高度
                            createCtempRow_3u.CreateCell(0).SetCellValue(T._("低于:") + loggerPar.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                            createCtempRow_3u.CreateCell(1).SetCellValue(loggerPar.AlarmDelayLowerHumiDesc[0]);
                            createCtempRow_3u.CreateCell(2).SetCellValue(loggerPar.TotalTimeDownHumiDesc[0]);
                            // The event count for this row is read from AlarmEventDwonHumi,
                            // spelled as it stands in the model.
                            createCtempRow_3u.CreateCell(3).SetCellValue(loggerPar.AlarmEventDwonHumi[0].ToString());
                            createCtempRow_3u.CreateCell(4).SetCellValue(loggerPar.AlarmStatusDownHumiDesc[0]);
                            createCtempRow_3u.GetCell(0).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(1).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(2).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(3).CellStyle = rowStyle;
                            createCtempRow_3u.GetCell(4).CellStyle = rowStyle;
                        }
                    }
                }
            } else if (loggerPar.AlarmModeTempValue == 1) {
                // The unset variants in this branch create six cells, up to column 5, while the
                // set variants create five.
                if (loggerPar.UpperLimitTempValue[0] == Public.UnsedUpperSensor1(loggerPar) || loggerPar.UpperLimitTempValue[0] == Public.UnsedLowerSensor1(loggerPar)) {
                    HSSFCellStyle rowStyle = cellStyle1_state;
                    HSSFRow createpowerRow_1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createpowerRow_1.HeightInPoints = 25; //此行的高度
                    createpowerRow_1.CreateCell(0).SetCellValue(T._("高于1:"));
                    createpowerRow_1.CreateCell(1).SetCellValue(string.Empty);
                    createpowerRow_1.CreateCell(2).SetCellValue(string.Empty);
                    createpowerRow_1.CreateCell(3).SetCellValue(string.Empty);
                    createpowerRow_1.CreateCell(4).SetCellValue(string.Empty);
                    createpowerRow_1.CreateCell(5).SetCellValue(string.Empty);
                    createpowerRow_1.GetCell(0).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(1).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(2).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(3).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(4).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(5).CellStyle = rowStyle;
                } else {
                    HSSFCellStyle rowStyle;
                    if (loggerPar.AlarmStatusUpTempDesc[0] == T._("正常")) {
                        rowStyle = cellStyle1_state;
                    } else {
                        rowStyle = cellStyle1_state_red;
                    }
                    HSSFRow createpowerRow_1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createpowerRow_1.HeightInPoints = 25;   //此行的高度
                    createpowerRow_1.CreateCell(0).SetCellValue(T._("高于1:") + loggerPar.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                    createpowerRow_1.CreateCell(1).SetCellValue(loggerPar.AlarmDelayUpperTempDesc[0]);
                    createpowerRow_1.CreateCell(2).SetCellValue(loggerPar.TotalTimeUpTempDesc[0]);
                    createpowerRow_1.CreateCell(3).SetCellValue(loggerPar.AlarmEventUpTemp[0].ToString());
                    createpowerRow_1.CreateCell(4).SetCellValue(loggerPar.AlarmStatusUpTempDesc[0]);
                    createpowerRow_1.GetCell(0).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(1).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(2).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(3).CellStyle = rowStyle;
                    createpowerRow_1.GetCell(4).CellStyle = rowStyle;
                }
                // In mode 1 the middle row is an empty grey spacer rather than an ideal-zone row,
                // so no in-range time is shown.
                HSSFRow createpowerRow_0 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                createpowerRow_0.HeightInPoints = 25; //此行的高度
                createpowerRow_0.CreateCell(0).SetCellValue(string.Empty);
                createpowerRow_0.CreateCell(1).SetCellValue(string.Empty);
                createpowerRow_0.CreateCell(2).SetCellValue(string.Empty);
                createpowerRow_0.CreateCell(3).SetCellValue(string.Empty);
                createpowerRow_0.CreateCell(4).SetCellValue(string.Empty);
                createpowerRow_0.GetCell(0).CellStyle = cellStyle1_state_grey;
                createpowerRow_0.GetCell(1).CellStyle = cellStyle1_state_grey;
                createpowerRow_0.GetCell(2).CellStyle = cellStyle1_state_grey;
                createpowerRow_0.GetCell(3).CellStyle = cellStyle1_state_grey;
                createpowerRow_0.GetCell(4).CellStyle = cellStyle1_state_grey;

                // Lower level 1 in mode 1 is checked for being unset, unlike level 1 in mode 2.
                if (loggerPar.LowerLimitTempValue[0] == Public.UnsedUpperSensor1(loggerPar) || loggerPar.LowerLimitTempValue[0] == Public.UnsedLowerSensor1(loggerPar)) {
                    HSSFCellStyle rowStyle = cellStyle1_state;
                    HSSFRow createpowerRow_u1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createpowerRow_u1.HeightInPoints = 25;  //此行的高度
                    createpowerRow_u1.CreateCell(0).SetCellValue(T._("低于1:"));
                    createpowerRow_u1.CreateCell(1).SetCellValue(string.Empty);
                    createpowerRow_u1.CreateCell(2).SetCellValue(string.Empty);
                    createpowerRow_u1.CreateCell(3).SetCellValue(string.Empty);
                    createpowerRow_u1.CreateCell(4).SetCellValue(string.Empty);
                    createpowerRow_u1.CreateCell(5).SetCellValue(string.Empty);
                    createpowerRow_u1.GetCell(0).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(1).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(2).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(3).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(4).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(5).CellStyle = rowStyle;
                } else {
                    HSSFCellStyle rowStyle;
                    if (loggerPar.AlarmStatusDownTempDesc[0] == T._("正常")) {
                        rowStyle = cellStyle1_state;
                    } else {
                        rowStyle = cellStyle1_blue;
                    }
                    HSSFRow createpowerRow_u1 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                    createpowerRow_u1.HeightInPoints = 25;  //此行的高度
                    createpowerRow_u1.CreateCell(0).SetCellValue(T._("低于1:") + loggerPar.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                    createpowerRow_u1.CreateCell(1).SetCellValue(loggerPar.AlarmDelayLowerTempDesc[0]);
                    createpowerRow_u1.CreateCell(2).SetCellValue(loggerPar.TotalTimeDownTempDesc[0]);
                    createpowerRow_u1.CreateCell(3).SetCellValue(loggerPar.AlarmEventDownTemp[0].ToString());
                    createpowerRow_u1.CreateCell(4).SetCellValue(loggerPar.AlarmStatusDownTempDesc[0]);
                    createpowerRow_u1.GetCell(0).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(1).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(2).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(3).CellStyle = rowStyle;
                    createpowerRow_u1.GetCell(4).CellStyle = rowStyle;
                }
            } else {
                // Any other mode value, such as 0, writes one empty row in the section-heading
                // style under the alarm headings.
                HSSFRow createpowerRow_2 = (HSSFRow)sheet.CreateRow(++_rowIndex);
                createpowerRow_2.HeightInPoints = 25;   //此行的高度
                createpowerRow_2.CreateCell(0).SetCellValue(string.Empty);
                createpowerRow_2.CreateCell(1).SetCellValue(string.Empty);
                createpowerRow_2.CreateCell(2).SetCellValue(string.Empty);
                createpowerRow_2.CreateCell(3).SetCellValue(string.Empty);
                createpowerRow_2.CreateCell(4).SetCellValue(string.Empty);
                createpowerRow_2.GetCell(0).CellStyle = cellReportStyle_data;
                createpowerRow_2.GetCell(1).CellStyle = cellReportStyle_data;
                createpowerRow_2.GetCell(2).CellStyle = cellReportStyle_data;
                createpowerRow_2.GetCell(3).CellStyle = cellReportStyle_data;
                createpowerRow_2.GetCell(4).CellStyle = cellReportStyle_data;
            }

            //统计信息头
            //2021-08-26
            HSSFRow createRow12_sub = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow12_sub.HeightInPoints = 25;
            string staText = T._("统计信息");
            if (IsRecalculated) {
                staText = T._("统计信息") + "(" + T._("重新计算") + ")";
            }
            createRow12_sub.CreateCell(0).SetCellValue(staText);
            createRow12_sub.GetCell(0).CellStyle = cellReportStyle_data;
            sheet.AddMergedRegion(new CellRangeAddress(_rowIndex, _rowIndex, 0, 4));
            //最大值
            HSSFRow createRow13 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow13.HeightInPoints = 25;
            createRow13.CreateCell(0).SetCellValue(T._("最大值"));

            // A statistic equal to one of the first sensor's unused values becomes
            // Default.NotApplicable. Otherwise the prepared MaxTemDSC text is used, with no unit
            // added here.
            if (loggerPar.MaxTemValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.MaxTemValue == Public.UnsedLowerSensor1(loggerPar)) {
                temp += Default.NotApplicable;
            } else {
                temp += loggerPar.MaxTemDSC;
            }

            // The second value is appended after " / " only when the second sensor is shown,
            // following the same GSP8A test as the sensor description row.
            if (loggerPar.Sensor2AlarmAviable) {
                if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                    //没有
                } else {
                    if (loggerPar.MaxHumiValue == Public.UnsedUpperSensor2(loggerPar) || loggerPar.MaxHumiValue == Public.UnsedLowerSensor1(loggerPar)) {
                        temp += " / " + Default.NotApplicable;
                    } else {
                        // The unit is added only when the text is not already
                        // Default.NotApplicable. A valid humidity after a temperature at an unused
                        // value gives NotApplicable + " / " + MaxHumiDSC + Sensor2Unit.
                        temp += " / " + loggerPar.MaxHumiDSC + (loggerPar.MaxHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                    }
                }
            }
            createRow13.CreateCell(1).SetCellValue(temp);
            createRow13.CreateCell(2).SetCellValue(string.Empty);
            // Column 3 and 4 of the max row show the first record time, so the statistics read
            // side by side with the time span.
            createRow13.CreateCell(3).SetCellValue(T._("首条记录时间"));
            createRow13.CreateCell(4).SetCellValue(loggerPar.FirstRecordTimeDSC);
            createRow13.GetCell(0).CellStyle = cellReportStyle_1;
            createRow13.GetCell(1).CellStyle = cellReportStyle_1;
            createRow13.GetCell(2).CellStyle = cellReportStyle_1;
            createRow13.GetCell(3).CellStyle = cellReportStyle_1;
            createRow13.GetCell(4).CellStyle = cellReportStyle_1;

            //最小值
            HSSFRow createRow14 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow14.HeightInPoints = 25;
            createRow14.CreateCell(0).SetCellValue(T._("最小值"));

            // temp still holds the max text at this point. It must be cleared before the min text
            // is built, or the two values would run together.
            temp = string.Empty;

            if (loggerPar.MinTemValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.MinTemValue == Public.UnsedLowerSensor1(loggerPar)) {
                temp += Default.NotApplicable;
            } else {
                temp += loggerPar.MinTemDSC;
            }

            if (loggerPar.Sensor2AlarmAviable) {
                if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                    //没有
                } else {
                    // For the minimum, both of the second sensor's unused values are compared.
                    if (loggerPar.MinHumiValue == Public.UnsedUpperSensor2(loggerPar) || loggerPar.MinHumiValue == Public.UnsedLowerSensor2(loggerPar)) {
                        temp += " / " + Default.NotApplicable;
                    } else {
                        temp += " / " + loggerPar.MinHumiDSC + (loggerPar.MinHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                    }
                }

            }

            createRow14.CreateCell(1).SetCellValue(temp);
            createRow14.CreateCell(2).SetCellValue(string.Empty);
            createRow14.CreateCell(3).SetCellValue(T._("末条记录时间"));
            // The last record time is followed by the actual stop reason in parentheses, which can
            // differ from the stop mode configured earlier.
            createRow14.CreateCell(4).SetCellValue(loggerPar.LastRecordTIimeDSC + "(" + loggerPar.StopModeActualDesc + ")");
            createRow14.GetCell(0).CellStyle = cellReportStyle_1;
            createRow14.GetCell(1).CellStyle = cellReportStyle_1;
            createRow14.GetCell(2).CellStyle = cellReportStyle_1;
            createRow14.GetCell(3).CellStyle = cellReportStyle_1;
            createRow14.GetCell(4).CellStyle = cellReportStyle_1;

            //平均值
            HSSFRow createRow15 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow15.HeightInPoints = 25;
            createRow15.CreateCell(0).SetCellValue(T._("平均值"));

            // The third reuse of temp, reset for the same reason as before the min row.
            temp = string.Empty;
            if (loggerPar.AverageTemValue == Public.UnsedUpperSensor1(loggerPar) || loggerPar.AverageTemValue == Public.UnsedLowerSensor1(loggerPar)) {
                temp += Default.NotApplicable;
            } else {
                temp += loggerPar.AverageTemDSC;
            }


            if (loggerPar.Sensor2AlarmAviable) {
                if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                    //没有
                } else {
                    if (loggerPar.AverageHumiValue == Public.UnsedUpperSensor2(loggerPar) || loggerPar.AverageHumiValue == Public.UnsedLowerSensor2(loggerPar)) {
                        temp += " / " + Default.NotApplicable;
                    } else {
                        temp += " / " + loggerPar.AverageHumiDSC + (loggerPar.AverageHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                    }
                }
            }

            createRow15.CreateCell(1).SetCellValue(temp);
            createRow15.CreateCell(2).SetCellValue(string.Empty);
            // Recording duration, written as the prepared ElapsedTimeDesc text.
            createRow15.CreateCell(3).SetCellValue(T._("记录时长"));
            createRow15.CreateCell(4).SetCellValue(loggerPar.ElapsedTimeDesc);
            createRow15.GetCell(0).CellStyle = cellReportStyle_1;
            createRow15.GetCell(1).CellStyle = cellReportStyle_1;
            createRow15.GetCell(2).CellStyle = cellReportStyle_1;
            createRow15.GetCell(3).CellStyle = cellReportStyle_1;
            createRow15.GetCell(4).CellStyle = cellReportStyle_1;

            //平局动力学温度   数据点数
            HSSFRow createRow16 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow16.HeightInPoints = 25;
            createRow16.CreateCell(0).SetCellValue(T._("平均动力学温度(MKT)"));
            // MKT is compared only with the first sensor's upper unused value. A match shows
            // Default.NotApplicable, and any other value shows MKTDSC followed by Sensor1Unit.
            if (loggerPar.MKTValue == Public.UnsedUpperSensor1(loggerPar)) {
                createRow16.CreateCell(1).SetCellValue(Default.NotApplicable);

            } else {
                createRow16.CreateCell(1).SetCellValue(loggerPar.MKTDSC + Public.Sensor1Unit);
            }
            createRow16.CreateCell(2).SetCellValue(string.Empty);
            createRow16.CreateCell(3).SetCellValue(T._("数据点数"));
            // The data-point count shown here is RecordsNumberActual, while the sheet split at the
            // top is decided by RecordsNumberRead.
            createRow16.CreateCell(4).SetCellValue(loggerPar.RecordsNumberActual.ToString());
            createRow16.GetCell(0).CellStyle = cellReportStyle_1;
            createRow16.GetCell(1).CellStyle = cellReportStyle_1;
            createRow16.GetCell(2).CellStyle = cellReportStyle_1;
            createRow16.GetCell(3).CellStyle = cellReportStyle_1;
            createRow16.GetCell(4).CellStyle = cellReportStyle_1;

            //首次报警
            HSSFRow createRow17 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow17.HeightInPoints = 25;

            // The first-alarm row names both sensors regardless of Sensor2AlarmAviable. Column 4
            // then shows whatever FirstTiggeredHumiDSC holds.
            createRow17.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor1Name + ")");
            createRow17.CreateCell(1).SetCellValue(loggerPar.FirstTiggeredTempDSC);
            createRow17.CreateCell(2).SetCellValue(string.Empty);
            createRow17.CreateCell(3).SetCellValue(T._("首次报警") + "(" + Public.Sensor2Name + ")");
            createRow17.CreateCell(4).SetCellValue(loggerPar.FirstTiggeredHumiDSC);
            createRow17.GetCell(0).CellStyle = cellReportStyle_1;
            createRow17.GetCell(1).CellStyle = cellReportStyle_1;
            createRow17.GetCell(2).CellStyle = cellReportStyle_1;
            createRow17.GetCell(3).CellStyle = cellReportStyle_1;
            createRow17.GetCell(4).CellStyle = cellReportStyle_1;

            // Two empty body-style rows separate the statistics from the sample table.
            HSSFRow createRow_18 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow_18.HeightInPoints = 25;
            createRow_18.CreateCell(0).SetCellValue(string.Empty);
            createRow_18.CreateCell(1).SetCellValue(string.Empty);
            createRow_18.CreateCell(2).SetCellValue(string.Empty);
            createRow_18.CreateCell(3).SetCellValue(string.Empty);
            createRow_18.CreateCell(4).SetCellValue(string.Empty);
            createRow_18.GetCell(0).CellStyle = cellReportStyle_1;
            createRow_18.GetCell(1).CellStyle = cellReportStyle_1;
            createRow_18.GetCell(2).CellStyle = cellReportStyle_1;
            createRow_18.GetCell(3).CellStyle = cellReportStyle_1;
            createRow_18.GetCell(4).CellStyle = cellReportStyle_1;

            HSSFRow createRow_19 = (HSSFRow)sheet.CreateRow(++_rowIndex);
            createRow_19.HeightInPoints = 25;
            createRow_19.CreateCell(0).SetCellValue(string.Empty);
            createRow_19.CreateCell(1).SetCellValue(string.Empty);
            createRow_19.CreateCell(2).SetCellValue(string.Empty);
            createRow_19.CreateCell(3).SetCellValue(string.Empty);
            createRow_19.CreateCell(4).SetCellValue(string.Empty);
            createRow_19.GetCell(0).CellStyle = cellReportStyle_1;
            createRow_19.GetCell(1).CellStyle = cellReportStyle_1;
            createRow_19.GetCell(2).CellStyle = cellReportStyle_1;
            createRow_19.GetCell(3).CellStyle = cellReportStyle_1;
            createRow_19.GetCell(4).CellStyle = cellReportStyle_1;

            //记录信息头
            HSSFRow createRow20 = (HSSFRow)sheet.CreateRow(_rowIndex);
            // The bold 10-point header font and style are created for this header. The second
            // sheet builds its own copy when it starts.
            HSSFFont font4 = (HSSFFont)workbook.CreateFont();
            font4.FontHeightInPoints = 10;
            font4.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
            HSSFCellStyle style3 = (HSSFCellStyle)workbook.CreateCellStyle();
            style3.SetFont(font4);
            style3.Alignment = HorizontalAlignment.Center;
            createRow20.CreateCell(0).SetCellValue(T._("序号"));
            createRow20.GetCell(0).CellStyle = style3;
            createRow20.CreateCell(1).SetCellValue(T._("时间"));
            createRow20.GetCell(1).CellStyle = style3;
            // The sensor heading is the name and unit joined with no separator.
            createRow20.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
            createRow20.GetCell(2).CellStyle = style3;
            // Column 3 gets a second-sensor heading under the same condition that adds
            // second-sensor values to the report.
            if (loggerPar.Sensor2AlarmAviable) {
                if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                    // no
                } else {
                    createRow20.CreateCell(3).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
                    createRow20.GetCell(3).CellStyle = style3;
                }

            }

            // Moves past the header so the first sample goes on the row directly below it.
            ++_rowIndex;

            // Samples are written in the order of RecordDT.Rows, one sheet row per DataRow.
            foreach (DataRow row in loggerPar.RecordDT.Rows) {
                HSSFRow row0 = null;
                // LastRowNum reaches 65535 once the first sheet has used its last .xls row. Only
                // the first sheet is tested, so once it is full every later sample goes to
                // sheet_1.
                if (sheet.LastRowNum >= 65535) {
                    // Trace: the sample written at index 65535 leaves _rowIndex at 65536. On the
                    // next sample the counter is reset to 0, the header is written at row 0 of
                    // sheet_1, and samples continue from row 1.
                    if (_rowIndex == 65536) {
                        _rowIndex = 0;
                        // The second sheet is created here when the report rows pushed the samples
                        // past the limit even though the read count was below 65535. A sheet
                        // created this way keeps default column widths and comes after the chart
                        // sheet.
                        if (sheet_1 == null) {
                            sheet_1 = (HSSFSheet)workbook.CreateSheet(T._("数据表") + "_2");
                        }
                        // The column header is repeated on the second sheet so its samples stay
                        // labelled. It uses the same second-sensor condition as the first header.
                        HSSFRow xlist1Row0 = (HSSFRow)sheet_1.CreateRow(_rowIndex);
                        HSSFFont xlist1Font4 = (HSSFFont)workbook.CreateFont();
                        xlist1Font4.FontHeightInPoints = 10;
                        xlist1Font4.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
                        HSSFCellStyle xlist1Style3 = (HSSFCellStyle)workbook.CreateCellStyle();
                        xlist1Style3.SetFont(xlist1Font4);
                        xlist1Style3.Alignment = HorizontalAlignment.Center;
                        xlist1Row0.CreateCell(0).SetCellValue(T._("序号"));
                        xlist1Row0.GetCell(0).CellStyle = xlist1Style3;
                        xlist1Row0.CreateCell(1).SetCellValue(T._("时间"));
                        xlist1Row0.GetCell(1).CellStyle = xlist1Style3;
                        xlist1Row0.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
                        xlist1Row0.GetCell(2).CellStyle = xlist1Style3;
                        if (loggerPar.Sensor2AlarmAviable) {
                            if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置")) {
                                // no
                            } else {
                                xlist1Row0.CreateCell(3).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
                                xlist1Row0.GetCell(3).CellStyle = xlist1Style3;
                            }
                        }

                        ++_rowIndex;
                    }
                    // The row is created first and passed by ref together with its index.
                    // DataTableExcel receives five colour pairs, each a number style followed by
                    // its date style: grey, red, black, blue and bright green.
                    row0 = (HSSFRow)sheet_1.CreateRow(_rowIndex);
                    DataTableExcel(loggerPar, sheet_1, _rowIndex, row, cellStyle1_grey, cellStyle0_Grey, cellStyle1_red, cellStyle0_Red, cellStyle1_black, cellStyle0_Black, cellStyle1_blue, cellStyle0_Blue, cellStyle1_brightgreen, cellStyle0_BrightGreen, ref row0, 0);
                } else {
                    // Until the first sheet is full, samples go directly under the header at
                    // _rowIndex.
                    row0 = (HSSFRow)sheet.CreateRow(_rowIndex);
                    DataTableExcel(loggerPar, sheet, _rowIndex, row, cellStyle1_grey, cellStyle0_Grey, cellStyle1_red, cellStyle0_Red, cellStyle1_black, cellStyle0_Black, cellStyle1_blue, cellStyle0_Blue, cellStyle1_brightgreen, cellStyle0_BrightGreen, ref row0, 0);
                }

                // The counter advances after every sample on either sheet. This increment is what
                // eventually moves it to 65536 and triggers the switch.
                ++_rowIndex;
            }

            // 这里添加签名信息
            List<SignInfo> signInfos = Report.Helper.GetSignInfos(loggerPar);
            if (signInfos.Count > 0) {
                HSSFSheet signSheet = (HSSFSheet)workbook.CreateSheet(T._("签名信息"));
                Report.Export.SignTableExcel(signSheet, cellStyle1_black, signInfos);
            }
            // 审计信息
            List<UserLog> LogInfos = Report.Helper.GetLogInfos(loggerPar);
            if (LogInfos.Count > 0) {
                HSSFSheet LogSheet = (HSSFSheet)workbook.CreateSheet(T._("审计信息"));
                Report.Export.RecentLogsTableEXCEL(LogSheet, cellStyle1_black, LogInfos);
            }

            using (MemoryStream ms = new MemoryStream()) {
                // Write serializes every sheet into the stream in creation order, so the tab order
                // depends on where the sheets were created above.
                workbook.Write(ms);
                ms.Flush();
                // The position is set back to 0 after writing, so reading the stream starts at the
                // beginning of the .xls data.
                ms.Position = 0;
                sheet = null;
                if (sheet_1 != null) {
                    sheet_1 = null;
                }
                return ms;
            }
        }
    }
}
