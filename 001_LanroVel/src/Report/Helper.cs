/*
 * Static helpers turn a logger's Parameters into report content for PDF (iTextSharp), Excel (NPOI)
 * and plain-text output. The PDF table helpers work by changing a PdfPTable's DefaultCell before
 * each AddCell call. Each one then restores some defaults, so a caller sees whatever state the
 * previous helper left behind. The Excel helpers advance ref row and column counters, and the HSSF
 * variants convert XSSF styles through a per-workbook cache. The remaining methods choose column
 * layouts, alarm rows and summary strings from the sensor configuration flags, and fall back to
 * Default.NotApplicable when a value or feature is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanroVel.Consts;
using LanroVel.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NLog;

namespace LanroVel.Report
{
    /// <summary>
    /// Every member is static and most are extension methods on PdfPTable or NPOI sheets. The class
    /// keeps one shared field, the HSSF style cache.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Adds one title cell spanning colNumber columns with the given fill, or RGB 204,204,204
        /// when none is passed. It then resets the default cell so the data cells that follow are
        /// white and one column wide.
        /// </summary>
        public static void SetPdfPTableTitle(this iTextSharp.text.pdf.PdfPTable pdfP, string title, Font font, int colNumber, iTextSharp.text.BaseColor backgroundColor = null)
        {
            // Passing null for backgroundColor is how a caller gets the default fill; a fresh
            // BaseColor is created on each call.
            if (backgroundColor == null)
            {
                backgroundColor = new iTextSharp.text.BaseColor(204, 204, 204);
            }
            // These settings go onto DefaultCell, which the table reuses for every later AddCell
            // call. The order matters: configure first, add the cell, then restore.
            pdfP.DefaultCell.Padding = 2;
            pdfP.DefaultCell.Border = PdfPCell.NO_BORDER;
            pdfP.DefaultCell.BackgroundColor = backgroundColor;
            pdfP.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT;
            pdfP.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            pdfP.DefaultCell.UseAscender = true;
            pdfP.DefaultCell.UseDescender = true;
            // A colNumber equal to the table's column count makes the title fill a whole row.
            pdfP.DefaultCell.Colspan = colNumber;
            // The title paragraph uses the caller's font; the rest of the cell's look comes from
            // the DefaultCell settings above.
            pdfP.AddCell(new Paragraph(title, font));
            // These resets give later cells 1.5 top padding, a white fill and colspan 1. The
            // borderless setting and both alignments stay as set above.
            pdfP.DefaultCell.PaddingTop = 1.5f;
            pdfP.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
            pdfP.DefaultCell.Colspan = 1;
        }

        /// <summary>
        /// Writes one header cell per entry in titles, each with a 1.5-wide bottom border. With
        /// type 0 the first header is left-aligned and the rest are centred, since iText alignment
        /// 0 is left and 1 is centre. Any other type leaves every header left-aligned.
        /// </summary>
        public static void SetPdfPTableTitles(this iTextSharp.text.pdf.PdfPTable pdfP, List<string> titles, iTextSharp.text.Font font, int type)
        {
            pdfP.DefaultCell.Padding = 2;
            pdfP.DefaultCell.BorderWidth = 1.5f;
            pdfP.DefaultCell.Border = Rectangle.BOTTOM_BORDER;
            pdfP.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            pdfP.DefaultCell.UseAscender = true;
            pdfP.DefaultCell.UseDescender = true;
            // An empty titles list adds no cells, but the resets below still run.
            for (var i = 0; i < titles.Count; i++)
            {
                int align = 0;
                // Example with type 0 and three titles: the alignments become 0, 1 and 1.
                if (type == 0)
                {
                    align = i == 0 ? 0 : 1;
                }
                pdfP.DefaultCell.HorizontalAlignment = align;
                pdfP.AddCell(new Paragraph(titles[i], font));
            }
            // Ascender, descender and borders are switched off so that data cells added afterwards
            // are borderless. HorizontalAlignment keeps the last header's value, and BorderWidth
            // stays at 1.5.
            pdfP.DefaultCell.UseAscender = false;
            pdfP.DefaultCell.UseDescender = false;
            pdfP.DefaultCell.Border = PdfPCell.NO_BORDER;
            pdfP.DefaultCell.PaddingTop = 1.5f;
        }

        /// <summary>
        /// Adds a single white, left-aligned cell with only a bottom border, for example a heading
        /// over one column. It then removes the border again for the cells that follow.
        /// </summary>
        public static void SetPdfPCellTitle(this iTextSharp.text.pdf.PdfPTable pdfP, string title, Font font)
        {
            pdfP.DefaultCell.Padding = 2;
            pdfP.DefaultCell.Border = PdfPCell.BOTTOM_BORDER;
            pdfP.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
            pdfP.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT;
            pdfP.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            pdfP.DefaultCell.UseAscender = true;
            pdfP.DefaultCell.UseDescender = true;
            // Forcing colspan 1 overrides any wider span left on DefaultCell by an earlier call
            // such as SetPdfPTableTitle.
            pdfP.DefaultCell.Colspan = 1;
            pdfP.AddCell(new Paragraph(title, font));
            pdfP.DefaultCell.PaddingTop = 1.5f;
            // Only the border and top padding are reset here; the white fill and the alignments
            // carry over to later cells.
            pdfP.DefaultCell.Border = PdfPCell.NO_BORDER;
        }

        /// <summary>
        /// Maps each HSSF workbook to its converted styles, keyed by the XSSF style object. The
        /// ConditionalWeakTable holds workbooks weakly, so an entry disappears once its workbook is
        /// no longer referenced and finished workbooks are not kept alive.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<NPOI.SS.UserModel.IWorkbook, Dictionary<NPOI.XSSF.UserModel.XSSFCellStyle, NPOI.SS.UserModel.ICellStyle>> hssfStyleCache
            = new System.Runtime.CompilerServices.ConditionalWeakTable<NPOI.SS.UserModel.IWorkbook, Dictionary<NPOI.XSSF.UserModel.XSSFCellStyle, NPOI.SS.UserModel.ICellStyle>>();

        /// <summary>
        /// Produces an HSSF style for an XSSF source style. Only these settings are carried over:
        /// alignment, vertical alignment, wrap, the four border styles, and the font's name, height
        /// and bold flag. Repeated calls with the same source and workbook return the same style
        /// object. Writing many cells therefore creates one style and one font per distinct source,
        /// not one per cell.
        /// </summary>
        private static NPOI.SS.UserModel.ICellStyle ToHssfStyle(NPOI.HSSF.UserModel.HSSFSheet sheet, NPOI.XSSF.UserModel.XSSFCellStyle source)
        {
            // A null source yields a null style, which leaves the cell with the workbook's default
            // look.
            if (source == null)
            {
                return null;
            }
            // GetOrCreateValue adds an empty dictionary the first time a workbook is seen.
            var cache = hssfStyleCache.GetOrCreateValue(sheet.Workbook);
            // Locking the per-workbook dictionary serialises the lookup and the insert. Concurrent
            // writers on the same workbook therefore cannot create two styles for one source.
            lock (cache)
            {
                NPOI.SS.UserModel.ICellStyle style;
                // The key is the source style reference. Two distinct XSSF style objects with
                // identical settings still produce two HSSF styles.
                if (!cache.TryGetValue(source, out style))
                {
                    // The new style is created in the target sheet's own workbook, because a cell
                    // style can only be used inside the workbook that created it.
                    style = sheet.Workbook.CreateCellStyle();
                    style.Alignment = source.Alignment;
                    style.VerticalAlignment = source.VerticalAlignment;
                    style.WrapText = source.WrapText;
                    style.BorderTop = source.BorderTop;
                    style.BorderBottom = source.BorderBottom;
                    style.BorderLeft = source.BorderLeft;
                    style.BorderRight = source.BorderRight;
                    // The font is rebuilt in the target workbook from the source font's name, size
                    // and bold flag, rather than reusing the XSSF font object.
                    NPOI.XSSF.UserModel.XSSFFont sourceFont = source.GetFont();
                    NPOI.SS.UserModel.IFont font = sheet.Workbook.CreateFont();
                    font.FontName = sourceFont.FontName;
                    font.FontHeightInPoints = sourceFont.FontHeightInPoints;
                    font.IsBold = sourceFont.IsBold;
                    style.SetFont(font);
                    // The style is stored before returning so the next cell with this source style
                    // reuses it.
                    cache[source] = style;
                }
                return style;
            }
        }

        /// <summary>
        /// Writes a 25-point-high row whose first cell holds value and is merged across columns 0
        /// to colCount-1, like a section header spanning the table. rowNumber is then advanced, so
        /// the caller's next write lands on the following row.
        /// </summary>
        public static void CreateExcelRow(this NPOI.HSSF.UserModel.HSSFSheet sheet, string value, NPOI.XSSF.UserModel.XSSFCellStyle cellStyle, int colCount, ref int rowNumber)
        {
            NPOI.HSSF.UserModel.HSSFRow headerRow = (NPOI.HSSF.UserModel.HSSFRow)sheet.CreateRow(rowNumber);
            headerRow.HeightInPoints = 25;
            headerRow.CreateCell(0).SetCellValue(value);
            // The XSSF style goes through the per-workbook cache, so each distinct style becomes
            // one HSSF style in this workbook.
            headerRow.GetCell(0).CellStyle = ToHssfStyle(sheet, cellStyle);
            // CellRangeAddress takes first row, last row, first column and last column. With
            // colCount 5 it merges columns 0 to 4 of the current row.
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowNumber, rowNumber, 0, colCount - 1));
            // Advancing after the merge leaves rowNumber on the first row not yet written.
            rowNumber++;
        }

        /// <summary>
        /// Same header-row layout for any ISheet. Here the XSSF style is assigned as given, with no
        /// conversion through the cache.
        /// </summary>
        public static void CreateExcelRow(this NPOI.SS.UserModel.ISheet sheet, string value, NPOI.XSSF.UserModel.XSSFCellStyle cellStyle, int colCount, ref int rowNumber)
        {
            NPOI.SS.UserModel.IRow headerRow = sheet.CreateRow(rowNumber);
            headerRow.HeightInPoints = 25;
            headerRow.CreateCell(0).SetCellValue(value);
            headerRow.GetCell(0).CellStyle = cellStyle;
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowNumber, rowNumber, 0, colCount - 1));
            rowNumber++;
        }

        /// <summary>
        /// 在sheet中创建行并填充内容
        /// </summary>
        /// <param name="sheet">指定sheet</param>
        /// <param name="value">填充内容</param>
        /// <param name="cellStyle">单元格style</param>
        public static void AppendCellValue(this NPOI.HSSF.UserModel.HSSFSheet sheet, string value, NPOI.XSSF.UserModel.XSSFCellStyle cellStyle, int colCount, ref int rowNumber, ref int colNumber)
        {
            NPOI.HSSF.UserModel.HSSFRow dataRow = null;
            // Cells are written left to right into the row at rowNumber. colNumber advances after
            // each cell and wraps to the next row once colCount cells are filled; because both
            // counters are passed by ref, a caller simply keeps passing the same variables. NPOI's
            // LastRowNum is the index of the last row. A rowNumber beyond it gets a new row, and
            // one at or below it reuses the existing row.
            if (sheet.LastRowNum <= rowNumber - 1)
            {
                dataRow = (NPOI.HSSF.UserModel.HSSFRow)sheet.CreateRow(rowNumber);
            }
            else
            {
                dataRow = (NPOI.HSSF.UserModel.HSSFRow)sheet.GetRow(rowNumber);
            }

            dataRow.HeightInPoints = 25;
            // colNumber is read and then incremented, so the cell goes at the current column and
            // the counter already points to the next one. CreateCell on a column that already has
            // a cell replaces that cell.
            NPOI.SS.UserModel.ICell dataCell = dataRow.CreateCell(colNumber++);
            // The XSSF style is converted through the cache, so all cells sharing a source style
            // also share one HSSF style.
            dataCell.CellStyle = ToHssfStyle(sheet, cellStyle);

            dataCell.SetCellValue(value);
            // Wrap example with colCount 3, starting at row 4, column 0. Three calls fill (4,0),
            // (4,1) and (4,2). The third call leaves colNumber at 3, which equals colCount, so
            // colNumber resets to 0 and rowNumber becomes 5.
            if (colNumber == colCount)
            {
                colNumber = 0;
                rowNumber++;
            }
        }

        /// <summary>
        /// ISheet counterpart of the method above, with the same row-reuse and wrap rules. The XSSF
        /// style is assigned unchanged instead of being converted.
        /// </summary>
        public static void AppendCellValue(this NPOI.SS.UserModel.ISheet sheet, string value, NPOI.XSSF.UserModel.XSSFCellStyle cellStyle, int colCount, ref int rowNumber, ref int colNumber)
        {
            NPOI.SS.UserModel.IRow dataRow = null;
            if (sheet.LastRowNum <= rowNumber - 1)
            {
                dataRow = sheet.CreateRow(rowNumber);
            }
            else
            {
                dataRow = sheet.GetRow(rowNumber);
            }

            dataRow.HeightInPoints = 25;
            NPOI.SS.UserModel.ICell dataCell = dataRow.CreateCell(colNumber++);
            dataCell.CellStyle = cellStyle;

            dataCell.SetCellValue(value);
            if (colNumber == colCount)
            {
                colNumber = 0;
                rowNumber++;
            }
        }

        /// <summary>
        /// Returns a one-column table whose only cell is borderless and fixed at height points.
        /// Adding it to a document leaves vertical space between sections.
        /// </summary>
        public static PdfPTable BlankTable(float height = 10)
        {
            var table = new PdfPTable(1);
            table.DefaultCell.Border = PdfPCell.NO_BORDER;
            table.DefaultCell.FixedHeight = height;
            // The cell holds a single space; FixedHeight, not the text, sets the spacer's height.
            table.AddCell(" ");
            return table;
        }

        #region 获取传感器类型
        /// <summary>
        /// Builds the sensor label for report headers. type 0 gives the label used on the
        /// temperature line, with SensorTypeTempDesc in parentheses. Any other type gives only the
        /// sensor names, joined with " &amp; " according to which sensors are active.
        /// </summary>
        public static string GetSensorType(Parameters p, int type)
        {
            // Worked paths for type 0: an 8A product with Sensor2AlarmAviable false gives
            // "Sensor1Name(desc)", and one with both sensors gives "Sensor1Name &
            // Sensor2Name(desc)".
            if (type == 0)
            {
                //温度传感器
                String sensorTypeTempDesc = Public.Sensor1Name + "(" + p.SensorTypeTempDesc + ")";
                // Within the 8A family, single-temperature devices and devices without a sensor-2
                // alarm both get the sensor-1-only label.
                if (p.IsGSP8AProduct())
                {
                    // 8A单探和响应请求约定不显示
                    if (p.IsGSP8ASingleTemperature() || p.Sensor2AlarmAviable == false)
                    {
                        sensorTypeTempDesc = Public.Sensor1Name + "(" + p.SensorTypeTempDesc + ")";
                    }
                    else
                    {
                        sensorTypeTempDesc = Public.Sensor1Name + " & "
                                 + Public.Sensor2Name + "(" + p.SensorTypeTempDesc + ")";
                    }
                }
                else
                {
                    // Outside the 8A family, SensorNumberValue picks the label directly. 1 gives
                    // sensor 1 with the description, 2 gives sensor 2, and any other value lists
                    // both.
                    if (p.SensorNumberValue == 1)
                    {
                        return Public.Sensor1Name + "(" + p.SensorTypeTempDesc + ")";
                    }
                    else if (p.SensorNumberValue == 2)
                    {
                        // This branch returns sensor 2's name alone, without the temperature
                        // description.
                        return Public.Sensor2Name;
                    }
                    else
                    {
                        return Public.Sensor1Name + " & "
                                + Public.Sensor2Name + "(" + p.SensorTypeTempDesc + ")";
                    }
                }

                // Only the 8A branch reaches this line; every other type-0 path has already
                // returned.
                return sensorTypeTempDesc;
            }
            else
            {
                // For devices matching IsGSP6Pro or IsGSP6ProWHO, the label depends on the probe
                // description. Either of the two listed translated descriptions gives sensor 1
                // alone; anything else gives both names. The Sensor2AlarmAviable test below is
                // never reached for these devices.
                if (p.IsGSP6Pro() || p.IsGSP6ProWHO())
                {
                    if (p.SensorTypeTempDesc == T._("外置凝胶瓶")
                        || p.SensorTypeTempDesc == T._("外置超低温"))
                    {
                        return Public.Sensor1Name;
                    }
                    else
                    {
                        return Public.Sensor1Name + " & " + Public.Sensor2Name;
                    }
                }

                // All other devices show sensor 2 only when its alarm is available.
                if (!p.Sensor2AlarmAviable)
                {
                    return Public.Sensor1Name;
                }
                else
                {
                    return Public.Sensor1Name + " & " + Public.Sensor2Name;
                }
            }
        }
        #endregion

        /// <summary>
        /// 配置信息条款
        /// </summary>
        public static string GetCfgCodeDesc(Parameters p)
        {
            // Null and empty descriptions both become Default.NotApplicable.
            string cfgCodeDesc = string.IsNullOrEmpty(p.CfgCodeDesc) ? Default.NotApplicable : p.CfgCodeDesc;
            return cfgCodeDesc;
        }

        /// <summary>
        /// Each of these Get...Desc methods follows the same rule. The description is returned only
        /// when its matching availability flag is set, and Default.NotApplicable otherwise, so a
        /// description on a device without the feature is not printed.
        /// </summary>
        public static string GetKeyToneAllowDesc(Parameters p)
        {
            if (p.KeyToneAllowAvailable)
            {
                return p.KeyToneAllowDesc;
            }
            else
            {
                return Default.NotApplicable;
            }
        }

        /// <summary>
        /// 间隔缩短允许
        /// </summary>
        public static string GetIntervalShortenedDesc(Parameters p)
        {
            if (p.IntervalShortenedAvailable)
            {
                return p.IntervalShortenedDesc;
            }
            else
            {
                return Default.NotApplicable;
            }
        }

        /// <summary>
        /// 警报声音允许
        /// </summary>
        public static string GetAlarmToneAllowDesc(Parameters p)
        {
            if (p.AlarmToneAllowAvailable)
            {
                return p.AlarmToneAllowDesc;
            }
            else
            {
                return Default.NotApplicable;
            }
        }

        /// <summary>
        /// 配送模式
        /// </summary>
        public static string GetStroageModelDesc(Parameters p)
        {
            if (p.StroageModelAvailable)
            {
                return p.StroageModelDesc;
            }
            else
            {
                return Default.NotApplicable;
            }
        }

        /// <summary>
        /// 获取带温度单位符号的标记记录描述
        /// </summary>
        public static List<string> GetMarkRecordList(Parameters p)
        {
            string makEmptyString = " ";
            // The list is padded with single-space entries up to twelve lines.
            int recordNum = 12;
            List<string> markRecordList = new List<string>();
            // Example: three records give three formatted entries followed by nine blanks, twelve
            // in all. More than twelve records are all kept.
            if (p.MarkRecord.Count > 0)
            {
                for (int i = 0; i < p.MarkRecord.Count; i++)
                {
                    string markRecord = GetMarkRecord(p, p.MarkRecord[i]);
                    markRecordList.Add(markRecord);
                }

                // This loop runs recordNum minus the record count times. A count of 12 or more
                // makes that zero or negative, so nothing is added.
                for (int i = 0; i < recordNum - p.MarkRecord.Count; i++)
                {
                    markRecordList.Add(makEmptyString);
                }
            }
            else
            {
                // With no records, the first line shows the translated "N/A" and the remaining
                // eleven are blanks, still twelve entries.
                markRecordList.Add(T._("N/A"));
                for (int i = 1; i < recordNum; i++)
                {
                    markRecordList.Add(makEmptyString);
                }
            }

            return markRecordList;
        }

        /// <summary>
        /// 获取用于TXT报表的字符串
        /// </summary>
        public static string GetMarkRecordList4Txt(Parameters p)
        {
            // Builds one string for the text report by prefixing each record with CRLF, so two
            // records A and B give "\r\nA\r\nB". No padding is added here. An empty list yields
            // CRLF, four spaces and the translated "N/A".
            string markEmptyString = "";
            if (p.MarkRecord.Count > 0)
            {
                for (int i = 0; i < p.MarkRecord.Count; i++)
                {
                    string markRecord = GetMarkRecord(p, p.MarkRecord[i]);
                    // Each record goes through GetMarkRecord first, so single-temperature 8A
                    // devices get the same trimming as in the PDF list.
                    markEmptyString += "\r\n" + markRecord;
                }
            }
            else
            {
                markEmptyString = "\r\n    " + T._("N/A");
            }

            return markEmptyString;
        }

        /// <summary>
        /// 单探针获取带温度单位符号的标记记录描述
        /// </summary>
        public static string GetMarkRecord(Parameters p, string markRecord)
        {
            // Only for single-temperature 8A devices, cuts a mark record right after the first
            // "°C" or "°F", keeping the symbol and dropping whatever follows. Other devices get
            // the text back unchanged.
            string tempStr = markRecord;
            try
            {
                // The device check sits inside the try, so an exception from it also returns the
                // original record.
                if (p.IsGSP8ASingleTemperature())//单探针
                {
                    // A record of exactly two spaces is left as it is.
                    if (tempStr != "  ")
                    {
                        List<string> temperatureSymbol = new List<string>() { "°C", "°F" };
                        foreach (var tempSym in temperatureSymbol)
                        {
                            // "°C" is searched first, and the break means only the first symbol
                            // found is used. The index must be above zero, so a string that starts
                            // with the symbol is not trimmed.
                            int firstIndex = tempStr.IndexOf(tempSym);
                            if (firstIndex > 0 && firstIndex < tempStr.Length)
                            {
                                // Example: "12.5°C 40%" has "°C" at index 4. Remove(4) gives
                                // "12.5", and appending the symbol gives "12.5°C".
                                string sb = tempStr.Remove(firstIndex);
                                if (firstIndex < tempStr.Length)
                                {
                                    sb += tempSym;
                                }
                                tempStr = sb;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during trimming returns the untouched input instead of failing the
                // report.
                return markRecord;
            }

            return tempStr;
        }

        /// <summary>
        /// 0时1分  去掉未满量程的时间数据
        /// </summary>
        public static string GetShortTimeDHMS(string timeStringDHMS)
        {
            // Compacts a duration such as "0d 0h 5m 0s" by dropping zero-valued parts. The input
            // is lower-cased first, so "0D" is matched too. A null input throws here.
            timeStringDHMS = timeStringDHMS.ToLower();
            string time0Day = "0d";
            // Zero days and zero hours are removed only when they lead the string; the
            // space-prefixed replacements below remove a zero hour or minute in the middle. Trace
            // "1d 0h 30m 0s": there is no leading 0d or 0h, " 0h" is removed to give "1d 30m 0s",
            // and the trailing " 0s" is removed to give "1d 30m".
            if (timeStringDHMS.StartsWith(time0Day))
            {
                timeStringDHMS = timeStringDHMS.Replace(time0Day, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            string time0H = "0h";
            if (timeStringDHMS.StartsWith(time0H))
            {
                timeStringDHMS = timeStringDHMS.Replace(time0H, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            // The space prefix keeps this from matching the tail of a larger number such as "10h".
            time0H = " " + time0H;
            timeStringDHMS = timeStringDHMS.Replace(time0H, string.Empty);
            timeStringDHMS = timeStringDHMS.Trim();
            string time0Minute = "0m";
            if (timeStringDHMS.StartsWith(time0Minute))
            {
                timeStringDHMS = timeStringDHMS.Replace(time0Minute, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            // Same space-prefixed removal for a zero minute inside the string, so "1h 0m 5s"
            // becomes "1h 5s".
            time0Minute = " " + time0Minute;
            timeStringDHMS = timeStringDHMS.Replace(time0Minute, string.Empty);
            timeStringDHMS = timeStringDHMS.Trim();
            // Seconds are removed only as a trailing " 0s". Trace "0d 0h 5m 0s": after the day and
            // hour steps the string is "5m 0s", and this step leaves "5m".
            string time0s = " 0s";
            if (timeStringDHMS.EndsWith(time0s))
            {
                timeStringDHMS = timeStringDHMS.Replace(time0s, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            // If every part was removed the result would be empty, so it becomes "0s". Trace "0d
            // 0h 0m 0s": the day, hour and minute steps leave "0s", which does not end with " 0s"
            // and is returned as it is.
            if (string.IsNullOrEmpty(timeStringDHMS))
            {
                timeStringDHMS = "0s";
            }
            return timeStringDHMS;
        }

        /// <summary>
        /// 0时1分  去掉未满量程的时间数据
        /// </summary>
        public static string GetShortTimeDHM(string timeStringDHM)
        {
            // Same compaction, but for displays without seconds: an all-zero duration reads "0m"
            // instead of "0s". Other results, including ones ending in seconds, pass through
            // unchanged.
            timeStringDHM = GetShortTimeDHMS(timeStringDHM);
            if (string.IsNullOrEmpty(timeStringDHM) || timeStringDHM == "0s")
            {
                timeStringDHM = "0m";
            }
            return timeStringDHM;
        }


        /// <summary>
        /// Keeps at most the first three characters of an alarm type description for the narrow
        /// Type column. "Single" becomes "Sin", while "Cu" stays "Cu". A null input throws on
        /// Length.
        /// </summary>
        public static string AlarmDescFormate(string Str)
        {
            string FormateStr = string.Empty;
            if (Str.Length > 3)
            {
                FormateStr = Str.Substring(0, 3);
            }
            else
            {
                FormateStr = Str;
            }
            return FormateStr;
        }

        /// <param name="immediateTime">处理的时间</param>
        /// <param name="number">行数</param>
        /// <param name="previousTime">如果行数不等于0，取出前面一行的时间</param>
        public static string CellTimeFormate(string immediateTime, int number, string previousTime)
        {
            // Formats a record timestamp for the data table. The first row (number 0) and any row
            // whose day-of-month differs from previousTime's use Default.DateType. Other rows use
            // Default.TimeType.
            try
            {
                DateTime datDateTime = Convert.ToDateTime(immediateTime);
                string dateTime;
                // number is the row index, and previousTime is not parsed at all for row 0.
                if (number == 0)
                {
                    dateTime = datDateTime.ToString(Default.DateType, Default.FormatProvider);
                }
                else
                {
                    // Only the Day component is compared. Previous day 5 with current day 6 gives
                    // the date form; both on day 5 gives the time form.
                    DateTime previ = Convert.ToDateTime(previousTime);
                    int previousDay = previ.Day;
                    int curDay = datDateTime.Day;
                    if (curDay != previousDay)
                    {
                        dateTime = datDateTime.ToString(Default.DateType, Default.FormatProvider);
                    }
                    else
                    {
                        dateTime = datDateTime.ToString(Default.TimeType, Default.FormatProvider);
                    }
                }
                return dateTime;
            }
            catch (Exception)
            {
                // A parse failure in either timestamp yields a single space, so the cell is still
                // written but looks blank.
                return " ";
            }
        }


        /// <summary>
        /// Maps the literal "N/A" to "0s" so the ideal-zone time can go through GetShortTimeDHMS.
        /// Any other text passes through unchanged.
        /// </summary>
        public static string GetReasonableTime(string timeString)
        {
            if (timeString == "N/A")
            {
                return "0s";
            }

            return timeString;
        }

        /// <summary>
        /// 报表计算数据表表列数及内容
        /// </summary>
        public static int CalculateDataTableColumn(Parameters loggerPar, ref List<string> columnNameList, ref float[] relativeWidths,
            ref bool illuminatinoColumnDispaly)
        {
            // Decides how many columns one record group takes in the data table, and fills the
            // header names and relative widths to match. The first column is always time, followed
            // by one or two sensor columns, plus an untitled extra column when illumination is
            // shown. If no branch below matches, it returns 3 and leaves the ref arguments
            // untouched.
            int colCount = 3;

            // The property is checked by name before it is read. The flag is only ever set to true
            // here, so a caller passing true keeps the extra column whatever the device reports.
            if (Public.ContainProperty(loggerPar, "IlluminationAviable"))
            {
                if (loggerPar.IlluminationAviable)
                {
                    illuminatinoColumnDispaly = true;
                }
            }

            // In every branch, relativeWidths holds the per-group widths repeated five times, so
            // its length is five times colCount: 2 columns give 10 entries, 3 give 15 and 4 give
            // 20.
            if (loggerPar.IsGSP8AProduct())
            {
                //感温电缆
                if (loggerPar.IsGSP8ASingleTemperature())
                {
                    if (illuminatinoColumnDispaly)
                    {
                        colCount = 3;
                        columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit, string.Empty };

                        // Example with illumination: the pattern 12, 5, 3 covers time, sensor and
                        // the extra column, repeated five times for 15 widths.
                        relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                    }
                    else
                    {
                        colCount = 2;
                        columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit };

                        relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                    }
                }
                else
                {
                    if (illuminatinoColumnDispaly)
                    {
                        // Sensor 1 is tested first, so when both alarm flags are false the sensor
                        // 2 unit is used.
                        if (loggerPar.Sensor1AlarmAviable == false)
                        {
                            colCount = 3;
                            columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor2Unit, string.Empty };

                            relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                        }
                        else if (loggerPar.Sensor2AlarmAviable == false)
                        {
                            colCount = 3;
                            columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit, string.Empty };

                            relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                        }
                        else
                        {
                            colCount = 4;
                            columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit, Public.Sensor2Unit, string.Empty };
                            // Four-column groups (time, two sensors, extra column) use 10.5, 4, 4
                            // and 1.5, which still sums to 20 per group like the other patterns.
                            relativeWidths = new float[] { 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f };
                        }
                    }
                    else
                    {
                        if (loggerPar.Sensor1AlarmAviable == false)
                        {
                            colCount = 2;
                            columnNameList = new List<string>(colCount)
                            {
                                T._("时间"),
                                Public.Sensor2Unit
                            };

                            relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                        }
                        else if (loggerPar.Sensor2AlarmAviable == false)
                        {
                            colCount = 2;
                            columnNameList = new List<string>(colCount)
                            {
                                T._("时间"),
                                Public.Sensor1Unit
                            };

                            relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                        }
                        else
                        {
                            colCount = 3;
                            columnNameList = new List<string>(colCount)
                            {
                                T._("时间"),
                                Public.Sensor1Unit,
                                Public.Sensor2Unit,
                            };
                            relativeWidths = new float[] { 11, 4.5f, 4.5f, 11, 4.5f, 4.5f, 11, 4.5f, 4.5f, 11, 4.5f, 4.5f, 11, 4.5f, 4.5f };
                        }
                    }
                }
            }
            else if ((loggerPar.SensorNumberValue == 0 || loggerPar.SensorNumberValue == 3) && illuminatinoColumnDispaly)
            {
                if (loggerPar.Sensor1AlarmAviable == false)
                {
                    colCount = 3;
                    columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor2Unit, string.Empty };

                    relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                }
                else if (loggerPar.Sensor2AlarmAviable == false)
                {
                    colCount = 3;
                    columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit, string.Empty };

                    relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                }
                else
                {
                    colCount = 4;
                    columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit, Public.Sensor2Unit, string.Empty };
                    relativeWidths = new float[] { 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f, 10.5f, 4, 4, 1.5f };
                }
            }
            else if ((loggerPar.SensorNumberValue == 0 || loggerPar.SensorNumberValue == 3) && illuminatinoColumnDispaly == false)
            {
                if (loggerPar.Sensor1AlarmAviable == false)
                {
                    colCount = 2;
                    columnNameList = new List<string>(colCount)
                    {
                        T._("时间"),
                        Public.Sensor2Unit
                    };

                    relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                }
                else if (loggerPar.Sensor2AlarmAviable == false)
                {
                    colCount = 2;
                    columnNameList = new List<string>(colCount)
                    {
                        T._("时间"),
                        Public.Sensor1Unit
                    };

                    relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                }
                else
                {
                    colCount = 3;
                    columnNameList = new List<string>(colCount)
                    {
                        T._("时间"),
                        Public.Sensor1Unit,
                        Public.Sensor2Unit,
                    };
                    relativeWidths = new float[] { 11, 4.5f, 4.5f, 11, 4.5f, 4.5f, 11, 4.5f, 4.5f, 11, 4.5f, 4.5f, 11, 4.5f, 4.5f };
                }
            }
            else if ((loggerPar.SensorNumberValue == 1 || loggerPar.SensorNumberValue == 2) && illuminatinoColumnDispaly)
            {
                if (loggerPar.SensorNumberValue == 1)
                {
                    colCount = 3;
                    columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor1Unit, string.Empty };

                    relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                }
                else
                {
                    colCount = 3;
                    columnNameList = new List<string>(colCount) { T._("时间"), Public.Sensor2Unit, string.Empty };

                    relativeWidths = new float[] { 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3, 12, 5, 3 };
                }
            }
            else if ((loggerPar.SensorNumberValue == 1 || loggerPar.SensorNumberValue == 2) && illuminatinoColumnDispaly == false)
            {
                if (loggerPar.SensorNumberValue == 1)
                {
                    colCount = 2;
                    columnNameList = new List<string>(colCount)
                                {
                                    T._("时间"),
                                    Public.Sensor1Unit
                                };

                    relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                }
                else
                {
                    colCount = 2;
                    columnNameList = new List<string>(colCount)
                    {
                        T._("时间"),
                        Public.Sensor2Unit
                    };

                    relativeWidths = new float[] { 12, 8, 12, 8, 12, 8, 12, 8, 12, 8 };
                }
            }

            // Every branch keeps columnNameList at colCount entries and relativeWidths at five
            // times that length.
            return colCount;
        }

        /// <summary>
        /// 报表计算数据表表列数
        /// </summary>
        public static int CalculateDataTableColumn(Parameters loggerPar)
        {
            // Returns the column count alone, for callers that need neither names nor widths. The
            // locals start with illumination off, so the extra column is added only when the
            // device reports illumination.
            bool illuminatinoColumnDispaly = false;
            // The 15-entry array is only a starting value; any matching branch replaces it.
            float[] relativeWidths = new float[15];
            List<string> columnNameList = new List<string>();

            var colCount = CalculateDataTableColumn(loggerPar, ref columnNameList, ref relativeWidths, ref illuminatinoColumnDispaly);
            return colCount;
        }

        /// <summary>
        /// 获取电子签名信息
        /// </summary>
        public static List<SignInfo> GetSignInfos(Parameters datalogPar)
        {
            // For shared files, signatures are read from the parameters, or an empty list is
            // returned when Signs is null. Otherwise they are loaded from the database by
            // ParameterId. The Db instance is fetched even when it ends up unused.
            Db db = Db.GetDb();
            List<SignInfo> signInfos = new List<SignInfo>();
            if (datalogPar.IsShareFile)
            {
                if (datalogPar.Signs != null)
                {
                    signInfos = datalogPar.Signs;
                }
            }
            else
            {
                //从电子log中取记录电子签名
                signInfos = db.GetAllSignInfos(datalogPar.ParameterId);
            }

            return signInfos;
        }

        /// <summary>
        /// 获取操作日志
        /// </summary>
        public static List<UserLog> GetLogInfos(Parameters datalogPar)
        {
            // Follows the same source rule as GetSignInfos. Logs come from the shared file when
            // there is one, and otherwise from the logged-in user's recent logs for these
            // parameters.
            List<UserLog> logInfos = new List<UserLog>();
            if (datalogPar.IsShareFile)
            {
                if (datalogPar.Logs != null)
                {
                    logInfos = datalogPar.Logs;
                }
            }
            else
            {
                //从电子log中取记录操作日志
                logInfos = Public.LoginUser.RecentLogs(datalogPar);
            }

            return logInfos;
        }

        /// <summary>
        /// 报警
        /// </summary>
        public static List<PdfReportAlarmItem> GetPdfReportAlarms(Parameters p, iTextSharp.text.Font fNormal, iTextSharp.text.Font fUp, iTextSharp.text.Font fDomn, int type)
        {
            // Builds the alarm rows of the PDF summary table in a fixed order. Sensor 1 gives H3,
            // H2, H1, ideal zone, L1 and L2; sensor 2 then gives upper limit, ideal zone and lower
            // limit. Blank items carrying only a font keep the rows aligned where a threshold is
            // unused or hidden. type 0 fills delay, type, total time and count. type 1 blanks H3,
            // H2 and L2, and leaves those fields empty on the other rows.
            List<PdfReportAlarmItem> list = new List<PdfReportAlarmItem>();
            // With temperature alarms off, the table gets nine blank rows. That matches a full
            // layout: six sensor-1 rows plus three sensor-2 rows.
            if (p.AlarmModeTempValue == 0)
            {
                for (int i = 0; i < 9; i++)
                {
                    list.Add(new PdfReportAlarmItem() { Font = fNormal });
                }
            }
            else
            {
                // Status reads "Ok" when the stored status equals the translated normal text, and
                // "Alarm" otherwise. For an alarmed row the font switches to fUp for upper limits
                // or fDomn for lower limits.
                string status_ok = "Ok";
                string status_alarm = "Alarm";
                int tempSpaceNum = 4;

                #region Sensor1报警阈值

                // Each sensor-1 block is skipped entirely when that alarm is unavailable. The
                // padding at the end of the method adds blank rows in that case.
                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (type == 1 || Public.IsUnsedSensor1(p, p.UpperLimitTempValue[2]))
                {
                    // A blank row, rather than no row, keeps the later rows in place when H3 is
                    // unused or type 1 hides it.
                    list.Add(new PdfReportAlarmItem() { Font = fNormal });
                }
                else
                {
                    // Value is built from the label, the translated "above" text, four spaces, the
                    // limit formatted with Default.OneDecimalPoint, and the sensor 1 unit.
                    bool statusOk = p.AlarmStatusUpTempDesc[2] == T._("正常");
                    list.Add(new PdfReportAlarmItem()
                    {
                        Value = T._("H3: ") + T._("高于") + new string(' ', tempSpaceNum) + p.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[2]),
                        Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[2]),
                        TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[2]),
                        Times = p.AlarmEventUpTemp[2].ToString(),
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fUp,
                    });
                }

                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (type == 1 || Public.IsUnsedSensor1(p, p.UpperLimitTempValue[1]))
                {
                    list.Add(new PdfReportAlarmItem() { Font = fNormal });
                }
                else
                {
                    bool statusOk = p.AlarmStatusUpTempDesc[1] == T._("正常");
                    list.Add(new PdfReportAlarmItem()
                    {
                        Value = T._("H2: ") + T._("高于") + new string(' ', tempSpaceNum) + p.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[1]),
                        Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[1]),
                        TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[1]),
                        Times = p.AlarmEventUpTemp[1].ToString(),
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fUp,
                    });
                }

                // H1 has no unused-limit check, so it is listed whenever sensor 1 is available.
                if (p.Sensor1AlarmAviable == false)
                {

                }
                else
                {
                    bool statusOk = p.AlarmStatusUpTempDesc[0] == T._("正常");
                    PdfReportAlarmItem pdfReportAlarmItem = new PdfReportAlarmItem()
                    {
                        Value = T._("H1: ") + T._("高于") + new string(' ', tempSpaceNum) + p.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fUp,
                    };
                    // Only type 0 adds H1's timing and count details.
                    if(type == 0)
                    {
                        pdfReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[0]);
                        pdfReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[0]);
                        pdfReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[0]);
                        pdfReportAlarmItem.Times = p.AlarmEventUpTemp[0].ToString();
                    }
                    list.Add(pdfReportAlarmItem);
                }

                // The ideal-zone row is left out for IsGSP6ProWHO devices, and for type 1 it has
                // no total time. Its time goes through GetReasonableTime first, so "N/A" is shown
                // as "0s".
                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (!p.IsGSP6ProWHO())
                {
                    list.Add(new PdfReportAlarmItem()
                    {
                        Value = T._("理想区域") + ":",
                        Delay = T._("不限"),
                        TotalTime = type == 0 ? GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeTempDSC)) : null,
                        Font = fNormal,
                    });
                }

                // When its limit is unused, L1 is skipped without a placeholder, unlike H3, H2 and
                // L2.
                if (!Public.IsUnsedSensor1(p, p.LowerLimitTempValue[0]) && p.Sensor1AlarmAviable != false)
                {
                    bool statusOk = p.AlarmStatusDownTempDesc[0] == T._("正常");
                    PdfReportAlarmItem pdfReportAlarmItem = new PdfReportAlarmItem()
                    {
                        Value = T._("L1: ") + T._("低于") + new string(' ', tempSpaceNum) + p.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fDomn,
                    };
                    if(type == 0)
                    {
                        pdfReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[0]);
                        pdfReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeLowerTempDesc[0]);
                        pdfReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownTempDesc[0]);
                        pdfReportAlarmItem.Times = p.AlarmEventDownTemp[0].ToString();
                    }
                    list.Add(pdfReportAlarmItem);
                }

                // L2 follows the same placeholder rule as H3 and H2.
                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (type == 1 || Public.IsUnsedSensor1(p, p.LowerLimitTempValue[1]))
                {
                    list.Add(new PdfReportAlarmItem() { Font = fNormal });
                }
                else
                {
                    bool statusOk = p.AlarmStatusDownTempDesc[1] == T._("正常");
                    PdfReportAlarmItem pdfReportAlarmItem = new PdfReportAlarmItem()
                    {
                        Value = T._("L2: ") + T._("低于") + new string(' ', tempSpaceNum) + p.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fDomn,
                    };
                    if(type == 0)
                    {
                        pdfReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[1]);
                        pdfReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeLowerTempDesc[1]);
                        pdfReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownTempDesc[1]);
                        pdfReportAlarmItem.Times = p.AlarmEventDownTemp[1].ToString();
                    }
                    list.Add(pdfReportAlarmItem);
                }
                #endregion

                #region Sensor2报警阈值

                // Sensor 2 rows are upper limit, ideal zone and lower limit, each replaced by a
                // blank row when its limit is unused.
                if (p.Sensor2AlarmAviable)
                {
                    // type 0 always labels the rows HH and HL. type 1 uses HH/HL only when the
                    // sensor 2 unit starts with "%", and H2/L2 otherwise.
                    bool hh = true;
                    if (type == 1)
                    {
                        hh = Public.Sensor2Unit.StartsWith("%");
                    }

                    int humidittypeSpaceNum = 4;
                    // Single-temperature 8A devices add no sensor-2 rows and no placeholders, even
                    // when the sensor-2 alarm is available.
                    if (p.IsGSP8ASingleTemperature())
                    {
                        // 8A 单探温的情况下湿度信息不显示
                    }
                    else
                    {
                        if (Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]))
                        {
                            list.Add(new PdfReportAlarmItem() { Font = fNormal });
                        }
                        else
                        {
                            bool statusOk = p.AlarmStatusUpHumiDesc[0] == T._("正常");
                            PdfReportAlarmItem pdfReportAlarmItem = new PdfReportAlarmItem()
                            {
                                Value = hh ? T._("HH: ") : T._("H2: "),
                                Statue = statusOk ? status_ok : status_alarm,
                                Font = statusOk ? fNormal : fUp,
                            };
                            pdfReportAlarmItem.Value += T._("高于") + new string(' ', humidittypeSpaceNum) + p.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit;
                            if(type == 0)
                            {
                                pdfReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayUpperHumiDesc[0]);
                                pdfReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeUpperHumiDesc[0]);
                                pdfReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeUpHumiDesc[0]);
                                pdfReportAlarmItem.Times = p.AlarmEventUpHumi[0].ToString();
                            }
                            list.Add(pdfReportAlarmItem);
                        }

                        // For type 0, the ideal zone is blank if either humidity limit is unused.
                        // type 1 always shows the row, without a total time.
                        if (type == 0)
                        {
                            if (Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]) || Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                            {
                                list.Add(new PdfReportAlarmItem() { Font = fNormal });
                            }
                            else
                            {
                                list.Add(new PdfReportAlarmItem()
                                {
                                    Value = T._("理想区域") + ":",
                                    Delay = T._("不限"),
                                    TotalTime = GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeHumiDSC)),
                                    Font = fNormal,
                                });
                            }
                        }
                        else
                        {
                            list.Add(new PdfReportAlarmItem()
                            {
                                Value = T._("理想区域") + ":",
                                Delay = T._("不限"),
                                Font = fNormal,
                            });
                        }

                        if (Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                        {
                            list.Add(new PdfReportAlarmItem() { Font = fNormal });
                        }
                        else
                        {
                            bool statusOk = p.AlarmStatusDownHumiDesc[0] == T._("正常");
                            PdfReportAlarmItem pdfReportAlarmItem = new PdfReportAlarmItem()
                            {
                                Value = hh ? T._("HL: ") : T._("L2: "),
                                Statue = statusOk ? status_ok : status_alarm,
                                Font = statusOk ? fNormal : fDomn,
                            };
                            pdfReportAlarmItem.Value += T._("低于") + new string(' ', humidittypeSpaceNum) + p.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit;
                            if(type == 0)
                            {
                                pdfReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerHumiDesc[0]);
                                pdfReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeLowerHumiDesc[0]);
                                pdfReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownHumiDesc[0]);
                                pdfReportAlarmItem.Times = p.AlarmEventDwonHumi[0].ToString();
                            }
                            list.Add(pdfReportAlarmItem);
                        }
                    }
                }
                else
                {
                    // Three blanks stand in for the three sensor-2 rows when that alarm is
                    // unavailable.
                    for (int i = 0; i < 3; i++)
                    {
                        list.Add(new PdfReportAlarmItem() { Font = fNormal });
                    }
                }
                #endregion

                #region ResultSummary
                // When sensor 1 contributed no rows, five blanks are appended at the end.
                if (p.Sensor1AlarmAviable == false)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        list.Add(new PdfReportAlarmItem() { Font = fNormal });
                    }
                }
                #endregion
            }

            return list;
        }

        /// <summary>
        /// 报警 Excel中
        /// </summary>
        public static List<ExcelReportAlarmItem> GetExcelReportAlarms(Parameters p, NPOI.XSSF.UserModel.XSSFFont fNormal, NPOI.XSSF.UserModel.XSSFFont fUp, NPOI.XSSF.UserModel.XSSFFont fDomn, int type)
        {
            // Excel version of the alarm rows, with the same labels, fonts and status text as the
            // PDF list but different placeholder rules. Hidden or unused H3, H2 and L2 rows add
            // nothing. L1 is added whenever sensor 1 is available, without an unused-limit check.
            // No sensor-1 padding is added, and one blank row always ends the list when alarms are
            // on.
            List<ExcelReportAlarmItem> list = new List<ExcelReportAlarmItem>();
            // With alarms off, the list is nine blank rows, as in the PDF list.
            if (p.AlarmModeTempValue == 0)
            {
                for (int i = 0; i < 9; i++)
                {
                    list.Add(new ExcelReportAlarmItem() { Font = fNormal });
                }
            }
            else
            {
                string status_ok = "Ok";
                string status_alarm = "Alarm";
                int tempSpaceNum = 4;

                // Empty branches mean the row is simply absent from the Excel list.
                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (type == 1 || Public.IsUnsedSensor1(p, p.UpperLimitTempValue[2]))
                {

                }
                else
                {
                    bool statusOk = p.AlarmStatusUpTempDesc[2] == T._("正常");
                    list.Add(new ExcelReportAlarmItem()
                    {
                        Value = T._("H3: ") + T._("高于") + new string(' ', tempSpaceNum) + p.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[2]),
                        Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[2]),
                        TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[2]),
                        Times = p.AlarmEventUpTemp[2].ToString(),
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fUp,
                    });
                }

                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (type == 1 || Public.IsUnsedSensor1(p, p.UpperLimitTempValue[1]))
                {

                }
                else
                {
                    bool statusOk = p.AlarmStatusUpTempDesc[1] == T._("正常");
                    list.Add(new ExcelReportAlarmItem()
                    {
                        Value = T._("H2: ") + T._("高于") + new string(' ', tempSpaceNum) + p.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[1]),
                        Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[1]),
                        TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[1]),
                        Times = p.AlarmEventUpTemp[1].ToString(),
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fUp,
                    });
                }

                if (p.Sensor1AlarmAviable == false)
                {

                }
                else
                {
                    bool statusOk = p.AlarmStatusUpTempDesc[0] == T._("正常");
                    ExcelReportAlarmItem excelReportAlarmItem = new ExcelReportAlarmItem()
                    {
                        Value = T._("H1: ") + T._("高于") + new string(' ', tempSpaceNum) + p.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fUp,
                    };
                    if(type == 0)
                    {
                        excelReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayUpperTempDesc[0]);
                        excelReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeUpperTempDesc[0]);
                        excelReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeUpTempDesc[0]);
                        excelReportAlarmItem.Times = p.AlarmEventUpTemp[0].ToString();
                    }
                    list.Add(excelReportAlarmItem);
                }

                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (!p.IsGSP6ProWHO())
                {
                    list.Add(new ExcelReportAlarmItem()
                    {
                        Value = T._("理想区域") + ":",
                        Delay = T._("不限"),
                        TotalTime = type == 0 ? GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeTempDSC)) : null,
                        Font = fNormal,
                    });
                }

                // Unlike the PDF list, L1 has no unused-limit check here.
                if (p.Sensor1AlarmAviable == false)
                {

                }
                else
                {
                    bool statusOk = p.AlarmStatusDownTempDesc[0] == T._("正常");
                    ExcelReportAlarmItem excelReportAlarmItem = new ExcelReportAlarmItem()
                    {
                        Value = T._("L1: ") + T._("低于") + new string(' ', tempSpaceNum) + p.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fDomn,
                    };
                    if(type == 0)
                    {
                        excelReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[0]);
                        excelReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeLowerTempDesc[0]);
                        excelReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownTempDesc[0]);
                        excelReportAlarmItem.Times = p.AlarmEventDownTemp[0].ToString();
                    }
                    list.Add(excelReportAlarmItem);
                }

                if (p.Sensor1AlarmAviable == false)
                {

                }
                else if (type == 1 || Public.IsUnsedSensor1(p, p.LowerLimitTempValue[1]))
                {

                }
                else
                {
                    bool statusOk = p.AlarmStatusDownTempDesc[1] == T._("正常");
                    ExcelReportAlarmItem excelReportAlarmItem = new ExcelReportAlarmItem()
                    {
                        Value = T._("L2: ") + T._("低于") + new string(' ', tempSpaceNum) + p.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit,
                        Statue = statusOk ? status_ok : status_alarm,
                        Font = statusOk ? fNormal : fDomn,
                    };
                    if(type == 0)
                    {
                        excelReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerTempDesc[1]);
                        excelReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeLowerTempDesc[1]);
                        excelReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownTempDesc[1]);
                        excelReportAlarmItem.Times = p.AlarmEventDownTemp[1].ToString();
                    }
                    list.Add(excelReportAlarmItem);
                }


                // Sensor 2 rows follow the same rules as in the PDF list. The difference is that
                // no blanks are added when the sensor-2 alarm is unavailable.
                if (p.Sensor2AlarmAviable)
                {
                    bool hh = true;
                    if (type == 1)
                    {
                        hh = Public.Sensor2Unit.StartsWith("%");
                    }

                    int humiditySpaceNum = 4;
                    if (p.IsGSP8ASingleTemperature())
                    {
                        // 8A 单探温的情况下湿度信息不显示
                    }
                    else
                    {
                        if (Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]))
                        {
                            list.Add(new ExcelReportAlarmItem() { Font = fNormal });
                        }
                        else
                        {
                            bool statusOk = p.AlarmStatusUpHumiDesc[0] == T._("正常");
                            ExcelReportAlarmItem excelReportAlarmItem = new ExcelReportAlarmItem()
                            {
                                Value = hh ? T._("HH: ") : T._("H2: "),
                                Statue = statusOk ? status_ok : status_alarm,
                                Font = statusOk ? fNormal : fUp,
                            };
                            excelReportAlarmItem.Value += T._("高于") + new string(' ', humiditySpaceNum) + p.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit;
                            if(type == 0)
                            {
                                excelReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayUpperHumiDesc[0]);
                                excelReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeUpperHumiDesc[0]);
                                excelReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeUpHumiDesc[0]);
                                excelReportAlarmItem.Times = p.AlarmEventUpHumi[0].ToString();
                            }

                            list.Add(excelReportAlarmItem);
                        }

                        if (type == 0)
                        {

                            if (Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]) || Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                            {
                                list.Add(new ExcelReportAlarmItem() { Font = fNormal });
                            }
                            else
                            {
                                list.Add(new ExcelReportAlarmItem()
                                {
                                    Value = T._("理想区域") + ":",
                                    Delay = T._("不限"),
                                    TotalTime = GetShortTimeDHMS(GetReasonableTime(p.ReasonableTimeHumiDSC)),
                                    Font = fNormal,
                                });
                            }
                        }
                        else
                        {
                            list.Add(new ExcelReportAlarmItem()
                            {
                                Value = T._("理想区域") + ":",
                                Delay = T._("不限"),
                                Font = fNormal,
                            });
                        }

                        if (Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                        {
                            list.Add(new ExcelReportAlarmItem() { Font = fNormal });
                        }
                        else
                        {
                            bool statusOk = p.AlarmStatusDownHumiDesc[0] == T._("正常");
                            ExcelReportAlarmItem excelReportAlarmItem = new ExcelReportAlarmItem()
                            {
                                Value = hh ? T._("HL: ") : T._("L2: "),
                                Statue = statusOk ? status_ok : status_alarm,
                                Font = statusOk ? fNormal : fDomn,
                            };
                            excelReportAlarmItem.Value += T._("低于") + new string(' ', humiditySpaceNum) + p.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit;
                            if(type == 0)
                            {
                                excelReportAlarmItem.Delay = GetShortTimeDHMS(p.AlarmDelayLowerHumiDesc[0]);
                                excelReportAlarmItem.Type = AlarmDescFormate(p.AlarmTypeLowerHumiDesc[0]);
                                excelReportAlarmItem.TotalTime = GetShortTimeDHMS(p.TotalTimeDownHumiDesc[0]);
                                excelReportAlarmItem.Times = p.AlarmEventDwonHumi[0].ToString();
                            }
                            list.Add(excelReportAlarmItem);
                        }
                    }
                }
                // A trailing blank is appended whenever alarms are on, whatever rows came before.
                list.Add(new ExcelReportAlarmItem() { Font = fNormal });
            }
            return list;
        }

        /// <summary>
        /// 报警
        /// </summary>
        public static List<string> GetTxtReportAlarms(Parameters p, int type)
        {
            // Builds tab-separated lines for the text report, and each element starts with CRLF. A
            // used threshold line has the label with the sensor name, the limit with its unit,
            // then for type 0 the delay, total time and event count, and finally the status. An
            // unused threshold line has the label and Default.NotApplicable. type 1 keeps only the
            // first upper and lower limits.
            string tabString = "\t";

            List<string> list = new List<string>();

            StringBuilder resultTable = new StringBuilder();
            // This blank line is in the builder only before the first row, so only the first
            // element carries it. Each later row starts from a cleared builder.
            resultTable.AppendLine(" ");

            // With alarms off, the list holds a single empty string and the prepared builder is
            // discarded.
            if (p.AlarmModeTempValue == 0)
            {
                list.Add("");
            }
            else
            {
                // The H3 and H2 lines are written only for type 0.
                if (type == 0)
                {
                    if (Public.IsUnsedSensor1(p, p.UpperLimitTempValue[2]))
                    {
                        resultTable.Append(T._("高于3:") + "(" + Public.Sensor1Name + ")" + tabString);
                        resultTable.Append(Default.NotApplicable);
                    }
                    else
                    {
                        resultTable.Append(T._("高于3:") + "(" + Public.Sensor1Name + ")" + tabString);
                        resultTable.Append(p.UpperLimitTempValue[2].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + tabString);
                        resultTable.Append(p.AlarmDelayUpperTempDesc[2] + tabString);
                        resultTable.Append(p.TotalTimeUpTempDesc[2] + tabString);
                        resultTable.Append(p.AlarmEventUpTemp[2].ToString() + tabString);
                        resultTable.Append(p.AlarmStatusUpTempDesc[2]);
                    }
                    // The concatenation calls ToString on the builder, so the stored string is a
                    // copy and clearing the builder afterwards does not change it.
                    list.Add("\r\n" + resultTable);
                    resultTable.Clear();

                    if (Public.IsUnsedSensor1(p, p.UpperLimitTempValue[1]))
                    {
                        resultTable.Append(T._("高于2:") + "(" + Public.Sensor1Name + ")" + tabString);
                        resultTable.Append(Default.NotApplicable);
                    }
                    else
                    {
                        resultTable.Append(T._("高于2:") + "(" + Public.Sensor1Name + ")" + tabString);
                        resultTable.Append(p.UpperLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + tabString);
                        resultTable.Append(p.AlarmDelayUpperTempDesc[1] + tabString);
                        resultTable.Append(p.TotalTimeUpTempDesc[1] + tabString);
                        resultTable.Append(p.AlarmEventUpTemp[1].ToString() + tabString);
                        resultTable.Append(p.AlarmStatusUpTempDesc[1]);
                    }
                    list.Add("\r\n" + resultTable);
                    resultTable.Clear();
                }

                // H1 and L1 are always written when alarms are on; this method does not check the
                // sensor-1 alarm flag.
                if (Public.IsUnsedSensor1(p, p.UpperLimitTempValue[0]))
                {
                    resultTable.Append(T._("高于1:") + "(" + Public.Sensor1Name + ")" + tabString);
                    resultTable.Append(Default.NotApplicable);
                }
                else
                {
                    resultTable.Append(T._("高于1:") + "(" + Public.Sensor1Name + ")" + tabString);
                    resultTable.Append(p.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + tabString);
                    // type 1 omits the delay, total time and event count columns, so such a line
                    // has only label, limit and status.
                    if (type == 0)
                    {
                        resultTable.Append(p.AlarmDelayUpperTempDesc[0] + tabString);
                        resultTable.Append(p.TotalTimeUpTempDesc[0] + tabString);
                        resultTable.Append(p.AlarmEventUpTemp[0] + tabString);
                    }
                    resultTable.Append(p.AlarmStatusUpTempDesc[0]);
                }
                list.Add("\r\n" + resultTable);
                resultTable.Clear();

                if (Public.IsUnsedSensor1(p, p.LowerLimitTempValue[0]))
                {
                    resultTable.Append(T._("低于1:") + "(" + Public.Sensor1Name + ")" + tabString);
                    resultTable.Append(Default.NotApplicable);
                }
                else
                {
                    resultTable.Append(T._("低于1:") + "(" + Public.Sensor1Name + ")" + tabString);
                    resultTable.Append(p.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + tabString);
                    if (type == 0)
                    {
                        resultTable.Append(p.AlarmDelayLowerTempDesc[0] + tabString);
                        resultTable.Append(p.TotalTimeDownTempDesc[0] + tabString);
                        resultTable.Append(p.AlarmEventDownTemp[0].ToString() + tabString);

                    }

                    resultTable.Append(p.AlarmStatusDownTempDesc[0]);
                }
                list.Add("\r\n" + resultTable);
                resultTable.Clear();

                if (type == 0)
                {
                    if (Public.IsUnsedSensor1(p, p.LowerLimitTempValue[1]))
                    {
                        resultTable.Append(T._("低于2:") + "(" + Public.Sensor1Name + ")" + tabString);
                        resultTable.Append(Default.NotApplicable);
                    }
                    else
                    {
                        resultTable.Append(T._("低于2:") + "(" + Public.Sensor1Name + ")" + tabString);
                        resultTable.Append(p.LowerLimitTempValue[1].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit + tabString);
                        resultTable.Append(p.AlarmDelayLowerTempDesc[1] + tabString);
                        resultTable.Append(p.TotalTimeDownTempDesc[1] + tabString);
                        resultTable.Append(p.AlarmEventDownTemp[1].ToString() + tabString);
                        resultTable.Append(p.AlarmStatusDownTempDesc[1]);
                    }
                    list.Add("\r\n" + resultTable);
                    resultTable.Clear();
                }

                // Sensor 2 contributes its first upper and lower limit lines, in the same layout.
                // This happens only when its alarm is available and the device is not
                // single-temperature 8A.
                if (p.Sensor2AlarmAviable)
                {
                    if (p.IsGSP8ASingleTemperature())
                    {
                        // 8A 单探温的情况下湿度信息不显示
                    }
                    else
                    {
                        if (Public.IsUnsedSensor2(p, p.UpperLimitHumiValue[0]))
                        {
                            resultTable.Append(T._("高于1:") + "(" + Public.Sensor2Name + ")" + tabString);
                            resultTable.Append(Default.NotApplicable);
                        }
                        else
                        {
                            resultTable.Append(T._("高于1:") + "(" + Public.Sensor2Name + ")" + tabString);
                            resultTable.Append(p.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit + tabString);
                            if (type == 0)
                            {
                                resultTable.Append(p.AlarmDelayUpperHumiDesc[0] + tabString);
                                resultTable.Append(p.TotalTimeUpHumiDesc[0] + tabString);
                                resultTable.Append(p.AlarmEventUpHumi[0].ToString() + tabString);
                            }
                            resultTable.Append(p.AlarmStatusUpHumiDesc[0]);
                        }
                        list.Add("\r\n" + resultTable);
                        resultTable.Clear();

                        if (Public.IsUnsedSensor2(p, p.LowerLimitHumiValue[0]))
                        {
                            resultTable.Append(T._("低于1:") + "(" + Public.Sensor2Name + ")" + tabString);
                            resultTable.Append(Default.NotApplicable);
                        }
                        else
                        {
                            resultTable.Append(T._("低于1:") + "(" + Public.Sensor2Name + ")" + tabString);
                            resultTable.Append(p.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit + tabString);
                            if(type == 0)
                            {
                                resultTable.Append(p.AlarmDelayLowerHumiDesc[0] + tabString);
                                resultTable.Append(p.TotalTimeDownHumiDesc[0] + tabString);
                                resultTable.Append(p.AlarmEventDwonHumi[0].ToString() + tabString);
                            }   
                            resultTable.Append(p.AlarmStatusDownHumiDesc[0]);
                        }
                        list.Add("\r\n" + resultTable);
                        resultTable.Clear();
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public static string GetMaximumValueString(Parameters p)
        {
            // Combines the sensor 1 and sensor 2 maxima into one summary string: T, then " / ",
            // then H followed by the sensor 2 unit, where T and H are the stored descriptions. A
            // part that does not apply is dropped, and if nothing remains the result is
            // Default.NotApplicable.
            string maximumValue = string.Empty;

            // There is no temperature text when sensor 1's alarm is unavailable. The text is N/A
            // when the value is the unused marker or NaN.
            if (p.Sensor1AlarmAviable == false)
            {

            }
            else if (Public.IsUnsedSensor1(p, p.MaxTemValue) || float.IsNaN(p.MaxTemValue))
            {
                maximumValue += Default.NotApplicable;
            }
            else
            {
                maximumValue += p.MaxTemDSC;
            }

            // The humidity part is left out when its value is unused, its alarm is unavailable, or
            // the device is single-temperature 8A.
            if (Public.IsUnsedSensor2(p, p.MaxHumiValue) || p.Sensor2AlarmAviable == false)
            {
                maximumValue += string.Empty;
            }
            else
            {
                if (p.IsGSP8ASingleTemperature())
                {
                    // 8A 单探温的情况下湿度信息不显示
                    maximumValue += string.Empty;
                }
                else
                {
                    // The " / " separator follows a temperature part only, so with sensor 1
                    // unavailable the result starts with the humidity text.
                    if (p.Sensor1AlarmAviable == false)
                    {

                    }
                    else
                    {
                        maximumValue += " / ";
                    }

                    // The unit is skipped when the humidity text is already Default.NotApplicable,
                    // so N/A is not followed by a unit.
                    maximumValue += p.MaxHumiDSC + (p.MaxHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                }
            }
            if (string.IsNullOrEmpty(maximumValue))
            {
                maximumValue = Default.NotApplicable;
            }

            return maximumValue;
        }
        #region 温度、湿度判断是否为 "NULL"
        /// <summary>
        /// Returns the temperature maximum alone. It is Default.NotApplicable when the value equals
        /// Default.ErrorValueSoftware, and otherwise the stored description as it is. The alarm
        /// flags are not checked here.
        /// </summary>
        public static string GetMaximumTemString(Parameters p)
        {
            string maximumValue = string.Empty;
            // This is an exact float comparison, and NaN compares unequal, so a NaN value still
            // returns the description.
            if (p.MaxTemValue == Default.ErrorValueSoftware)
            {
                maximumValue = Default.NotApplicable;
            }
            else
            {
                maximumValue = p.MaxTemDSC;
            }



            return maximumValue;
        }

        /// <summary>
        /// Returns the humidity maximum alone with the sensor 2 unit appended. It is N/A when the
        /// sensor 2 alarm is unavailable or the value equals Default.ErrorValueSoftware.
        /// </summary>
        public static string GetMaximumHumString(Parameters p)
        {
            string maximumValue = string.Empty;
            if (p.Sensor2AlarmAviable == false || p.MaxHumiValue == Default.ErrorValueSoftware)
            {
                maximumValue = Default.NotApplicable;
            }
            else
            {
                maximumValue = p.MaxHumiDSC + Public.Sensor2Unit;
            }

            return maximumValue;
        }
        #endregion

        /// <summary>
        /// 最小值
        /// </summary>
        public static string GetMinimumValueString(Parameters p)
        {
            // Applies the composition rules of GetMaximumValueString to the minimum values,
            // including the " / " separator and the N/A fallback.
            string minimumValue = string.Empty;
            if (p.Sensor1AlarmAviable == false)
            {

            }
            else if (Public.IsUnsedSensor1(p, p.MinTemValue) || float.IsNaN(p.MinTemValue))
            {
                minimumValue += Default.NotApplicable;
            }
            else
            {
                minimumValue += p.MinTemDSC;
            }

            if (Public.IsUnsedSensor2(p, p.MinHumiValue) || p.Sensor2AlarmAviable == false)
            {
                minimumValue += string.Empty;
            }
            else
            {
                if (p.IsGSP8ASingleTemperature())
                {
                    // 8A 单探温的情况下湿度信息不显示
                    minimumValue += string.Empty;
                }
                else
                {
                    if (p.Sensor1AlarmAviable == false)
                    {

                    }
                    else
                    {
                        minimumValue += " / ";
                    }

                    minimumValue += p.MinHumiDSC + (p.MinHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                }
            }
            if (string.IsNullOrEmpty(minimumValue))
            {
                minimumValue = Default.NotApplicable;
            }

            return minimumValue;
        }

        #region 温度、湿度判断是否为 "NULL"
        /// <summary>
        /// Returns the temperature minimum alone; only the error value turns it into N/A, as in
        /// GetMaximumTemString.
        /// </summary>
        public static string GetMinimumTemString(Parameters p)
        {
            string minimumValue = string.Empty;
            if (p.MinTemValue == Default.ErrorValueSoftware)
            {
                minimumValue = Default.NotApplicable;
            }
            else
            {
                minimumValue = p.MinTemDSC;
            }

            return minimumValue;
        }

        /// <summary>
        /// Returns the humidity minimum with its unit, or N/A when sensor 2 is unavailable or
        /// reports the error value.
        /// </summary>
        public static string GetMinimumHumString(Parameters p)
        {
            string minimumValue = string.Empty;
            if (p.Sensor2AlarmAviable == false || p.MinHumiValue == Default.ErrorValueSoftware)
            {
                minimumValue = Default.NotApplicable;
            }
            else
            {
                minimumValue = p.MinHumiDSC + Public.Sensor2Unit;
            }

            return minimumValue;
        }
        #endregion

        /// <summary>
        /// 平均值
        /// </summary>
        public static string GetAaverageValueString(Parameters p)
        {
            // Applies the composition rules of GetMaximumValueString to the averages.
            string aaverageValue = string.Empty;
            if (p.Sensor1AlarmAviable == false)
            {

            }
            else if (Public.IsUnsedSensor1(p, p.AverageTemValue) || float.IsNaN(p.AverageTemValue))
            {
                aaverageValue += Default.NotApplicable;
            }
            else
            {
                aaverageValue += p.AverageTemDSC;
            }

            if (Public.IsUnsedSensor2(p, p.AverageHumiValue) || p.Sensor2AlarmAviable == false)
            {
                aaverageValue += string.Empty;
            }
            else
            {
                if (p.IsGSP8ASingleTemperature())
                {
                    // 8A 单探温的情况下湿度信息不显示
                    aaverageValue += string.Empty;
                }
                else
                {
                    if (p.Sensor1AlarmAviable == false)
                    {

                    }
                    else
                    {
                        aaverageValue += " / ";
                    }

                    aaverageValue += p.AverageHumiDSC + (p.AverageHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                }
            }

            if (string.IsNullOrEmpty(aaverageValue))
            {
                aaverageValue = Default.NotApplicable;
            }

            return aaverageValue;
        }

        #region 温度、湿度判断是否为 "NULL"
        /// <summary>
        /// Returns the temperature average alone; only the error value turns it into N/A.
        /// </summary>
        public static string GetAaverageTemString(Parameters p)
        {
            string aaverageValue = string.Empty;
            if (p.AverageTemValue == Default.ErrorValueSoftware)
            {
                aaverageValue = Default.NotApplicable;
            }
            else
            {
                aaverageValue = p.AverageTemDSC;
            }

            return aaverageValue;
        }

        /// <summary>
        /// Returns the humidity average with its unit, or N/A when sensor 2 is unavailable or
        /// reports the error value.
        /// </summary>
        public static string GetAaverageHumString(Parameters p)
        {
            string aaverageValue = string.Empty;
            if (p.Sensor2AlarmAviable == false || p.AverageHumiValue == Default.ErrorValueSoftware)
            {
                aaverageValue = Default.NotApplicable;
            }
            else
            {
                aaverageValue = p.AverageHumiDSC + Public.Sensor2Unit;
            }

            return aaverageValue;
        }
        #endregion

        /// <summary>
        /// The MKT text is sensor 1's value with the sensor 1 unit, or N/A when it is unused or
        /// NaN. Unlike the other summaries, the sensor-1 alarm flag is not consulted.
        /// </summary>
        public static string GetMKTString(Parameters p)
        {
            string mktString = "";
            if (Public.IsUnsedSensor1(p, p.MKTValue) || float.IsNaN(p.MKTValue))
            {
                mktString = Default.NotApplicable;
            }
            else
            {
                mktString = p.MKTDSC + Public.Sensor1Unit;
            }

            // A second value follows " / " only when the sensor 2 alarm is available and
            // SensorNumberValue is 3. It is formatted like the first, unit included, and shows N/A
            // on its own when unused or NaN.
            if (p.Sensor2AlarmAviable &&
                p.SensorNumberValue == 3)
            {
                if (Public.IsUnsedSensor2(p, p.MKT2Value) || float.IsNaN(p.MKT2Value))
                {
                    mktString += " / " + Default.NotApplicable;
                }
                else
                {
                    mktString += @" / " + p.MKT2DSC + Public.Sensor1Unit;
                }

            }

            return mktString;
        }

        /// <summary>
        /// 获取多探测器最大行数
        /// </summary>
        public static int MultipleRecordMaxRows(List<Parameters> parameters)
        {
            // Returns the largest RecordsNumberRead across the devices; for example, counts 100,
            // 250 and 80 give 250. An empty list gives 0.
            int rowCount = 0;
            if (parameters.Count > 0)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    if (rowCount < parameters[i].RecordsNumberRead)
                    {
                        rowCount = parameters[i].RecordsNumberRead;
                    }
                }
            }
            return rowCount;
        }

        /// <summary>
        /// 获取多探测器总行数
        /// </summary>
        public static int MultipleRecordTotalRows(List<Parameters> parameters)
        {
            // Returns the sum of RecordsNumberRead; counts 100, 250 and 80 give 430. An empty list
            // gives 0.
            int rowCount = 0;
            if (parameters.Count > 0)
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    rowCount += parameters[i].RecordsNumberRead;
                }
            }
            return rowCount;
        }

        /// <summary>
        /// 获取多探测器进度
        /// </summary>
        public static int MultipleRecordProgress(int num, int maxRowCount, int totalRowCount)
        {
            // The integer division happens before the multiplication. With total 430 and max 250,
            // 430 / 250 is 1, so progress equals num. A maxRowCount of 0 throws
            // DivideByZeroException.
            int progress = Convert.ToInt32(num * (totalRowCount / maxRowCount));
            return progress;
        }

        /// <summary>
        /// Converts a reading to display text. Sentinel values are matched before any formatting:
        /// the unused marker and the literal -9999f give Default.NullValueDesc, and the USB, error
        /// and low-voltage markers give their own labels. Any other value is formatted with
        /// Default.OneDecimalPoint.
        /// </summary>
        public static string ConvertToDesc(float value, bool isAsiaFont)
        {
            string result = "";
            // All comparisons use exact equality, so a value that is only close to a sentinel is
            // formatted as a number.
            if (value == Default.UnsedValue || value == -9999f)
            {
                result = Default.NullValueDesc;
            }
            else if (value == Default.USBValueSoftware)
            {
                result = T._("USB");
            }
            else if (value == Default.ErrorValueSoftware)
            {
                result = T._("NC");
            }
            else if (value == Default.LowValueSoftware)
            {
                // With isAsiaFont true, the low-voltage label is the fixed English "Low Voltage";
                // otherwise it is the translated text.
                if (isAsiaFont)
                {
                    result = "Low Voltage";
                }
                else
                {
                    result = T._("低电压");
                }

            }
            else
            {
                result = value.ToString(Default.OneDecimalPoint);
            }
            return result;
        }

        /// <summary>
        /// Adds a centred, boxed cell 10 points high with 0.5 padding, white unless a colour is
        /// given. It builds its own PdfPCell, so unlike the title helpers it neither reads nor
        /// changes the table's DefaultCell.
        /// </summary>
        public static void AddMultipleDeviceCell(this PdfPTable pdfPTable, string value, iTextSharp.text.Font font, iTextSharp.text.BaseColor backgroundColor = null)
        {
            if (backgroundColor == null)
            {
                backgroundColor = new iTextSharp.text.BaseColor(255, 255, 255);
            }
            // The paragraph carries the caller's font; the cell's padding, alignment, height, fill
            // and border are set one by one below.
            PdfPCell tempCell = new PdfPCell(new Paragraph(value, font));
            tempCell.Padding = 0.5f;
            tempCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;
            tempCell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            tempCell.FixedHeight = 10;
            tempCell.BackgroundColor = backgroundColor;
            tempCell.Border = Rectangle.BOX;
            pdfPTable.AddCell(tempCell);
        }
    }
}
