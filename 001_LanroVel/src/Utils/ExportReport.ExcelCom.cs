/*
 * Builds a legacy binary .xls workbook in memory for one logger and returns it as a stream
 * positioned at its start. The workbook reports the logger's settings, alarm limits, statistics
 * and recorded readings, all read from a COMParameters object. The first sheet holds a fixed block
 * of device, trip, alarm-limit and statistics rows, then the reading table at a fixed row; the
 * second sheet holds the chart image read from picPath. Each reading's colours come from comparing
 * its values with the first upper and lower limit of each sensor, and a set Mark flag overrides
 * them. Signature and audit sheets are added only when the report helper returns entries for them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using LanroVel.Consts;
using LanroVel.Models;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace LanroVel.Utils
{
    partial class ExportReport
    {
        /// <summary>
        /// 导出单机数据到excel
        /// </summary>
        public MemoryStream ExportExcelSingleCom(COMParameters loggerPar, string time, string picPath)
        {
            // Every font and style below is created on this workbook and can only be applied to
            // its cells. The order of CreateSheet calls fixes the tab order: data first, chart
            // second, then the optional signature and audit sheets.
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            HSSFSheet sheet1 = (HSSFSheet)hssfworkbook.CreateSheet(T._("数据表"));
            HSSFSheet sheet2 = (HSSFSheet)hssfworkbook.CreateSheet(T._("曲线图"));
            // Widths are in 1/256 of a character, so 16 * 400 = 6400 gives each of columns 0 to 5
            // room for 25 characters. The merged heading rows span exactly these six columns.
            sheet1.SetColumnWidth(0, 16 * 400);
            sheet1.SetColumnWidth(1, 16 * 400);
            sheet1.SetColumnWidth(2, 16 * 400);
            sheet1.SetColumnWidth(3, 16 * 400);
            sheet1.SetColumnWidth(4, 16 * 400);
            sheet1.SetColumnWidth(5, 16 * 400);
            // N0 is the row cursor for the summary block. It is pre-incremented before each new
            // row, so the first row is 0 and each CreateRow(++N0) lands directly below the
            // previous one. N1 is a separate cursor for the reading table.
            int N0 = 0;
            int N1 = 0;
            #region 定制cellstyle
            // These colour fonts are shared by many styles below, and their names don't match the
            // colours they set: blackfont is bright green and orangefont is 50% grey. When
            // choosing a style, go by its Color line rather than its name.
            HSSFFont blackfont = (HSSFFont)hssfworkbook.CreateFont();
            blackfont.Color = HSSFColor.BrightGreen.Index;
            HSSFFont blackfontnormal = (HSSFFont)hssfworkbook.CreateFont();
            blackfontnormal.Color = HSSFColor.Black.Index;
            HSSFFont redfont = (HSSFFont)hssfworkbook.CreateFont();
            redfont.Color = HSSFColor.Red.Index;
            HSSFFont bluefont = (HSSFFont)hssfworkbook.CreateFont();
            bluefont.Color = HSSFColor.Blue.Index;
            HSSFFont orangefont = (HSSFFont)hssfworkbook.CreateFont();
            orangefont.Color = HSSFColor.Grey50Percent.Index;
            // The 20-point centred style is used only for the report heading in row 0.
            HSSFCellStyle cellstyle_title = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont titlefont = (HSSFFont)hssfworkbook.CreateFont();
            titlefont.FontHeightInPoints = 20;
            titlefont.Boldweight = (short)FontBoldWeight.Normal;
            cellstyle_title.SetFont(titlefont);
            cellstyle_title.Alignment = HorizontalAlignment.Center;

            // This 15-point left-aligned style is used for the section heading rows and for the
            // three cells of the alarm-settings heading.
            HSSFCellStyle cellstyle_title_time = (HSSFCellStyle)hssfworkbook.CreateCellStyle();

            HSSFFont fontchange = (HSSFFont)hssfworkbook.CreateFont();
            fontchange.FontHeightInPoints = 15;
            fontchange.Boldweight = 300;
            cellstyle_title_time.SetFont(fontchange);

            cellstyle_title_time.Alignment = HorizontalAlignment.Left;

            // Red, 14-point, right-aligned style; it is applied only to the blank third row, so
            // nothing visible is drawn with it.
            HSSFCellStyle cellstyle_title_null = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont fontnull = (HSSFFont)hssfworkbook.CreateFont();
            fontnull.Color = HSSFColor.Red.Index;
            fontnull.FontHeightInPoints = 14;
            fontnull.Boldweight = 100;
            cellstyle_title_null.SetFont(fontnull);
            cellstyle_title_null.Alignment = HorizontalAlignment.Right;

            // Right-aligned 14-point style, used only for the creation-time row.
            HSSFCellStyle cellstyle_title_changedevicemodel = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font_changedevicemodel = (HSSFFont)hssfworkbook.CreateFont();
            font_changedevicemodel.FontHeightInPoints = 14;
            font_changedevicemodel.Boldweight = 100;
            cellstyle_title_changedevicemodel.SetFont(font_changedevicemodel);
            cellstyle_title_changedevicemodel.Alignment = HorizontalAlignment.Right;

            // The default style for most label and value cells in the summary block: 10-point,
            // left-aligned, with the built-in "0.0" number format. That format only affects
            // numeric cells, and most summary values are passed as text, so they display as given.
            HSSFCellStyle cellstyle_travel_black = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font_travel_black = (HSSFFont)hssfworkbook.CreateFont();
            font_travel_black.FontHeightInPoints = 10;
            font_travel_black.Boldweight = 200;
            cellstyle_travel_black.SetFont(font_travel_black);
            cellstyle_travel_black.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_travel_black.Alignment = HorizontalAlignment.Left;

            // The font here is 50% grey. This left-aligned style covers the whole second-sensor
            // statistics block when Sensor2AlarmAviable is false.
            HSSFCellStyle cellstyle_insufficient_orange_sheet1_D0 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_orange_sheet1_D0.SetFont(orangefont);
            cellstyle_insufficient_orange_sheet1_D0.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_orange_sheet1_D0.Alignment = HorizontalAlignment.Left;

            // Despite the name, this font is 50% grey. The style greys out the alarm-tone and
            // key-tone pairs when the model value is 50, and the interval-shortening pair when the
            // protocol version isn't 48.
            HSSFCellStyle cellstyle_travel_value_red = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font_travel_value_red = (HSSFFont)hssfworkbook.CreateFont();
            font_travel_value_red.Color = HSSFColor.Grey50Percent.Index;
            font_travel_value_red.FontHeightInPoints = 10;
            font_travel_value_red.Boldweight = 200;
            cellstyle_travel_value_red.SetFont(font_travel_value_red);
            cellstyle_travel_value_red.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_travel_value_red.Alignment = HorizontalAlignment.Left;

            // Styles that take their format from this object use Default.DateTimeFormat. Because
            // the time column and the summary values are written as strings, that format doesn't
            // change what is shown; only the font and alignment do.
            HSSFDataFormat datastyle = (HSSFDataFormat)hssfworkbook.CreateDataFormat();
            // Bright green and centred: the time-cell style for readings whose Mark flag is set.
            HSSFCellStyle cellstyle2_bluefont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle2_bluefont.DataFormat = datastyle.GetFormat( LanroVel.Consts.Default.DateTimeFormat);
            cellstyle2_bluefont.Alignment = HorizontalAlignment.Center;
            cellstyle2_bluefont.SetFont(blackfont);

            // Grey, centred time style for readings whose first value equals
            // Default.ErrorValueSoftware.
            HSSFCellStyle cellstyle2_orangefont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle2_orangefont.DataFormat = datastyle.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
            cellstyle2_orangefont.Alignment = HorizontalAlignment.Center;
            cellstyle2_orangefont.SetFont(orangefont);

            // Red, centred time style for readings at or above an upper limit.
            HSSFCellStyle cellstyle_travel_value_red_topE = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_travel_value_red_topE.DataFormat = datastyle.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
            cellstyle_travel_value_red_topE.Alignment = HorizontalAlignment.Center;
            cellstyle_travel_value_red_topE.SetFont(redfont);

            // Blue, centred time style for readings at or below a lower limit. It is also used for
            // a lower-limit alarm row whose status isn't normal.
            HSSFCellStyle cellstyle_travel_value_orange_topE = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_travel_value_orange_topE.DataFormat = datastyle.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
            cellstyle_travel_value_orange_topE.Alignment = HorizontalAlignment.Center;
            cellstyle_travel_value_orange_topE.SetFont(bluefont);

            // Black, centred time style for readings within all checked limits; the catch blocks
            // in the loop also fall back to it.
            HSSFCellStyle cellstyle_travel_value_blackNormal_topE = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_travel_value_blackNormal_topE.DataFormat = datastyle.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
            cellstyle_travel_value_blackNormal_topE.Alignment = HorizontalAlignment.Center;
            cellstyle_travel_value_blackNormal_topE.SetFont(blackfontnormal);

            // Left-aligned style with the date-time format, built on font_travel_black (the same
            // 10-point font as the default summary style). It is used for the last column of the
            // device rows and for several statistics values.
            HSSFCellStyle cellstyle_travel_blackNormal_topE = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font_travel_value_black = (HSSFFont)hssfworkbook.CreateFont();
            font_travel_value_black.FontHeightInPoints = 10;
            font_travel_value_black.Boldweight = 200;
            cellstyle_travel_blackNormal_topE.SetFont(font_travel_black);
            cellstyle_travel_blackNormal_topE.DataFormat = datastyle.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
            cellstyle_travel_blackNormal_topE.Alignment = HorizontalAlignment.Left;

            // Black style for alarm-limit rows whose limit is unset or whose status equals the
            // localized normal text.
            HSSFCellStyle cellstyle_insufficient_black_sheet1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_black_sheet1.Alignment = HorizontalAlignment.Left;
            cellstyle_insufficient_black_sheet1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_black_sheet1.SetFont(blackfontnormal);

            // The font here is red: this style marks an upper-limit row whose alarm status isn't
            // normal.
            HSSFCellStyle cellstyle_insufficient_orange_sheet1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_orange_sheet1.Alignment = HorizontalAlignment.Left;
            cellstyle_insufficient_orange_sheet1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_orange_sheet1.SetFont(redfont);

            // Grey style for the ideal-range label rows placed between each pair of upper and
            // lower limit rows.
            HSSFCellStyle cellstyle_insufficient_black_sheet1_DR0 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_black_sheet1_DR0.Alignment = HorizontalAlignment.Left;
            cellstyle_insufficient_black_sheet1_DR0.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_black_sheet1_DR0.SetFont(orangefont);

            // Bright green, centred "0.0" style: the value-cell style for marked readings, paired
            // with the green time style.
            HSSFCellStyle cellstyle1_blackfont = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle1_blackfont.Alignment = HorizontalAlignment.Center;
            cellstyle1_blackfont.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle1_blackfont.SetFont(blackfont);

            // Grey, centred value style for readings whose first value is the software error
            // value.
            HSSFCellStyle cellstyle_travel_value_orange_Normal = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_travel_value_orange_Normal.Alignment = HorizontalAlignment.Center;
            cellstyle_travel_value_orange_Normal.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_travel_value_orange_Normal.SetFont(orangefont);

            // Red, centred value style, paired with the red time style for over-limit readings.
            HSSFCellStyle cellstyle_insufficient_red_sheet2 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_red_sheet2.Alignment = HorizontalAlignment.Center;
            cellstyle_insufficient_red_sheet2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_red_sheet2.SetFont(redfont);

            // Blue, centred value style, paired with the blue time style for under-limit readings.
            HSSFCellStyle cellstyle_travel_value_orange = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_travel_value_orange.Alignment = HorizontalAlignment.Center;
            cellstyle_travel_value_orange.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_travel_value_orange.SetFont(bluefont);

            // Black, centred value style for in-limit readings. The loop compares the current
            // style against this exact instance to decide whether the second sensor may still
            // recolour the row.
            HSSFCellStyle cellstyle_travel_value_black_topE = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_travel_value_black_topE.Alignment = HorizontalAlignment.Center;
            cellstyle_travel_value_black_topE.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_travel_value_black_topE.SetFont(blackfontnormal);

            HSSFCellStyle cellstyle_insufficient_red_sheet1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_red_sheet1.Alignment = HorizontalAlignment.Left;
            cellstyle_insufficient_red_sheet1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_red_sheet1.SetFont(redfont);

            HSSFCellStyle cellstyle_insufficient_blue_sheet1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_blue_sheet1.Alignment = HorizontalAlignment.Left;
            cellstyle_insufficient_blue_sheet1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_blue_sheet1.SetFont(bluefont);

            HSSFCellStyle cellstyle_insufficient_black_sheet2 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            cellstyle_insufficient_black_sheet2.Alignment = HorizontalAlignment.Left;
            cellstyle_insufficient_black_sheet2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
            cellstyle_insufficient_black_sheet2.SetFont(blackfontnormal);
            #endregion
            #region 写入图片
            //增加 写入一张图片
            byte[] bytes = File.ReadAllBytes(picPath);
            // File.ReadAllBytes throws if picPath doesn't exist, so the chart image must already
            // be on disk before this method runs. The bytes are registered as JPEG whatever the
            // file actually contains.
            int pictureIdx = hssfworkbook.AddPicture(bytes, PictureType.JPEG);
            // The picture is anchored at the top-left cell of the chart sheet. Resize() then
            // recomputes the bottom-right corner from the image's own size, so the initial corner
            // given in the anchor only matters until that call.
            HSSFPatriarch patriarch = (HSSFPatriarch)sheet2.CreateDrawingPatriarch();
            HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);
            HSSFPicture pict = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIdx);
            pict.Resize();
            #endregion
            //填写基础数据
            #region 基础信息L

            #region 写入文件信息
            //填写文件信息
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            // These document properties go into the file's summary streams and come from constants
            // in Default. The creation time is the moment of export, not the time argument.
            dsi.Company = Default.FileCompany;
            hssfworkbook.DocumentSummaryInformation = dsi;

            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Author = Default.FileAuthor;
            si.ApplicationName = Default.FileApplicationName;
            si.LastAuthor = Default.FileLastServer;
            si.Comments = Default.FileComments;
            si.Title = Default.FileTitle;
            si.Subject = Default.FileSubject;
            si.CreateDateTime = System.DateTime.Now;
            hssfworkbook.SummaryInformation = si;
            #endregion 写入文件信息
            // Every summary row is 25 points tall. The heading, creation-time, blank and
            // section-heading rows are merged across columns 0 to 5, so their text spans the six
            // sized columns.
            HSSFRow datarow1 = (HSSFRow)sheet1.CreateRow(N0);
            datarow1.HeightInPoints = 25;
            datarow1.CreateCell(0).SetCellValue(T._("数据报告"));
            datarow1.GetCell(0).CellStyle = cellstyle_title;
            sheet1.AddMergedRegion(new CellRangeAddress(0, 0, 0, 5));

            HSSFRow datarow2 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow2.HeightInPoints = 25;
            // time is appended as the caller passes it; this method applies no formatting of its
            // own.
            datarow2.CreateCell(0).SetCellValue(T._("文件创建于:")+time);
            datarow2.GetCell(0).CellStyle = cellstyle_title_changedevicemodel;
            sheet1.AddMergedRegion(new CellRangeAddress(N0, N0, 0, 5));

            HSSFRow datarow3 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow3.HeightInPoints = 25;
            datarow3.CreateCell(0).SetCellValue(string.Empty);
            datarow3.GetCell(0).CellStyle = cellstyle_title_null;
            sheet1.AddMergedRegion(new CellRangeAddress(N0, N0, 0, 5));

            HSSFRow datarow4 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow4.HeightInPoints = 25;
            datarow4.CreateCell(0).SetCellValue(T._("设备信息"));
            datarow4.GetCell(0).CellStyle = cellstyle_title_time;
            sheet1.AddMergedRegion(new CellRangeAddress(N0, N0, 0, 5));

            // Each detail row holds up to three label/value pairs in columns 0 to 5. In this row
            // column 5 carries the start time and uses the date-time style.
            HSSFRow datarow5 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow5.HeightInPoints = 25;
            datarow5.CreateCell(0).SetCellValue(T._("设备型号"));
            datarow5.CreateCell(1).SetCellValue(loggerPar.ModelDesc);
            datarow5.CreateCell(2).SetCellValue(T._("记录间隔"));
            // The interval value is turned into text by Public.TimeToString and then passed
            // through getShortTimeDHMS before it is written.
            datarow5.CreateCell(3).SetCellValue(getShortTimeDHMS(Public.TimeToString(loggerPar.IntervalValue, true)));
            datarow5.CreateCell(4).SetCellValue(T._("启动时间"));
            datarow5.CreateCell(5).SetCellValue(loggerPar.LoggerStartTimeDSC);
            datarow5.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow5.GetCell(1).CellStyle = cellstyle_travel_black;
            datarow5.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow5.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow5.GetCell(4).CellStyle = cellstyle_travel_black;
            datarow5.GetCell(5).CellStyle = cellstyle_travel_blackNormal_topE;

            HSSFRow datarow6 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow6.HeightInPoints = 25;
            datarow6.CreateCell(0).SetCellValue(T._("总空间"));
            datarow6.CreateCell(1).SetCellValue(loggerPar.DevicerCapacityMax.ToString());
            datarow6.CreateCell(2).SetCellValue(T._("手动按键停止"));
            datarow6.CreateCell(3).SetCellValue(loggerPar.ButtonStopAllowDesc);
            datarow6.CreateCell(4).SetCellValue(T._("温度单位"));
            datarow6.CreateCell(5).SetCellValue(Public.Sensor1Unit);
            datarow6.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow6.GetCell(1).CellStyle = cellstyle_travel_black;
            datarow6.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow6.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow6.GetCell(4).CellStyle = cellstyle_travel_black;
            datarow6.GetCell(5).CellStyle = cellstyle_travel_blackNormal_topE;

            // When an availability flag is false, the value is written as Default.NotApplicable.
            // The storage and key-tone checks negate their flag while the alarm-tone check
            // doesn't; the branches are swapped but the result is the same.
            HSSFRow datarow7 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow7.HeightInPoints = 25;
            datarow7.CreateCell(0).SetCellValue(T._("存储方式"));
            if (!loggerPar.StroageModelAvailable)
            {
                datarow7.CreateCell(1).SetCellValue(LanroVel.Consts.Default.NotApplicable);
            }
            else
            {
                datarow7.CreateCell(1).SetCellValue(loggerPar.StroageModelDesc);
            }
            datarow7.CreateCell(2).SetCellValue(T._("报警音"));
    
            if (loggerPar.AlarmToneAllowAvailable)
            {
                datarow7.CreateCell(3).SetCellValue(loggerPar.AlarmToneAllowDesc);
            }
            else
            {
                datarow7.CreateCell(3).SetCellValue(Default.NotApplicable);
            }
            datarow7.CreateCell(4).SetCellValue(string.Empty);
            datarow7.CreateCell(5).SetCellValue(string.Empty);
            datarow7.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow7.GetCell(1).CellStyle = cellstyle_travel_black;

            // For model value 50 the alarm-tone label and value are grey instead of black.
            if ((int)loggerPar.ModelValue == 50)
            {
                datarow7.GetCell(2).CellStyle = cellstyle_travel_value_red;
                datarow7.GetCell(3).CellStyle = cellstyle_travel_value_red;
            }
            else
            {
                datarow7.GetCell(2).CellStyle = cellstyle_travel_black;
                datarow7.GetCell(3).CellStyle = cellstyle_travel_black;
            }
            datarow7.GetCell(4).CellStyle = cellstyle_travel_black;
            datarow7.GetCell(5).CellStyle = cellstyle_travel_blackNormal_topE;

            HSSFRow datarow8 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow8.HeightInPoints = 25;
            datarow8.CreateCell(0).SetCellValue(T._("按键提示音"));
            if (!loggerPar.KeyToneAllowAvailable)
            {
                datarow8.CreateCell(1).SetCellValue(LanroVel.Consts.Default.NotApplicable);
            }
            else
            {
                datarow8.CreateCell(1).SetCellValue(loggerPar.KeyToneAllowDesc);
            }
            datarow8.CreateCell(2).SetCellValue(T._("超限间隔缩短"));
            if (!loggerPar.IntervalShortenedAvailable)
            {
                datarow8.CreateCell(3).SetCellValue(Default.NotApplicable);
            }
            else
            {
                datarow8.CreateCell(3).SetCellValue(loggerPar.IntervalShortenedDesc);
            }
            datarow8.CreateCell(4).SetCellValue(string.Empty);
            datarow8.CreateCell(5).SetCellValue(string.Empty);
            if ( (int)loggerPar.ModelValue == 50)
            {
                datarow8.GetCell(0).CellStyle = cellstyle_travel_value_red;
                datarow8.GetCell(1).CellStyle = cellstyle_travel_value_red;
            }
            else
            {
                datarow8.GetCell(0).CellStyle = cellstyle_travel_black;
                datarow8.GetCell(1).CellStyle = cellstyle_travel_black;
            }
            // The interval-shortening pair is black only when the protocol version is 48, and grey
            // for every other value.
            if ((int)loggerPar.ProtocolVersion != 48)
            {
                datarow8.GetCell(2).CellStyle = cellstyle_travel_value_red;
                datarow8.GetCell(3).CellStyle = cellstyle_travel_value_red;
            }
            else
            {
                datarow8.GetCell(2).CellStyle = cellstyle_travel_black;
                datarow8.GetCell(3).CellStyle = cellstyle_travel_black;
            }
            datarow8.GetCell(4).CellStyle = cellstyle_travel_black;
            datarow8.GetCell(5).CellStyle = cellstyle_travel_black;


            HSSFRow datarow9 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow9.HeightInPoints = 25;
            datarow9.CreateCell(0).SetCellValue(T._("行程描述"));
            datarow9.GetCell(0).CellStyle = cellstyle_title_time;
            sheet1.AddMergedRegion(new CellRangeAddress(N0, N0, 0, 5));

            HSSFRow datarow10 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow10.HeightInPoints = 25;
            datarow10.CreateCell(0).SetCellValue(T._("序列号"));
            datarow10.CreateCell(1).SetCellValue(loggerPar.SerialNum);
            datarow10.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow10.GetCell(1).CellStyle = cellstyle_travel_black;

            HSSFRow datarow11 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow11.HeightInPoints = 25;
            datarow11.CreateCell(0).SetCellValue(T._("行程描述"));
            datarow11.CreateCell(1).SetCellValue(loggerPar.TravelDesc);
            datarow11.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow11.GetCell(1).CellStyle = cellstyle_travel_black;

            HSSFRow datarow12 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow12.HeightInPoints = 25;
            datarow12.CreateCell(0).SetCellValue(T._("报警设置"));
            datarow12.CreateCell(1).SetCellValue(T._("报警状态"));
            datarow12.CreateCell(2).SetCellValue(string.Empty);
            datarow12.GetCell(0).CellStyle = cellstyle_title_time;
            datarow12.GetCell(1).CellStyle = cellstyle_title_time;
            datarow12.GetCell(2).CellStyle = cellstyle_title_time;

            // limitRowStyle is reassigned for each alarm-limit row. All three cells of a row share
            // it, so the whole line is coloured together.
            HSSFCellStyle limitRowStyle;
            HSSFRow datarow13 = (HSSFRow)sheet1.CreateRow(++N0);
          
          
            // An upper limit equal to the value Public.UnsedUpperSensor1 returns for this logger
            // counts as unset: only the label is written, in black. Otherwise the limit is shown
            // to one decimal with the sensor unit (a limit of 8 becomes the label, then "8.0",
            // then the unit), and the row is red unless the status equals the normal text.
            if (loggerPar.UpperLimitTempValue[0] == Public.UnsedUpperSensor1(loggerPar))
            {
                limitRowStyle = cellstyle_insufficient_black_sheet1;
                datarow13.HeightInPoints = 25;
                datarow13.CreateCell(0).SetCellValue(T._("高于1:"));
                datarow13.CreateCell(1).SetCellValue(string.Empty);
                datarow13.CreateCell(2).SetCellValue(string.Empty);
                datarow13.GetCell(0).CellStyle = limitRowStyle;
                datarow13.GetCell(1).CellStyle = limitRowStyle;
                datarow13.GetCell(2).CellStyle = limitRowStyle;
            }
            else
            {
                // The status is compared as translated text, so it stays black only when
                // loggerPar's description matches the current T._ translation exactly.
                if (loggerPar.AlarmStatusUpTempDesc[0] == T._("正常"))
                {
                    limitRowStyle = cellstyle_insufficient_black_sheet1;
                }
                else
                {
                    limitRowStyle = cellstyle_insufficient_orange_sheet1;
                }
                datarow13.HeightInPoints = 25;
                datarow13.CreateCell(0).SetCellValue(T._("高于1:") + loggerPar.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                datarow13.CreateCell(1).SetCellValue(loggerPar.AlarmStatusUpTempDesc[0]);
                datarow13.CreateCell(2).SetCellValue(string.Empty);
                datarow13.GetCell(0).CellStyle = limitRowStyle;
                datarow13.GetCell(1).CellStyle = limitRowStyle;
                datarow13.GetCell(2).CellStyle = limitRowStyle;
            }

            // The ideal-range row carries only a grey label and always sits between the upper and
            // lower first-sensor limit rows.
            HSSFRow datarow14 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow14.HeightInPoints = 25;
            datarow14.CreateCell(0).SetCellValue(T._("理想区域"));
            datarow14.CreateCell(1).SetCellValue(string.Empty);
            datarow14.CreateCell(2).SetCellValue(string.Empty);
            datarow14.GetCell(0).CellStyle = cellstyle_insufficient_black_sheet1_DR0;
            datarow14.GetCell(1).CellStyle = cellstyle_insufficient_black_sheet1_DR0;
            datarow14.GetCell(2).CellStyle = cellstyle_insufficient_black_sheet1_DR0;

            HSSFRow datarow15;
            // The lower limit follows the same pattern, but a status that isn't normal uses the
            // blue, centred style instead of red.
            if (loggerPar.LowerLimitTempValue[0] == Public.UnsedLowerSensor1(loggerPar))
            {
                limitRowStyle = cellstyle_insufficient_black_sheet1;
                datarow15 = (HSSFRow)sheet1.CreateRow(++N0);
                datarow15.HeightInPoints = 25;
                datarow15.CreateCell(0).SetCellValue(T._("低于1:"));
                datarow15.CreateCell(1).SetCellValue(string.Empty);
                datarow15.CreateCell(2).SetCellValue(string.Empty);
                datarow15.GetCell(0).CellStyle = limitRowStyle;
                datarow15.GetCell(1).CellStyle = limitRowStyle;
                datarow15.GetCell(2).CellStyle = limitRowStyle;
            }
            else
            {
                if (loggerPar.AlarmStatusDownTempDesc[0] == T._("正常"))
                {
                    limitRowStyle = cellstyle_insufficient_black_sheet1;
                }
                else
                {
                    limitRowStyle = cellstyle_travel_value_orange_topE;
                }
                datarow15 = (HSSFRow)sheet1.CreateRow(++N0);
                datarow15.HeightInPoints = 25;
                datarow15.CreateCell(0).SetCellValue(T._("低于1:") + loggerPar.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit);
                datarow15.CreateCell(1).SetCellValue(loggerPar.AlarmStatusDownTempDesc[0]);
                datarow15.CreateCell(2).SetCellValue(string.Empty);
                datarow15.GetCell(0).CellStyle = limitRowStyle;
                datarow15.GetCell(1).CellStyle = limitRowStyle;
                datarow15.GetCell(2).CellStyle = limitRowStyle;
            }
     

            HSSFRow datarow17;
            // The three humidity-limit rows exist only when Sensor2AlarmAviable is set. Without
            // them every later summary row moves up by three; for example, the statistics heading
            // lands on row 15 instead of row 18.
            if (loggerPar.Sensor2AlarmAviable)
            {
                // The label-only form here needs the upper limit to equal both unused values from
                // Public. The lower-limit check below compares against those same values negated.
                if (loggerPar.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(loggerPar) && loggerPar.UpperLimitHumiValue[0] == Public.UnsedLowerSensor2(loggerPar))
                {
                    limitRowStyle = cellstyle_insufficient_black_sheet1;
                    datarow17 = (HSSFRow)sheet1.CreateRow(++N0);
                    datarow17.HeightInPoints = 25;
                    datarow17.CreateCell(0).SetCellValue(T._("高于:"));
                    datarow17.CreateCell(1).SetCellValue(string.Empty);
                    datarow17.CreateCell(2).SetCellValue(string.Empty);
                    datarow17.GetCell(0).CellStyle = limitRowStyle;
                    datarow17.GetCell(1).CellStyle = limitRowStyle;
                    datarow17.GetCell(2).CellStyle = limitRowStyle;
                }
                else
                {
                    if (loggerPar.AlarmStatusUpHumiDesc[0] == T._("正常"))
                    {
                        limitRowStyle = cellstyle_insufficient_black_sheet1;
                    }
                    else
                    {
                        limitRowStyle = cellstyle_insufficient_orange_sheet1;
                    }
                    datarow17 = (HSSFRow)sheet1.CreateRow(++N0);
                    datarow17.HeightInPoints = 25;
                    datarow17.CreateCell(0).SetCellValue(T._("高于:") + loggerPar.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                    datarow17.CreateCell(1).SetCellValue(loggerPar.AlarmStatusUpHumiDesc[0]);
                    datarow17.CreateCell(2).SetCellValue(string.Empty);
                    datarow17.GetCell(0).CellStyle = limitRowStyle;
                    datarow17.GetCell(1).CellStyle = limitRowStyle;
                    datarow17.GetCell(2).CellStyle = limitRowStyle;
                }

                // datarow16 sits between datarow17 and datarow18 on the sheet, because rows are
                // placed by N0 and not by variable name.
                HSSFRow datarow16 = (HSSFRow)sheet1.CreateRow(++N0);
                datarow16.HeightInPoints = 25;
                datarow16.CreateCell(0).SetCellValue(T._("理想区域"));
                datarow16.CreateCell(1).SetCellValue(string.Empty);
                datarow16.CreateCell(2).SetCellValue(string.Empty);
                datarow16.GetCell(0).CellStyle = cellstyle_insufficient_black_sheet1_DR0;
                datarow16.GetCell(1).CellStyle = cellstyle_insufficient_black_sheet1_DR0;
                datarow16.GetCell(2).CellStyle = cellstyle_insufficient_black_sheet1_DR0;

                HSSFRow datarow18;
                if (loggerPar.LowerLimitHumiValue[0] == -Public.UnsedUpperSensor2(loggerPar) && loggerPar.LowerLimitHumiValue[0] == -Public.UnsedLowerSensor2(loggerPar))
                {
                    limitRowStyle = cellstyle_insufficient_black_sheet1;
                    datarow18 = (HSSFRow)sheet1.CreateRow(++N0);
                    datarow18.HeightInPoints = 25;
                    datarow18.CreateCell(0).SetCellValue(T._("低于:"));
                    datarow18.CreateCell(1).SetCellValue(string.Empty);
                    datarow18.CreateCell(2).SetCellValue(string.Empty);
                    datarow18.GetCell(0).CellStyle = limitRowStyle;
                    datarow18.GetCell(1).CellStyle = limitRowStyle;
                    datarow18.GetCell(2).CellStyle = limitRowStyle;
                }
                else
                {
                    if (loggerPar.AlarmStatusDownHumiDesc[0] == T._("正常"))
                    {
                        limitRowStyle = cellstyle_insufficient_black_sheet1;
                    }
                    else
                    {
                        limitRowStyle = cellstyle_travel_value_orange_topE;
                    }
                    datarow18 = (HSSFRow)sheet1.CreateRow(++N0);
                    datarow18.HeightInPoints = 25;
                    datarow18.CreateCell(0).SetCellValue(T._("低于:") + loggerPar.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit);
                    datarow18.CreateCell(1).SetCellValue(loggerPar.AlarmStatusDownHumiDesc[0]);
                    datarow18.CreateCell(2).SetCellValue(string.Empty);
                    datarow18.GetCell(0).CellStyle = limitRowStyle;
                    datarow18.GetCell(1).CellStyle = limitRowStyle;
                    datarow18.GetCell(2).CellStyle = limitRowStyle;
                }
            }

            // When IsRecalculated is set on this instance, the statistics heading gets a
            // parenthesized recalculated suffix.
            HSSFRow datarow19 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow19.HeightInPoints = 25;
            string statistics = T._("统计信息");
            if (IsRecalculated)
            {
                statistics = T._("统计信息") + "(" + T._("重新计算") + ")";
            }
            datarow19.CreateCell(0).SetCellValue(statistics);
            datarow19.GetCell(0).CellStyle = cellstyle_title_time;
            sheet1.AddMergedRegion(new CellRangeAddress(N0, N0, 0, 5));

            HSSFRow datarow20 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow20.HeightInPoints = 25;
            // The record count is converted with ToString, and MKTDSC is passed as it is, so
            // neither value is written as a number that Excel can calculate with.
            datarow20.CreateCell(0).SetCellValue(T._("已记录次数"));
            datarow20.CreateCell(1).SetCellValue(loggerPar.RecordsNumberActual.ToString());
            datarow20.CreateCell(2).SetCellValue(string.Empty);
            datarow20.CreateCell(3).SetCellValue(T._("平均动力学温度(MKT)"));
            datarow20.CreateCell(4).SetCellValue(loggerPar.MKTDSC);
            datarow20.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow20.GetCell(1).CellStyle = cellstyle_travel_black;
            datarow20.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow20.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow20.GetCell(4).CellStyle = cellstyle_travel_black;
            HSSFRow datarow21 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow21.HeightInPoints = 25;
            datarow21.CreateCell(0).SetCellValue(T._("首条记录时间"));
            datarow21.CreateCell(1).SetCellValue(loggerPar.FirstRecordTimeDSC);
            datarow21.CreateCell(2).SetCellValue(string.Empty);
            datarow21.CreateCell(3).SetCellValue(T._("末条记录时间"));
            datarow21.CreateCell(4).SetCellValue(loggerPar.LastRecordTIimeDSC);
            datarow21.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow21.GetCell(1).CellStyle = cellstyle_travel_blackNormal_topE;
            datarow21.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow21.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow21.GetCell(4).CellStyle = cellstyle_travel_blackNormal_topE;
            HSSFRow datarow22 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow22.HeightInPoints = 25;
            datarow22.CreateCell(0).SetCellValue(T._("最大值") + "(" + Public.Sensor1Name + ")");
            // A maximum or minimum equal to Default.ErrorValueSoftware is written as not
            // applicable; otherwise loggerPar's preformatted text is used.
            if (loggerPar.MaxTemValue == LanroVel.Consts.Default.ErrorValueSoftware || loggerPar.MaxTemValue == Default.ErrorValueSoftware)
            {
                datarow22.CreateCell(1).SetCellValue(Default.NotApplicable);
            }
            else
            {
                datarow22.CreateCell(1).SetCellValue(loggerPar.MaxTemDSC);
            }
            datarow22.CreateCell(2).SetCellValue(string.Empty);
            datarow22.CreateCell(3).SetCellValue(T._("最小值")+ "(" + Public.Sensor1Name + ")");
            if (loggerPar.MinTemValue == LanroVel.Consts.Default.ErrorValueSoftware || loggerPar.MinTemValue == Default.ErrorValueSoftware)
            {
                datarow22.CreateCell(4).SetCellValue(Default.NotApplicable);
            }
            else
            {
                 datarow22.CreateCell(4).SetCellValue(loggerPar.MinTemDSC);
            }
            datarow22.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow22.GetCell(1).CellStyle = cellstyle_travel_blackNormal_topE;
            datarow22.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow22.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow22.GetCell(4).CellStyle = cellstyle_travel_blackNormal_topE;

            HSSFRow datarow23 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow23.HeightInPoints = 25;
            datarow23.CreateCell(0).SetCellValue(T._("平均值") + "(" + Public.Sensor1Name + ")");
            // Not applicable is written when either the average or the minimum equals the error
            // value, so an errored minimum also hides the average.
            if (loggerPar.AverageTemValue == LanroVel.Consts.Default.ErrorValueSoftware || loggerPar.MinTemValue == Default.ErrorValueSoftware)
            {
                datarow23.CreateCell(1).SetCellValue(Default.NotApplicable);
            }
            else
            {
                datarow23.CreateCell(1).SetCellValue(loggerPar.AverageTemDSC);
            }
            datarow23.CreateCell(2).SetCellValue(string.Empty);
            datarow23.CreateCell(3).SetCellValue(T._("记录时长"));
            datarow23.CreateCell(4).SetCellValue(loggerPar.ElapsedTimeDesc);
            datarow23.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow23.GetCell(1).CellStyle = cellstyle_travel_black;
            datarow23.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow23.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow23.GetCell(4).CellStyle = cellstyle_travel_black;

            HSSFRow datarow24 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow24.HeightInPoints = 25;
            datarow24.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor1Name + ")");
            datarow24.CreateCell(1).SetCellValue(loggerPar.FirstTiggeredTempDSC);
            datarow24.CreateCell(2).SetCellValue(string.Empty);
            datarow24.CreateCell(3).SetCellValue(string.Empty);
            datarow24.CreateCell(4).SetCellValue(string.Empty);
            datarow24.GetCell(0).CellStyle = cellstyle_travel_black;
            datarow24.GetCell(1).CellStyle = cellstyle_travel_black;
            datarow24.GetCell(2).CellStyle = cellstyle_travel_black;
            datarow24.GetCell(3).CellStyle = cellstyle_travel_black;
            datarow24.GetCell(4).CellStyle = cellstyle_travel_black;
            // The three second-sensor statistics rows are created before the branch, so this block
            // always ends on the same row whichever branch fills it.
            HSSFRow datarow25 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow25.HeightInPoints = 25;
            HSSFRow datarow26 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow26.HeightInPoints = 25;
            HSSFRow datarow27 = (HSSFRow)sheet1.CreateRow(++N0);
            datarow27.HeightInPoints = 25;
            // With alarm support, the second sensor's max, min and average get Public.Sensor2Unit
            // appended. Without it, all three rows show not applicable in grey.
            if (loggerPar.Sensor2AlarmAviable)
            {
                datarow25.CreateCell(0).SetCellValue(T._("最大值") + "(" + Public.Sensor2Name + ")");
                if (loggerPar.MaxHumiValue == LanroVel.Consts.Default.ErrorValueSoftware)
                {
                    datarow25.CreateCell(1).SetCellValue(Default.NotApplicable);
                }
                else
                {
                    datarow25.CreateCell(1).SetCellValue(loggerPar.MaxHumiDSC + Public.Sensor2Unit);
                }
                datarow25.CreateCell(2).SetCellValue(string.Empty);
                datarow25.CreateCell(3).SetCellValue(T._("最小值") + "(" + Public.Sensor2Name + ")");
                if (loggerPar.MinHumiValue == LanroVel.Consts.Default.ErrorValueSoftware)
                {
                    datarow25.CreateCell(4).SetCellValue(Default.NotApplicable);
                }
                else
                {
                    datarow25.CreateCell(4).SetCellValue(loggerPar.MinHumiDSC + Public.Sensor2Unit);
                }
                datarow25.GetCell(0).CellStyle = cellstyle_travel_black;
                datarow25.GetCell(1).CellStyle = cellstyle_travel_blackNormal_topE;
                datarow25.GetCell(2).CellStyle = cellstyle_travel_black;
                datarow25.GetCell(3).CellStyle = cellstyle_travel_black;
                datarow25.GetCell(4).CellStyle = cellstyle_travel_blackNormal_topE;

                datarow26.CreateCell(0).SetCellValue(T._("平均值") + "(" + Public.Sensor2Name + ")");
                if (loggerPar.AverageHumiValue == LanroVel.Consts.Default.ErrorValueSoftware)
                {
                    datarow26.CreateCell(1).SetCellValue(Default.NotApplicable);
                }
                else
                {
                    datarow26.CreateCell(1).SetCellValue(loggerPar.AverageHumiDSC + Public.Sensor2Unit);
                }
                datarow26.CreateCell(2).SetCellValue(string.Empty);
                datarow26.CreateCell(3).SetCellValue(string.Empty);
                datarow26.CreateCell(4).SetCellValue(string.Empty);
                datarow26.GetCell(0).CellStyle = cellstyle_travel_black;
                datarow26.GetCell(1).CellStyle = cellstyle_travel_black;
                datarow26.GetCell(2).CellStyle = cellstyle_travel_black;
                datarow26.GetCell(3).CellStyle = cellstyle_travel_black;
                datarow26.GetCell(4).CellStyle = cellstyle_travel_black;

                datarow27.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor2Name + ")");
                datarow27.CreateCell(1).SetCellValue(loggerPar.FirstTiggeredHumiDSC);
                datarow27.CreateCell(2).SetCellValue(string.Empty);
                datarow27.CreateCell(3).SetCellValue(string.Empty);
                datarow27.CreateCell(4).SetCellValue(string.Empty);
                datarow27.GetCell(0).CellStyle = cellstyle_travel_black;
                datarow27.GetCell(1).CellStyle = cellstyle_travel_black;
                datarow27.GetCell(2).CellStyle = cellstyle_travel_black;
                datarow27.GetCell(3).CellStyle = cellstyle_travel_black;
                datarow27.GetCell(4).CellStyle = cellstyle_travel_black;
            }
            else
            {
                datarow25.CreateCell(0).SetCellValue(T._("最大值") + "(" + Public.Sensor2Name + ")");
                datarow25.CreateCell(1).SetCellValue(Default.NotApplicable);
                datarow25.CreateCell(2).SetCellValue(string.Empty);
                datarow25.CreateCell(3).SetCellValue(T._("最小值") + "(" + Public.Sensor2Name + ")");
                datarow25.CreateCell(4).SetCellValue(Default.NotApplicable);
                datarow25.GetCell(0).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow25.GetCell(1).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow25.GetCell(2).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow25.GetCell(3).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow25.GetCell(4).CellStyle = cellstyle_insufficient_orange_sheet1_D0;

                datarow26.CreateCell(0).SetCellValue(T._("平均值") + "(" + Public.Sensor2Name + ")");
                datarow26.CreateCell(1).SetCellValue(Default.NotApplicable);
                datarow26.CreateCell(2).SetCellValue(string.Empty);
                datarow26.CreateCell(3).SetCellValue(string.Empty);
                datarow26.CreateCell(4).SetCellValue(string.Empty);
                datarow26.GetCell(0).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow26.GetCell(1).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow26.GetCell(2).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow26.GetCell(3).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow26.GetCell(4).CellStyle = cellstyle_insufficient_orange_sheet1_D0;

                datarow27.CreateCell(0).SetCellValue(T._("首次报警") + "(" + Public.Sensor2Name + ")");
                datarow27.CreateCell(1).SetCellValue(Default.NotApplicable);
                datarow27.CreateCell(2).SetCellValue(string.Empty);
                datarow27.CreateCell(3).SetCellValue(string.Empty);
                datarow27.CreateCell(4).SetCellValue(string.Empty);
                datarow27.GetCell(0).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow27.GetCell(1).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow27.GetCell(2).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow27.GetCell(3).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
                datarow27.GetCell(4).CellStyle = cellstyle_insufficient_orange_sheet1_D0;
            }
            #endregion

            // The reading table starts at the fixed row 28, not after N0. With the humidity-limit
            // rows the summary ends on row 26, leaving row 27 blank; without them it ends on row
            // 23, leaving rows 24 to 27 blank. Summary rows must stay below row 28 so they never
            // share an index with the table header.
            N1 = 28;
            #region 数据
            // The four-column header shows sequence, time, and each sensor's name followed by its
            // unit, in bold 10-point centred text.
            HSSFRow headerRow2 = (HSSFRow)sheet1.CreateRow(N1);
            HSSFCellStyle titleStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font1 = (HSSFFont)hssfworkbook.CreateFont();
            font1.FontHeightInPoints = 10;
            font1.Boldweight = (short)FontBoldWeight.Bold;
            titleStyle.SetFont(font1);
            titleStyle.Alignment = HorizontalAlignment.Center;
            headerRow2.CreateCell(0).SetCellValue(T._("序号"));
            headerRow2.GetCell(0).CellStyle = titleStyle;
            headerRow2.CreateCell(1).SetCellValue(T._("时间"));
            headerRow2.GetCell(1).CellStyle = titleStyle;
            headerRow2.CreateCell(2).SetCellValue(Public.Sensor1Name + Public.Sensor1Unit);
            headerRow2.GetCell(2).CellStyle = titleStyle;
            headerRow2.CreateCell(3).SetCellValue(Public.Sensor2Name + Public.Sensor2Unit);
            headerRow2.GetCell(3).CellStyle = titleStyle;
            // These placeholders make both variables definitely assigned, and every loop iteration
            // replaces them. After the loop cellstyle2 holds the last reading's value style, or
            // this blank style if RecordDT has no rows; it is then passed to the signature and
            // audit tables.
            HSSFCellStyle cellstyle2 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFCellStyle cellstyle1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            N1++;

            // Each DataRow must hold a float Value1 and bool Mark and Pause values, because these
            // are unboxed directly outside any try block. A different type or DBNull throws and
            // ends the export. Value2 is read only inside try blocks.
            foreach (DataRow dr in loggerPar.RecordDT.Rows)
            {
                HSSFRow dataRow = (HSSFRow)sheet1.CreateRow(N1);
                // Styles for the first sensor: the error value gives grey. Otherwise the limits
                // are inclusive, so with an upper limit of 8.0 and a lower limit of 2.0, a reading
                // of 8.0 is red, 2.0 is blue and 5.0 is black.
                if ((float)dr["Value1"] == LanroVel.Consts.Default.ErrorValueSoftware)
                {
                    cellstyle2 = cellstyle_travel_value_orange_Normal;
                    cellstyle1 = cellstyle2_orangefont;
                }
                else
                {
                    if ((float)dr["Value1"] >= loggerPar.UpperLimitTempValue[0])
                    {
                        cellstyle2 = cellstyle_insufficient_red_sheet2;
                        cellstyle1 = cellstyle_travel_value_red_topE;
                    }
                    else if ((float)dr["Value1"] <= loggerPar.LowerLimitTempValue[0])
                    {
                        cellstyle2 = cellstyle_travel_value_orange;
                        cellstyle1 = cellstyle_travel_value_orange_topE;
                    }
                    else
                    {
                        cellstyle2 = cellstyle_travel_value_black_topE;
                        cellstyle1 = cellstyle_travel_value_blackNormal_topE;
                    }
                }

                // The second sensor is checked only with alarm support. If Value2 can't be unboxed
                // as a float, the row falls back to black.
                if (loggerPar.Sensor2AlarmAviable)
                {
                    try
                    { 
                        // This is a reference comparison, so only a row still holding the black
                        // in-limit instance is refined. An error, over-limit or under-limit result
                        // from the first sensor wins; for example, a reading of 5.0 with a
                        // humidity of 80 against a humidity upper limit of 75 turns red.
                        if (cellstyle2 == cellstyle_travel_value_black_topE)
                        {
                            if ((float)dr["Value2"] >= loggerPar.UpperLimitHumiValue[0])
                            {
                                cellstyle2 = cellstyle_insufficient_red_sheet2;
                                cellstyle1 = cellstyle_travel_value_red_topE;
                            }
                            else if ((float)dr["Value2"] <= loggerPar.LowerLimitHumiValue[0])
                            {
                                cellstyle2 = cellstyle_travel_value_orange;
                                cellstyle1 = cellstyle_travel_value_orange_topE;
                            }
                            else
                            {
                                cellstyle2 = cellstyle_travel_value_black_topE;
                                cellstyle1 = cellstyle_travel_value_blackNormal_topE;
                            }
                        }
                    }
                    catch (Exception) 
                    {
                        cellstyle2 = cellstyle_travel_value_black_topE;
                        cellstyle1 = cellstyle_travel_value_blackNormal_topE;
                    }
                }
                // A marked reading is shown in bright green whatever its limit status, overriding
                // every choice above.
                if ((bool)dr["Mark"])
                {
                    cellstyle2 = cellstyle1_blackfont;
                    cellstyle1 = cellstyle2_bluefont;
                }
                //Cell1
                HSSFCell dr1 = (HSSFCell)dataRow.CreateCell(0);
                // The sequence number and the time are written as text, and the time uses the same
                // Default.DateTimeFormat as the time styles.
                string num = dr["num"].ToString();
                dr1.SetCellValue(num);
                dr1.CellStyle = cellstyle2;

                //Cell2
                HSSFCell dr2 = (HSSFCell)dataRow.CreateCell(1);
                string s = Convert.ToDateTime(dr["Time"]).ToString(Default.DateTimeFormat);
                dr2.SetCellValue(s);
                dr2.CellStyle = cellstyle1;

                // A paused reading shows the pause label in the first-sensor column. The
                // second-sensor column is not created, so both values are ignored.
                if ((bool)dr["Pause"])
                {
                    HSSFCell dr8 = (HSSFCell)dataRow.CreateCell(2);
                    dr8.SetCellValue(T._("暂停"));
                    dr8.CellStyle = cellstyle2;
                }
                else
                {
                    // An error value is written as the NC label instead of a number, in the row's
                    // value style.
                    if ((float)dr["Value1"] == Default.ErrorValueSoftware || (float)dr["Value1"] == Default.ErrorValueSoftware)
                    {
                        HSSFCell dr3 = (HSSFCell)dataRow.CreateCell(2);
                        dr3.SetCellValue(T._("NC"));
                        dr3.CellStyle = cellstyle2;
                    }
                    else
                    {
                        HSSFCell dr3 = (HSSFCell)dataRow.CreateCell(2);
                        // Values are stored as numbers rounded to one decimal, using the default
                        // round-half-to-even rule for midpoints: 4.25 becomes 4.2 and 4.26 becomes
                        // 4.3. The "0.0" format of the value styles then shows exactly one
                        // decimal.
                        double num3 = Math.Round(Convert.ToSingle(dr["Value1"]), 1);
                        dr3.SetCellValue(num3);
                        dr3.CellStyle = cellstyle2;
                    }

                    if (loggerPar.Sensor2AlarmAviable)
                    {
                        try
                        {
                            // Without second-sensor alarm support column 3 is never created, so
                            // the second value is left out of the table.
                            if ((float)dr["Value2"] == Default.ErrorValueSoftware || (float)dr["Value2"] == Default.ErrorValueSoftware)
                            {
                                HSSFCell dr4 = (HSSFCell)dataRow.CreateCell(3);
                                dr4.SetCellValue(T._("NC"));
                                dr4.CellStyle = cellstyle2;
                            }
                            else
                            {
                                HSSFCell dr4 = (HSSFCell)dataRow.CreateCell(3);
                                double num4 = Math.Round(Convert.ToSingle(dr["Value2"]), 1);
                                dr4.SetCellValue(num4);
                                dr4.CellStyle = cellstyle2;
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure while reading Value2 writes NC for this row instead of
                            // ending the export.
                            HSSFCell dr4 = (HSSFCell)dataRow.CreateCell(3);
                            dr4.SetCellValue(T._("NC"));
                            dr4.CellStyle = cellstyle2;
                        }
                    }
                }
                // N1 advances once per record, paused or not, so table rows map one to one onto
                // RecordDT rows starting at row 29.
                N1++;
            }

            //导出签注数据
            List<SignInfo> signInfos = Report.Helper.GetSignInfos(loggerPar);
            // The signature sheet is added only when the helper returns entries. Its table is
            // built by Report.Export.SignTableExcel using cellstyle2 as the loop left it.
            if (signInfos.Count > 0)
            {
                HSSFSheet sheet3 = (HSSFSheet)hssfworkbook.CreateSheet(T._("签注信息"));
                Report.Export.SignTableExcel(sheet3, cellstyle2, signInfos);
            }

            //导出操作日志
            List<UserLog> userLogs = Report.Helper.GetLogInfos(loggerPar);
            // The audit sheet is likewise added only when the helper returns log entries, with the
            // same cellstyle2.
            if (userLogs.Count > 0)
            {
                HSSFSheet sheet4 = (HSSFSheet)hssfworkbook.CreateSheet(T._("审计信息"));
                Report.Export.RecentLogsTableEXCEL(sheet4, cellstyle2, userLogs);
            }
            #endregion

            // The workbook is written into the stream, and Position is reset to 0 so a reader
            // starts at the beginning of the file.
            using (MemoryStream file = new MemoryStream())
            {
                hssfworkbook.Write(file);
                file.Flush();
                file.Position = 0;
                sheet1 = null;
                return file;
            }
        }
    }
}
