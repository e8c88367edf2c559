/*
 * Writes a multi-device logger report as a password-protected, landscape A4 PDF. ExportPdfMultiple
 * picks a font for the current UI language and opens the document. It then writes summary tables
 * of device info, record span and per-device statistics, followed by an overall max/min row and an
 * embedded chart image. Next it merges every device's record times into one sorted, de-duplicated
 * timeline and emits the readings in pages of 100000 timestamps. Each page table comes from
 * MultipleDataTablePDF, which advances a per-device row cursor held in deviceRowIndex across those
 * calls; if progress reporting is cancelled it returns null and the export returns false.
 */
using LanroVel.Consts;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Timers;
using iTextFont = iTextSharp.text.Font;
using Segment = LanroVel.Consts.Segment;
using LanroVel.Models;
using LanroVel.Utils;
using NGettext;

namespace LanroVel.Report
{
    public partial class Export
    {
        private bool ExportPdfMultiple(Report report)
        {
            // Declared outside the try so the catch block can still close the stream when any
            // later step throws.
            FileStream fileWrite = null;
            try
            {
                //字体初始化
                string path1 = Path.Combine(Appliance.StartupPath, "Resource", "Fonts", "simhei.ttf");
                string sysFontPath2 = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "simhei.ttf");
                string path = File.Exists(path1) ? path1 : sysFontPath2;

                // Chinese (simplified and traditional) and Japanese keep the loaded base font;
                // every other language switches to Arial fonts further down.
                bool currLangIsCJK = T.CurrLang == "zh" || T.CurrLang == "zh-TW" || T.CurrLang == "ja";

                // totalCount sums RecordsNumberRead over all devices for the page header event;
                // space is the height of the blank spacer tables between summary sections.
                int totalCount = 0;
                float space = 15f;
                // Any data type other than Temperature uses the second sensor's unit.
                string unit = report.DataType == EDataType.Temperature ? Public.Sensor1Unit : Public.Sensor2Unit;
                string fontName = "Arial";
                BaseFont bfChinese;
                // zh loads the font at path; zh-TW and ja replace path with FontUtil's font; all
                // others use Arial. NOT_EMBEDDED leaves the glyph data out of the PDF, so the
                // reader must supply the font.
                try
                {
                    if (T.CurrLang == "zh")
                    {
                        bfChinese = BaseFont.CreateFont(path, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        fontName = path;
                    }
                    else if (T.CurrLang == "zh-TW" || T.CurrLang == "ja")
                    {
                        path = FontUtil.GetFontZhTW();
                        bfChinese = BaseFont.CreateFont(path, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        fontName = path;
                    }
                    else
                    {
                        bfChinese = BaseFont.CreateFont("Arial", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        fontName = "Arial";
                    }
                }
                catch (Exception exp)
                {
                    // If any of the branches above throws, the fallback is built-in Helvetica with
                    // the CP1252 encoding and the exception is logged.
                    bfChinese = BaseFont.CreateFont("Helvetica", BaseFont.CP1252, false);
                    fontName = "Arial";
                    logger.Debug(Actions.SYSTEM_EVENT, exp.ToString());
                }

                iTextFont GetFontTitle = new iTextFont(bfChinese, 12, iTextFont.NORMAL, BaseColor.Black);
                iTextFont GetFontHeader = new iTextFont(bfChinese, 10, iTextFont.NORMAL, BaseColor.Black);
                iTextFont GetFontCell = new iTextFont(bfChinese, 10, iTextFont.NORMAL, BaseColor.Black);
                iTextFont GetFontCellRed = new iTextFont(bfChinese, 10, iTextFont.NORMAL, BaseColor.Red);
                iTextFont GetFontCellBlue = new iTextFont(bfChinese, 10, iTextFont.NORMAL, BaseColor.Blue);
                iTextFont GetFontCellGreen = new iTextFont(bfChinese, 8, iTextFont.NORMAL, new BaseColor(34, 139, 34));
                iTextFont GetFontTime = new iTextFont(bfChinese, 8, iTextFont.NORMAL, BaseColor.Black);
                //英语只能用原始字库，不然会显示英文边框字体
                if (!currLangIsCJK)
                {
                    GetFontTitle = FontFactory.GetFont("Arial", 12, iTextFont.BOLD, BaseColor.Black);
                    GetFontHeader = FontFactory.GetFont("Arial", 10, iTextFont.BOLD, BaseColor.Black);
                    GetFontCell = FontFactory.GetFont("Arial", 10, iTextFont.NORMAL, BaseColor.Black);
                    GetFontCellRed = FontFactory.GetFont("Arial", 10, iTextFont.NORMAL, BaseColor.Red);
                    GetFontCellBlue = FontFactory.GetFont("Arial", 10, iTextFont.NORMAL, BaseColor.Blue);
                    GetFontCellGreen = FontFactory.GetFont("Arial", 8, iTextFont.NORMAL, new BaseColor(34, 139, 34));
                    GetFontTime = FontFactory.GetFont("Arial", 8, iTextFont.NORMAL, BaseColor.Black);
                }
                //创建pdf
                Document document = new Document(PageSize.A4.Rotate(), 0, 0, 65, 65);
                fileWrite = new FileStream(report.FileName, FileMode.Create); // 关闭文档不会关闭文件流，导出后自行关闭
                var writer = PdfWriter.GetInstance(document, fileWrite);
                //加密文档
                writer.SetEncryption(null, Define.PermPassword, PdfWriter.ALLOW_COPY | PdfWriter.AllowPrinting, PdfWriter.ENCRYPTION_AES_256);
                //打开文档
                document.Open();
                document.AddTitle(T._("数据报告"));
                // Keywords are the serial numbers joined by commas, e.g. "A01,A02".
                document.AddKeywords(string.Join(",",report.Parameters.Select(s=> s.SerialNum)));
                document.AddCreator(Segment.AppVerName);
                report.Parameters.ForEach(s => totalCount += s.RecordsNumberRead);
                // The header event must be attached before content is added so it fires for every
                // page, including the first.
                writer.PageEvent = new MuliHeaderEvent(bfChinese, report.FileName, Segment.WebsiteUrl, totalCount);
                // tpl is a static field, so the template is shared by every MuliHeaderEvent
                // instance; it is assigned here, after document.Open and before any table is
                // added.
                MuliHeaderEvent.tpl = writer.DirectContent.CreateTemplate(100, 300);

                // Blank table used as vertical spacing below the header area.
                document.Add(Helper.BlankTable(50));

                //序列号、设备型号、固件版本、探头状态、报警状态、备注
                PdfPTable table = new PdfPTable(6);
                // Relative widths: the six values are proportions of the table width, not absolute
                // sizes.
                table.SetWidths(new[] { 13, 13, 15, 28, 8, 33 });
                // Title row spanning all six columns with a white background, placed above the
                // column headings.
                Helper.SetPdfPTableTitle(table, T._("统计信息"), GetFontTitle, 6, new BaseColor(255, 255, 255));
                Helper.SetPdfPCellTitle(table, T._("序列号"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("设备型号"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("固件版本号"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("探头类型"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("报警状态"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("备注"), GetFontHeader);
                for (var i = 0; i < report.Parameters.Count; i++)
                {
                    // 0 only for a USBParameters device whose IsConvertCOMToUSB returns false;
                    // every other device, including non-USB ones, gets 1 before being passed to
                    // Helper.GetSensorType.
                    int sensorType2 = 0;
                    var usb = report.Parameters[i] as USBParameters;
                    //判断传感器类型
                    if (usb != null && !usb.IsConvertCOMToUSB())
                    {
                        sensorType2 = 0;
                    }
                    else
                    {
                        sensorType2 = 1;
                    }

                    table.AddCell(new Paragraph(report.Parameters[i].SerialNum, GetFontCell));
                    table.AddCell(new Paragraph(report.Parameters[i].ModelDesc, GetFontCell));
                    table.AddCell(new Paragraph(report.Parameters[i].FirmwareVersionDesc, GetFontCell));
                    table.AddCell(new Paragraph(Helper.GetSensorType(report.Parameters[i], sensorType2), GetFontCell));
                    // Only the value 1 is shown as alarm; any other value is shown as normal.
                    table.AddCell(new Paragraph(report.Parameters[i].DeviceAlarmStatusValue == 1 ? T._("报警") : T._("正常"), GetFontCell));
                    table.AddCell(new Paragraph(report.Parameters[i].Remarks, GetFontCell));
                }

                document.Add(table);

                document.Add(Helper.BlankTable(space));

                table = new PdfPTable(6);
                //序列号、记录间隔、数据总数、首条记录时间、末条记录时间、记录时长
                table.SetWidths(new[] { 13, 15, 15, 20, 20, 17 });
                Helper.SetPdfPCellTitle(table, T._("序列号"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("记录间隔"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("数据总数"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("首条记录时间"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("末条记录时间"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("记录时长"), GetFontHeader);
                // Marks the heading row as a header so it repeats if the table breaks across
                // pages.
                table.HeaderRows = 1;
                foreach (var p in report.Parameters)
                {
                    table.AddCell(new Paragraph(p.SerialNum, GetFontCell));
                    // IntervalValue is truncated to long seconds before being formatted and
                    // shortened to a day/hour/minute/second form.
                    table.AddCell(new Paragraph(Helper.GetShortTimeDHMS(Public.TimeToString((long)p.IntervalValue, true)), GetFontCell));
                    table.AddCell(new Paragraph(p.RecordsNumberRead.ToString(), GetFontCell));
                    table.AddCell(new Paragraph(p.FirstRecordTimeDSC, GetFontCell));
                    table.AddCell(new Paragraph(p.LastRecordTIimeDSC, GetFontCell));
                    table.AddCell(new Paragraph(Helper.GetShortTimeDHMS(p.ElapsedTimeDesc), GetFontCell));
                }
                document.Add(table);

                document.Add(Helper.BlankTable(space));

                // Parallel lists filled in Parameters order, so index i in each list refers to
                // report.Parameters[i] in the loop below.
                List<float> lstmax = new List<float>();
                List<float> lstmin = new List<float>();
                List<float> lstavg = new List<float>();
                List<float> lstdiff = new List<float>();
                List<string> lstfirst = new List<string>();
                table = new PdfPTable(6);
                //序列号、最大值、最小值、平均值、差值、首次报警
                table.SetWidths(new[] { 13, 15, 15, 15, 15, 27 });
                Helper.SetPdfPCellTitle(table, T._("序列号"), GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("最大值") + "(" + unit + ")", GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("最小值") + "(" + unit + ")", GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("平均值") + "(" + unit + ")", GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("差值") + "(" + unit + ")", GetFontHeader);
                Helper.SetPdfPCellTitle(table, T._("首次报警"), GetFontHeader);
                table.HeaderRows = 1;
                foreach (var p in report.Parameters)
                {
                    // Temperature reads the Tem statistics, any other data type reads the Humi
                    // ones; diff is max minus min, e.g. 30.2 and 18.7 give 11.5.
                    if (report.DataType == EDataType.Temperature)
                    {
                        lstmax.Add(p.MaxTemValue);
                        lstmin.Add(p.MinTemValue);
                        lstavg.Add(p.AverageTemValue);
                        lstdiff.Add(p.MaxTemValue - p.MinTemValue);
                        lstfirst.Add(p.FirstTiggeredTempDSC);
                    }
                    else
                    {
                        lstmax.Add(p.MaxHumiValue);
                        lstmin.Add(p.MinHumiValue);
                        lstavg.Add(p.AverageHumiValue);
                        lstdiff.Add(p.MaxHumiValue - p.MinHumiValue);
                        lstfirst.Add(p.FirstTiggeredHumiDSC);
                    }
                }
                for (var i = 0; i < report.Parameters.Count; i++)
                {
                    table.AddCell(new Paragraph(report.Parameters[i].SerialNum, GetFontCell));
                    table.AddCell(new Paragraph(lstmax[i].ToString(Default.OneDecimalPoint), GetFontCell));
                    table.AddCell(new Paragraph(lstmin[i].ToString(Default.OneDecimalPoint), GetFontCell));
                    table.AddCell(new Paragraph(lstavg[i].ToString(Default.OneDecimalPoint), GetFontCell));
                    table.AddCell(new Paragraph(lstdiff[i].ToString(Default.OneDecimalPoint), GetFontCell));
                    table.AddCell(new Paragraph(lstfirst[i], GetFontCell));
                }
                document.Add(table);

                document.Add(Helper.BlankTable(10));
                // Five columns: a row label plus the max, min, average and difference aggregates;
                // the first-alarm column has no aggregate.
                table = new PdfPTable(5);
                table.SetWidths(new[] { 13, 15, 15, 15, 42 });
                Helper.SetPdfPTableTitle(table, "", GetFontTitle, 6, new BaseColor(255, 255, 255));
                table.AddCell(new Paragraph(T._("最大值"), GetFontHeader));
                // The "maximum" row takes Max of each column list, e.g. device maxima 30.2 and
                // 28.5 give 30.2. With no parameters, Max throws on the empty list and the outer
                // catch returns false.
                table.AddCell(new Paragraph(lstmax.Max().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(lstmin.Max().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(lstavg.Max().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(lstdiff.Max().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(T._("最小值"), GetFontHeader));
                // The "minimum" row takes Min of the same lists, so for the example above the max
                // column shows 28.5.
                table.AddCell(new Paragraph(lstmax.Min().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(lstmin.Min().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(lstavg.Min().ToString(Default.OneDecimalPoint), GetFontCell));
                table.AddCell(new Paragraph(lstdiff.Min().ToString(Default.OneDecimalPoint), GetFontCell));

                //根据数据生成的表格统计图
                {
                    document.Add(table);

                    document.Add(Helper.BlankTable(space));
                    // Loads the chart image from report.PicPath; an unreadable file throws, and
                    // the outer catch returns false.
                    iTextSharp.text.Image parsedPic = iTextSharp.text.Image.GetInstance(report.PicPath);
                    PdfPTable ptTitle = new PdfPTable(1);
                    ptTitle.DefaultCell.Border = 0;//表格无边框可以解决表格上边的灰线问题
                    // 1 means centered, which centers the chart image on the page.
                    ptTitle.DefaultCell.HorizontalAlignment = 1;
                    ptTitle.AddCell(parsedPic);

                    document.Add(ptTitle);
                }

                Dictionary<int, int> deviceRowIndex = new Dictionary<int, int>();
                List<DateTime> dates = new List<DateTime>();
                foreach (var p in report.Parameters)
                {
                    // Every row's Time value is converted with Convert.ToDateTime; a value it
                    // cannot convert throws out to the catch.
                    var selection = p.RecordDT.Rows.Cast<DataRow>().Select(s => Convert.ToDateTime(s["Time"]));
                    dates.AddRange(selection);
                }
                // The union of all devices' timestamps, de-duplicated and ascending, e.g.
                // A{10:00,10:05} and B{10:05,10:10} give 10:00, 10:05, 10:10; each becomes one row
                // of the data table.
                dates = dates.Distinct().OrderBy(s => s).ToList();

                //查看时查询，记录分页
                if (dates.Count > 0)
                {
                    int pagingCount;
                    int remainder;
                    int pagingIndex;
                    // Ceiling division into pages of 100000 timestamps, e.g. 250000 gives 2 with
                    // remainder 50000, so 3 pages starting at 0, 100000 and 200000.
                    pagingCount = Math.DivRem(dates.Count, 100000, out remainder);
                    if (remainder > 0)
                    {
                        pagingCount++;
                    }

                    for (int y = 0; y < pagingCount; y++)
                    {
                        pagingIndex = y * 100000;
                        // deviceRowIndex is created once outside the loop, so each page continues
                        // every device's row cursor from where the previous page stopped.
                        PdfPTable table1 = MultipleDataTablePDF(report, dates, GetFontTime, pagingIndex, ref deviceRowIndex);
                        // A null table means progress reporting asked to stop; the document is
                        // closed and the export reports failure.
                        if (table1 == null)
                        {
                            document.Close();
                            writer.Dispose();
                            fileWrite.Close();
                            return false;
                        }
                        // Every data chunk starts on a new page after the chart.
                        document.NewPage();
                        document.Add(table1);
                        table1 = null;
                    }
                }
                else
                {
                    // With no timestamps at all the summary pages are still written, but the
                    // export reports failure.
                    document.Close();
                    writer.Dispose();
                    fileWrite.Close();
                    return false;
                }

                document.Close();
                writer.Dispose();
                fileWrite.Close();
                
                return true;
            }
            catch (Exception exp)
            {
                logger.Debug(Actions.SYSTEM_EVENT, exp.ToString());
                // Only the stream is released here; document and writer are left as they were when
                // the exception occurred.
                if (fileWrite != null)
                    fileWrite.Close();
                return false;
            }
        }

        /// <summary>
        /// Builds one data table for the timestamps from pagingIndex up to 100000 entries on.
        /// Column 0 holds the time and each device gets one column, in Parameters order. It
        /// merge-joins the sorted timeline with each device's rows, which are expected in ascending
        /// time order. A device cell gets a value only when the row at its cursor has exactly the
        /// current timestamp, which then advances the cursor; otherwise it shows
        /// Default.NullValueDesc.
        /// </summary>
        private PdfPTable MultipleDataTablePDF(Report report, List<DateTime> dates, iTextFont _fontTime, int pagingIndex, ref Dictionary<int, int> deviceRowIndex)
        {
            var backgroundColor = new BaseColor(204, 204, 204);
            var fontColumn = FontFactory.GetFont("Arial", 7, iTextFont.BOLD, BaseColor.Black);
            var fontSN = FontFactory.GetFont("Arial", 8, iTextFont.NORMAL, BaseColor.Black);
            var fontCellRed = FontFactory.GetFont("Arial", 5, iTextFont.NORMAL, BaseColor.Red);
            var fontCellBlue = FontFactory.GetFont("Arial", 5, iTextFont.NORMAL, BaseColor.Blue);
            var fontCellGreen = FontFactory.GetFont("Arial", 5, iTextFont.NORMAL, new BaseColor(34, 139, 34));
            var fontCellGray = FontFactory.GetFont("Arial", 5, iTextFont.NORMAL, BaseColor.Gray);
            iTextFont fontTime = _fontTime;
            bool currLangIsCJK = T.CurrLang == "zh" || T.CurrLang == "zh-TW" || T.CurrLang == "ja";
            int timeColWidth = 12;

            // Humidity reads the Value2 column and unit; every other data type reads Value1.
            var valueColName = report.DataType == EDataType.Humidity ? "Value2" : "Value1";
            var unit = report.DataType == EDataType.Humidity ? Public.Sensor2Unit : Public.Sensor1Unit;

            var columnNameList = new List<string> { " " };
            var columnUnitList = new List<string> { " " };
            // The time column takes 12 and the devices share the remaining 88 equally, e.g. 4
            // devices get 22 each.
            var relativeWidths = new List<float>(columnNameList.Count) { timeColWidth };
            report.Parameters.ForEach(p =>
            {
                columnNameList.Add(p.SerialNum ?? "");
                columnUnitList.Add(unit);
                relativeWidths.Add(Convert.ToSingle((100 - timeColWidth)) / report.Parameters.Count);
            });

            // One column per device plus the leading time column.
            PdfPTable pdfTable = new PdfPTable(columnNameList.Count);
            pdfTable.SetWidths(relativeWidths.ToArray());
            pdfTable.DefaultCell.FixedHeight = 10;
            pdfTable.DefaultCell.Padding = 0;

            // First header row: a borderless white cell over the time column, then gray boxed
            // cells carrying each serial number.
            for (int j = 0; j < columnNameList.Count; j++)
            {
                var obj = columnNameList[j];
                PdfPCell cell = new PdfPCell(new Paragraph(obj, fontColumn));
                cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                if (j == 0)
                {
                    cell.BackgroundColor = new BaseColor(255, 255, 255);
                    cell.Border = 0;
                }
                else
                {
                    cell.BackgroundColor = backgroundColor;
                    cell.Border = Rectangle.BOX;
                }
                cell.FixedHeight = 15;
                pdfTable.AddCell(cell);
            }

            // Second header row: a unit under each serial number, drawn without a top border so it
            // joins the boxed cell above.
            for (int j = 0; j < columnUnitList.Count; j++)
            {
                var obj = columnUnitList[j];
                PdfPCell cell = new PdfPCell(new Paragraph(obj, fontColumn));
                cell.Padding = 0.5f;
                cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                cell.BackgroundColor = new BaseColor(255, 255, 255);
                if (j == 0)
                {
                    cell.Border = Rectangle.NO_BORDER;
                }
                else
                {
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                }
                cell.FixedHeight = 10;
                pdfTable.AddCell(cell);
            }

            // Both heading rows repeat at the top of every page the table spans.
            pdfTable.HeaderRows = 2;

            // Upper bound is clipped to the timeline length, e.g. 250000 dates with pagingIndex
            // 200000 covers indices 200000 to 249999.
            for (var i = pagingIndex; i < Math.Min(pagingIndex + 100000, dates.Count); i++)
            {
                // Progress is reported against the whole timeline, not just this page; false
                // aborts with null.
                if (!ReportProgress(i, dates.Count))
                {
                    return null;
                }
                var dtime = dates[i];
                var cellValue = dates[i].ToString(Default.DateTimeFormat, Default.FormatProvider);
                Helper.AddMultipleDeviceCell(pdfTable, cellValue, fontSN, backgroundColor);
                for (var j = 0; j < report.Parameters.Count; j++)
                {
                    cellValue = Default.NullValueDesc;
                    // Cursors start at row 0 the first time a device is seen, which happens on the
                    // first page.
                    if (!deviceRowIndex.ContainsKey(j))
                    {
                        deviceRowIndex.Add(j, 0);
                    }
                    var row = deviceRowIndex[j];
                    // Once a device's rows are exhausted, its remaining timestamps show
                    // NullValueDesc.
                    if (row < report.Parameters[j].RecordDT.Rows.Count)
                    {
                        var hisTime = report.Parameters[j].RecordDT.Rows[row]["Time"].ToString();
                        DateTime DateTimeResult;
                        // The cursor row's time is reparsed from its string form and compared for
                        // exact equality with the timeline entry; on any mismatch the cursor stays
                        // put.
                        if (DateTime.TryParse(hisTime, out DateTimeResult))
                        {
                            if (dtime == DateTimeResult)
                            {
                                // value stays -9999 when the cell is DBNull or its text does not
                                // parse as a float, and that is what ConvertToDesc receives.
                                float value = -9999f;
                                cellValue = "";
                                if (!(report.Parameters[j].RecordDT.Rows[row][valueColName] is DBNull))
                                {
                                    float max;
                                    if (float.TryParse(report.Parameters[j].RecordDT.Rows[row][valueColName].ToString(), out max))
                                    {
                                        value = max;
                                    }
                                }

                                // Pause is cast directly to bool; a non-bool value throws and ends
                                // the export through the caller's catch.
                                if ((bool)report.Parameters[j].RecordDT.Rows[row]["Pause"])
                                {
                                    cellValue = currLangIsCJK ? "Pause" : T._("暂停");
                                }
                                else
                                {
                                    cellValue = Helper.ConvertToDesc(value, currLangIsCJK);
                                }
                                // Advancing only on a match keeps the cursor aligned, e.g. device
                                // rows 10:05,10:10 against timeline 10:00,10:05 give NullValueDesc
                                // at 10:00 and the first row at 10:05.
                                deviceRowIndex[j] = row + 1;
                            }
                        }
                    }
                    // Every device gets exactly one cell per timestamp, so each row has as many
                    // cells as there are columns.
                    Helper.AddMultipleDeviceCell(pdfTable, cellValue, fontSN, null);
                }
            }
            return pdfTable;
        }
    }
}
