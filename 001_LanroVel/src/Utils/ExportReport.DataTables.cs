/*
 * Builds the data-table part of a logger report. One method lays out every recorded sample as a
 * PDF table of six side-by-side blocks. A second writes one record into an NPOI Excel row. A
 * helper decides how many columns each record takes in the PDF. Both renderers read the same
 * record fields (Time, Value1, Value2, Pause, Mark, Illumination, Id) from loggerPar.RecordDT and
 * pick a color or style per record in a similar order: sensor-fault, USB and pause first, then
 * alarm limits on Value1 and then Value2, then the mark flag. The PDF method calls
 * dataTableColumnNumber first, and its widths, header list and per-record cell count must all
 * match the 2, 3 or 4 that helper returns.
 */
using System;

using System.Data;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using System.Xml.Serialization;
using LanroVel.Consts;

using NPOI.HSSF.UserModel;

namespace LanroVel.Utils
{
    partial class ExportReport
    {

        #region PDF4Post

        /// <summary>
        /// 对原始数据建立数据表格
        /// </summary>
        private PdfPTable DataTablePDF4Post(Font fontNormal, Font fontPause, Font fontUp, Font fontDown, Font fontMark, Font fontBatter, Models.Parameters loggerPar)
        {
            // Chinese UI languages keep the caller's font for the time header below; every other
            // language uses the 5-point black Arial font.
            bool isCn = T.CurrLang == "zh" || T.CurrLang == "zh-TW";

            #region 基础变量

            // Captures the caller's normal font before the parameter is reassigned, because it is
            // the only caller-supplied font still used, and only for the Chinese time header.
            Font fontHeader = fontNormal;
            // All body fonts are 5-point Arial, smaller than the 7-point fixed row height given to
            // data cells.
            Font fontBlack = FontFactory.GetFont("Arial", 5, Font.NORMAL, BaseColor.Black);
            Font fontGray = FontFactory.GetFont("Arial", 5, Font.NORMAL, BaseColor.Gray);
            Font fontGreen = FontFactory.GetFont("Arial", 5, Font.NORMAL, BaseColor.Green);
            Font fontBlue = FontFactory.GetFont("Arial", 5, Font.NORMAL, BaseColor.Blue);
            Font fontRed = FontFactory.GetFont("Arial", 5, Font.NORMAL, BaseColor.Red);

            // The incoming font parameters are overwritten here, so data cells always use these
            // colors: pause gray, above-limit red, below-limit blue, mark green.
            fontNormal = fontBlack;
            fontPause = fontGray;
            fontUp = fontRed;
            fontDown = fontBlue;
            fontMark = fontGreen;
            fontBatter = fontRed;

            // Outside Chinese the header font becomes the same black Arial used for data.
            if (!isCn)
            {
                fontHeader = fontNormal;
            }
            #region
            // Font chosen once per record; every cell of that record (time, values, illumination)
            // is drawn in it.
            Font fL;
            #endregion

            //初始值为两种传感器
            int columnNumber = 3; //列数
            string str_pl = string.Empty;
            // One header entry per sub-column; each branch below replaces this list so its length
            // equals columnNumber, which the header loop indexes up to columnNumber - 1.
            List<string> tableHeader = new List<string>() { T._("时间"), Public.Sensor1Unit, Public.Sensor2Unit };

            // The table holds six side-by-side blocks of columnNumber sub-columns each, so it has
            // columnNumber * 6 columns and SetWidths needs exactly that many relative widths.
            PdfPTable tableDataInPdf4Post = new PdfPTable(columnNumber * 6);
            tableDataInPdf4Post.SetWidths(new int[] { 4, 5, 5, 4, 5, 5, 4, 5, 5, 4, 5, 5, 4, 5, 5, 4, 5, 5 });

            int dataIndex = 0;//excel数据序列号
            bool containIllumination = false;

            // IlluminationAviable is read only when the parameters object reports that property.
            if (Public.ContainProperty(loggerPar, "IlluminationAviable"))
            {

                if (loggerPar.IlluminationAviable)
                {
                    containIllumination = true;
                }
            }


            // dataTableColumnNumber returns 2, 3 or 4, and each branch below rebuilds the table
            // and header list to match that count.
            columnNumber = dataTableColumnNumber(loggerPar);

            if (columnNumber == 4)
            {
                // Four columns: time, sensor 1, sensor 2 and a narrow untitled illumination column
                // (relative width 2).
                tableDataInPdf4Post = new PdfPTable(columnNumber * 6);
                tableDataInPdf4Post.SetWidths(new int[] { 6, 4, 4, 2, 6, 4, 4, 2, 6, 4, 4, 2, 6, 4, 4, 2, 6, 4, 4, 2, 6, 4, 4, 2 });

                tableHeader = new List<string>(columnNumber);
                tableHeader.Add(T._("时间"));
                tableHeader.Add(Public.Sensor1Unit);
                tableHeader.Add(Public.Sensor2Unit);
                tableHeader.Add(string.Empty);
            }
            else if (columnNumber == 3 && !containIllumination) //两种传感器
            {
                // Three columns with two sensors: time, sensor 1 and sensor 2.
                tableDataInPdf4Post = new PdfPTable(columnNumber * 6);
                tableDataInPdf4Post.SetWidths(new int[] { 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4 });

                tableHeader = new List<string>(columnNumber);
                tableHeader.Add(T._("时间"));
                tableHeader.Add(Public.Sensor1Unit);
                tableHeader.Add(Public.Sensor2Unit);
            }
            else if (columnNumber == 3 && containIllumination) //一种传感器 且 有光照
            {
                // Three columns whose third holds the illumination mark instead of a second
                // sensor, so its header text is empty.
                tableDataInPdf4Post = new PdfPTable(columnNumber * 6);
                tableDataInPdf4Post.SetWidths(new int[] { 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4 });

                tableHeader = new List<string>(columnNumber);
                tableHeader.Add(T._("时间"));
                tableHeader.Add(Public.Sensor1Unit);
                tableHeader.Add(string.Empty);
            }


            else if (columnNumber == 2) // 一种传感器
            {
                // Time and sensor 1 only; six pairs of widths give the 12 columns this layout
                // needs.
                tableDataInPdf4Post = new PdfPTable(columnNumber * 6);
                tableDataInPdf4Post.SetWidths(new int[] { 6, 10, 6, 10, 6, 10, 6, 10, 6, 10, 6, 10 }); //密度值更大，摄氏度和华氏度不能动  1+5

                tableHeader = new List<string>(columnNumber);
                tableHeader.Add(T._("时间"));
                tableHeader.Add(Public.Sensor1Unit);
            }

            tableDataInPdf4Post.DefaultCell.FixedHeight = 7;
            tableDataInPdf4Post.DefaultCell.Padding = 0;

            // Reused for every header and data cell; each instance is created, styled and added
            // before the next assignment.
            PdfPCell cell;
            // Border width for header cells; data cells use the same 1.2 value written as a
            // literal.
            float borderWidth = 1.2f;//线粗
            // i runs from 1 to columnNumber * 6, and i % columnNumber gives the position inside a
            // block: 1 is the time column, 0 is the last column, anything else a middle column.
            // With 3 columns, i = 5 gives 2, so the header is tableHeader[1]. With 2 columns the
            // middle branch is never reached.
            for (int i = 1; i <= columnNumber * 6; i++)
            {
                if (i % columnNumber == 1)
                {
                    // The time header draws left, top and bottom edges, opening each block's frame
                    // on the left.
                    cell = new PdfPCell(new Paragraph(tableHeader[0], fontHeader));

                    cell.Padding = 0.5f;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.FixedHeight = 7.7f;

                    cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.TOP_BORDER;
                    cell.BorderWidth = borderWidth;
                    tableDataInPdf4Post.AddCell(cell);
                }
                else if (i % columnNumber == 0)
                {
                    // The last header of a block draws the right edge that closes the frame.
                    cell = new PdfPCell(new Paragraph(tableHeader[columnNumber - 1], fontNormal));

                    cell.Padding = 0.5f;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.FixedHeight = 7.7f;

                    cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.TOP_BORDER;
                    cell.BorderWidth = borderWidth;
                    tableDataInPdf4Post.AddCell(cell);
                }
                else
                {
                    // Middle headers map position p to tableHeader[p - 1], e.g. position 3 in the
                    // four-column layout shows tableHeader[2].
                    cell = new PdfPCell(new Paragraph(tableHeader[i % columnNumber - 1], fontNormal));

                    cell.Padding = 0.5f;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.FixedHeight = 7.7f;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.TOP_BORDER;
                    cell.BorderWidth = borderWidth;
                    tableDataInPdf4Post.AddCell(cell);
                }

            }

            // Marks the first row as a header row so iText repeats it at the top of each new page.
            tableDataInPdf4Post.HeaderRows = 1;



            // Records are laid out column-major: each block shows 100 consecutive records, so one
            // pass of the outer loop fills six blocks, 600 records.
            int colSmallTableRowNum = 100; //一列小表格内最大行数
            // Highest row index j inside a block; the data loop runs j from 0 to this value.
            int tableSerialRowLimit = colSmallTableRowNum - 1; //99 一列小表格内序号最大值
            // Fixed height and padding shared by time, sensor-1 and blank padding cells.
            float dataRowHeight = 7;
            float dataCellPadding = 0.5f;

            // i is the index of the first record in the current 600-record band; with 1250
            // records, bands start at 0, 600 and 1200.
            for (int i = 0; i < loggerPar.RecordsNumberRead; i = i + 6 * colSmallTableRowNum)
            {
                // Both this branch and the initial value give 99, so every band is 100 rows tall
                // and positions past the last record become blank rows.
                if (i + colSmallTableRowNum > loggerPar.RecordsNumberRead) //剩余数据不足100行
                {
                    tableSerialRowLimit = 99;
                }

                for (int j = 0; j <= tableSerialRowLimit; j++)
                {

                    // Record index = i + j + 100 * (colTable - 1). For i = 600, j = 5, colTable =
                    // 3 that is 805, so block 3 of the second band holds records 800 to 899.
                    for (int colTable = 1; colTable <= 6; colTable++)
                    {
                        // Indices at or beyond RecordsNumberRead fall to the else branch, which
                        // emits columnNumber empty framed cells so every row still gets
                        // columnNumber * 6 cells.
                        if (i + j + colSmallTableRowNum * (colTable - 1) < loggerPar.RecordsNumberRead) // 剔除子记录总数不足100倍数的尾数
                        {
                            // Sensor-fault and USB sentinels in Value1 gray out the whole record;
                            // the casts assume Value1 is stored as float and Pause and Mark as
                            // bool.
                            if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.ErrorValueSoftware
                                | (float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.USBValueSoftware) //sensor fault or usb delay
                            {
                                fL = fontPause;

                            }
                            else if ((bool)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Pause"])
                            {//pause
                                fL = fontPause;
                            }
                            else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.LowValueSoftware) //低电量
                            {
                                fL = fontPause;
                            }
                            else
                            {
                                // Alarm colors apply only when the temperature alarm mode differs
                                // from the translated "no alarm" text; index 0 of each limit array
                                // is the limit compared.
                                if (loggerPar.AlarmModeTempDesc == T._("无报警"))
                                {
                                    fL = fontNormal;
                                }
                                else
                                {
                                    // Strictly above the upper limit gives red and strictly below
                                    // the lower limit blue; a value equal to a limit stays normal.
                                    if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] > loggerPar.UpperLimitTempValue[0])
                                    {
                                        fL = fontUp;
                                    }
                                    else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] < loggerPar.LowerLimitTempValue[0])
                                    {
                                        fL = fontDown;

                                    }
                                    else
                                    {
                                        fL = fontNormal;
                                    }

                                    // Value2 is tested only when Value1 left the font normal, so a
                                    // temperature alarm color takes precedence over the second
                                    // sensor.
                                    if (loggerPar.Sensor2AlarmAviable) //isSensor2Aviable 删掉光照用无效
                                    {
                                        // A Value2 that cannot be cast to float, such as DBNull,
                                        // throws here and the record falls back to the normal
                                        // font.
                                        try
                                        {
                                            if (fL == fontNormal) // 只有温度正常的情况下才判断湿度
                                            {
                                                if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"] > loggerPar.UpperLimitHumiValue[0])
                                                {
                                                    fL = fontUp;
                                                }
                                                else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"] < loggerPar.LowerLimitHumiValue[0])
                                                {
                                                    fL = fontDown;
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            fL = fontNormal;
                                        }
                                    }
                                }
                            }


                            // The mark flag overrides every color chosen above.
                            if ((bool)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Mark"])
                            {//通用标记
                                fL = fontMark;
                            }


                            // Low-voltage records end up red, overriding the earlier gray and the
                            // mark color.
                            if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.LowValueSoftware)
                            {
                                str_pl = "  " + T._("低电压");
                                fL = fontRed;
                            }

                            #region AddTimeCell
                            // The first record has no predecessor, so its own time is passed as
                            // the previous time. Every other record passes the time at index - 1,
                            // which may lie in the previous block or band.
                            if (i + j + colSmallTableRowNum * (colTable - 1) == 0)
                            {
                                str_pl = cellTimeFormate(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Time"].ToString(),
                         i + j + colSmallTableRowNum * (colTable - 1), loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Time"].ToString());
                            }
                            else
                            {
                                str_pl = cellTimeFormate(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Time"].ToString(),
                          i + j + colSmallTableRowNum * (colTable - 1), loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1) - 1]["Time"].ToString());
                            }



                            cell = new PdfPCell(new Paragraph(str_pl, fL));


                            #endregion

                            cell = new PdfPCell(new Paragraph(str_pl, fL));


                            cell.Padding = dataCellPadding;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.FixedHeight = dataRowHeight;

                            // j is the row inside a block: row 0 adds the block's top edge, row 99
                            // its bottom edge, and every row keeps the left edge.
                            if (j == 0) //第一行
                            {
                                cell.Border = Rectangle.TOP_BORDER + Rectangle.LEFT_BORDER;
                            }
                            else if (j == 99)
                            {
                                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                            }
                            else
                            {
                                cell.Border = Rectangle.LEFT_BORDER;
                            }
                            cell.BorderWidth = 1.2f;
                            // Time cells get a light gray background, the same gray used for the
                            // first column of blank padding rows.
                            cell.BackgroundColor = new BaseColor(230, 230, 230);

                            tableDataInPdf4Post.AddCell(cell);
                            // Cleared so the next record starts with empty time text.
                            str_pl = string.Empty; //清空时间缓存


                            // Pause is tested before the sentinels, so a paused record shows the
                            // pause label even if Value1 holds a sentinel.
                            if ((bool)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Pause"])
                            {//pause
                                cell = new PdfPCell(new Paragraph("   " + T._("暂停"), fL));
                            }
                            else
                            {
                                if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.USBValueSoftware)
                                {
                                    cell = new PdfPCell(new Paragraph("   " + T._("USB"), fL)); //usb
                                }
                                else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.ErrorValueSoftware)
                                {
                                    cell = new PdfPCell(new Paragraph("   " + T._("NC"), fL));//nc
                                }
                                else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"] == Default.LowValueSoftware)
                                {
                                    cell = new PdfPCell(new Paragraph("    " + T._("低电压"), fL));
                                }
                                else
                                {
                                    // Numbers are formatted with Default.OneDecimalPoint; the
                                    // two-column layout adds more leading spaces because its value
                                    // column is wider.
                                    if (columnNumber == 2)
                                        cell = new PdfPCell(new Paragraph("     " + Convert.ToSingle(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"]).ToString(Default.OneDecimalPoint), fL));
                                    else if (columnNumber == 3)
                                        cell = new PdfPCell(new Paragraph("  " + Convert.ToSingle(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"]).ToString(Default.OneDecimalPoint), fL));
                                    else
                                        cell = new PdfPCell(new Paragraph("  " + Convert.ToSingle(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value1"]).ToString(Default.OneDecimalPoint), fL));
                                }
                            }



                            // In the two-column layout sensor 1 is a block's last column and draws
                            // its right edge; otherwise it is a middle column with only top or
                            // bottom edges.
                            if (columnNumber == 2)
                            {
                                if (j == 0) //第一行
                                {
                                    cell.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER;
                                }
                                else if (j == 99)
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                                }
                                else
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER;
                                }

                            }
                            else
                            {
                                if (j == 0) //第一行
                                {
                                    cell.Border = Rectangle.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    cell.Border = Rectangle.BOTTOM_BORDER;
                                }
                                else
                                {
                                    cell.Border = Rectangle.NO_BORDER;
                                }
                            }
                            cell.BorderWidth = 1.2f;


                            cell.Padding = dataCellPadding;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.FixedHeight = dataRowHeight;

                            tableDataInPdf4Post.AddCell(cell);



                            #region 第二传感器
                            // Two-sensor, three-column layout: Value2 is shown only when
                            // SensorNumberValue is 0 or 3, otherwise the cell is blank.
                            if (columnNumber == 3 && !containIllumination)
                            {
                                if (loggerPar.SensorNumberValue == 0 || loggerPar.SensorNumberValue == 3)
                                {//normal

                                    // A Value2 that fails the float cast, such as DBNull, is shown
                                    // as NC.
                                    try
                                    {
                                        if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"] == Default.USBValueSoftware)
                                        {
                                            cell = new PdfPCell(new Paragraph("   " + T._("USB"), fL)); //usb
                                        }
                                        else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"] == Default.ErrorValueSoftware)
                                        {
                                            cell = new PdfPCell(new Paragraph("   " + T._("NC"), fL));//nc
                                        }
                                        else if ((float)loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"] == Default.LowValueSoftware)
                                        {
                                            cell = new PdfPCell(new Paragraph(T._("低电压"), fL));
                                        }
                                        else
                                        {
                                            string unit = Public.Sensor2Unit;
                                            if (!String.IsNullOrEmpty(unit) && unit.StartsWith("%"))
                                            {
                                                unit = "%";
                                            }
                                            cell = new PdfPCell(new Paragraph(" " + Convert.ToSingle(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"]).ToString(Default.OneDecimalPoint), fL));
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        cell = new PdfPCell(new Paragraph("   " + T._("NC"), fL));
                                    }

                                }
                                else
                                {//empty
                                    cell = new PdfPCell(new Paragraph("   " + string.Empty, fL));
                                }

                                // Sensor 2 is the last column in this layout, so these cells draw
                                // the block's right edge.
                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;

                                if (j == 0)
                                {
                                    cell.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER;
                                }
                                else if (j == 99)
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                                }
                                else
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER;
                                }


                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableDataInPdf4Post.AddCell(cell);
                            }
                            else if (columnNumber == 3 && containIllumination) // 温度和光照
                            {
                                // Object.Equals with the string "1" matches only when the
                                // Illumination field holds that string; any other value, including
                                // an integer 1, gives an empty cell.
                                if (loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Illumination"].Equals("1"))
                                {
                                    cell = new PdfPCell(new Paragraph(Default.illuminationSymbol, fL));
                                }
                                else
                                {
                                    cell = new PdfPCell(new Paragraph(string.Empty, fL));
                                }

                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;

                                if (j == 0)
                                {
                                    cell.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER;
                                }
                                else if (j == 99)
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                                }
                                else
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER;
                                }


                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableDataInPdf4Post.AddCell(cell);
                            }
                            else if (columnNumber > 3)//至少有传感器2
                            {
                                // In the four-column layout sensor 2 is a middle column. It shows
                                // Value2 only for SensorNumberValue 0 or 3, and is blank otherwise
                                // or when Value2 cannot be converted.
                                try
                                {
                                    if (loggerPar.SensorNumberValue == 0 || loggerPar.SensorNumberValue == 3)
                                    {
                                        cell = new PdfPCell(new Paragraph("  " + Convert.ToSingle(loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Value2"]).ToString(Default.OneDecimalPoint), fL));
                                    }
                                    else
                                    {
                                        cell = new PdfPCell(new Paragraph("   " + string.Empty, fL));
                                    }
                                }
                                catch (Exception)
                                {
                                    cell = new PdfPCell(new Paragraph("   " + string.Empty, fL));
                                }

                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;

                                // Middle column, so only the block's top or bottom edge is drawn.
                                if (j == 0)
                                {
                                    cell.Border = Rectangle.TOP_BORDER;
                                }
                                else if (j == 99)
                                {
                                    cell.Border = Rectangle.BOTTOM_BORDER;
                                }
                                else
                                {
                                    cell.Border = Rectangle.NO_BORDER;
                                }


                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableDataInPdf4Post.AddCell(cell);
                            }
                            #endregion

                            #region 光照

                            // The four-column layout ends each block with the illumination mark,
                            // which draws the right edge.
                            if (columnNumber == 4) //有光照
                            {
                                if (loggerPar.RecordDT.Rows[i + j + colSmallTableRowNum * (colTable - 1)]["Illumination"].Equals("1"))
                                {
                                    cell = new PdfPCell(new Paragraph(Default.illuminationSymbol, fL));
                                }
                                else
                                {
                                    cell = new PdfPCell(new Paragraph(string.Empty, fL));
                                }

                                cell.Padding = 0.5f;
                                cell.BorderWidth = 1.2f;

                                if (j == 0)
                                {
                                    cell.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER;
                                }
                                else if (j == 99)
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                                }
                                else
                                {
                                    cell.Border = Rectangle.RIGHT_BORDER;
                                }

                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableDataInPdf4Post.AddCell(cell);
                            }

                            #endregion
                        }
                        else //使记录总数不足100的倍数时补空行
                        {
                            //生成空白单元格
                            for (int spaceCell = 0; spaceCell < columnNumber; spaceCell++)
                            {
                                // Blank padding cell; the borders below rebuild the block frame so
                                // a short final band still looks closed.
                                cell = new PdfPCell(new Paragraph(string.Empty, fontNormal));
                                cell.BorderWidth = 1.2f;

                                // Gray only in the first column, matching the time cells of real
                                // records.
                                cell.BackgroundColor = spaceCell == 0 ? new BaseColor(230, 230, 230) : BaseColor.White; ;
                                cell.FixedHeight = dataRowHeight;
                                cell.Padding = dataCellPadding;


                                // Edges: the first column takes the left edge and the last column
                                // the right edge; row 0 adds the top and row 99 the bottom. With
                                // two columns there is no middle column.
                                if (j == 0) //上沿
                                {
                                    if (spaceCell == 0)  //左上
                                    {
                                        cell.Border = Rectangle.LEFT_BORDER + Rectangle.TOP_BORDER;
                                    }
                                    else if (spaceCell == columnNumber - 1) //右上
                                    {
                                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.TOP_BORDER;
                                    }
                                    else  //上边沿
                                    {
                                        cell.Border = Rectangle.TOP_BORDER;
                                    }
                                }
                                else if (j == 99) //下沿
                                {
                                    if (spaceCell == 0)  //左下
                                    {
                                        cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                                    }
                                    else if (spaceCell == columnNumber - 1)  //右下
                                    {
                                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                                    }
                                    else  //下边沿
                                    {
                                        cell.Border = Rectangle.BOTTOM_BORDER;
                                    }
                                }
                                else //中间的
                                {
                                    if (spaceCell == 0)  // 左侧
                                    {
                                        cell.Border = Rectangle.LEFT_BORDER;
                                    }
                                    else if (spaceCell == columnNumber - 1)  //右侧
                                    {
                                        cell.Border = Rectangle.RIGHT_BORDER;
                                    }
                                    else
                                    {
                                        cell.Border = 0;
                                    }

                                }

                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tableDataInPdf4Post.AddCell(cell);
                            }

                        }

                    }

                }
            }
            #endregion

            // Holds the header row plus 100 rows per started 600-record band; e.g. 1250 records
            // give three bands, 300 data rows.
            return tableDataInPdf4Post;
        }

        #endregion

        #region excel

        /// <summary>
        /// 添加常规数据行
        /// </summary>
        private HSSFRow DataTableExcel(Models.Parameters loggerPar, HSSFSheet sheet, int rowIndex, DataRow row, HSSFCellStyle cellStylePause, HSSFCellStyle dateStylePause, HSSFCellStyle cellStyleUp, HSSFCellStyle dateStyleUp,
                                   HSSFCellStyle cellStyleNormal, HSSFCellStyle dateStyleNormal, HSSFCellStyle cellStyleDown, HSSFCellStyle dateStyleDown, HSSFCellStyle cellStyleMark, HSSFCellStyle dateStyleMark, ref HSSFRow hssfrow, int excelColumnIndex)
        {

            // The caller creates the row and supplies the starting column; cells are added in
            // place and this same row is returned.
            HSSFRow rtn = hssfrow;
            // Styles come in pairs: cellStyle for the Id and sensor cells, dateStyle for the time
            // cell. Every branch switches both together.
            HSSFCellStyle cellStyle = cellStyleNormal;
            HSSFCellStyle dateStyle = dateStyleNormal;



            // A DBNull Value1 skips all style selection, so apart from the mark flag the record
            // keeps the normal styles.
            object temp = row["Value1"];
            if (temp is DBNull) //如果过滤掉了这种特征，直接过滤掉，不执行，真正的数据，必须添加
            {


            }
            else
            {
                // Same sentinel and pause checks as the PDF table, but low voltage takes the
                // above-limit style here.
                if (((float)row["Value1"] == Default.ErrorValueSoftware | (float)row["Value1"] == Default.USBValueSoftware))
                 {
                    cellStyle = cellStylePause;
                    dateStyle = dateStylePause;
                }
                 else if((bool)row["Pause"])
                {
                   cellStyle = cellStylePause;
                    dateStyle = dateStylePause;
                }
                else if ((float)row["Value1"] == Default.LowValueSoftware)
                {
                    cellStyle = cellStyleUp;
                    dateStyle = dateStyleUp;
                }
 #region 根据报警设置, 选择颜色
                else
                {
                    // Alarm styles apply only when the temperature alarm mode differs from the
                    // translated "no alarm" text; values equal to a limit stay normal.
                    if (loggerPar.AlarmModeTempDesc == T._("无报警"))
                    {
                        cellStyle = cellStyleNormal;
                        dateStyle = dateStyleNormal;
                    }
                    else
                    {
                        if ((float)row["Value1"] > loggerPar.UpperLimitTempValue[0])
                        {
                            cellStyle = cellStyleUp;
                            dateStyle = dateStyleUp;
                        }
                        else if ((float)row["Value1"] < loggerPar.LowerLimitTempValue[0])
                        {
                            cellStyle = cellStyleDown;
                            dateStyle = dateStyleDown;
                        }
                        else
                        {
                            cellStyle = cellStyleNormal;
                            dateStyle = dateStyleNormal;
                        }

                        if (loggerPar.Sensor2AlarmAviable) //isSensor2Aviable 删掉光照用无效
                        {
                            // For a GSP8A product with the built-in sensor type, Value2 is neither
                            // checked for alarms nor written as a column.
                            if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
                            {
                            }
                            else
                            {
                                try
                                {
                                    // Value2 decides the style only when temperature left it
                                    // normal; a DBNull Value2 leaves it normal.
                                    if (cellStyle == cellStyleNormal) // 只有温度正常的情况下才判断湿度
                                    {
                                        object temp2 = row["Value2"];
                                        if (temp2 is DBNull)
                                        {

                                        }
                                        else
                                        {
                                            if ((float)row["Value2"] > loggerPar.UpperLimitHumiValue[0])
                                            {
                                                cellStyle = cellStyleUp;
                                                dateStyle = dateStyleUp;
                                            }
                                            else if ((float)row["Value2"] < loggerPar.LowerLimitHumiValue[0])
                                            {
                                                cellStyle = cellStyleDown;
                                                dateStyle = dateStyleDown;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any cast failure on Value2 resets both styles to normal.
                                    cellStyle = cellStyleNormal;
                                    dateStyle = dateStyleNormal;
                                }
                            }
                        }
                    }
                }
 #endregion
            }

            // Mark overrides every style chosen above, including pause and low voltage.
            if ((bool)row["Mark"])
            {
                cellStyle = cellStyleMark;
                dateStyle = dateStyleMark;
            }

            #region 建立单元格

            // Columns from excelColumnIndex: Id, time, sensor 1, then the optional sensor 2 and
            // illumination. The index is advanced just before each later cell is created.
            HSSFCell cell = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
            // Id is written as text, not as a number.
            string strCell = row["Id"].ToString();


            cell.SetCellValue(strCell);
            cell.CellStyle = cellStyle;
            excelColumnIndex++;

            HSSFCell cell2 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
            string strCell2;
            // A DBNull Value1 and the low-voltage sentinel both show the low-voltage label in
            // place of the time.
            if (temp is DBNull)
            {
                strCell2 = T._("低电压");
            }
            else
            {
                if ((float)row["Value1"] == Default.LowValueSoftware)
                {
                    strCell2 = T._("低电压");
                }
                else
                {
                    // The time is converted with Convert.ToDateTime and formatted with
                    // Default.DateTimeFormat.
                    strCell2 = Convert.ToDateTime(row["Time"]).ToString(Default.DateTimeFormat);
                }
            }
            cell2.SetCellValue(strCell2);          
            cell2.CellStyle = dateStyle;

            #endregion

            #region sensor 1
            // Pause is tested first, so a paused record shows the pause label even when Value1 is
            // DBNull or a sentinel.
            if ((bool)row["Pause"])
            {
                excelColumnIndex++;
                HSSFCell cell3 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                cell3.SetCellValue(T._("暂停"));
                cell3.CellStyle = cellStyle;
            }
            else
            {

                // When Value1 is DBNull and the record is not paused, no sensor-1 cell is created
                // and the column index is not advanced.
                if (temp is DBNull) { }

                else
                {
                    if ((float)row["Value1"] == Default.USBValueSoftware)
                    {
                        excelColumnIndex++;
                        HSSFCell cell4 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                        cell4.SetCellValue(T._("USB"));
                        cell4.CellStyle = cellStyle;
                    }
                    else if ((float)row["Value1"] == Default.ErrorValueSoftware)
                    {
                        excelColumnIndex++;
                        HSSFCell cell5 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                        cell5.SetCellValue(T._("NC"));
                        cell5.CellStyle = cellStyle;
                    }
                    else if ((float)row["Value1"] == Default.LowValueSoftware)
                    {
                        excelColumnIndex++;
                        HSSFCell cell6 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                        // Low voltage leaves the sensor-1 cell empty because the label already
                        // sits in the time column.
                        cell6.SetCellValue(string.Empty);
                        cell6.CellStyle = cellStyle;
                    }

                    else
                    {
                        excelColumnIndex++;
                        HSSFCell cell7 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                        // Rounded to one decimal and stored as a number, so 23.46 is written as
                        // 23.5.
                        double value1 = Math.Round(Convert.ToSingle(row["Value1"]), 1);
                        cell7.SetCellValue(value1);
                        cell7.CellStyle = cellStyle;
                    }
                }


            }
            #endregion

            #region sensor 2
            // The sensor-2 column depends on Sensor2AlarmAviable here, while the PDF table decides
            // it from SensorNumberValue.
            if (loggerPar.Sensor2AlarmAviable) //isSensor2Aviable 删掉光照用无效
            {
                //如果传感器2不可用时，将Value2替换为暂停或者USB
                if (loggerPar.IsGSP8AProduct() && loggerPar.SensorTypeTempDesc == T._("内置"))
                {
                }
                else
                {
                    excelColumnIndex++;
                    HSSFCell cell8 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                    if ((bool)row["Pause"])
                    {
                        cell8.SetCellValue(T._("暂停"));
                        cell8.CellStyle = cellStyle;
                    }
                    else
                    {
                       

                        // USB and NC on Value1 are repeated in the sensor-2 column; the DBNull
                        // test comes first so the float cast is skipped for DBNull.
                        if (!(temp is DBNull) && (float)row["Value1"] == Default.USBValueSoftware)
                        {
                            cell8.SetCellValue(T._("USB"));
                            cell8.CellStyle = cellStyle;
                        }
                        else if (!(temp is DBNull) && (float)row["Value1"] == Default.ErrorValueSoftware)
                        {
                            cell8.SetCellValue(T._("NC"));
                            cell8.CellStyle = cellStyle;
                        }
                        else
                        {
                            try
                            {
                                // Convert.ToSingle throws on DBNull, and the catch turns that into
                                // NC.
                                double value2 = Math.Round(Convert.ToSingle(row["Value2"]), 1);
                                cell8.SetCellValue(value2);
                                cell8.CellStyle = cellStyle;
                            }
                            catch (Exception)
                            {
                                cell8.SetCellValue(T._("NC"));
                                cell8.CellStyle = cellStyle;
                            }
                        }
                    }
                }
            }
            #endregion

            #region 光照
            // The illumination column is added whenever IlluminationAviable is true and uses the
            // same style as the sensor cells.
            if (loggerPar.IlluminationAviable)
            {
                excelColumnIndex++;
                HSSFCell cell9 = (HSSFCell)hssfrow.CreateCell(excelColumnIndex);
                // Same string "1" comparison as in the PDF table.
                if (row["Illumination"].Equals("1"))
                {
                    cell9.SetCellValue(Default.illuminationSymbol);
                    cell9.CellStyle = cellStyle;
                }
                else
                {
                    cell9.SetCellValue(string.Empty);
                    cell9.CellStyle = cellStyle;
                }
            }
            #endregion




            // The same row that was passed in; hssfrow is never reassigned.
            return rtn;
        }

       


        /// <summary>
        /// Counts sub-columns per record for the PDF table: time and sensor 1 always, plus sensor 2
        /// and/or illumination. For GSP8A, the built-in sensor type gives 2 and any other type 3,
        /// then illumination adds one, so built-in with illumination gives 3. Otherwise
        /// SensorNumberValue 0 or 3 means two sensors (3, or 4 with illumination), 1 or 2 means one
        /// sensor (2, or 3 with illumination), and any other value keeps the default 3.
        /// </summary>
        private int dataTableColumnNumber(Models.Parameters loggerPar)
        {
            int columnNumber = 3;
            bool containIllumination = false;
            // Same guarded read of IlluminationAviable as in the PDF method.
            if (Public.ContainProperty(loggerPar, "IlluminationAviable"))
            {

                if (loggerPar.IlluminationAviable)
                {
                    containIllumination = true;
                }
            }
          



            #region 判断数据表格为2、3、4列
            if (loggerPar.IsGSP8AProduct())
            {//新版GSP
               

                // SensorTypeTempDesc is compared with the translated text for "built-in", so it
                // must hold the same translation for the two-column case to apply.
                if (loggerPar.SensorTypeTempDesc == T._("内置"))
                {
                    columnNumber = 2;
                }
                else
                {
                    columnNumber = 3;
                }
               
             
                if (containIllumination)
                {
                    columnNumber++;
                }
            }
            else
            {

                if ((loggerPar.SensorNumberValue == 0 || loggerPar.SensorNumberValue == 3) && containIllumination)
                {
                    columnNumber = 4;
                }
                else if ((loggerPar.SensorNumberValue == 0 || loggerPar.SensorNumberValue == 3) && !containIllumination) //两种传感器
                {
                    columnNumber = 3;
                }
                else if ((loggerPar.SensorNumberValue == 1 || loggerPar.SensorNumberValue == 2) && containIllumination) //一种传感器 且 有光照
                {
                    columnNumber = 3;
                }
                else if ((loggerPar.SensorNumberValue == 1 || loggerPar.SensorNumberValue == 2) && !containIllumination) // 一种传感器
                {
                    columnNumber = 2;
                }
            }
            #endregion

            return columnNumber;
        }

        #endregion
    }

}
