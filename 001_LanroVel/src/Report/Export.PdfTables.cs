/*
 * Builds the iTextSharp tables for the PDF report's body: the paged grid of recorded readings, the
 * signature table and the audit-log table. It also chooses which Excel exporter to run. The
 * readings grid lays out each 500-record block as 100 table rows of five side-by-side groups. Each
 * reading is coloured by its mark, pause, sensor-error or alarm state, and blank cells pad out the
 * last block. The signature and audit tables get cells only when EnableFDAModule is set and the
 * helper returns entries; otherwise they come back empty. ExportToExcel picks the single-USB,
 * single-COM or multiple exporter and turns any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using LanroVel.Consts;
using LanroVel.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using static LanroVel.Consts.Public;
// 别名
using Font = iTextSharp.text.Font;

#pragma warning disable S125
#pragma warning disable S1871
#pragma warning disable S2308
#pragma warning disable S1066
namespace LanroVel.Report
{
    // 导出至 PDF、CSV、Excel
    public partial class Export
    {
        /// <summary>
        /// Builds the readings grid, starting at record pagingIndex, and returns null if
        /// ReportProgress asks to stop, so callers must handle a null table.
        /// Helper.CalculateDataTableColumn sets the number of cells per group ("column"). That
        /// number decides which extra cells follow the time and first value: a second value, an
        /// illumination mark, or both. Every record's cells are added in strict left-to-right
        /// order, because PdfPTable fills its rows in the order cells arrive.
        /// </summary>
        private PdfPTable DataTablePDF(Parameters p, Font _fontTime, int pagingIndex)
        {
            // All data text is 5-point Arial, and only the colour carries meaning: black is
            // normal, red is above the upper limit, blue is below the lower limit, green is a
            // marked record and gray is a pause or sensor error.
            Font fontDataDefault = FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, BaseColor.Black);
            Font fontDataAlarmOut = FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, BaseColor.Red);
            Font fontDataAlarmIn = FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, BaseColor.Blue);
            Font fontDataSignature = FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, new BaseColor(34, 139, 34));
            Font fontDataStop = FontFactory.GetFont("Arial", 5, iTextSharp.text.Font.NORMAL, BaseColor.Gray);

            // These are reassigned for every record; fontData1 follows sensor 1, fontData2 follows
            // sensor 2, and fontData is whichever of the two the row is drawn with.
            Font fontData1 = fontDataDefault;
            Font fontData2 = fontDataDefault;
            Font fontData = fontDataDefault;

            // In these languages the pause and low-voltage cells show the English literals "Pause"
            // and "Low Voltage" instead of the translated text.
            var isCHS = T.CurrLang == "zh" || T.CurrLang == "zh-TW" || T.CurrLang == "ja";
            var isHasIll = false;
            // Defaults to five groups of three widths (time, value, value). The helper gets this
            // array by ref and may replace it, and its length must equal column * 5 for SetWidths
            // below.
            float[] columnWidths = { 10, 5, 5, 10, 5, 5, 10, 5, 5, 10, 5, 5, 10, 5, 5 };

            // The helper may also rewrite these titles by ref; index 0 must stay the time title,
            // since the header loop always uses titleList[0] for the first cell of a group.
            List<string> titleList = new List<string>() { T._("时间"), Public.Sensor1Unit, Public.Sensor2Unit };
            // Also sets isHasIll, which decides whether a three-cell group ends in an illumination
            // mark or in the second sensor value.
            var column = Helper.CalculateDataTableColumn(p, ref titleList, ref columnWidths, ref isHasIll);

            // Five groups of "column" cells side by side; for column 3 that gives 15 PDF columns,
            // matching the default 15 widths.
            PdfPTable pdfPTable = new PdfPTable(column * 5);
            // 设置表格列的宽度
            pdfPTable.SetWidths(columnWidths);//设置宽度
            // Every cell added below is an explicit PdfPCell that sets its own height and padding.
            pdfPTable.DefaultCell.FixedHeight = 7;//设置表格高度
            pdfPTable.DefaultCell.Padding = 0;

            // 设置表格的默认单元格内容
            PdfPCell headerPdfCell;
            // One border width is shared by every header, data and filler cell, so the outline of
            // each group stays even.
            var cellBorderWidth = 1.2f;
            // i runs from 1 to column * 5 and i % column gives the position inside a group. For
            // column 3: i=1 gives 1 (time, left border), i=2 gives 2 (titleList[1]), i=3 gives 0
            // (titleList[2], right border), and i=4 starts the next group. This single header row
            // is repeated on every page through HeaderRows.
            for (int i = 1; i <= column * 5; i++)
            {
                // A remainder of 1 marks the first cell of a group, which gets the left border so
                // each group is boxed.
                if (i % column == 1)
                {
                    // 每组添加一个时间列
                    headerPdfCell = new PdfPCell(new Paragraph(titleList[0], _fontTime));
                    // The header cells are 7.7 points high, slightly taller than the 7-point data
                    // rows.
                    headerPdfCell.Padding = 0.5f;
                    headerPdfCell.HorizontalAlignment = 1;//设置文字水平居中
                    headerPdfCell.FixedHeight = 7.7f;
                    headerPdfCell.Border = PdfPCell.TOP_BORDER + PdfPCell.BOTTOM_BORDER + PdfPCell.LEFT_BORDER;
                    headerPdfCell.BorderWidth = cellBorderWidth;
                    pdfPTable.AddCell(headerPdfCell);
                }
                else if (i % column == 0)
                {
                    // 每组的最后一列
                    headerPdfCell = new PdfPCell(new Paragraph(titleList[column - 1], fontDataDefault));
                    // A remainder of 0 is the last cell of the group, so it takes titleList[column
                    // - 1] and the right border.
                    headerPdfCell.Padding = 0.5f;
                    headerPdfCell.HorizontalAlignment = 1;//设置文字水平居中
                    headerPdfCell.FixedHeight = 7.7f;
                    headerPdfCell.Border = PdfPCell.TOP_BORDER + PdfPCell.BOTTOM_BORDER + PdfPCell.RIGHT_BORDER;
                    headerPdfCell.BorderWidth = cellBorderWidth;
                    pdfPTable.AddCell(headerPdfCell);
                }
                else
                {
                    // 设置表格单元格的内容
                    headerPdfCell = new PdfPCell(new Paragraph(titleList[i % column - 1], fontDataDefault));
                    headerPdfCell.Padding = 0.5f;
                    headerPdfCell.HorizontalAlignment = 1;//设置文字水平居中
                    headerPdfCell.FixedHeight = 7.7f;
                    headerPdfCell.Border = PdfPCell.TOP_BORDER + PdfPCell.BOTTOM_BORDER;
                    headerPdfCell.BorderWidth = cellBorderWidth;
                    pdfPTable.AddCell(headerPdfCell);
                }
            }

            //handle the header table in every page
            pdfPTable.HeaderRows = 1;

            //写入行数据
            float rowHeitht = 7; // 行高
            float cellPadding = 0.5f;
            // seek counts the records covered in this call, independent of the pagingIndex start.
            int seek = 0;
            int pageSize = 500;
            // Each pass covers one block of 500 records. Because seek is checked with <=, a call
            // covers at most 201 blocks (seek 0 to 100000), that is 100,500 records, even if more
            // remain after pagingIndex.
            for (int i = pagingIndex; i < p.RecordsNumberRead && seek <= 100000; i += pageSize, seek += pageSize)
            {
                // Progress is reported once per block, using the block's first record index.
                if (!ReportProgress(i, p.RecordsNumberRead)) return null;

                // j is the table row inside the block (0 to 99) and k is the group (1 to 5). The
                // cells of one row are added group by group, so five records share a PDF row.
                for (int j = 0; j <= 99; j++)
                {
                    for (int k = 1; k <= 5; k++)
                    {
                        // Records run down a group and then continue in the next group to the
                        // right. For i=500, j=3, k=2 the index is 500+3+100 = 603, and the same
                        // row's first group holds record 503.
                        int index = i + j + 100 * (k - 1);
                        // Indexes past the last record fall to the else branch, which adds empty
                        // filler cells so the 100 rows and five groups stay complete.
                        if (index < p.RecordsNumberRead)
                        {
                            DataRow dataRow = p.RecordDT.Rows[index];
                            // Both fonts are reset for each record so a previous record's colour
                            // cannot carry over.
                            fontData1 = fontDataDefault;
                            fontData2 = fontDataDefault;
                            // A mark outranks every other state for sensor 1 and turns the value
                            // green, and a pause comes next. Neither check depends on
                            // Sensor1AlarmAviable.
                            if ((bool)dataRow["Mark"])
                            {
                                fontData1 = fontDataSignature;
                            }
                            else if ((bool)dataRow["Pause"])
                            {
                                fontData1 = fontDataStop;
                            }
                            else if (p.Sensor1AlarmAviable != false)
                            {
                                // The sentinel values for a sensor error or USB state are drawn
                                // gray, as is the low-voltage value below. The unused value stays
                                // black and is later shown as "--".
                                if ((float)dataRow["Value1"] == Consts.Default.ErrorValueSoftware || (float)dataRow["Value1"] == Default.USBValueSoftware)
                                {
                                    fontData1 = fontDataStop;
                                }
                                else if ((float)dataRow["Value1"] == Default.LowValueSoftware)
                                {
                                    fontData1 = fontDataStop;
                                }
                                else if ((float)dataRow["Value1"] == Default.UnsedValue)
                                {
                                    fontData1 = fontDataDefault;
                                }
                                else
                                {
                                    // The alarm mode is compared against the translated text, so
                                    // AlarmModeTempDesc must hold the string in the current
                                    // language for the no-alarm case to match.
                                    if (p.AlarmModeTempDesc == T._("无报警")) // 无报警
                                    {
                                        fontData1 = fontDataDefault;
                                    }
                                    else if ((float)dataRow["Value1"] > p.UpperLimitTempValue[0] || p.IsAlarmtTresholdIncluded() && (float)dataRow["Value1"] >= p.UpperLimitTempValue[0])
                                    {
                                        fontData1 = fontDataAlarmOut;
                                    }
                                    else if ((float)dataRow["Value1"] < p.LowerLimitTempValue[0] || p.IsAlarmtTresholdIncluded() && (float)dataRow["Value1"] <= p.LowerLimitTempValue[0])
                                    {
                                        fontData1 = fontDataAlarmIn;
                                    }
                                    else
                                    {
                                        fontData1 = fontDataDefault;
                                    }
                                }
                            }

                            // Sensor 2 is coloured only when this flag is exactly true, and it
                            // checks the humidity limits in place of the temperature limits. Its
                            // mark and pause checks are repeated here so they apply even when
                            // sensor 1 alarms are off.
                            if (p.Sensor2AlarmAviable == true)
                            {
                                // Any exception while reading Value2, such as a missing column or
                                // a value that cannot be cast to float, leaves sensor 2 in the
                                // default colour instead of failing the export.
                                try
                                {
                                    if ((bool)dataRow["Mark"])
                                    {
                                        fontData2 = fontDataSignature;
                                    }
                                    else if ((bool)dataRow["Pause"])
                                    {
                                        fontData2 = fontDataStop;
                                    }
                                    else if ((float)dataRow["Value2"] == Consts.Default.ErrorValueSoftware || (float)dataRow["Value2"] == Default.USBValueSoftware)
                                    {
                                        fontData2 = fontDataStop;
                                    }
                                    else if ((float)dataRow["Value2"] == Default.LowValueSoftware)
                                    {
                                        fontData2 = fontDataStop;
                                    }
                                    else if ((float)dataRow["Value2"] == Default.UnsedValue)
                                    {
                                        fontData2 = fontDataDefault;
                                    }
                                    else if (p.AlarmModeTempDesc == T._("无报警"))
                                    {
                                        fontData2 = fontDataDefault;
                                    }
                                    else if ((float)dataRow["Value2"] > p.UpperLimitHumiValue[0] || p.IsAlarmtTresholdIncluded() && (float)dataRow["Value2"] >= p.UpperLimitHumiValue[0])
                                    {
                                        fontData2 = fontDataAlarmOut;
                                    }
                                    else if ((float)dataRow["Value2"] < p.LowerLimitHumiValue[0] || p.IsAlarmtTresholdIncluded() && (float)dataRow["Value2"] <= p.LowerLimitHumiValue[0])
                                    {
                                        fontData2 = fontDataAlarmIn;
                                    }
                                    else
                                    {
                                        fontData2 = fontDataDefault;
                                    }
                                }
                                catch (Exception)
                                {
                                    fontData2 = fontDataDefault;
                                }
                            }

                            // The fonts are compared as references, which works because fontData1
                            // and fontData2 always hold one of the five instances created above.
                            // Sensor 1's colour wins whenever it is not the default; otherwise
                            // sensor 2's colour is used for the time and first value cells.
                            fontData = fontDataDefault;
                            if (fontData1 != fontDataDefault)
                            {
                                fontData = fontData1;         //如果发生报警，优先使用发生报警的字体
                            }
                            else if (fontData2 != fontDataDefault)
                            {
                                fontData = fontData2;
                            }

                            // 写入表格日期时间列
                            string formatTime = "";
                            // A time that parses as a date is reformatted with the report's date
                            // format and format provider; any other text is shown as stored.
                            string time = dataRow["Time"].ToString();
                            if (DateTime.TryParse(time, out DateTime parsedTime))
                            {
                                formatTime = Convert.ToDateTime(dataRow["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider);
                            }
                            else
                            {
                                formatTime = time;
                            }

                            headerPdfCell = new PdfPCell(new Paragraph(formatTime, fontData));
                            headerPdfCell.Padding = cellPadding;
                            headerPdfCell.HorizontalAlignment = 1;
                            headerPdfCell.FixedHeight = rowHeitht;
                            // Only the top row of a block draws a top border and only row 99 a
                            // bottom border, so each 100-row block gets its own closed box on the
                            // left side of every group.
                            if (j == 0)
                            {
                                headerPdfCell.Border = PdfPCell.LEFT_BORDER + PdfPCell.TOP_BORDER;
                            }
                            else if (j == 99)
                            {
                                headerPdfCell.Border = PdfPCell.LEFT_BORDER + PdfPCell.BOTTOM_BORDER;
                            }
                            else
                            {
                                headerPdfCell.Border = PdfPCell.LEFT_BORDER;
                            }
                            headerPdfCell.BorderWidth = cellBorderWidth;
                            // The time column has a light gray background, which the filler cells
                            // copy for their first cell.
                            headerPdfCell.BackgroundColor = new BaseColor(230, 230, 230);

                            pdfPTable.AddCell(headerPdfCell);

                            // 写入对应的数据
                            if ((bool)dataRow["Pause"]) // 暂停状态下，直接显示暂停数据
                            {
                                if (isCHS)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("Pause", fontData));
                                }
                                else
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(T._("暂停"), fontData));
                                }
                            }
                            else if (p.Sensor1AlarmAviable != false)
                            {
                                // The sentinel values become fixed labels ("--", USB, NC, low
                                // voltage). Other readings are printed with the OneDecimalPoint
                                // format; the leading spaces on the labels shift them within the
                                // centred cell.
                                if ((float)dataRow["Value1"] == Default.UnsedValue)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   --", fontData));
                                }
                                else if ((float)dataRow["Value1"] == Default.USBValueSoftware)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   " + T._("USB"), fontData));
                                }
                                else if ((float)dataRow["Value1"] == Consts.Default.ErrorValueSoftware)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   " + T._("NC"), fontData));
                                }
                                else if ((float)dataRow["Value1"] == Default.LowValueSoftware)
                                {
                                    if (isCHS)
                                    {
                                        headerPdfCell = new PdfPCell(new Paragraph("Low Voltage", fontData));
                                    }
                                    else
                                    {
                                        headerPdfCell = new PdfPCell(new Paragraph("    " + T._("低电压"), fontData));
                                    }
                                }
                                else
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(Convert.ToSingle(dataRow["Value1"]).ToString(Default.OneDecimalPoint), fontData));
                                }
                            }
                            else
                            {
                                // When sensor 1 alarms are turned off, this cell shows Value2 with
                                // the same sentinel labels, so the first value column holds sensor
                                // 2.
                                if ((float)dataRow["Value2"] == Default.UnsedValue)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   --", fontData));
                                }
                                else if ((float)dataRow["Value2"] == Default.USBValueSoftware)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   " + T._("USB"), fontData));
                                }
                                else if ((float)dataRow["Value2"] == Consts.Default.ErrorValueSoftware)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   " + T._("NC"), fontData));
                                }
                                else if ((float)dataRow["Value2"] == Default.LowValueSoftware)
                                {
                                    if (isCHS)
                                    {
                                        headerPdfCell = new PdfPCell(new Paragraph("Low Voltage", fontData));
                                    }
                                    else
                                    {
                                        headerPdfCell = new PdfPCell(new Paragraph(T._("低电压"), fontData));
                                    }
                                }
                                else
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(Convert.ToSingle(dataRow["Value2"]).ToString(Consts.Default.OneDecimalPoint), fontData));
                                }
                            }
                            // When a group has only two cells, this value cell closes the group
                            // and needs the right border; otherwise it is a middle cell with only
                            // top and bottom edges on rows 0 and 99.
                            if (column == 2)
                            {
                                if (j == 0)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER;
                                }
                            }
                            else
                            {
                                if (j == 0)
                                {
                                    headerPdfCell.Border = PdfPCell.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    headerPdfCell.Border = PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    headerPdfCell.Border = 0;
                                }
                            }

                            headerPdfCell.BorderWidth = cellBorderWidth;
                            headerPdfCell.Padding = cellPadding;
                            headerPdfCell.HorizontalAlignment = 1;
                            headerPdfCell.FixedHeight = rowHeitht;
                            pdfPTable.AddCell(headerPdfCell);

                            // A third cell holds the second sensor value only when the helper
                            // reported no illumination column.
                            if (column == 3 && !isHasIll)
                            {
                                // Sensor number values 0 and 3 are the only ones that show Value2
                                // here; any other value gets a blank cell.
                                if (p.SensorNumberValue == 0 || p.SensorNumberValue == 3)
                                {
                                    try
                                    {
                                        // A pause is checked again so the third cell also shows
                                        // the pause text and not a stale reading.
                                        if ((bool)dataRow["Pause"])
                                        {
                                            if (isCHS)
                                            {
                                                headerPdfCell = new PdfPCell(new Paragraph("Pause", fontData));
                                            }
                                            else
                                            {
                                                headerPdfCell = new PdfPCell(new Paragraph(T._("暂停"), fontData));
                                            }
                                        }
                                        else
                                        {
                                            if ((float)dataRow["Value2"] == Default.UnsedValue)
                                            {
                                                headerPdfCell = new PdfPCell(new Paragraph("   --", fontData));
                                            }
                                            else if ((float)dataRow["Value2"] == Default.USBValueSoftware)
                                            {
                                                headerPdfCell = new PdfPCell(new Paragraph("   " + T._("USB"), fontData));
                                            }
                                            else if ((float)dataRow["Value2"] == Consts.Default.ErrorValueSoftware)
                                            {
                                                headerPdfCell = new PdfPCell(new Paragraph("   " + T._("NC"), fontData));
                                            }
                                            else if ((float)dataRow["Value2"] == Default.LowValueSoftware)
                                            {
                                                if (isCHS)
                                                {
                                                    headerPdfCell = new PdfPCell(new Paragraph("Low Voltage", fontData));
                                                }
                                                else
                                                {
                                                    headerPdfCell = new PdfPCell(new Paragraph(T._("低电压"), fontData));
                                                }
                                            }
                                            else
                                            {
                                                headerPdfCell = new PdfPCell(new Paragraph(Convert.ToSingle(dataRow["Value2"]).ToString(Consts.Default.OneDecimalPoint), fontData));
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Any failure while reading Value2 for this cell shows the
                                        // NC label.
                                        headerPdfCell = new PdfPCell(new Paragraph("   " + T._("NC"), fontData));
                                    }
                                }
                                else
                                {
                                    // 当没有数据的时候，使用 string.Empty 就会出现行高错乱的情况
                                    headerPdfCell = new PdfPCell(new Paragraph("   " + string.Empty, fontData));
                                }

                                // This cell ends a three-cell group, so it carries the right
                                // border with the same top and bottom rule as the time cell.
                                headerPdfCell.Padding = cellPadding;
                                headerPdfCell.BorderWidth = cellBorderWidth;
                                if (j == 0)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER;
                                }
                                headerPdfCell.HorizontalAlignment = 1;
                                pdfPTable.AddCell(headerPdfCell);
                            }
                            else if (column == 3 && isHasIll)
                            {
                                // The mark is shown only when the stored object equals the string
                                // "1"; object.Equals would not match a boxed number 1. The mark is
                                // always drawn in the red font, whatever the record's state.
                                if (dataRow["Illumination"].Equals("1"))
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(Default.illuminationSymbol, fontDataAlarmOut));
                                }
                                else
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(string.Empty, fontDataAlarmOut));
                                }
                                headerPdfCell.Padding = cellPadding;
                                headerPdfCell.BorderWidth = cellBorderWidth;
                                if (j == 0)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER;
                                }
                                headerPdfCell.HorizontalAlignment = 1;
                                pdfPTable.AddCell(headerPdfCell);
                            }
                            else if (column > 3)
                            {
                                // For groups wider than three, the third cell always holds Value2
                                // in sensor 2's own font, not the combined row font. It is printed
                                // with one decimal and no sentinel labels, and any exception
                                // leaves the cell blank.
                                try
                                {
                                    if (p.SensorNumberValue == 0 || p.SensorNumberValue == 3)
                                        headerPdfCell = new PdfPCell(new Paragraph(Convert.ToSingle(dataRow["Value2"]).ToString(Default.OneDecimalPoint), fontData2));
                                    else
                                        headerPdfCell = new PdfPCell(new Paragraph("   " + string.Empty, fontData2));
                                }
                                catch (Exception)
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph("   " + string.Empty, fontData2));
                                }
                                // As a middle cell it has no side borders, only the top or bottom
                                // edge on the first and last rows of the block.
                                headerPdfCell.Padding = cellPadding;
                                headerPdfCell.BorderWidth = cellBorderWidth;
                                if (j == 0)
                                {
                                    headerPdfCell.Border = PdfPCell.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    headerPdfCell.Border = PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    headerPdfCell.Border = 0;
                                }
                                headerPdfCell.HorizontalAlignment = 1;
                                pdfPTable.AddCell(headerPdfCell);
                            }

                            // With four cells per group, the illumination mark follows the second
                            // value and closes the group with the right border.
                            if (column == 4)
                            {
                                if (dataRow["Illumination"].Equals("1"))
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(Default.illuminationSymbol, fontDataAlarmOut));
                                }
                                else
                                {
                                    headerPdfCell = new PdfPCell(new Paragraph(string.Empty, fontDataAlarmOut));
                                }
                                headerPdfCell.Padding = cellPadding;
                                headerPdfCell.BorderWidth = cellBorderWidth;
                                if (j == 0)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.BOTTOM_BORDER;
                                }
                                else
                                {
                                    headerPdfCell.Border = PdfPCell.RIGHT_BORDER;
                                }
                                headerPdfCell.HorizontalAlignment = 1;
                                pdfPTable.AddCell(headerPdfCell);
                            }
                        }
                        else
                        {
                            // Filler rows add exactly "column" empty cells so the group stays
                            // aligned. The first cell copies the gray time background and the left
                            // border, the last takes the right border, and rows 0 and 99 keep the
                            // top and bottom edges. For example, with 520 records the block
                            // starting at 500 fills group 1 rows 0 to 19 and pads everything else.
                            for (int l = 0; l < column; l++)
                            {
                                headerPdfCell = new PdfPCell(new Paragraph(string.Empty, fontDataDefault));
                                headerPdfCell.BorderWidth = cellBorderWidth;
                                headerPdfCell.BackgroundColor = l == 0 ? new BaseColor(230, 230, 230) : BaseColor.White;
                                headerPdfCell.FixedHeight = rowHeitht;
                                headerPdfCell.Padding = cellPadding;
                                if (j == 0)
                                {
                                    if (l == 0)
                                    {
                                        headerPdfCell.Border = PdfPCell.LEFT_BORDER + PdfPCell.TOP_BORDER;
                                    }
                                    else if (l == column - 1)
                                    {
                                        headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.TOP_BORDER;
                                    }
                                    else
                                    {
                                        headerPdfCell.Border = PdfPCell.TOP_BORDER;
                                    }
                                }
                                else if (j == 99)
                                {
                                    if (l == 0)
                                    {
                                        headerPdfCell.Border = PdfPCell.LEFT_BORDER + PdfPCell.BOTTOM_BORDER;
                                    }
                                    else if (l == column - 1)
                                    {
                                        headerPdfCell.Border = PdfPCell.RIGHT_BORDER + PdfPCell.BOTTOM_BORDER;
                                    }
                                    else
                                    {
                                        headerPdfCell.Border = PdfPCell.BOTTOM_BORDER;
                                    }
                                }
                                else
                                {
                                    if (l == 0)
                                    {
                                        headerPdfCell.Border = PdfPCell.LEFT_BORDER;
                                    }
                                    else if (l == column - 1)
                                    {
                                        headerPdfCell.Border = PdfPCell.RIGHT_BORDER;
                                    }
                                    else
                                    {
                                        headerPdfCell.Border = 0;
                                    }

                                }
                                headerPdfCell.HorizontalAlignment = 1;
                                pdfPTable.AddCell(headerPdfCell);
                            }
                        }
                    }
                }
            }
            // The table holds the repeated header row plus 100 rows for every block processed,
            // including blocks padded with filler cells.
            return pdfPTable;
        }

        /// <summary>
        /// 导出报告参数签名信息
        /// </summary>
        /// <param name="baseFont">报告中文字体</param>
        /// <param name="par">待导出的数据参数</param>
        /// <returns>签名信息的表格</returns>
        internal static PdfPTable SignTablePdf(BaseFont baseFont, Parameters par)
        {
            // 创建一个PdfPTable对象，指定列数
            PdfPTable table = new PdfPTable(5);

            // 设置表格的列宽
            table.SetWidths(new int[] { 10, 20, 20, 20, 30 });

            // The caller supplies the base font, so the signature text uses whatever script the
            // report font covers.
            Font font = new Font(baseFont, 10);

            // When the FDA module is off, or when the helper returns no signatures, the table is
            // returned with five columns and no cells.
            if (EnableFDAModule)
            {
                List<SignInfo> signInfos = Helper.GetSignInfos(par);
                if (signInfos.Count > 0)
                {
                    // 设置第一行的单元格
                    table.DefaultCell.Colspan = 5;  //单元格合并五列
                    // Cells added as paragraphs take their layout from DefaultCell. This title is
                    // therefore centred on gray and spans all five columns, and the settings are
                    // changed again before the next row.
                    table.DefaultCell.HorizontalAlignment = 1; // 1表示水平居中
                    table.DefaultCell.BackgroundColor = new BaseColor(155, 155, 155); // 设置底色为灰色
                    table.AddCell(new Paragraph(T._("签名信息"), font));

                    // 设置第二行的单元格
                    table.DefaultCell.Colspan = 1; // 恢复单元格宽度为1
                    // Colspan must go back to 1 before the column headings; otherwise each heading
                    // would take a whole row by itself.
                    table.DefaultCell.HorizontalAlignment = 0; // 0表示水平居左
                    table.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255); // 设置底色为白色
                    table.AddCell(new Paragraph(T._("序号"), font));
                    table.AddCell(new Paragraph(T._("用户名"), font));
                    table.AddCell(new Paragraph(T._("真实姓名"), font));
                    table.AddCell(new Paragraph(T._("签注"), font));
                    table.AddCell(new Paragraph(T._("签名时间"), font));

                    foreach (var signInfo in signInfos)
                    {
                        table.AddCell(new Paragraph(signInfo.Index.ToString(), font));
                        table.AddCell(new Paragraph(signInfo.Username, font));
                        table.AddCell(new Paragraph(signInfo.Fullname, font));
                        table.AddCell(new Paragraph(signInfo.Meaning, font));
                        // Signature times use the same date format and format provider as the
                        // readings grid, so both tables print matching dates.
                        table.AddCell(new Paragraph(signInfo.Time.ToString(Default.DateTimeFormat, Default.FormatProvider), font));
                    }
                }
            }
            // The caller gets the table either way and must not assume it has rows.
            return table;
        }

        /// <summary>
        /// 导出审计日志表格
        /// </summary>
        /// <param name="par">待导出的数据参数</param>
        /// <returns>审计日志信息的表格</returns>

        internal static PdfPTable RecentLogsTablePDF(Parameters par)
        {
            // 字体获取失败则默认 Helvetica
            BaseFont baseFont;
            // The font file is looked for first under the application's Resource\Fonts folder and
            // then in the system Fonts folder. If font creation throws, for example because
            // neither file exists, the code falls back to Helvetica.
            try
            {
                var fontPath = Path.Combine(Appliance.StartupPath, "Resource", "Fonts", "simhei.ttf");
                var fallbackPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf");
                var finalPath = File.Exists(fontPath) ? fontPath : fallbackPath;

                // IDENTITY_H gives horizontal Unicode encoding so the log text can contain CJK
                // characters, and the font is not embedded in the PDF.
                baseFont = BaseFont.CreateFont(finalPath, BaseFont.IDENTITY_H, false);
            }
            catch (Exception)
            {
                // The fallback uses the CP1252 code page, which covers Western European characters
                // only.
                baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            }

            // 创建一个PdfPTable对象，指定列数
            PdfPTable table = new PdfPTable(4);

            // 设置表格的列宽
            table.SetWidths(new int[] { 25, 15, 15, 45 });

            // Unlike SignTablePdf, this method loads its own font, so callers pass only the
            // parameters.
            Font font = new Font(baseFont, 10);

            // As with the signature table, nothing is added unless the FDA module is enabled and
            // at least one log entry exists, leaving an empty four-column table.
            if (EnableFDAModule)
            {
                List<UserLog> userLogs = Helper.GetLogInfos(par);
                if (userLogs.Count > 0)
                {
                    // 设置第一行的单元格
                    table.DefaultCell.Colspan = 4; //单元格合并四列
                    table.DefaultCell.HorizontalAlignment = 1; // 1表示水平居中
                    table.DefaultCell.BackgroundColor = new BaseColor(155, 155, 155); // 设置底色为灰色
                    table.AddCell(new Paragraph(T._("审计"), font));

                    // 设置第二行的单元格
                    table.DefaultCell.Colspan = 1; // 恢复单元格宽度为1
                    // The column headings and entry rows are left-aligned on white after the
                    // spanning gray title row.
                    table.DefaultCell.HorizontalAlignment = 0; // 0表示水平居左
                    table.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255); // 设置底色为白色
                    table.AddCell(new Paragraph(T._("时间"), font));
                    table.AddCell(new Paragraph(T._("用户名"), font));
                    table.AddCell(new Paragraph(T._("操作"), font));
                    table.AddCell(new Paragraph(T._("详情"), font));

                    foreach (var log in userLogs)
                    {
                        // The time zone is appended in parentheses only when it has visible text;
                        // for example "UTC+8" adds "(UTC+8)", while a null or blank zone adds
                        // nothing.
                        string zone = "";
                        if (!string.IsNullOrWhiteSpace(log.TimeZone))
                        {
                            zone = "(" + log.TimeZone + ")";
                        }
                        // No format provider is passed here, so the current culture applies to
                        // this timestamp.
                        table.AddCell(new Paragraph(log.CreatedAt.ToString(Default.DateTimeFormat) + zone, font));
                        table.AddCell(new Paragraph(log.Username, font));
                        // The action name goes through the translator, so stored action keys
                        // appear in the report language. The details are printed exactly as
                        // stored.
                        table.AddCell(new Paragraph(T._(log.Action), font));
                        table.AddCell(new Paragraph(log.Details, font));
                    }
                }
            }
            // The caller gets the table either way, with cells only for a non-empty log list.
            return table;
        }

        /// <summary>
        /// 导出为 Excel
        /// </summary>
        private bool ExportToExcel(Report report)
        {
            // Any exception thrown by an exporter is swallowed here, and the caller sees only
            // false.
            try
            {
                // Exactly one parameter set is exported on its own; any other count, including
                // zero, goes to the multiple-data exporter.
                if (report.Parameters.Count == 1) // 导出单个数据
                {
                    var p = report.Parameters[0];
                    // The USB single exporter is used only for USB parameters that are not
                    // converted from COM. Converted ones, and all non-USB parameters, take the COM
                    // path.
                    var p_usb = p as USBParameters;
                    if (p_usb != null && !p_usb.IsConvertCOMToUSB())
                    {
                        return ExportExcelSingleUsb(report);
                    }
                    else
                    {
                        return ExportExcelSingleCom(report);
                    }
                }
                else // 导出多条数据
                {
                    // The multiple-data exporter receives the whole report and handles every
                    // parameter set.
                    return ExportExcelMultiple(report);
                }
            }
            catch (Exception)
            {
                // Returning false without rethrowing means no error detail reaches the caller.
                return false;
            }
        }

    }
}
