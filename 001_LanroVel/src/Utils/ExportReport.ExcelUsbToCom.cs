/*
 * Builds a legacy-format Excel (HSSF) workbook in memory from one logger's parameters and its
 * record table. The first sheet holds a report header, device settings, alarm limits, statistics
 * and, from row 28 on, one row per record coloured by its limit state. A second sheet holds the
 * curve picture loaded from a file, and sign and audit sheets are added only when their helper
 * lists are non-empty. Every cell style is created once up front, because each CreateCellStyle
 * adds a style record to the workbook. Rows are placed through a running rowIndex, so a row added
 * or removed above the data table shifts all the rows after it. The workbook is written to a
 * MemoryStream that is rewound before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using LanroVel.Models;
using LanroVel.Consts;

namespace LanroVel.Utils
{
    internal partial class ExportReport
    {
        /// <summary>
        /// Takes the device parameters, a preformatted creation-time string placed after the
        /// "created at" label, and the path of a picture file. Statistic descriptions, alarm texts
        /// and the records (RecordDT) all come from usbParameters. The picture file is read fully
        /// before any cell is written, so a missing path throws before a stream is produced.
        /// </summary>
        public MemoryStream ExportExcelSingleUsbToCom(USBParameters usbParameters, string time,string picPath)
        {
            // HSSF writes the older binary .xls format, which limits a workbook to about 4000
            // distinct cell styles; that is why styles are shared and not created per cell.
            HSSFWorkbook workbook = new HSSFWorkbook();
            // The data sheet is created first and the picture sheet second, so they are the first
            // two tabs; sign and audit sheets are appended after them.
            HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(T._("数据表"));
            HSSFSheet pictureSheet = (HSSFSheet)workbook.CreateSheet(T._("曲线图"));
            #region 字体行高影响因素
            // Column widths are in 1/256 of a character, so 6400 gives about 25 characters for
            // each of the six columns (0–5) that the merged title rows span.
            sheet.SetColumnWidth(0, 6400);
            sheet.SetColumnWidth(1, 6400);
            sheet.SetColumnWidth(2, 6400);
            sheet.SetColumnWidth(3, 6400);
            sheet.SetColumnWidth(4, 6400);
            sheet.SetColumnWidth(5, 6400);
            // rowIndex is advanced with "+= 1" inside each CreateRow call, so the order of the
            // blocks below fixes the row each block lands on.
            int rowIndex = 0;
            // These five colour-only fonts are shared by many styles below, and their colour is
            // the only visual cue a reader gets for a record's state: green marked, grey error or
            // unavailable, red high, blue low, black normal.
            HSSFFont brightGreen = (HSSFFont)workbook.CreateFont();
            brightGreen.Color = HSSFColor.BrightGreen.Index;

            HSSFFont black = (HSSFFont)workbook.CreateFont();
            black.Color = HSSFColor.Black.Index;

            HSSFFont red = (HSSFFont)workbook.CreateFont();
            red.Color = HSSFColor.Red.Index;

            HSSFFont blue = (HSSFFont)workbook.CreateFont();
            blue.Color = HSSFColor.Blue.Index;

            HSSFFont grey = (HSSFFont)workbook.CreateFont();
            grey.Color = HSSFColor.Grey50Percent.Index;

            // 第1行
            HSSFCellStyle dataReportStyles = (HSSFCellStyle)workbook.CreateCellStyle();
            // 20-point font for the merged title in row 0.
            HSSFFont unitNamefont = (HSSFFont)workbook.CreateFont();
            unitNamefont.FontHeightInPoints = 20;
            unitNamefont.Boldweight = (short)FontBoldWeight.Normal;
            dataReportStyles.SetFont(unitNamefont);
            // 选择需要用到的字体格式
            dataReportStyles.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;// 左右居中

            // 分组标题
            HSSFCellStyle fileTime = (HSSFCellStyle)workbook.CreateCellStyle();
            // Style shared by the section headings (device info, trip, alarm, statistics), which
            // are left aligned at 15 points.
            HSSFFont fileTimefont = (HSSFFont)workbook.CreateFont();
            fileTimefont.FontHeightInPoints = 15;
            fileTimefont.Boldweight = 300;
            fileTime.SetFont(fileTimefont);
            fileTime.Alignment = HorizontalAlignment.Left;

            // 第3行空一行文件创建于
            HSSFCellStyle FirstRecordStyle = (HSSFCellStyle)workbook.CreateCellStyle();
            // Red, right-aligned 14-point style that is applied only to the empty merged row 2, so
            // that row shows nothing.
            HSSFFont FirstRecordfont = (HSSFFont)workbook.CreateFont();
            FirstRecordfont.Color = (HSSFColor.Red.Index);
            FirstRecordfont.FontHeightInPoints = 14;
            FirstRecordfont.Boldweight = 100;
            FirstRecordStyle.SetFont(FirstRecordfont);
            FirstRecordStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;

            //第2行文件创建于
            HSSFCellStyle dataFileReportStyles = (HSSFCellStyle)workbook.CreateCellStyle();
            // Style for the "file created at" line in row 1.
            HSSFFont dataFileReportfont = (HSSFFont)workbook.CreateFont();
            dataFileReportfont.FontHeightInPoints = 14;// 设置标题的字体格式
            dataFileReportfont.Boldweight = 100;
            dataFileReportStyles.SetFont(dataFileReportfont);
            dataFileReportStyles.Alignment = HorizontalAlignment.Right;

            //表头
            HSSFCellStyle models = (HSSFCellStyle)workbook.CreateCellStyle();
            // Default style for label and value cells in the info blocks; the "0.0" format only
            // affects numeric cells, and the info cells here are written as strings.
            HSSFFont model = (HSSFFont)workbook.CreateFont();
            model.FontHeightInPoints = 10;
            model.Boldweight = 200;
            models.SetFont(model);
            models.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            models.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;

            // Grey style used for the whole second-sensor statistics block when the second sensor
            // has no alarm support. The font assigned to it is the shared grey font, not the
            // "model" font set on the line below.
            HSSFCellStyle model1 = (HSSFCellStyle)workbook.CreateCellStyle();
            model.Boldweight = 200;
            model1.SetFont(grey);
            model1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            model1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;

            // Grey 10-point style used to show particular settings as not in effect, selected by
            // the model value and protocol checks further down.
            HSSFCellStyle modelwarning = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont modelw = (HSSFFont)workbook.CreateFont();
            modelw.Color = HSSFColor.Grey50Percent.Index;
            modelw.FontHeightInPoints = 10;
            modelw.Boldweight = 200;
            modelwarning.SetFont(modelw);
            modelwarning.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            modelwarning.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;

            // 表头居中
            HSSFDataFormat dataFormat = (HSSFDataFormat)workbook.CreateDataFormat();
            HSSFCellStyle cellStyleDate = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleDate.DataFormat = dataFormat.GetFormat(Default.DateTimeFormat);
            cellStyleDate.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellStyleDate.SetFont(brightGreen);

            // 表头居中
            HSSFCellStyle cellStyleDate1 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleDate1.DataFormat = dataFormat.GetFormat(Default.DateTimeFormat);
            cellStyleDate1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellStyleDate1.SetFont(grey);

            // 表头居中
            HSSFCellStyle cellStyleDate2 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleDate2.DataFormat = dataFormat.GetFormat(Default.DateTimeFormat);
            cellStyleDate2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellStyleDate2.SetFont(red);

            // 表头居中
            HSSFCellStyle cellStyleDate3 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleDate3.DataFormat = dataFormat.GetFormat(Default.DateTimeFormat);
            cellStyleDate3.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellStyleDate3.SetFont(blue);

            // 表头居中
            HSSFCellStyle cellStyleDate4 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleDate4.DataFormat = dataFormat.GetFormat(Default.DateTimeFormat);
            cellStyleDate4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellStyleDate4.SetFont(black);

            //表格数据
            HSSFCellStyle cellStyleRecord1 = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont modelfont = (HSSFFont)workbook.CreateFont();
            modelfont.FontHeightInPoints = 10;
            modelfont.Boldweight = 200;
            // This style pairs the bold 10-point "model" font with the date-time format. It is
            // used for the start time, first and last record times, and the max/min value cells.
            cellStyleRecord1.SetFont(model);
            cellStyleRecord1.DataFormat = dataFormat.GetFormat(Default.DateTimeFormat);
            cellStyleRecord1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;

            // The left-aligned black, red and grey styles are used for the alarm-limit rows: black
            // for normal or unused limits, red for a non-normal upper status, and grey for the
            // "ideal range" rows.
            HSSFCellStyle cellStyleRecord = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRecord.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            cellStyleRecord.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRecord.SetFont(black);

            HSSFCellStyle cellStyleRec1 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            cellStyleRec1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec1.SetFont(red);

            HSSFCellStyle cellStyleRec2 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            cellStyleRec2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec2.SetFont(grey);

            //单元格数据值
            HSSFCellStyle cellStyleRecord4 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRecord4.Alignment = HorizontalAlignment.Center;
            cellStyleRecord4.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRecord4.SetFont(brightGreen);

            HSSFCellStyle cellStyleRec6 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec6.Alignment = HorizontalAlignment.Center;
            cellStyleRec6.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec6.SetFont(grey);

            HSSFCellStyle cellStyleRec7 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec7.Alignment = HorizontalAlignment.Center;
            cellStyleRec7.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec7.SetFont(red);

            HSSFCellStyle cellStyleRec8 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec8.Alignment = HorizontalAlignment.Center;
            cellStyleRec8.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec8.SetFont(blue);

            HSSFCellStyle cellStyleRec9 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec9.Alignment = HorizontalAlignment.Center;
            cellStyleRec9.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec9.SetFont(black);

            HSSFCellStyle cellStyleRec9New = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec9New.Alignment = HorizontalAlignment.Left;
            cellStyleRec9New.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec9New.SetFont(red);

            HSSFCellStyle cellStyleRec10 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec10.Alignment = HorizontalAlignment.Left;
            cellStyleRec10.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec10.SetFont(blue);

            HSSFCellStyle cellStyleRec11 = (HSSFCellStyle)workbook.CreateCellStyle();
            cellStyleRec11.Alignment = HorizontalAlignment.Left;
            cellStyleRec11.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.0");
            cellStyleRec11.SetFont(black);
            #endregion

            #region

            // 曲线图代码
            // 往sheet中添加图片
            byte[] bytes = File.ReadAllBytes(picPath);
            // The bytes are registered as a JPEG picture whatever the file holds. The returned
            // index links the picture data to the drawing created next.
            int pictureIdx1 = workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);
            // Each sheet has one drawing patriarch, and every picture must be created through it
            // to appear on the sheet.
            HSSFPatriarch patriarch = (HSSFPatriarch)pictureSheet.CreateDrawingPatriarch();
            // The anchor starts at the top-left of cell A1 (column 0, row 0) with an initial span
            // to column 1, row 3. Resize below replaces that span.
            HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);
            // Resize sets the anchor's far corner from the picture's own pixel size, so the chart
            // shows at its natural size instead of being stretched into the initial span.
            HSSFPicture picture1 = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIdx1);
            // 调整大小
            picture1.Resize();

            #endregion

            #region 文件信息

            // cellstyle is reused as a scratch variable by each alarm row and then by each record
            // row. Its final value is passed on to the sign and audit table helpers.
            HSSFCellStyle cellstyle;
            HSSFCellStyle timeCellStyle;

            List<SignInfo> signInfos;
            List<UserLog> userLogs;
            #endregion
            //---------------设置基本信息---------------
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            // The document and summary property sets are written with empty strings. Only the
            // creation time carries a real value, taken from the local clock at export time.
            dsi.Company = "";
            workbook.DocumentSummaryInformation = dsi;
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Author = ""; //填加xls文件作者信息
            si.ApplicationName = ""; //填加xls文件创建程序信息
            si.LastAuthor = ""; //填加xls文件最后保存者信息
            si.Comments = ""; //填加xls文件作者信息
            si.Title = ""; //填加xls文件标题信息
            si.Subject = string.Empty;//填加文件主题信息
            si.CreateDateTime = DateTime.Now;
            //------------设置基本信息完毕---------------
            workbook.SummaryInformation = si;

            //数据报告第一行
            HSSFRow headerRow = (HSSFRow)sheet.CreateRow(rowIndex);
            headerRow.HeightInPoints = 25;
            // Row 0: the translated title, merged across columns 0–5 so it centres over the whole
            // table width.
            headerRow.CreateCell(0).SetCellValue(T._("数据报告"));
            headerRow.GetCell(0).CellStyle = dataReportStyles;
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 5));

            //第2行
            HSSFRow fileCreateTimerow = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            fileCreateTimerow.HeightInPoints = 25;
            // Row 1: the caller's time string is appended directly after the translated label,
            // with no separator added here.
            fileCreateTimerow.CreateCell(0).SetCellValue(T._("文件创建于:") + time);
            fileCreateTimerow.GetCell(0).CellStyle = dataFileReportStyles;
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 5));

            // Row 2 is a merged spacer with an empty value. It still gets a style and a 25-point
            // height, so it keeps the spacing between the header and the device block.
            HSSFRow fileCreateTimerow1 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            fileCreateTimerow1.HeightInPoints = 25;
            fileCreateTimerow1.CreateCell(0).SetCellValue(String.Empty);
            fileCreateTimerow1.GetCell(0).CellStyle = FirstRecordStyle;
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 5));

            //设备信息
            HSSFRow deviceRow = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            // Row 3 opens the device block. Rows 4–7 that follow each hold three label/value pairs
            // in columns 0–5.
            deviceRow.HeightInPoints = 25;
            deviceRow.CreateCell(0).SetCellValue(T._("设备信息"));
            deviceRow.GetCell(0).CellStyle = fileTime;
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 5));

            //第2行
            HSSFRow deviceRow1 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow1.HeightInPoints = 25;
            deviceRow1.CreateCell(0).SetCellValue(T._("设备型号"));
            deviceRow1.CreateCell(1).SetCellValue(usbParameters.ModelDesc);
            deviceRow1.CreateCell(2).SetCellValue(T._("记录间隔"));
            // The interval value is cast to long, turned into text by Public.TimeToString, and
            // shortened by getShortTimeDHMS before it is written.
            deviceRow1.CreateCell(3).SetCellValue(getShortTimeDHMS(Public.TimeToString((long)usbParameters.IntervalValue, true)));
            deviceRow1.CreateCell(4).SetCellValue(T._("启动时间"));
            deviceRow1.CreateCell(5).SetCellValue(usbParameters.LoggerStartTimeDSC);
            // Only the value in column 5 (the start time) gets the date-format style. The other
            // cells use the plain info style.
            deviceRow1.GetCell(0).CellStyle = models;
            deviceRow1.GetCell(1).CellStyle = models;
            deviceRow1.GetCell(2).CellStyle = models;
            deviceRow1.GetCell(3).CellStyle = models;
            deviceRow1.GetCell(4).CellStyle = models;
            deviceRow1.GetCell(5).CellStyle = cellStyleRecord1;

            //第3行
            HSSFRow deviceRow2 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow2.HeightInPoints = 25;
            deviceRow2.CreateCell(0).SetCellValue(T._("总空间"));
            deviceRow2.CreateCell(1).SetCellValue(usbParameters.DevicerCapacityMax.ToString());
            deviceRow2.CreateCell(2).SetCellValue(T._("手动按键停止"));
            deviceRow2.CreateCell(3).SetCellValue(usbParameters.ButtonStopAllowDesc);
            deviceRow2.CreateCell(4).SetCellValue(T._("温度单位"));
            // The unit shown is the first sensor's unit from the shared Public settings, not a
            // value from usbParameters.
            deviceRow2.CreateCell(5).SetCellValue(Public.Sensor1Unit);
            deviceRow2.GetCell(0).CellStyle = models;
            deviceRow2.GetCell(1).CellStyle = models;
            deviceRow2.GetCell(2).CellStyle = models;
            deviceRow2.GetCell(3).CellStyle = models;
            deviceRow2.GetCell(4).CellStyle = models;
            deviceRow2.GetCell(5).CellStyle = cellStyleRecord1;

            //第4行
            HSSFRow deviceRow3 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow3.HeightInPoints = 25;
            deviceRow3.CreateCell(0).SetCellValue(T._("存储方式"));
            // Each optional setting has an "Available" flag. When it is false, the shared
            // not-applicable text is written in place of the description.
            if (!usbParameters.StroageModelAvailable) { deviceRow3.CreateCell(1).SetCellValue(Default.NotApplicable); }
            else
            {
                deviceRow3.CreateCell(1).SetCellValue(usbParameters.StroageModelDesc);
            }
            deviceRow3.CreateCell(2).SetCellValue(T._("报警音"));
            if (usbParameters.AlarmToneAllowAvailable)
            {
                deviceRow3.CreateCell(3).SetCellValue(usbParameters.AlarmToneAllowDesc);
            }
            else
            {
                deviceRow3.CreateCell(3).SetCellValue(Default.NotApplicable);
            }
            // Columns 4 and 5 get empty strings so the cells exist and can take a style. GetCell
            // on a cell that was never created returns null, and setting its style would throw.
            deviceRow3.CreateCell(4).SetCellValue(String.Empty);
            deviceRow3.CreateCell(5).SetCellValue(String.Empty);
            deviceRow3.GetCell(0).CellStyle = models;
            deviceRow3.GetCell(1).CellStyle = models;
            // For model value 50, the alarm-tone label and value are greyed with the warning
            // style; other models use the normal style.
            if (usbParameters.ModelValue == 50)
            {
                deviceRow3.GetCell(2).CellStyle = modelwarning;
                deviceRow3.GetCell(3).CellStyle = modelwarning;
            }
            else
            {
                deviceRow3.GetCell(2).CellStyle = models;
                deviceRow3.GetCell(3).CellStyle = models;
            }
            deviceRow3.GetCell(4).CellStyle = models;
            deviceRow3.GetCell(5).CellStyle = cellStyleRecord1;

            //第5行
            HSSFRow deviceRow4 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow4.HeightInPoints = 25;
            deviceRow4.CreateCell(0).SetCellValue(T._("按键提示音"));
            if (!usbParameters.KeyToneAllowAvailable)
            {
                deviceRow4.CreateCell(1).SetCellValue(Default.NotApplicable);
            }
            else
            {
                deviceRow4.CreateCell(1).SetCellValue(usbParameters.KeyToneAllowDesc);
            }
            deviceRow4.CreateCell(2).SetCellValue(T._("超限间隔缩短"));
            if (!usbParameters.IntervalShortenedAvailable)
            {
                deviceRow4.CreateCell(3).SetCellValue(Default.NotApplicable);
            }
            else
            {
                deviceRow4.CreateCell(3).SetCellValue(usbParameters.IntervalShortenedDesc);
            }
            deviceRow4.CreateCell(4).SetCellValue(String.Empty);
            deviceRow4.CreateCell(5).SetCellValue(String.Empty);
            // The key-tone pair is greyed for model value 50, while the interval-shortening pair
            // is greyed for any protocol version other than 0x30. The two checks are independent,
            // so either pair can be grey alone.
            if (usbParameters.ModelValue == 50)
            {
                deviceRow4.GetCell(0).CellStyle = modelwarning;
                deviceRow4.GetCell(1).CellStyle = modelwarning;
            }
            else
            {
                deviceRow4.GetCell(0).CellStyle = models;
                deviceRow4.GetCell(1).CellStyle = models;
            }

            if (usbParameters.ProtocolVersion != 0x30)
            {
                deviceRow4.GetCell(2).CellStyle = modelwarning;
                deviceRow4.GetCell(3).CellStyle = modelwarning;
            }
            else
            {
                deviceRow4.GetCell(2).CellStyle = models;
                deviceRow4.GetCell(3).CellStyle = models;
            }
            deviceRow4.GetCell(4).CellStyle = models;
            deviceRow4.GetCell(5).CellStyle = models;

            //第6行
            HSSFRow deviceRow5 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow5.HeightInPoints = 25;
            // Row 8 is the trip-section heading merged across all six columns. Its text is the
            // same translated string used as the label in row 10.
            deviceRow5.CreateCell(0).SetCellValue(T._("行程描述"));
            deviceRow5.GetCell(0).CellStyle = fileTime;
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 5));// 合并单元格

            //第7行
            HSSFRow deviceRow6 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow6.HeightInPoints = 25;
            // Serial number and trip description each take a single label/value row, leaving
            // columns 2–5 uncreated.
            deviceRow6.CreateCell(0).SetCellValue(T._("序列号"));
            deviceRow6.CreateCell(1).SetCellValue(usbParameters.SerialNum);
            deviceRow6.GetCell(0).CellStyle = models;
            deviceRow6.GetCell(1).CellStyle = models;

            //第8行
            HSSFRow deviceRow7 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow7.HeightInPoints = 25;
            deviceRow7.CreateCell(0).SetCellValue(T._("行程描述"));
            deviceRow7.CreateCell(1).SetCellValue(usbParameters.TravelDesc);
            deviceRow7.GetCell(0).CellStyle = models;
            deviceRow7.GetCell(1).CellStyle = models;

            //第9行
            HSSFRow deviceRow8 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow8.HeightInPoints = 25;
            // Row 11 heads the alarm block. Rows created after it list the upper limit, an "ideal
            // range" marker and the lower limit for sensor 1, then for sensor 2 when it is
            // available.
            deviceRow8.CreateCell(0).SetCellValue(T._("报警设置"));
            deviceRow8.CreateCell(1).SetCellValue(T._("报警状态"));
            deviceRow8.CreateCell(2).SetCellValue(String.Empty);
            deviceRow8.GetCell(0).CellStyle = fileTime;
            deviceRow8.GetCell(1).CellStyle = fileTime;
            deviceRow8.GetCell(2).CellStyle = fileTime;

            //第10行
            HSSFRow deviceRow9 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            // When the first upper limit equals the sentinel returned by Public.UnsedUpperSensor1,
            // only the bare label is written, in black, with no value or status. Index 0 is the
            // only limit slot read in this method.
            if (usbParameters.UpperLimitTempValue[0] == Public.UnsedUpperSensor1(usbParameters))
            {
                cellstyle = cellStyleRecord;
                deviceRow9.HeightInPoints = 25;
                deviceRow9.CreateCell(0).SetCellValue(T._("高于1:"));
                deviceRow9.CreateCell(1).SetCellValue(string.Empty);
                deviceRow9.CreateCell(2).SetCellValue(string.Empty);
                deviceRow9.GetCell(0).CellStyle = cellstyle;
                deviceRow9.GetCell(1).CellStyle = cellstyle;
                deviceRow9.GetCell(2).CellStyle = cellstyle;
            }
            else
            {
                // The status text is compared with the translated word for "normal". A match keeps
                // the row black; any other text turns the whole row red. For example, with an
                // upper limit of 8.0 and a unit of °C, cell 0 reads the label followed by "8.0°C".
                if (usbParameters.AlarmStatusUpTempDesc[0] == T._("正常")) { cellstyle = cellStyleRecord; }
                else { cellstyle = cellStyleRec1; }
                deviceRow9.HeightInPoints = 25;
                deviceRow9.CreateCell(0).SetCellValue(T._("高于1:") + usbParameters.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                deviceRow9.CreateCell(1).SetCellValue(usbParameters.AlarmStatusUpTempDesc[0]);
                deviceRow9.CreateCell(2).SetCellValue(string.Empty);
                deviceRow9.GetCell(0).CellStyle = cellstyle;
                deviceRow9.GetCell(1).CellStyle = cellstyle;
                deviceRow9.GetCell(2).CellStyle = cellstyle;
            }

            //第11行
            HSSFRow deviceRow10 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow10.HeightInPoints = 25;
            // The "ideal range" row is a grey marker that sits between the upper and lower limit
            // rows; it carries no value.
            deviceRow10.CreateCell(0).SetCellValue(T._("理想区域"));
            deviceRow10.CreateCell(1).SetCellValue(string.Empty);
            deviceRow10.CreateCell(2).SetCellValue(string.Empty);
            deviceRow10.GetCell(0).CellStyle = cellStyleRec2;
            deviceRow10.GetCell(1).CellStyle = cellStyleRec2;
            deviceRow10.GetCell(2).CellStyle = cellStyleRec2;

            // 低于报警温度值
            HSSFRow deviceRow11;
            // This mirrors the upper-limit logic with the sensor 1 lower sentinel. A non-normal
            // lower status uses the blue centred time style instead of a left-aligned record
            // style.
            if (usbParameters.LowerLimitTempValue[0] == Public.UnsedLowerSensor1(usbParameters))
            {
                cellstyle = cellStyleRecord;
                deviceRow11 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                deviceRow11.HeightInPoints = 25;
                deviceRow11.CreateCell(0).SetCellValue(T._("低于1:"));
                deviceRow11.CreateCell(1).SetCellValue(string.Empty);
                deviceRow11.CreateCell(2).SetCellValue(string.Empty);
                deviceRow11.GetCell(0).CellStyle = cellstyle;
                deviceRow11.GetCell(1).CellStyle = cellstyle;
                deviceRow11.GetCell(2).CellStyle = cellstyle;
            }
            else
            {
                if (usbParameters.AlarmStatusDownTempDesc[0] == T._("正常")) { cellstyle = cellStyleRecord; }
                else { cellstyle = cellStyleDate3; }
                deviceRow11 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                deviceRow11.HeightInPoints = 25;
                deviceRow11.CreateCell(0).SetCellValue(T._("低于1:") + usbParameters.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                deviceRow11.CreateCell(1).SetCellValue(usbParameters.AlarmStatusDownTempDesc[0]);
                deviceRow11.CreateCell(2).SetCellValue(string.Empty);
                deviceRow11.GetCell(0).CellStyle = cellstyle;
                deviceRow11.GetCell(1).CellStyle = cellstyle;
                deviceRow11.GetCell(2).CellStyle = cellstyle;
            }

            // 高于湿度报警值
            if (usbParameters.Sensor2AlarmAviable)
            {
                // The sensor 2 alarm block adds three rows (upper, ideal, lower) only when the
                // second sensor has alarm support. Without it, the statistics heading lands three
                // rows higher.
                HSSFRow deviceRow12;
                HSSFRow deviceRow13;
                // The upper humidity limit is treated as unused only when it equals both values
                // returned by the upper and lower sensor 2 sentinel helpers; otherwise its value
                // and status are written.
                if (usbParameters.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(usbParameters) && usbParameters.UpperLimitHumiValue[0] == Public.UnsedLowerSensor2(usbParameters))
                {
                    cellstyle = cellStyleRecord;
                    deviceRow12 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                    deviceRow12.HeightInPoints = 25;
                    deviceRow12.CreateCell(0).SetCellValue(T._("高于:"));
                    deviceRow12.CreateCell(1).SetCellValue(string.Empty);
                    deviceRow12.CreateCell(2).SetCellValue(string.Empty);
                    deviceRow12.GetCell(0).CellStyle = cellstyle;
                    deviceRow12.GetCell(1).CellStyle = cellstyle;
                    deviceRow12.GetCell(2).CellStyle = cellstyle;
                }
                else
                {
                    if (usbParameters.AlarmStatusUpHumiDesc[0] == T._("正常")) { cellstyle = cellStyleRecord; }
                    else { cellstyle = cellStyleRec1; }

                    deviceRow12 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                    deviceRow12.HeightInPoints = 25;
                    deviceRow12.CreateCell(0).SetCellValue(T._("高于:") + usbParameters.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                    deviceRow12.CreateCell(1).SetCellValue(usbParameters.AlarmStatusUpHumiDesc[0]);
                    deviceRow12.CreateCell(2).SetCellValue(string.Empty);
                    deviceRow12.GetCell(0).CellStyle = cellstyle;
                    deviceRow12.GetCell(1).CellStyle = cellstyle;
                    deviceRow12.GetCell(2).CellStyle = cellstyle;
                }

                // Grey ideal-range marker for sensor 2, which mirrors the one in the sensor 1
                // block.
                deviceRow13 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                deviceRow13.HeightInPoints = 25;
                deviceRow13.CreateCell(0).SetCellValue(T._("理想区域"));
                deviceRow13.CreateCell(1).SetCellValue(string.Empty);
                deviceRow13.CreateCell(2).SetCellValue(string.Empty);
                deviceRow13.GetCell(0).CellStyle = cellStyleRec2;
                deviceRow13.GetCell(1).CellStyle = cellStyleRec2;
                deviceRow13.GetCell(2).CellStyle = cellStyleRec2;

                // The lower humidity limit is compared with the negated results of both sentinel
                // helpers. Only when it equals both is the bare label written.
                if (usbParameters.LowerLimitHumiValue[0] == -Public.UnsedUpperSensor2(usbParameters) && usbParameters.LowerLimitHumiValue[0] == -Public.UnsedLowerSensor2(usbParameters))
                {
                    cellstyle = cellStyleRecord;
                    HSSFRow deviceRow14;
                    deviceRow14 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                    deviceRow14.HeightInPoints = 25;
                    deviceRow14.CreateCell(0).SetCellValue(T._("低于:"));
                    deviceRow14.CreateCell(1).SetCellValue(string.Empty);
                    deviceRow14.CreateCell(2).SetCellValue(string.Empty);
                    deviceRow14.GetCell(0).CellStyle = cellstyle;
                    deviceRow14.GetCell(1).CellStyle = cellstyle;
                    deviceRow14.GetCell(2).CellStyle = cellstyle;
                }
                else
                {
                    if (usbParameters.AlarmStatusDownHumiDesc[0] == T._("正常")) { cellstyle = cellStyleRecord; }
                    else { cellstyle = cellStyleDate3; }

                    HSSFRow deviceRow14;
                    deviceRow14 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
                    deviceRow14.HeightInPoints = 25;
                    deviceRow14.CreateCell(0).SetCellValue(T._("低于:") + usbParameters.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                    deviceRow14.CreateCell(1).SetCellValue(usbParameters.AlarmStatusDownHumiDesc[0]);
                    deviceRow14.CreateCell(2).SetCellValue(string.Empty);
                    deviceRow14.GetCell(0).CellStyle = cellstyle;
                    deviceRow14.GetCell(1).CellStyle = cellstyle;
                    deviceRow14.GetCell(2).CellStyle = cellstyle;
                }
            }

            // 统计信息
            HSSFRow deviceRow15 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow15.HeightInPoints = 25;
            string statisticsStr = T._("统计信息");
            // IsRecalculated is a member of this class; when set, the statistics heading gets a
            // translated "recalculated" suffix in parentheses.
            if (IsRecalculated)
            {
                statisticsStr = T._("统计信息") + "(" + T._("重新计算") + ")";
            }
            deviceRow15.CreateCell(0).SetCellValue(statisticsStr);
            deviceRow15.GetCell(0).CellStyle = fileTime;
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 5));// 合并单元格

            HSSFRow deviceRow16 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow16.HeightInPoints = 25;
            deviceRow16.CreateCell(0).SetCellValue(T._("已记录次数"));
            // The record count is written as text, so Excel treats it as a string rather than a
            // number.
            deviceRow16.CreateCell(1).SetCellValue(usbParameters.RecordsNumberActual.ToString());
            deviceRow16.CreateCell(2).SetCellValue(string.Empty);
            deviceRow16.CreateCell(3).SetCellValue(T._("平均动力学温度(MKT)"));
            deviceRow16.CreateCell(4).SetCellValue(usbParameters.MKTDSC);
            deviceRow16.GetCell(0).CellStyle = models;
            deviceRow16.GetCell(1).CellStyle = models;
            deviceRow16.GetCell(2).CellStyle = models;
            deviceRow16.GetCell(3).CellStyle = models;
            deviceRow16.GetCell(4).CellStyle = models;

            HSSFRow deviceRow17 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow17.HeightInPoints = 25;
            deviceRow17.CreateCell(0).SetCellValue(T._("首条记录时间"));
            // Columns 2 are left empty in the statistics rows, so each row reads as two
            // label/value pairs: columns 0–1 and 3–4.
            deviceRow17.CreateCell(1).SetCellValue(usbParameters.FirstRecordTimeDSC);
            deviceRow17.CreateCell(2).SetCellValue(string.Empty);
            deviceRow17.CreateCell(3).SetCellValue(T._("末条记录时间"));
            deviceRow17.CreateCell(4).SetCellValue(usbParameters.LastRecordTIimeDSC);
            deviceRow17.GetCell(0).CellStyle = models;
            deviceRow17.GetCell(1).CellStyle = cellStyleRecord1;
            deviceRow17.GetCell(2).CellStyle = models;
            deviceRow17.GetCell(3).CellStyle = models;
            deviceRow17.GetCell(4).CellStyle = cellStyleRecord1;

            HSSFRow deviceRow18 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow18.HeightInPoints = 25;
            deviceRow18.CreateCell(0).SetCellValue(T._("最大值") + "(" + Public.Sensor1Name + ")");
            // The software error value marks a statistic that could not be computed. In that case
            // the not-applicable text replaces the formatted description.
            if (usbParameters.MaxTemValue == Default.ErrorValueSoftware || usbParameters.MaxTemValue == Default.ErrorValueSoftware)
            {
                deviceRow18.CreateCell(1).SetCellValue(Default.NotApplicable);
            }
            else
            {
                deviceRow18.CreateCell(1).SetCellValue(usbParameters.MaxTemDSC);
            }
            deviceRow18.CreateCell(2).SetCellValue(string.Empty);
            deviceRow18.CreateCell(3).SetCellValue(T._("最小值") + "(" + Public.Sensor1Name + ")");
            if (usbParameters.MinTemValue == Default.ErrorValueSoftware || usbParameters.MinTemValue == Default.ErrorValueSoftware)
            {
                deviceRow18.CreateCell(4).SetCellValue(Default.NotApplicable);
            }
            else
            {
                deviceRow18.CreateCell(4).SetCellValue(usbParameters.MinTemDSC);
            }
            deviceRow18.GetCell(0).CellStyle = models;
            deviceRow18.GetCell(1).CellStyle = cellStyleRecord1;
            deviceRow18.GetCell(2).CellStyle = models;
            deviceRow18.GetCell(3).CellStyle = models;
            deviceRow18.GetCell(4).CellStyle = cellStyleRecord1;

            HSSFRow deviceRow19 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow19.HeightInPoints = 25;
            deviceRow19.CreateCell(0).SetCellValue(T._("平均值") + "(" + Public.Sensor1Name + ")");
            if (usbParameters.AverageTemValue == Default.ErrorValueSoftware || usbParameters.MinTemValue == Default.ErrorValueSoftware)
            {
                deviceRow19.CreateCell(1).SetCellValue(Default.NotApplicable);
            }
            else
            {
                deviceRow19.CreateCell(1).SetCellValue(usbParameters.AverageTemDSC);
            }
            deviceRow19.CreateCell(2).SetCellValue(string.Empty);
            deviceRow19.CreateCell(3).SetCellValue(T._("记录时长"));
            // The elapsed recording time shares the average row, in the right-hand pair of
            // columns.
            deviceRow19.CreateCell(4).SetCellValue(usbParameters.ElapsedTimeDesc);
            deviceRow19.GetCell(0).CellStyle = models;
            deviceRow19.GetCell(1).CellStyle = models;
            deviceRow19.GetCell(2).CellStyle = models;
            deviceRow19.GetCell(3).CellStyle = models;
            deviceRow19.GetCell(4).CellStyle = models;

            // 首次报警温度
            HSSFRow deviceRow20 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow20.HeightInPoints = 25;
            // The first alarm description for sensor 1 is written as given, with no error-value
            // check.
            deviceRow20.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor1Name + ")");
            deviceRow20.CreateCell(1).SetCellValue(usbParameters.FirstTiggeredTempDSC);
            deviceRow20.CreateCell(2).SetCellValue(string.Empty);
            deviceRow20.CreateCell(3).SetCellValue(string.Empty);
            deviceRow20.CreateCell(4).SetCellValue(string.Empty);
            deviceRow20.GetCell(0).CellStyle = models;
            deviceRow20.GetCell(1).CellStyle = models;
            deviceRow20.GetCell(2).CellStyle = models;
            deviceRow20.GetCell(3).CellStyle = models;
            deviceRow20.GetCell(4).CellStyle = models;

            //湿度传感器温度

            HSSFRow deviceRow21 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            // The three sensor 2 statistic rows are created before the branch, so they take the
            // same row numbers whether or not sensor 2 is available. Only their content and style
            // differ.
            deviceRow21.HeightInPoints = 25;
            HSSFRow deviceRow22 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow22.HeightInPoints = 25;
            HSSFRow deviceRow23 = (HSSFRow)sheet.CreateRow(rowIndex += 1);
            deviceRow23.HeightInPoints = 25;
            if (usbParameters.Sensor2AlarmAviable)
            {
                deviceRow21.CreateCell(0).SetCellValue(T._("最大值") + "(" + Public.Sensor2Name + ")");
                // Unlike the sensor 1 rows, the sensor 2 descriptions get the sensor 2 unit
                // appended here. For example, a max description of "65.2" with unit "%RH" is shown
                // as "65.2%RH".
                if (usbParameters.MaxHumiValue == Default.ErrorValueSoftware)
                {
                    deviceRow21.CreateCell(1).SetCellValue(Default.NotApplicable);
                }
                else
                {
                    deviceRow21.CreateCell(1).SetCellValue(usbParameters.MaxHumiDSC + Public.Sensor2Unit);
                }
                deviceRow21.CreateCell(2).SetCellValue(string.Empty);
                deviceRow21.CreateCell(3).SetCellValue(T._("最小值") + "(" + Public.Sensor2Name + ")");
                if (usbParameters.MinHumiValue == Default.ErrorValueSoftware)
                {
                    deviceRow21.CreateCell(4).SetCellValue(Default.NotApplicable);
                }
                else
                {
                    deviceRow21.CreateCell(4).SetCellValue(usbParameters.MinHumiDSC + Public.Sensor2Unit);
                }
                deviceRow21.GetCell(0).CellStyle = models;
                deviceRow21.GetCell(1).CellStyle = cellStyleRecord1;
                deviceRow21.GetCell(2).CellStyle = models;
                deviceRow21.GetCell(3).CellStyle = models;
                deviceRow21.GetCell(4).CellStyle = cellStyleRecord1;

                deviceRow22.CreateCell(0).SetCellValue(T._("平均值") + "(" + Public.Sensor2Name + ")");
                if (usbParameters.AverageHumiValue == Default.ErrorValueSoftware)
                {
                    deviceRow22.CreateCell(1).SetCellValue(Default.NotApplicable);
                }
                else
                {
                    deviceRow22.CreateCell(1).SetCellValue(usbParameters.AverageHumiDSC + Public.Sensor2Unit);
                }
                deviceRow22.CreateCell(2).SetCellValue(string.Empty);
                deviceRow22.CreateCell(3).SetCellValue(string.Empty);
                deviceRow22.CreateCell(4).SetCellValue(string.Empty);
                deviceRow22.GetCell(0).CellStyle = models;
                deviceRow22.GetCell(1).CellStyle = models;
                deviceRow22.GetCell(2).CellStyle = models;
                deviceRow22.GetCell(3).CellStyle = models;
                deviceRow22.GetCell(4).CellStyle = models;

                deviceRow23.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor2Name + ")");
                deviceRow23.CreateCell(1).SetCellValue(usbParameters.FirstTiggeredHumiDSC);
                deviceRow23.CreateCell(2).SetCellValue(string.Empty);
                deviceRow23.CreateCell(3).SetCellValue(string.Empty);
                deviceRow23.CreateCell(4).SetCellValue(string.Empty);
                deviceRow23.GetCell(0).CellStyle = models;
                deviceRow23.GetCell(1).CellStyle = models;
                deviceRow23.GetCell(2).CellStyle = models;
                deviceRow23.GetCell(3).CellStyle = models;
                deviceRow23.GetCell(4).CellStyle = models;
            }
            else
            {
                // Without sensor 2 alarm support, the same labels are written with not-applicable
                // values, and every cell uses the grey style so the block reads as disabled.
                deviceRow21.CreateCell(0).SetCellValue(T._("最大值") + "(" + Public.Sensor2Name + ")");
                deviceRow21.CreateCell(1).SetCellValue(Default.NotApplicable);
                deviceRow21.CreateCell(2).SetCellValue(string.Empty);
                deviceRow21.CreateCell(3).SetCellValue(T._("最小值") + "(" + Public.Sensor2Name + ")");
                deviceRow21.CreateCell(4).SetCellValue(Default.NotApplicable);
                deviceRow21.GetCell(0).CellStyle = model1;
                deviceRow21.GetCell(1).CellStyle = model1;
                deviceRow21.GetCell(2).CellStyle = model1;
                deviceRow21.GetCell(3).CellStyle = model1;
                deviceRow21.GetCell(4).CellStyle = model1;

                deviceRow22.CreateCell(0).SetCellValue(T._("平均值") + "(" + Public.Sensor2Name + ")");
                deviceRow22.CreateCell(1).SetCellValue(Default.NotApplicable);
                deviceRow22.CreateCell(2).SetCellValue(string.Empty);
                deviceRow22.CreateCell(3).SetCellValue(string.Empty);
                deviceRow22.CreateCell(4).SetCellValue(string.Empty);
                deviceRow22.GetCell(0).CellStyle = model1;
                deviceRow22.GetCell(1).CellStyle = model1;
                deviceRow22.GetCell(2).CellStyle = model1;
                deviceRow22.GetCell(3).CellStyle = model1;
                deviceRow22.GetCell(4).CellStyle = model1;

                deviceRow23.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor2Name + ")");
                deviceRow23.CreateCell(1).SetCellValue(Default.NotApplicable);
                deviceRow23.CreateCell(2).SetCellValue(string.Empty);
                deviceRow23.CreateCell(3).SetCellValue(string.Empty);
                deviceRow23.CreateCell(4).SetCellValue(string.Empty);
                deviceRow23.GetCell(0).CellStyle = model1;
                deviceRow23.GetCell(1).CellStyle = model1;
                deviceRow23.GetCell(2).CellStyle = model1;
                deviceRow23.GetCell(3).CellStyle = model1;
                deviceRow23.GetCell(4).CellStyle = model1;
            }

            // The data table header is pinned to row 28 instead of following rowIndex. Counting
            // rows: with sensor 2, the last info row is 26; without it, the last is 23. That
            // leaves row 27, or rows 24–27, empty. Adding info rows beyond row 27 would collide
            // with this header, because CreateRow on an existing index replaces that row.
            rowIndex = 28;
            HSSFRow row5 = (HSSFRow)sheet.CreateRow(rowIndex);//创建新的一行 序号 时间 数据1 数据2
            // The header style is created here, not with the others, and is bold and centred.
            HSSFCellStyle cellStyletitle = (HSSFCellStyle)workbook.CreateCellStyle();
            HSSFFont fonttitle = (HSSFFont)workbook.CreateFont();
            fonttitle.FontHeightInPoints = 10;
            fonttitle.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
            cellStyletitle.SetFont(fonttitle);
            cellStyletitle.Alignment = HorizontalAlignment.Center;
            row5.CreateCell(0).SetCellValue(T._("序号"));
            row5.GetCell(0).CellStyle = cellStyletitle;
            row5.CreateCell(1).SetCellValue(T._("时间"));
            row5.GetCell(1).CellStyle = cellStyletitle;
            // The value column headers join each sensor's name and unit with no separator. The
            // sensor 2 column header is written even when sensor 2 has no alarm support.
            row5.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
            row5.GetCell(2).CellStyle = cellStyletitle;
            row5.CreateCell(3).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
            row5.GetCell(3).CellStyle = cellStyletitle;

            // Fresh styles are assigned before the loop, so that with an empty record table the
            // later sign and audit helpers still get a style object.
            cellstyle = (HSSFCellStyle)workbook.CreateCellStyle();
            timeCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
            rowIndex++;
            // Each record row needs the columns num, Time, Value1, Value2, Mark and Pause. Value1
            // is unboxed to float and Mark and Pause to bool, so a different column type or a
            // DBNull in those columns throws and ends the export.
            foreach (DataRow dataRow in usbParameters.RecordDT.Rows)
            {
                // 往该行创建具体量的记录
                HSSFRow valueRow = (HSSFRow)sheet.CreateRow(rowIndex);//序号

                // The colour of the row is chosen from Value1 first. An error reading is grey. A
                // reading at or above the upper limit is red, and one at or below the lower limit
                // is blue; both tests include equality. For example, with limits 8.0 and 2.0, 8.0
                // is red, 2.0 is blue and 5.0 is black.
                if (((float)dataRow["Value1"]) == Default.ErrorValueSoftware)
                {
                    cellstyle = cellStyleRec6;
                    timeCellStyle = cellStyleDate1;
                }
                else
                {
                    if ((float)dataRow["Value1"] >= usbParameters.UpperLimitTempValue[0])
                    {
                        cellstyle = cellStyleRec7;
                        timeCellStyle = cellStyleDate2;
                    }
                    else if ((float)dataRow["Value1"] <= usbParameters.LowerLimitTempValue[0])
                    {
                        cellstyle = cellStyleRec8;
                        timeCellStyle = cellStyleDate3;
                    }
                    else
                    {
                        cellstyle = cellStyleRec9;
                        timeCellStyle = cellStyleDate4;
                    }
                }

                // Sensor 2 is checked only when sensor 1 left the row black, so a sensor 1 alarm
                // colour is never overwritten. If sensor 1 is normal and Value2 is 70 with an
                // upper humidity limit of 60, the row turns red.
                if (usbParameters.Sensor2AlarmAviable)
                {
                    try
                    {
                        if (cellstyle == cellStyleRec9)
                        {
                            if ((float)dataRow["Value2"] >= usbParameters.UpperLimitHumiValue[0])
                            {
                                cellstyle = cellStyleRec7;
                                timeCellStyle = cellStyleDate2;
                            }
                            else if ((float)dataRow["Value2"] <= usbParameters.LowerLimitHumiValue[0])
                            {
                                cellstyle = cellStyleRec8;
                                timeCellStyle = cellStyleDate3;
                            }
                            else
                            {
                                cellstyle = cellStyleRec9;
                                timeCellStyle = cellStyleDate4;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // If reading Value2 fails, for example because it is DBNull and cannot be
                        // unboxed to float, the row falls back to the normal black styles instead
                        // of aborting the export.
                        cellstyle = cellStyleRec9;
                        timeCellStyle = cellStyleDate4;
                    }
                }

                // A marked record overrides every limit colour with the green styles. This is
                // applied last, so it always wins.
                if ((bool)dataRow["Mark"])
                {
                    cellstyle = cellStyleRecord4;
                    timeCellStyle = cellStyleDate;
                }
                HSSFCell cell;


                // 创建相应的单元格，并设置值
                cell = (HSSFCell)valueRow.CreateCell(0);
                // The sequence number is written as text using the object's ToString. The time
                // below is likewise stored as formatted text, so its styles supply colour and
                // centring rather than a live date value.
                string num = dataRow["num"].ToString();
                cell.SetCellValue(num);
                cell.CellStyle = cellstyle;


                // 创建相应的单元格，并设置值
                cell = (HSSFCell)valueRow.CreateCell(1);
                string timeStr = Convert.ToDateTime(dataRow["Time"]).ToString(Default.DateTimeFormat);
                cell.SetCellValue(timeStr);
                cell.CellStyle = timeCellStyle;

                // For a pause record, column 2 gets the translated pause text, and neither value
                // is written. Column 3 is not created for that row.
                if ((bool)dataRow["Pause"])
                {
                    // 判断是否是暂停日志
                    cell = (HSSFCell)valueRow.CreateCell(2);
                    cell.SetCellValue(T._("暂停"));
                    cell.CellStyle = cellstyle;
                }
                else
                {
                    // 值一
                    if ((float)dataRow["Value1"] == Default.ErrorValueSoftware || (float)dataRow["Value1"] == Default.ErrorValueSoftware)
                    {
                        // An error reading is shown as the "NC" text instead of a number, in the
                        // row's grey style.
                        cell = (HSSFCell)valueRow.CreateCell(2);
                        cell.SetCellValue(T._("NC"));
                        cell.CellStyle = cellstyle;
                    }
                    else
                    {
                        cell = (HSSFCell)valueRow.CreateCell(2);
                        // Valid readings are stored as numbers rounded to one decimal, for example
                        // 23.46 becomes 23.5, so Excel can chart and sum them. The "0.0" format
                        // then displays exactly one decimal.
                        double util = Math.Round(Convert.ToSingle(dataRow["Value1"]), 1);
                        cell.SetCellValue(util);
                        cell.CellStyle = cellstyle;
                    }

                    // 值二
                    if (usbParameters.Sensor2AlarmAviable)
                    {
                        // Column 3 is filled only when sensor 2 has alarm support; otherwise those
                        // record rows end at column 2.
                        try
                        {
                            // 如果用到传感器2功能，则有两个值
                            if ((float)dataRow["Value2"] == Default.ErrorValueSoftware || (float)dataRow["Value2"] == Default.ErrorValueSoftware)
                            {
                                cell = (HSSFCell)valueRow.CreateCell(3);
                                cell.SetCellValue(T._("NC"));
                                cell.CellStyle = cellstyle;
                            }
                            else
                            {
                                cell = (HSSFCell)valueRow.CreateCell(3);
                                double util = Math.Round(Convert.ToSingle(dataRow["Value2"]), 1);
                                cell.SetCellValue(util);
                                cell.CellStyle = cellstyle;
                            }
                        }
                        catch (Exception)
                        {
                            // A Value2 that cannot be read as a float is shown as "NC", matching
                            // the fallback colour chosen earlier for the same row.
                            cell = (HSSFCell)valueRow.CreateCell(3);
                            cell.SetCellValue(T._("NC"));
                            cell.CellStyle = cellstyle;
                        }
                    }

                }
                // rowIndex is advanced once per record, so data rows are contiguous from row 29
                // on.
                rowIndex++;
            }

            // 签注信息
            signInfos = Report.Helper.GetSignInfos(usbParameters);
            // The sign sheet is created only when the helper returns at least one entry. It
            // receives the style left over from the last record row, or the blank style when there
            // were no records.
            if (signInfos.Count > 0)
            {
                HSSFSheet table3Sheet = (HSSFSheet)workbook.CreateSheet(T._("签注信息"));
                Report.Export.SignTableExcel(table3Sheet, cellstyle, signInfos);
            }
            // The audit log sheet follows the same rule and is appended after the sign sheet when
            // both exist.
            userLogs = Report.Helper.GetLogInfos(usbParameters);
            if (userLogs.Count > 0)
            {
                HSSFSheet table4Sheet = (HSSFSheet)workbook.CreateSheet(T._("审计信息"));
                Report.Export.RecentLogsTableEXCEL(table4Sheet, cellstyle, userLogs);
            }

            // 写入内存流
            using (MemoryStream fileStream = new MemoryStream())
            {
                // The whole workbook, including the picture and all extra sheets, is serialised
                // into the stream in one call.
                workbook.Write(fileStream);
                fileStream.Flush();
                // The position is reset to 0 so a reader of the returned stream starts at the
                // first byte rather than at the end of the data.
                fileStream.Position = 0;
                sheet = null;
                return fileStream;

            }
        }
    }
}
