/*
 * Builds one .xls workbook with NPOI's HSSF classes that compares several devices side by side,
 * and writes it to path. It returns true once the file is written and false after logging any
 * exception. A statistics sheet gives each device two adjacent columns, a label and a value, and
 * fills one row per setting, statistic or alarm figure. Each value is either the device's own
 * value, a not-applicable text in normal style, or a grey not-applicable pair, chosen from the
 * device's availability flags, DeviceProtocolMode, AlarmModeTempValue and the unused-limit values
 * from Consts.Public. A data table sheet gives each device a column block sized by
 * dataTableColumnNumber and fills record rows through DataTableExcel. A third sheet holds only the
 * picture read from picPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanroVel.Models;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace LanroVel.Utils
{
    partial class ExportReport
    {
        /// <summary>
        /// 生成报告多个设备
        /// </summary>
        /// <param name="DL"></param>
        /// <param name="path"></param>
        /// <param name="picPath"></param>
        /// <returns></returns>
        public bool ExportExcelMultiple(List<LanroVel.Models.Parameters> DL, string path, string picPath)
        {

            // Every step, from reading the picture to writing the file, runs inside this try. Any
            // exception, such as a null DL, a missing picPath, an unwritable path or a too-wide
            // sheet, ends the method through the catch block, which logs it and returns false. The
            // workbook is only copied to disk in the last step, so a failure while building cells
            // leaves no new output file behind.
            try
            {
                // Scratch string that is reused by the maximum, minimum and average rows. Each of
                // those rows resets it to empty per device before combining the sensor 1 part and
                // the optional sensor 2 part into one value cell.
                string Data = string.Empty;

                // HSSFWorkbook produces the legacy binary Excel format, which caps a sheet at 256
                // columns. The three CreateSheet calls fix the tab order: statistics first, data
                // table second, curve picture third. All fonts, styles and pictures below are
                // registered on this one workbook object and can only be used by its own cells.
                HSSFWorkbook workbook = new HSSFWorkbook();
                HSSFSheet StatisticSheet = (HSSFSheet)workbook.CreateSheet(T._("统计信息"));
                HSSFSheet DataTableSheet = (HSSFSheet)workbook.CreateSheet(T._("数据表"));
                HSSFSheet GraphSheet = (HSSFSheet)workbook.CreateSheet(T._("曲线图"));

                // NPOI column widths are in 1/256 of a character width, so 6400 gives about 25
                // characters per column. The 140 widened columns cover 70 devices at two columns
                // each. Devices beyond the 70th keep the default width.
                for (int i = 0; i < 140; i++)
                {
                    StatisticSheet.SetColumnWidth(i, 6400);
                }

                
                // RowNumber marks the first row of a sheet section. NewRowNumber is advanced once
                // per statistics row, and each AddMergedRegion call uses it so that the merge
                // targets the row just created.
                int RowNumber, NewRowNumber;

                RowNumber = 0;
                // Both counters start at 0, so the statistics title lands on the first row. The
                // picture file is read next, before any cell is written, so a missing picPath
                // fails the export early. The picture is then added as JPEG, anchored at the
                // top-left of the curve sheet, and resized to its own proportions by Resize, which
                // replaces the initial corner coordinates.
                NewRowNumber = 0;

                //读取图片
                byte[] bytes = System.IO.File.ReadAllBytes(picPath);

                //向excel中加入一张图片，需要绑定到具体的控件中才能显示  
                int pictureIdx = workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);

                //在曲线图sheet中增加图片空间  
                HSSFPatriarch patriarch = (HSSFPatriarch)GraphSheet.CreateDrawingPatriarch();

                //设置图片坐标位置 ，对图片左坐上角的坐标位置进行定位，同时定位到右下角坐标位置，从而控制图片的合适大小  
                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 1023, 0, 0, 0, 1, 3);

                //把图片插入到相应的坐标位置  
                HSSFPicture pict = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIdx);

                //按照比例显示图片  
                pict.Resize();

                //Worksheet字体设置
                HSSFFont GreenFont = (HSSFFont)workbook.CreateFont();
                // Five separately created fonts differing only in colour, taken from the HSSF
                // palette indices. They are shared by the coloured styles below: green, black,
                // red, blue and 50 percent grey.
                GreenFont.Color = NPOI.HSSF.Util.HSSFColor.BrightGreen.Index;

                HSSFFont BlackFont = (HSSFFont)workbook.CreateFont();
                BlackFont.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;

                HSSFFont RedFont = (HSSFFont)workbook.CreateFont();
                RedFont.Color = NPOI.HSSF.Util.HSSFColor.Red.Index;

                HSSFFont BluleFont = (HSSFFont)workbook.CreateFont();
                BluleFont.Color = NPOI.HSSF.Util.HSSFColor.Blue.Index;

                HSSFFont GreyFont = (HSSFFont)workbook.CreateFont();
                GreyFont.Color = NPOI.HSSF.Util.HSSFColor.Grey50Percent.Index;

                // Style for the report title cell: 20-point font, centred. On the file format's
                // weight scale, 400 is normal and 700 is bold. The weights 400, 300, 200 and 100
                // set in this block therefore do not produce bold text, unlike FontBoldWeight.Bold
                // used for the data table headers.
                HSSFCellStyle CellStyleCentered = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont FontCentered = (HSSFFont)workbook.CreateFont();
                FontCentered.FontHeightInPoints = 20;
                FontCentered.Boldweight = 400;
                CellStyleCentered.SetFont(FontCentered);
                CellStyleCentered.Alignment = HorizontalAlignment.Center;

                // Style for the per-device heading rows, such as the device line and the section
                // captions. It uses a 15-point left-aligned font, and each of those cells is
                // merged across the device's two columns.
                HSSFCellStyle CellStyleCentered1 = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont FontCentered1 = (HSSFFont)workbook.CreateFont();
                FontCentered1.FontHeightInPoints = 15;
                FontCentered1.Boldweight = 300;
                CellStyleCentered1.SetFont(FontCentered1);
                CellStyleCentered1.Alignment = HorizontalAlignment.Left;

                HSSFCellStyle CellStyleDC = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont FontDC = (HSSFFont)workbook.CreateFont();
                FontDC.Color = RedFont.Color;
                FontDC.FontHeightInPoints = 14;
                FontDC.Boldweight = 100;
                CellStyleDC.SetFont(FontDC);
                CellStyleDC.Alignment = HorizontalAlignment.Right;

                // Style for the file-creation line under the title: a 14-point centred font, black
                // by default.
                HSSFCellStyle CellStyleDC1 = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont FontDC1 = (HSSFFont)workbook.CreateFont();
                FontDC1.FontHeightInPoints = 14;
                FontDC1.Boldweight = 100;
                CellStyleDC1.SetFont(FontDC1);
                CellStyleDC1.Alignment = HorizontalAlignment.Center;

                // Default style for nearly every label and value cell on the statistics sheet: a
                // 10-point left-aligned font carrying the built-in "0.0" number format. String
                // values written with it are shown as text, because number formats apply only to
                // numeric cells.
                HSSFCellStyle CellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont Font = (HSSFFont)workbook.CreateFont();
                Font.FontHeightInPoints = 10;
                Font.Boldweight = 200;
                CellStyle.SetFont(Font);
                CellStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                CellStyle.Alignment = HorizontalAlignment.Left;

                // Custom format strings such as DateTimeFormat are not built-in, so they go
                // through this workbook-level data format table. GetFormat returns the format's
                // index and adds the format to the table when it is not yet present.
                HSSFDataFormat dataformat = (HSSFDataFormat)workbook.CreateDataFormat();

                // The five date-time styles CellStylePieceT, PieceH, TU1, TL1 and TU2 differ only
                // in font colour: green, grey, red, blue and black. They are passed to
                // DataTableExcel together with their numeric counterparts. CellStylePieceH also
                // styles the grey not-applicable pairs on the statistics sheet.
                HSSFCellStyle CellStylePieceT = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStylePieceT.DataFormat = dataformat.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                CellStylePieceT.Alignment = HorizontalAlignment.Left;
                CellStylePieceT.SetFont(GreenFont);

                HSSFCellStyle CellStylePieceH = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStylePieceH.DataFormat = dataformat.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                CellStylePieceH.Alignment = HorizontalAlignment.Left;
                CellStylePieceH.SetFont(GreyFont);

                HSSFCellStyle CellStyleTU1 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleTU1.DataFormat = dataformat.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                CellStyleTU1.Alignment = HorizontalAlignment.Left;
                CellStyleTU1.SetFont(RedFont);

                HSSFCellStyle CellStyleTL1 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleTL1.DataFormat = dataformat.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                CellStyleTL1.Alignment = HorizontalAlignment.Left;
                CellStyleTL1.SetFont(BluleFont);

                HSSFCellStyle CellStyleTU2 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleTU2.DataFormat = dataformat.GetFormat(LanroVel.Consts.Default.DateTimeFormat);
                CellStyleTU2.Alignment = HorizontalAlignment.Left;
                CellStyleTU2.SetFont(BlackFont);

                // Numeric counterparts of the coloured date-time styles, using the same five font
                // colours with the "0.0" format. The ten styles are handed to DataTableExcel in
                // pairs, numeric style first and date-time style second, in the order grey, red,
                // black, blue, green.
                HSSFCellStyle CellStyleDataPieceT = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataPieceT.Alignment = HorizontalAlignment.Left;
                CellStyleDataPieceT.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                CellStyleDataPieceT.SetFont(GreenFont);

                HSSFCellStyle CellStyleDataPieceH = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataPieceH.Alignment = HorizontalAlignment.Left;
                CellStyleDataPieceH.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                CellStyleDataPieceH.SetFont(GreyFont);

                HSSFCellStyle CellStyleDataTU1 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataTU1.Alignment = HorizontalAlignment.Left;
                CellStyleDataTU1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                CellStyleDataTU1.SetFont(RedFont);

                HSSFCellStyle CellStyleDataTL1 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataTL1.Alignment = HorizontalAlignment.Left;
                CellStyleDataTL1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                CellStyleDataTL1.SetFont(BluleFont);

                HSSFCellStyle CellStyleDataTU2 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataTU2.Alignment = HorizontalAlignment.Left;
                CellStyleDataTU2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.0");
                CellStyleDataTU2.SetFont(BlackFont);

                HSSFCellStyle CellStyleDataTL2 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataTL2.Alignment = HorizontalAlignment.Left;
                CellStyleDataTL2.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0");
                CellStyleDataTL2.SetFont(RedFont);

                HSSFCellStyle CellStyleDataHU1 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataHU1.Alignment = HorizontalAlignment.Left;
                CellStyleDataHU1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0");
                CellStyleDataHU1.SetFont(BluleFont);

                HSSFCellStyle CellStyleDataHL1 = (HSSFCellStyle)workbook.CreateCellStyle();
                CellStyleDataHL1.Alignment = HorizontalAlignment.Left;
                CellStyleDataHL1.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0");
                CellStyleDataHL1.SetFont(BlackFont);


                // Replaces the workbook's document summary property set so that its company field
                // is written as an empty string.
                NPOI.HPSF.DocumentSummaryInformation DocumentSummaryInformationMuli = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                DocumentSummaryInformationMuli.Company = "";
                workbook.DocumentSummaryInformation = DocumentSummaryInformationMuli;

                // The summary property set likewise gets empty author, application, last author,
                // comments, title and subject. Only CreateDateTime carries a value, the local time
                // when the report is built.
                NPOI.HPSF.SummaryInformation SummaryInformationMuli = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
                SummaryInformationMuli.Author = "";
                SummaryInformationMuli.ApplicationName = "";
                SummaryInformationMuli.LastAuthor = "";
                SummaryInformationMuli.Comments = "";
                SummaryInformationMuli.Title = "";
                SummaryInformationMuli.Subject = "";
                SummaryInformationMuli.CreateDateTime = DateTime.Now;
                workbook.SummaryInformation = SummaryInformationMuli;

                #region 统计
                // Row 0 holds the report title in column 0. The row is 25 points tall, like every
                // statistics row.
                HSSFRow StatishData1 = (HSSFRow)StatisticSheet.CreateRow(RowNumber);
                StatishData1.HeightInPoints = 25;
                StatishData1.CreateCell(0).SetCellValue(T._("数据报告"));
                StatishData1.GetCell(0).CellStyle = CellStyleCentered;
                // The title is merged from column 0 to column DL.Count * 2. For three devices,
                // which use columns 0 to 5, the merge spans columns 0 to 6. Only the top-left
                // cell's value is shown in a merged region. With 128 devices the end column would
                // be 256, beyond the .xls limit, and the export would fail into the catch block.
                StatisticSheet.AddMergedRegion(new CellRangeAddress(RowNumber, RowNumber, 0, DL.Count * 2)); //下载记录		

                // The assignment inside the CreateRow argument both picks the row index (1 here)
                // and stores it in NewRowNumber for the merge below. Each later row repeats the
                // pattern to move one row down, so inserting a row anywhere shifts all the rows
                // after it.
                HSSFRow StatishData34 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = RowNumber + 1);
                StatishData34.HeightInPoints = 25;
                // The created-at text combines the T._ label with the local time formatted by
                // Consts.Default.DateTimeFormat. It is merged over the same span as the title.
                StatishData34.CreateCell(0).SetCellValue(T._("文件创建于:") + DateTime.Now.ToString(LanroVel.Consts.Default.DateTimeFormat));
                StatishData34.GetCell(0).CellStyle = CellStyleDC1;
                StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, 0, DL.Count * 2));

                // Device heading row. Device i owns columns 2i and 2i+1 for the whole statistics
                // sheet: the even column holds labels and the odd column holds values.
                HSSFRow StatishData2 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData2.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // The heading concatenates the label, the 1-based device number, a colon and
                    // space, then SerialNum and TravelNum directly with no separator. For the
                    // second device with SerialNum "A1" and TravelNum "T7", the text ends in "2:
                    // A1T7".
                    StatishData2.CreateCell(i * 2).SetCellValue(T._("设备型号") + (i + 1) + ": " + DL[i].SerialNum + DL[i].TravelNum);
                    StatishData2.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }


                // Section caption row. Each device gets the same caption text merged across its
                // two columns.
                HSSFRow StatishData = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData.CreateCell(i * 2).SetCellValue(T._("设备信息"));
                    StatishData.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                // From here on, most rows follow one shape per device: label in column 2i, value
                // in column 2i+1, and both cells given the same style. Here ModelDesc is written
                // without any condition.
                HSSFRow StatishData3 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData3.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData3.CreateCell(i * 2).SetCellValue(T._("设备型号"));
                    StatishData3.CreateCell(1 + i * 2).SetCellValue(DL[i].ModelDesc);
                    StatishData3.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData3.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData5 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData5.HeightInPoints = 25;

                // The record interval value comes from IntervalDesc, a text that is already
                // formatted, so the cell holds a string rather than a number.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData5.CreateCell(i * 2).SetCellValue(T._("记录间隔"));
                    StatishData5.CreateCell(1 + i * 2).SetCellValue(DL[i].IntervalDesc);
                    StatishData5.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData5.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData31 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData31.HeightInPoints = 25;

                // Every device gets the same unit text, Consts.Public.Sensor1Unit, rather than a
                // value read from DL[i].
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData31.CreateCell(i * 2).SetCellValue(T._("温度单位"));
                    StatishData31.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Public.Sensor1Unit);
                    StatishData31.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData31.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData12 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData12.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData12.CreateCell(i * 2).SetCellValue(T._("传感器类型"));

                    // SensorTypeTempDesc is shown only when ModelValue equals 21. Any other model
                    // gets the NotApplicable text, but keeps the normal style rather than the grey
                    // one.
                    if (DL[i].ModelValue == 21)
                    {
                        StatishData12.CreateCell(1 + i * 2).SetCellValue(DL[i].SensorTypeTempDesc);
                    }
                    else
                    {
                        StatishData12.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }

                    StatishData12.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData12.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData7 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData7.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // When StartModelAvailable is false, the label is still written, so the rows
                    // line up across devices. The value becomes NotApplicable, and both cells get
                    // the grey CellStylePieceH. Many of the following rows repeat this
                    // available/grey pattern with their own flag.
                    if (DL[i].StartModelAvailable)
                    {
                        StatishData7.CreateCell(i * 2).SetCellValue(T._("启动模式"));
                        StatishData7.CreateCell(1 + i * 2).SetCellValue(DL[i].StartModelDesc);

                        StatishData7.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData7.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData7.CreateCell(i * 2).SetCellValue(T._("启动模式"));
                        StatishData7.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData7.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData7.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData8 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData8.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // There are three outcomes here. If the flag is set and ModelValue is 21,
                    // RepeatedlyStartDesc is shown. If the flag is set and the model differs,
                    // NotApplicable is shown in normal style. If the flag is clear, NotApplicable
                    // is shown with both cells grey.
                    if (DL[i].RepeatedlyStartAvailable)
                    {
                        StatishData8.CreateCell(i * 2).SetCellValue(T._("多重启动"));

                        if (DL[i].ModelValue == 21)
                        {
                            StatishData8.CreateCell(1 + i * 2).SetCellValue(DL[i].RepeatedlyStartDesc);
                        }
                        else
                        {
                            StatishData8.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }

                        StatishData8.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData8.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }

                    else
                    {
                        StatishData8.CreateCell(i * 2).SetCellValue(T._("多重启动"));
                        StatishData8.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData8.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData8.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }

                }

                HSSFRow StatishData32 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData32.HeightInPoints = 25;

                // The firmware version text is written unconditionally in normal style.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData32.CreateCell(i * 2).SetCellValue(T._("版本"));
                    StatishData32.CreateCell(1 + i * 2).SetCellValue(DL[i].FirmwareVersionDesc);
                    StatishData32.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData32.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData10 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData10.HeightInPoints = 25;

                // The start-delay text DelayTimeDSC is written unconditionally, with no
                // availability check.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData10.CreateCell(i * 2).SetCellValue(T._("启动延时"));
                    StatishData10.CreateCell(1 + i * 2).SetCellValue(DL[i].DelayTimeDSC);

                    StatishData10.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData10.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData9 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData9.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // This row follows the same three-way rule as the multiple-start row, using
                    // PauseAllowAvailable and PauseAllowDesc, with the same ModelValue 21 check.
                    if (DL[i].PauseAllowAvailable)
                    {
                        StatishData9.CreateCell(i * 2).SetCellValue(T._("允许暂停"));

                        if (DL[i].ModelValue == 21)
                            StatishData9.CreateCell(1 + i * 2).SetCellValue(DL[i].PauseAllowDesc);
                        else
                            StatishData9.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData9.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData9.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData9.CreateCell(i * 2).SetCellValue(T._("允许暂停"));
                        StatishData9.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData9.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData9.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData13 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData13.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // The time zone shows TimeZoneDesc when TimeZoneAvailable is set. Otherwise
                    // the row gets the grey not-applicable pair.
                    if (DL[i].TimeZoneAvailable)
                    {
                        StatishData13.CreateCell(i * 2).SetCellValue(T._("时区"));
                        StatishData13.CreateCell(1 + i * 2).SetCellValue(DL[i].TimeZoneDesc);
                        StatishData13.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData13.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData13.CreateCell(i * 2).SetCellValue(T._("时区"));
                        StatishData13.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData13.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData13.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

            
                HSSFRow StatishData14 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData14.HeightInPoints = 25;

                //手动按键停止
                for (int i = 0; i < DL.Count; i++)
                {
                    // The manual button-stop row uses ButtonStopAllowAvailable to choose between
                    // ButtonStopAllowDesc and the grey not-applicable pair.
                    if (DL[i].ButtonStopAllowAvailable)
                    {
                        StatishData14.CreateCell(i * 2).SetCellValue(T._("手动按键停止"));
                        StatishData14.CreateCell(1 + i * 2).SetCellValue(DL[i].ButtonStopAllowDesc);

                        StatishData14.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData14.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData14.CreateCell(i * 2).SetCellValue(T._("手动按键停止"));
                        StatishData14.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData14.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData14.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData15 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData15.HeightInPoints = 25;

                //按键提示音
                for (int i = 0; i < DL.Count; i++)
                {

                    // The key-tone row uses the same availability pattern, with
                    // KeyToneAllowAvailable and KeyToneAllowDesc.
                    if (DL[i].KeyToneAllowAvailable)
                    {
                        StatishData15.CreateCell(i * 2).SetCellValue(T._("按键提示音"));
                        StatishData15.CreateCell(1 + i * 2).SetCellValue(DL[i].KeyToneAllowDesc);
                        StatishData15.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData15.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData15.CreateCell(i * 2).SetCellValue(T._("按键提示音"));
                        StatishData15.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData15.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData15.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData16 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData16.HeightInPoints = 25;

                //报警蜂鸣器
                for (int i = 0; i < DL.Count; i++)
                {
                    // The alarm-tone row is labelled with the same T._ text as the alarm section
                    // captions further down. Its value is AlarmToneAllowDesc, or the grey
                    // not-applicable pair when AlarmToneAllowAvailable is false.
                    if (DL[i].AlarmToneAllowAvailable)
                    {
                        StatishData16.CreateCell(i * 2).SetCellValue(T._("报警"));
                        StatishData16.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmToneAllowDesc);

                        StatishData16.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData16.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData16.CreateCell(i * 2).SetCellValue(T._("报警"));
                        StatishData16.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData16.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData16.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData17 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData17.HeightInPoints = 25;

                //存储方式
                for (int i = 0; i < DL.Count; i++)
                {
                    // The storage-mode row shows StroageModelDesc when StroageModelAvailable is
                    // set, and the grey pair otherwise.
                    if (DL[i].StroageModelAvailable)
                    {
                        StatishData17.CreateCell(i * 2).SetCellValue(T._("存储方式"));
                        StatishData17.CreateCell(1 + i * 2).SetCellValue(DL[i].StroageModelDesc);
                        StatishData17.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData17.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData17.CreateCell(i * 2).SetCellValue(T._("存储方式"));
                        StatishData17.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData17.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData17.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData33 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData33.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    if (DL[i].IntervalShortenedAvailable)
                    {
                        // The label wording depends on the runtime type. USBParameters instances
                        // get one phrasing and every other Parameters subtype gets another. The
                        // same type check is repeated in the grey branch, so both branches label
                        // identically.
                        if (DL[i] is LanroVel.Models.USBParameters)
                            StatishData33.CreateCell(i * 2).SetCellValue(T._("超限后间隔缩短"));
                        else
                            StatishData33.CreateCell(i * 2).SetCellValue(T._("超限间隔缩短"));
                        StatishData33.CreateCell(1 + i * 2).SetCellValue(DL[i].IntervalShortenedDesc);
                        StatishData33.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData33.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        if (DL[i] is LanroVel.Models.USBParameters)
                            StatishData33.CreateCell(i * 2).SetCellValue(T._("超限后间隔缩短"));
                        else
                            StatishData33.CreateCell(i * 2).SetCellValue(T._("超限间隔缩短"));
                        StatishData33.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData33.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData33.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData23 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData23.HeightInPoints = 25;
                // Caption row for the trip section. It is merged per device like the other
                // captions.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData23.CreateCell(i * 2).SetCellValue(T._("行程描述"));
                    StatishData23.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                HSSFRow StatishData24 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData24.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // TravelNum is shown only when TravelNumAvailable is set. The device heading
                    // row above concatenates TravelNum regardless of this flag.
                    if (DL[i].TravelNumAvailable)
                    {
                        StatishData24.CreateCell(i * 2).SetCellValue(T._("行程编码"));
                        StatishData24.CreateCell(1 + i * 2).SetCellValue(DL[i].TravelNum);
                        StatishData24.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData24.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData24.CreateCell(i * 2).SetCellValue(T._("行程编码"));
                        StatishData24.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData24.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData24.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData25 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData25.HeightInPoints = 25;

                // TravelDesc is written for every device, with no availability check.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData25.CreateCell(i * 2).SetCellValue(T._("行程描述"));
                    StatishData25.CreateCell(1 + i * 2).SetCellValue(DL[i].TravelDesc);
                    StatishData25.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData25.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData4 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData4.HeightInPoints = 25;

                // Caption row for the statistics section, which covers the values and record
                // counts that follow.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData4.CreateCell(i * 2).SetCellValue(T._("统计信息"));
                    StatishData4.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                HSSFRow StatishData18 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData18.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData18.CreateCell(i * 2).SetCellValue(T._("最大值"));
                    Data = string.Empty;

                    // A reading equal to either unused-limit value returned by Consts.Public for
                    // this device counts as having no data, and is replaced by NotApplicable.
                    // Otherwise the formatted MaxTemDSC text is appended to the empty Data string.
                    if (DL[i].MaxTemValue == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].MaxTemValue == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                    {
                        Data = LanroVel.Consts.Default.NotApplicable;
                    }
                    else
                    {
                        Data += DL[i].MaxTemDSC;
                    }
                    
                    // When Sensor2AlarmAviable is set, a slash and the sensor 2 part are appended.
                    // With MaxTemDSC "12.5" and MaxHumiDSC "40.0", the cell reads "12.5/40.0"
                    // followed by Sensor2Unit. If the temperature is a sentinel, the cell reads
                    // the NotApplicable text, a slash, and then the humidity part.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].MaxHumiValue == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].MaxHumiValue == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                        {
                            Data = (Data + "/" + LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            Data = (Data + "/" + DL[i].MaxHumiDSC + LanroVel.Consts.Public.Sensor2Unit);
                        }
                    }


                    StatishData18.CreateCell(1 + i * 2).SetCellValue(Data);
                    StatishData18.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData18.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData19 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData19.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData19.CreateCell(i * 2).SetCellValue(T._("最小值"));
                    Data = string.Empty;

                    // The minimum row builds its value the same way as the maximum row, from
                    // MinTemValue and MinHumiValue and their DSC texts. Data is reset first so the
                    // previous device's text does not carry over.
                    if (DL[i].MinTemValue == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].MinTemValue == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                    {
                        Data = LanroVel.Consts.Default.NotApplicable;
                    }
                    else
                    {
                        Data += DL[i].MinTemDSC;
                    }

                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].MinHumiValue == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].MinHumiValue == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                        {
                            Data = (Data + "/" + LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            Data = (Data + "/" + DL[i].MinHumiDSC + LanroVel.Consts.Public.Sensor2Unit);
                        }
                    }


                    StatishData19.CreateCell(1 + i * 2).SetCellValue(Data);
                    StatishData19.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData19.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData20 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData20.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData20.CreateCell(i * 2).SetCellValue(T._("平均值"));
                    Data = string.Empty;

                    // The average row uses the same two-part rule with AverageTemValue and
                    // AverageHumiValue. Each part is compared with both unused-limit values of its
                    // own sensor.
                    if (DL[i].AverageTemValue == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].AverageTemValue == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                    {
                        Data = LanroVel.Consts.Default.NotApplicable;
                    }
                    else
                    {
                        Data += DL[i].AverageTemDSC;
                    }
                    
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AverageHumiValue == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].AverageHumiValue == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                        {
                            Data = (Data + "/" + LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            Data = (Data + "/" + DL[i].AverageHumiDSC + LanroVel.Consts.Public.Sensor2Unit);
                        }
                    }

                    StatishData20.CreateCell(1 + i * 2).SetCellValue(Data);
                    StatishData20.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData20.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                HSSFRow StatishData30 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData30.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    if (DL[i].MKTAvailable)
                    {
                        StatishData30.CreateCell(i * 2).SetCellValue(T._("平均动力学温度(MKT)"));
                        // If MKTAvailable is set, MKTValue is compared with the lower unused value
                        // of sensor 1 and the lower unused value of sensor 2. On a match the cell
                        // shows NotApplicable. Otherwise it shows MKTDSC followed by Sensor1Unit.
                        if (DL[i].MKTValue == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]) || DL[i].MKTValue == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                        {
                            StatishData30.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            StatishData30.CreateCell(1 + i * 2).SetCellValue(DL[i].MKTDSC + LanroVel.Consts.Public.Sensor1Unit);
                        }
                        StatishData30.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData30.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData30.CreateCell(i * 2).SetCellValue(T._("平均动力学温度(MKT)"));
                        StatishData30.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData30.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData30.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData62 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData62.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // This row shows StopModeActualDesc, gated by StopModeActualAvailable.
                    if (DL[i].StopModeActualAvailable)
                    {
                        StatishData62.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        StatishData62.CreateCell(1 + i * 2).SetCellValue(DL[i].StopModeActualDesc);
                        StatishData62.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData62.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData62.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        StatishData62.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData62.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData62.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }


                HSSFRow StatishData61 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData61.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // This row carries the same label as the row above, but shows StopModeSetDesc,
                    // gated by StopModeSetAvailable.
                    if (DL[i].StopModeSetAvailable)
                    {
                        StatishData61.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        StatishData61.CreateCell(1 + i * 2).SetCellValue(DL[i].StopModeSetDesc);
                        StatishData61.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData61.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData61.CreateCell(i * 2).SetCellValue(T._("停止模式"));
                        StatishData61.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData61.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData61.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }


                //数据点数
                HSSFRow StatishData21 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData21.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData21.CreateCell(i * 2).SetCellValue(T._("数据点数"));
                    // RecordsNumberActual is converted with ToString before it is stored, so the
                    // count lands as a text cell rather than a number.
                    HSSFCell hssfCell1 = (HSSFCell)StatishData21.CreateCell(1 + i * 2);
                    hssfCell1.SetCellValue((DL[i].RecordsNumberActual).ToString());
                    StatishData21.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData21.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //首条记录时间
                HSSFRow StatishData27 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData27.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // The first-record time comes in as the preformatted FirstRecordTimeDSC
                    // string. The date-time data formats are not involved here.
                    StatishData27.CreateCell(i * 2).SetCellValue(T._("首条记录时间"));

                    StatishData27.CreateCell(1 + i * 2).SetCellValue(DL[i].FirstRecordTimeDSC);

                    StatishData27.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData27.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //末条记录时间
                HSSFRow StatishData28 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData28.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData28.CreateCell(i * 2).SetCellValue(T._("末条记录时间"));
                    // The last-record time is taken from LastRecordTIimeDSC, also as text.
                    StatishData28.CreateCell(1 + i * 2).SetCellValue(DL[i].LastRecordTIimeDSC);

                    StatishData28.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData28.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //记录时长
                HSSFRow StatishData29 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData29.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData29.CreateCell(i * 2).SetCellValue(T._("记录时长"));
                    // The recording duration is written as the ElapsedTimeDesc text.
                    StatishData29.CreateCell(1 + i * 2).SetCellValue(DL[i].ElapsedTimeDesc);

                    StatishData29.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData29.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //首次报警（仅sensor1）
                HSSFRow statishData261 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData261.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // The label carries Consts.Public.Sensor1Name in parentheses. Only a
                    // DeviceProtocolMode of 0 shows FirstTiggeredTempDSC. Any other mode gives the
                    // grey not-applicable pair.
                    if (DL[i].DeviceProtocolMode == 0) //新协议无此功能
                    {
                        statishData261.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + LanroVel.Consts.Public.Sensor1Name + ")");
                        statishData261.CreateCell(1 + i * 2).SetCellValue(DL[i].FirstTiggeredTempDSC);

                        statishData261.GetCell(i * 2).CellStyle = CellStyle;
                        statishData261.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData261.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + LanroVel.Consts.Public.Sensor1Name + ")");
                        statishData261.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData261.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData261.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //首次报警（仅sensor2）
                HSSFRow statishData262 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData262.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // This is the sensor 2 counterpart of the row above. It uses Sensor2Name in
                    // the label and FirstTiggeredHumiDSC as the value, under the same
                    // DeviceProtocolMode rule.
                    if (DL[i].DeviceProtocolMode == 0) //新协议无此功能
                    {
                        statishData262.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                        statishData262.CreateCell(1 + i * 2).SetCellValue(DL[i].FirstTiggeredHumiDSC);

                        statishData262.GetCell(i * 2).CellStyle = CellStyle;
                        statishData262.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData262.CreateCell(i * 2).SetCellValue(T._("首次报警") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                        statishData262.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData262.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData262.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData92 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData92.HeightInPoints = 25;

                // Caption for the first of five alarm sections. This section lists the configured
                // limit values. The later sections list, in order, the delays, the over-limit
                // durations, the alarm counts and the alarm statuses, with the same limit rows
                // repeated in each.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData92.CreateCell(i * 2).SetCellValue(T._("报警"));
                    StatishData92.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                //高于3
                HSSFRow statishData921 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData921.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // The above-3 limit reads UpperLimitTempValue[2]. It needs DeviceProtocolMode
                    // 0, and an AlarmModeTempValue other than 0 or 1. The value must also differ
                    // from both unused limits. When shown, it is formatted with OneDecimalPoint
                    // and followed by Sensor1Unit. A non-zero protocol mode gives the grey pair.
                    if (DL[i].DeviceProtocolMode == 0)//新协议无此功能
                    {
                        statishData921.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + T._("临时") + ")");
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData921.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData921.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData921.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData921.CreateCell(1 + i * 2).SetCellValue(DL[i].UpperLimitTempValue[2].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        statishData921.GetCell(i * 2).CellStyle = CellStyle;
                        statishData921.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData921.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + T._("临时") + ")");
                        statishData921.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData921.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData921.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于2
                HSSFRow statishData922 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData922.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // The above-2 limit follows the same rules as above 3, applied to index 1 of
                    // UpperLimitTempValue.
                    if (DL[i].DeviceProtocolMode == 0)//新协议无此功能
                    {
                        statishData922.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + T._("临时") + ")");
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData922.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData922.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData922.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData922.CreateCell(1 + i * 2).SetCellValue(DL[i].UpperLimitTempValue[1].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        statishData922.GetCell(i * 2).CellStyle = CellStyle;
                        statishData922.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData922.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + T._("临时") + ")");
                        statishData922.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData922.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData922.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1
                HSSFRow StatishData923 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData923.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData923.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + T._("临时") + ")");

                    // Above 1 reads index 0 and differs from the two rows before it in two ways.
                    // AlarmModeTempValue 1 does not suppress the value. A non-zero protocol mode
                    // still shows the limit, after the sentinel check, in normal style.
                    if (DL[i].DeviceProtocolMode == 0)//新协议无此功能
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData923.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                StatishData923.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData923.CreateCell(1 + i * 2).SetCellValue(DL[i].UpperLimitTempValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        StatishData923.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData923.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        if (DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                        {
                            StatishData923.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            StatishData923.CreateCell(1 + i * 2).SetCellValue(DL[i].UpperLimitTempValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                        }
                        
                        StatishData923.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData923.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                }

                //理想区域
                HSSFRow StatishData924 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData924.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData924.CreateCell(i * 2).SetCellValue(T._("理想区域"));
                    // The ideal-zone value uses the default ToString, not OneDecimalPoint. For
                    // example, with LowerLimitTempValue[0] 2 and UpperLimitTempValue[0] 8, the
                    // cell reads the zone label, a colon, "2", the T._ text for "to", "8" and
                    // Sensor1Unit. AlarmModeTempValue 0 or 1 gives NotApplicable. No protocol
                    // check applies to this row.
                    if (DL[i].AlarmModeTempValue == 0 || DL[i].AlarmModeTempValue == 1)
                    {
                        StatishData924.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        StatishData924.CreateCell(1 + i * 2).SetCellValue(T._("理想区域") + ":" + DL[i].LowerLimitTempValue[0].ToString() + " " + T._("至") + " " + DL[i].UpperLimitTempValue[0].ToString() + LanroVel.Consts.Public.Sensor1Unit);
                    }
                    StatishData924.GetCell(i * 2).CellStyle = CellStyle;
                    StatishData924.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //低于1                        
                HSSFRow StatishData925 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData925.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    // Below 1 reads LowerLimitTempValue[0]. With protocol mode 0,
                    // AlarmModeTempValue 0 suppresses it. With any other protocol mode, only the
                    // two sentinel comparisons decide, and the result is shown in normal style.
                    if (DL[i].DeviceProtocolMode == 0) //新协议无此功能
                    {
                        StatishData925.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + T._("临时") + ")");
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData925.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                StatishData925.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData925.CreateCell(1 + i * 2).SetCellValue(DL[i].LowerLimitTempValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        StatishData925.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData925.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData925.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + T._("临时") + ")");
                        {
                            if (DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                StatishData925.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData925.CreateCell(1 + i * 2).SetCellValue(DL[i].LowerLimitTempValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        StatishData925.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData925.GetCell(1 + i * 2).CellStyle = CellStyle;                      
                    }

                }

                //低于2                     
                HSSFRow StatishData926 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData926.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    if (DL[i].DeviceProtocolMode == 0) //新协议无此功能
                    {
                        StatishData926.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + T._("临时") + ")");
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData926.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            // The below-2 limit in LowerLimitTempValue[1] is compared only with
                            // the lower unused value of sensor 1. AlarmModeTempValue 1 does not
                            // suppress it here, unlike the above-2 and above-3 rows. A non-zero
                            // protocol mode gives the grey pair.
                            if (DL[i].LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                StatishData926.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData926.CreateCell(1 + i * 2).SetCellValue(DL[i].LowerLimitTempValue[1].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        StatishData926.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData926.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData926.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + T._("临时") + ")");
                        StatishData926.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData926.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData926.GetCell(1 + i * 2).CellStyle = CellStylePieceH;                       
                    }
                }

                //高于1(Sensor2)
                HSSFRow StatishData927 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData927.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData927.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The sensor 2 limit rows are gated by Sensor2AlarmAviable rather than by
                    // protocol mode. Inside that gate, AlarmModeTempValue 0 and the two sensor 2
                    // unused values lead to NotApplicable. Otherwise UpperLimitHumiValue[0] is
                    // shown with one decimal place.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData927.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                StatishData927.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData927.CreateCell(1 + i * 2).SetCellValue(DL[i].UpperLimitHumiValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        StatishData927.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData927.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        // The label cell was already created before the if, so only the value
                        // needs writing here. Both cells are then turned grey.
                        StatishData927.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData927.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData927.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }

                }

                HSSFRow StatishData928 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData928.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData928.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");

                    // This is the lower-limit counterpart for sensor 2, reading
                    // LowerLimitHumiValue[0] under the same Sensor2AlarmAviable and
                    // AlarmModeTempValue rules as the row above.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData928.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                StatishData928.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData928.CreateCell(1 + i * 2).SetCellValue(DL[i].LowerLimitHumiValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit);
                            }
                        }
                        StatishData928.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData928.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData928.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData928.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData928.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }

                }

                HSSFRow StatishData93 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData93.HeightInPoints = 25;

                // Caption for the second alarm section. Its rows reuse the limit checks above, but
                // show the preformatted delay texts from the AlarmDelay arrays instead of the
                // limits.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData93.CreateCell(i * 2).SetCellValue(T._("报警"));
                    StatishData93.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                //高于3(延迟)
                HSSFRow statishData951 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData951.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData951.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + T._("临时") + ")");
                    // The label is written before the protocol test, so the grey branch only fills
                    // the value. With protocol mode 0 and AlarmModeTempValue 2 or more, a limit
                    // that is not a sentinel shows AlarmDelayUpperTempDesc[2]. The limit is only
                    // used to decide whether to show the delay.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData951.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData951.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData951.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData951.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayUpperTempDesc[2]);
                            }
                        }
                        statishData951.GetCell(i * 2).CellStyle = CellStyle;
                        statishData951.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData951.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData951.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData951.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于2(延迟)
                HSSFRow statishData952 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData952.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData952.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + T._("临时") + ")");
                    // Above-2 delay: the same gating as above-3 delay, using
                    // UpperLimitTempValue[1] and AlarmDelayUpperTempDesc[1].
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData952.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData952.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData952.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData952.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayUpperTempDesc[1]);
                            }
                        }
                        statishData952.GetCell(i * 2).CellStyle = CellStyle;
                        statishData952.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData952.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData952.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData952.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(延迟)
                HSSFRow statishData953 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData953.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData953.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + T._("临时") + ")");
                    // Above-1 delay: only AlarmModeTempValue 0 suppresses it, so mode 1 still
                    // shows AlarmDelayUpperTempDesc[0]. Any protocol mode other than 0 gives the
                    // grey pair, unlike the above-1 limit row.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData953.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData953.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData953.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayUpperTempDesc[0]);
                            }
                        }
                        statishData953.GetCell(i * 2).CellStyle = CellStyle;
                        statishData953.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData953.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData953.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData953.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //低于1(延迟)
                HSSFRow statishData954 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData954.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData954.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + T._("临时") + ")");
                    // Below-1 delay shows AlarmDelayLowerTempDesc[0]. It is suppressed by
                    // AlarmModeTempValue 0, or by either sensor 1 unused value in
                    // LowerLimitTempValue[0].
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData954.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData954.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData954.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayLowerTempDesc[0]);
                            }
                        }
                        statishData954.GetCell(i * 2).CellStyle = CellStyle;
                        statishData954.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData954.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData954.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData954.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //低于2(延迟)
                HSSFRow statishData955 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData955.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData955.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + T._("临时") + ")");
                    // Below-2 delay excludes AlarmModeTempValue 0 and 1 and compares
                    // LowerLimitTempValue[1] with both unused values. This is stricter than the
                    // below-2 limit row, which checks only one.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData955.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData955.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]) || DL[i].LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData955.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData955.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayLowerTempDesc[1]);
                            }
                        }
                        statishData955.GetCell(i * 2).CellStyle = CellStyle;
                        statishData955.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData955.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData955.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData955.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(Sensor2,延迟)
                HSSFRow statishData956 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData956.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData956.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The sensor 2 delay rows are gated by DeviceProtocolMode 0, not by
                    // Sensor2AlarmAviable, and AlarmModeTempValue 0 or 1 suppresses them. A device
                    // without sensor 2 alarms but with protocol mode 0 still reaches the
                    // humidity-limit sentinel check.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData956.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData956.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                statishData956.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData956.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayUpperHumiDesc[0]);
                            }
                        }
                        statishData956.GetCell(i * 2).CellStyle = CellStyle;
                        statishData956.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData956.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData956.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData956.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //低于1(Sensor2,延迟)
                HSSFRow statishData957 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData957.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData957.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // Below-1 delay for sensor 2: AlarmDelayLowerHumiDesc[0] under the same
                    // protocol and mode rules as the upper sensor 2 delay row.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData957.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData957.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                statishData957.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData957.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmDelayLowerHumiDesc[0]);
                            }
                        }
                        statishData957.GetCell(i * 2).CellStyle = CellStyle;
                        statishData957.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData957.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData957.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData957.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData96 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData96.HeightInPoints = 25;

                // Caption for the third alarm section. Its rows show the total time spent beyond
                // each limit, taken from the TotalTime description arrays.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData96.CreateCell(i * 2).SetCellValue(T._("超限时长"));
                    StatishData96.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                //高于3(超限时长)
                HSSFRow statishData961 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData961.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData961.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + T._("临时") + ")");
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData961.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData961.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            // Only the upper unused value is checked for this upper duration. A
                            // limit equal to the lower unused value still shows
                            // TotalTimeUpTempDesc[2].
                            if (DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData961.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData961.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeUpTempDesc[2]);
                            }
                        }
                        statishData961.GetCell(i * 2).CellStyle = CellStyle;
                        statishData961.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData961.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData961.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData961.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于2(超限时长)
                HSSFRow statishData962 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData962.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData962.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + T._("临时") + ")");
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData962.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData962.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            // Above-2 duration follows the above-3 duration rules, using index 1
                            // of both arrays.
                            if (DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData962.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData962.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeUpTempDesc[1]);
                            }
                        }
                        statishData962.GetCell(i * 2).CellStyle = CellStyle;
                        statishData962.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData962.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData962.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData962.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(超限时长)
                HSSFRow statishData963 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData963.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData963.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + T._("临时") + ")");
                    // Above-1 duration with protocol mode 0 is suppressed only by
                    // AlarmModeTempValue 0 or the upper unused value.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData963.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData963.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData963.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeUpTempDesc[0]);
                            }
                        }
                        statishData963.GetCell(i * 2).CellStyle = CellStyle;
                        statishData963.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        // Unlike most rows, a non-zero protocol mode still shows
                        // TotalTimeUpTempDesc[0] in normal style, without any mode or sentinel
                        // check.
                        statishData963.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeUpTempDesc[0]);
                        statishData963.GetCell(i * 2).CellStyle = CellStyle;
                        statishData963.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                }

                //理想区域(超限时长)
                HSSFRow statishData964 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData964.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData964.CreateCell(i * 2).SetCellValue(T._("理想区域"));
                    // The ideal-zone duration is ReasonableTimeTempDSC. With protocol mode 0, only
                    // AlarmModeTempValue 0 hides it. Any other protocol mode shows it
                    // unconditionally.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData964.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            statishData964.CreateCell(1 + i * 2).SetCellValue(DL[i].ReasonableTimeTempDSC);
                        }
                        statishData964.GetCell(i * 2).CellStyle = CellStyle;
                        statishData964.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData964.CreateCell(1 + i * 2).SetCellValue(DL[i].ReasonableTimeTempDSC);
                        statishData964.GetCell(i * 2).CellStyle = CellStyle;
                        statishData964.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                }

                //低于1(超限时长)
                HSSFRow statishData965 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData965.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData965.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + T._("临时") + ")");
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData965.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            // Below-1 duration is compared only with the lower unused value of
                            // sensor 1, the mirror of the upper rows, which check only the upper
                            // one.
                            if (DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData965.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData965.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeDownTempDesc[0]);
                            }
                        }
                        statishData965.GetCell(i * 2).CellStyle = CellStyle;
                        statishData965.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        // As in the above-1 duration row, a non-zero protocol mode shows
                        // TotalTimeDownTempDesc[0] directly, in normal style.
                        statishData965.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeDownTempDesc[0]);
                        statishData965.GetCell(i * 2).CellStyle = CellStyle;
                        statishData965.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                }

                //低于2(超限时长)
                HSSFRow statishData966 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData966.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData966.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + T._("临时") + ")");
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData966.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData966.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            // Below-2 duration needs protocol mode 0, AlarmModeTempValue 2 or
                            // more, and a LowerLimitTempValue[1] that differs from the lower
                            // unused value.
                            if (DL[i].LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData966.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData966.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeDownTempDesc[1]);
                            }
                        }
                        statishData966.GetCell(i * 2).CellStyle = CellStyle;
                        statishData966.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData966.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData966.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData966.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(Sensor2,超限时长)
                HSSFRow statishData967 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData967.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData967.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The sensor 2 duration rows return to the Sensor2AlarmAviable gate. Modes 0
                    // and 1 and both sensor 2 unused values hide TotalTimeUpHumiDesc[0].
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData967.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData967.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                statishData967.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData967.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeUpHumiDesc[0]);
                            }
                        }
                        statishData967.GetCell(i * 2).CellStyle = CellStyle;
                        statishData967.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData967.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData967.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData967.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //低于1(Sensor2,超限时长)
                HSSFRow statishData968 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData968.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData968.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The lower sensor 2 duration shows TotalTimeDownHumiDesc[0] under the same
                    // gate and checks as the upper sensor 2 duration row.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData968.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData968.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                statishData968.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData968.CreateCell(1 + i * 2).SetCellValue(DL[i].TotalTimeDownHumiDesc[0]);
                            }
                        }
                        statishData968.GetCell(i * 2).CellStyle = CellStyle;
                        statishData968.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData968.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        statishData968.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData968.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData97 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData97.HeightInPoints = 25;

                // Caption for the fourth alarm section, which holds the alarm event counts from
                // the AlarmEvent arrays.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData97.CreateCell(i * 2).SetCellValue(T._("报警"));
                    StatishData97.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                //高于3(报警次数)
                HSSFRow statishData931 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData931.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData931.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + T._("临时") + ")");
                    //新协议无此功能
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData931.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData931.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData931.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // This count is written through ToString, so it becomes a text
                                // cell. The other count rows cast to double and produce numeric
                                // cells, which pick up CellStyle's "0.0" format.
                                statishData931.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmEventUpTemp[2].ToString());
                            }
                        }
                        statishData931.GetCell(i * 2).CellStyle = CellStyle;
                        statishData931.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData931.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData931.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData931.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于2(报警次数)
                HSSFRow statishData932 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData932.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    statishData932.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + T._("临时") + ")");

                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData932.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData932.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData932.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // The cast to double selects the numeric SetCellValue overload, so
                                // the count is stored as a number rather than text.
                                statishData932.CreateCell(1 + i * 2).SetCellValue((double)DL[i].AlarmEventUpTemp[1]);
                            }
                        }
                        statishData932.GetCell(i * 2).CellStyle = CellStyle;
                        statishData932.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData932.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData932.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData932.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(报警次数)
                HSSFRow statishData933 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData933.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    statishData933.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + T._("临时") + ")");

                    // The above-1 count has no protocol-mode test at all. Every device is shown in
                    // normal style, and only AlarmModeTempValue 0 or the upper unused value hides
                    // AlarmEventUpTemp[0].
                    if (DL[i].AlarmModeTempValue == 0)
                    {
                        statishData933.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                        {
                            statishData933.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            statishData933.CreateCell(1 + i * 2).SetCellValue((double)DL[i].AlarmEventUpTemp[0]);
                        }
                    }
                    statishData933.GetCell(i * 2).CellStyle = CellStyle;
                    statishData933.GetCell(1 + i * 2).CellStyle = CellStyle;
                }
                //低于1(报警次数)
                HSSFRow statishData934 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData934.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData934.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + T._("临时") + ")");
                    // The below-1 count likewise skips the protocol test. It reads
                    // AlarmEventDownTemp[0] unless AlarmModeTempValue is 0 or the limit equals the
                    // lower unused value.
                    if (DL[i].AlarmModeTempValue == 0)
                    {
                        statishData934.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                        {
                            statishData934.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            statishData934.CreateCell(1 + i * 2).SetCellValue((double)DL[i].AlarmEventDownTemp[0]);
                        }
                    }
                    statishData934.GetCell(i * 2).CellStyle = CellStyle;
                    statishData934.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //低于2(报警次数)
                HSSFRow StatishData935 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData935.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData935.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + T._("临时") + ")");
                    // The below-2 count is shown only for protocol mode 0 with AlarmModeTempValue
                    // 2 or more. Otherwise it gets NotApplicable or the grey pair.
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData935.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            StatishData935.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                StatishData935.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData935.CreateCell(1 + i * 2).SetCellValue((double)DL[i].AlarmEventDownTemp[1]);
                            }
                        }
                        StatishData935.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData935.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData935.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        StatishData935.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData935.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(Sensor2,报警次数)
                HSSFRow StatishData936 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData936.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData936.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The sensor 2 upper count is gated by Sensor2AlarmAviable and modes 2 and up,
                    // and the limit must not be either sensor 2 unused value. AlarmEventUpHumi[0]
                    // is stored as a number.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData936.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            StatishData936.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                StatishData936.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData936.CreateCell(1 + i * 2).SetCellValue((double)DL[i].AlarmEventUpHumi[0]);
                            }
                        }
                        StatishData936.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData936.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData936.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData936.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData936.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData937 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData937.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData937.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The sensor 2 lower count reads AlarmEventDwonHumi[0] under the same rules as
                    // the sensor 2 upper count.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData937.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            StatishData937.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                StatishData937.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData937.CreateCell(1 + i * 2).SetCellValue((double)DL[i].AlarmEventDwonHumi[0]);
                            }
                        }
                        StatishData937.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData937.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData937.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData937.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData937.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData94 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData94.HeightInPoints = 25;

                // Caption for the fifth alarm section. Its rows show the preformatted status texts
                // from the AlarmStatus arrays.
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData94.CreateCell(i * 2).SetCellValue(T._("报警"));

                    StatishData94.GetCell(i * 2).CellStyle = CellStyleCentered1;
                    StatisticSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, i * 2, i * 2 + 1));
                }

                //高于3(状态)
                HSSFRow statishData1001 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData1001.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    statishData1001.CreateCell(i * 2).SetCellValue(T._("高于3:") + "(" + T._("临时") + ")");

                    //新协议无此功能
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData1001.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData1001.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData1001.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // The above-3 status shows AlarmStatusUpTempDesc[2] only for
                                // protocol mode 0, AlarmModeTempValue 2 or more, and a
                                // non-sentinel upper limit.
                                statishData1001.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusUpTempDesc[2]);
                            }
                        }
                        statishData1001.GetCell(i * 2).CellStyle = CellStyle;
                        statishData1001.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData1001.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData1001.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData1001.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于2(状态)
                HSSFRow statishData1002 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData1002.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    statishData1002.CreateCell(i * 2).SetCellValue(T._("高于2:") + "(" + T._("临时") + ")");
                    if (DL[i].DeviceProtocolMode == 0)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData1002.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData1002.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                            {
                                statishData1002.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                // The above-2 status follows the same rules, using index 1.
                                statishData1002.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusUpTempDesc[1]);
                            }
                        }

                        statishData1002.GetCell(i * 2).CellStyle = CellStyle;
                        statishData1002.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData1002.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData1002.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData1002.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                //高于1(状态)
                HSSFRow statishData1003 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData1003.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    statishData1003.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + T._("临时") + ")");
                    // The above-1 status has no protocol test. AlarmModeTempValue 0 or an upper
                    // limit equal to the upper unused value hides AlarmStatusUpTempDesc[0], and
                    // every device keeps normal style.
                    if (DL[i].AlarmModeTempValue == 0)
                    {
                        statishData1003.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (DL[i].UpperLimitTempValue[0] == LanroVel.Consts.Public.UnsedUpperSensor1(DL[i]))
                        {
                            statishData1003.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            statishData1003.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusUpTempDesc[0]);
                        }
                    }

                    statishData1003.GetCell(i * 2).CellStyle = CellStyle;
                    statishData1003.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //低于1(状态)
                HSSFRow statishData1004 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData1004.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    statishData1004.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + T._("临时") + ")");
                    // The below-1 status mirrors the above-1 status, checking
                    // LowerLimitTempValue[0] against the lower unused value only.
                    if (DL[i].AlarmModeTempValue == 0)
                    {
                        statishData1004.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                    }
                    else
                    {
                        if (DL[i].LowerLimitTempValue[0] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                        {
                            statishData1004.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            statishData1004.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusDownTempDesc[0]);
                        }
                    }

                    statishData1004.GetCell(i * 2).CellStyle = CellStyle;
                    statishData1004.GetCell(1 + i * 2).CellStyle = CellStyle;
                }

                //低于2(状态)
                HSSFRow statishData1005 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                statishData1005.HeightInPoints = 25;

                for (int i = 0; i < DL.Count; i++)
                {
                    statishData1005.CreateCell(i * 2).SetCellValue(T._("低于2:") + "(" + T._("临时") + ")");


                    // The below-2 status needs protocol mode 0 and AlarmModeTempValue 2 or more
                    // before AlarmStatusDownTempDesc[1] can appear.
                    if (DL[i].DeviceProtocolMode == 0)
                    {

                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            statishData1005.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            statishData1005.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(DL[i]))
                            {
                                statishData1005.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                statishData1005.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusDownTempDesc[1]);
                            }
                        }

                        statishData1005.GetCell(i * 2).CellStyle = CellStyle;
                        statishData1005.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        statishData1005.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);

                        statishData1005.GetCell(i * 2).CellStyle = CellStylePieceH;
                        statishData1005.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }

                }

                //高于1(Sensor2, 状态)
                HSSFRow StatishData1006 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData1006.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData1006.CreateCell(i * 2).SetCellValue(T._("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The sensor 2 status rows use Sensor2AlarmAviable as their outer gate, then
                    // the same mode and sentinel checks as the other sensor 2 rows.
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData1006.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            StatishData1006.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                StatishData1006.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData1006.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusUpHumiDesc[0]);
                            }
                        }
                        StatishData1006.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData1006.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData1006.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData1006.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData1006.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }

                HSSFRow StatishData1007 = (HSSFRow)StatisticSheet.CreateRow(NewRowNumber = NewRowNumber + 1);
                StatishData1007.HeightInPoints = 25;
                for (int i = 0; i < DL.Count; i++)
                {
                    StatishData1007.CreateCell(i * 2).SetCellValue(T._("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ")");
                    // The last statistics row shows the sensor 2 lower status,
                    // AlarmStatusDownHumiDesc[0].
                    if (DL[i].Sensor2AlarmAviable)
                    {
                        if (DL[i].AlarmModeTempValue == 0)
                        {
                            StatishData1007.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else if (DL[i].AlarmModeTempValue == 1)
                        {
                            StatishData1007.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        }
                        else
                        {
                            if (DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(DL[i]) || DL[i].LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(DL[i]))
                            {
                                StatishData1007.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                            }
                            else
                            {
                                StatishData1007.CreateCell(1 + i * 2).SetCellValue(DL[i].AlarmStatusDownHumiDesc[0]);
                            }
                        }
                        StatishData1007.GetCell(i * 2).CellStyle = CellStyle;
                        StatishData1007.GetCell(1 + i * 2).CellStyle = CellStyle;
                    }
                    else
                    {
                        StatishData1007.CreateCell(1 + i * 2).SetCellValue(LanroVel.Consts.Default.NotApplicable);
                        StatishData1007.GetCell(i * 2).CellStyle = CellStylePieceH;
                        StatishData1007.GetCell(1 + i * 2).CellStyle = CellStylePieceH;
                    }
                }
                #endregion
                #region 温度记录表

                // The data table starts a fresh row count. Row 0 is left empty, row 1 holds the
                // device headings, row 2 the column headers, and records start at row 3.
                RowNumber = 0;

                // 3750 / 256 is about 14.6 characters per column. The first 150 columns are
                // widened, which is enough for 30 devices even at the widest block of five
                // columns.
                for (int i = 0; i < 150; i++)
                {
                    DataTableSheet.SetColumnWidth(i, 3750);
                }

                HSSFRow StatishData220 = (HSSFRow)DataTableSheet.CreateRow(NewRowNumber = RowNumber + 1);
                StatishData220.HeightInPoints = 25;

                // colStart is the first column of the current device's block and grows by that
                // device's width. For blocks of 4 and 3 columns, device 1 uses columns 0 to 3 and
                // device 2 uses columns 4 to 6. A total past column 255 makes the .xls export fail
                // into the catch block.
                int colStart = 0;
                for (int i = 0; i < DL.Count; i++)
                {
                    // The block width is dataTableColumnNumber plus 1. It must be computed the
                    // same way here, in the header loop and in the record loop, or headings,
                    // headers and records would drift out of line.
                    int columncount = dataTableColumnNumber(DL[i]) + 1;

                    StatishData220.CreateCell(colStart).SetCellValue(T._("设备型号") + (i + 1) + ": " + DL[i].SerialNum + DL[i].TravelNum);
                    StatishData220.GetCell(colStart).CellStyle = CellStyleCentered1;
                    //设备序列
                    DataTableSheet.AddMergedRegion(new CellRangeAddress(NewRowNumber, NewRowNumber, colStart, colStart + (columncount - 1)));
                    // The device heading is merged over its whole block, from colStart to colStart
                    // + columncount - 1.
                    colStart += columncount;
                }

                // The column header row is created once and shared by all devices. Each device
                // writes its own cells into it, starting at colStart.
                HSSFRow StatishData219 = (HSSFRow)DataTableSheet.CreateRow(NewRowNumber = NewRowNumber + 1);

                HSSFCellStyle cellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont font = (HSSFFont)workbook.CreateFont();
                font.FontHeightInPoints = 10;
                // This is the only font in the method set to the library's Bold weight. It is used
                // for the data table column headers.
                font.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
                cellStyle.SetFont(font);
                cellStyle.Alignment = HorizontalAlignment.Left;

                colStart = 0;
                for (int i = 0; i < DL.Count; i++)
                {
                    bool containIllumination = false;

                    // IlluminationAviable is read only when ContainProperty reports it for this
                    // object. This separates the two four-column layouts, which differ in whether
                    // the fourth column is sensor 2 or an unnamed extra column.
                    if (LanroVel.Consts.Public.ContainProperty(DL[i], "IlluminationAviable"))
                    {
                        if (DL[i].IlluminationAviable)
                            containIllumination = true;
                    }

                    int columncount = dataTableColumnNumber(DL[i]) + 1;

                    //有sensor1，sensor2，illumination传感器
                    if (columncount == 5)
                    {
                        // A five-column block has index, time, Sensor1Name and Sensor2Name
                        // headers, plus a fifth header left as an empty string.
                        StatishData219.CreateCell(colStart).SetCellValue(T._("序号"));
                        StatishData219.CreateCell((1 + colStart)).SetCellValue(T._("时间"));
                        StatishData219.CreateCell((2 + colStart)).SetCellValue(LanroVel.Consts.Public.Sensor1Name);
                        StatishData219.CreateCell((3 + colStart)).SetCellValue(LanroVel.Consts.Public.Sensor2Name);
                        StatishData219.CreateCell((4 + colStart)).SetCellValue(string.Empty);

                        StatishData219.GetCell(colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(1 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(2 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(3 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(4 + colStart).CellStyle = cellStyle;
                    }
                    //有sensor1,sensor2传感器
                    else if (columncount == 4 && !containIllumination)
                    {
                        // A four-column block without illumination labels its last two columns
                        // Sensor1Name and Sensor2Name.
                        StatishData219.CreateCell(0 + colStart).SetCellValue(T._("序号"));
                        StatishData219.CreateCell((1 + colStart)).SetCellValue(T._("时间"));
                        StatishData219.CreateCell((2 + colStart)).SetCellValue(LanroVel.Consts.Public.Sensor1Name);
                        StatishData219.CreateCell((3 + colStart)).SetCellValue(LanroVel.Consts.Public.Sensor2Name);

                        StatishData219.GetCell(colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(1 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(2 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(3 + colStart).CellStyle = cellStyle;
                    }
                    //有sensor1，illumination传感器
                    else if (columncount == 4 && containIllumination)
                    {
                        // A four-column block with illumination labels only sensor 1. Its fourth
                        // header is an empty string.
                        StatishData219.CreateCell(0 + colStart).SetCellValue(T._("序号"));
                        StatishData219.CreateCell((1 + colStart)).SetCellValue(T._("时间"));
                        StatishData219.CreateCell((2 + colStart)).SetCellValue(LanroVel.Consts.Public.Sensor1Name);
                        StatishData219.CreateCell((3 + colStart)).SetCellValue(string.Empty);

                        StatishData219.GetCell(colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(1 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(2 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(3 + colStart).CellStyle = cellStyle;
                    }
                    //只有一个传感器
                    else if (columncount == 3)
                    {
                        // A three-column block holds only index, time and Sensor1Name.
                        StatishData219.CreateCell(0 + colStart).SetCellValue(T._("序号"));
                        StatishData219.CreateCell((1 + colStart)).SetCellValue(T._("时间"));
                        StatishData219.CreateCell((2 + colStart)).SetCellValue(LanroVel.Consts.Public.Sensor1Name);

                        StatishData219.GetCell(colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(1 + colStart).CellStyle = cellStyle;
                        StatishData219.GetCell(2 + colStart).CellStyle = cellStyle;
                    }
                    // The block advances even when no branch matched, for example with a width of
                    // 2 or 6. Such a block gets no header cells, but the columns of later devices
                    // still line up.
                    colStart += columncount;
                }

                // CellStyleManual is a plain style with nothing changed from the defaults. It is
                // given to the padding cells of devices that have run out of records.
                HSSFCellStyle CellStyleManual = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFCellStyle CellStyleEmpty = (HSSFCellStyle)workbook.CreateCellStyle();

                //数据记录
                RowNumber = NewRowNumber = NewRowNumber + 1;

                // Records start on the row after the headers, row 3. MultipleRecordMaxRows decides
                // how many record rows are created for all devices together.
                int maxNumber = MultipleRecordMaxRows(DL);

                // When maxNumber is 0 or less, the data table keeps only its two heading rows.
                if (maxNumber > 0)
                {
                    for (int i = 0; i < maxNumber; i++)
                    {
                        // Row i of the loop goes to sheet row RowNumber + i, so the third record
                        // of every device sits on row 5.
                        HSSFRow TemperatureData3 = (HSSFRow)DataTableSheet.CreateRow(RowNumber + i);
                        colStart = 0;

                        for (int j = 0; j < DL.Count; j++)
                        {
                            int columncount = dataTableColumnNumber(DL[j]) + 1;

                            // RecordsNumberRead decides whether a device still has a record at
                            // index i. With 40 records read, indexes 0 to 39 are filled from
                            // RecordDT, and later rows get blanks in that device's block.
                            if (DL[j].RecordsNumberRead > i)
                            {
                                // Filling is delegated to DataTableExcel. It receives the device,
                                // the starting row number, the DataRow RecordDT.Rows[i], the five
                                // numeric and date-time style pairs, the shared row by ref and
                                // colStart.
                                DataTableExcel(DL[j], StatisticSheet, RowNumber, DL[j].RecordDT.Rows[i], CellStyleDataPieceH, CellStylePieceH, CellStyleDataTU1, CellStyleTU1, CellStyleDataTU2, CellStyleTU2, CellStyleDataTL1, CellStyleTL1, CellStyleDataPieceT, CellStylePieceT, ref TemperatureData3, colStart);
                            }
                            else
                            {
                                // Padding writes an empty string into every column of the block,
                                // so shorter devices still produce cells across their full width.
                                for (int k = 0; k < columncount; k++)
                                {
                                    HSSFCell cell = (HSSFCell)TemperatureData3.CreateCell(colStart + k);
                                    cell.SetCellValue(string.Empty);
                                    cell.CellStyle = CellStyleManual;
                                }
                            }
                            // colStart advances by the same width in both branches, so each
                            // device's records stay under its own header block.
                            colStart += columncount;
                        }
                    }
                }

                #region 保存Excel文件
                // The workbook is serialized into memory first. A failure inside workbook.Write
                // therefore happens before the target file is opened, so an existing file at path
                // is not truncated.
                using (MemoryStream ms = new MemoryStream())
                {
                    workbook.Write(ms);
                    ms.Flush();
                    // ToArray copies the whole buffer whatever the stream position is, so the
                    // bytes written to disk are the complete workbook.
                    ms.Position = 0;
                    StatisticSheet = null;
                    // FileMode.Create makes a new file or truncates an existing one at path, and
                    // FileAccess.Write opens it for writing only.
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        byte[] data = ms.ToArray();
                        fs.Write(data, 0, data.Length);
                        fs.Flush();
                    }
                }
                #endregion
                #endregion
                // Reaching this line means the file was fully written and flushed.
                return true;
            }
            catch (Exception e)
            {
                // The exception text is logged at Debug level under Actions.SYSTEM_EVENT. The
                // caller only sees false and gets no exception details.
                logger.Debug(Actions.SYSTEM_EVENT, e.ToString());
                return false;
            }
        }

    }
}
