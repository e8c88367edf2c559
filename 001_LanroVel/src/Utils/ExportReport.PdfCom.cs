/*
 * Builds a single-device PDF report with iTextSharp from the first entry of a parameter list and
 * writes it, encrypted, to pdfFile. The method picks fonts for the current language, opens the
 * document with a page-event header, and then fills one ten-column table row by row. The table
 * holds device, trip, configuration, alarm-threshold and statistics sections. Cell sizes come from
 * DefaultCell colspans that must add up to ten on every row. A curve image, a data table from
 * DataTablePDF4Post and, when the FDA module is on, signature and recent-log tables from
 * Report.Export follow on later pages. It returns true on success, and false after logging any
 * exception raised inside its try block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

using LanroVel.Consts;
using LanroVel.Report;
using LanroVel.Models;

namespace LanroVel.Utils
{
    partial class ExportReport
    {
        /// <summary>
        /// exprot4post的PDF文件
        /// </summary>
        public bool ExportPdfSingleCom4Post(List<Parameters> ListPar, string pdfFile, string fontPath, float fontSize, string time, string picPath)
        {
            // The fontPath argument is replaced here, so the Simplified Chinese branch below
            // always loads simhei.ttf from the system Fonts folder; the zh-TW branch replaces it
            // again with the path from FontUtil.GetFontZhTW.
            string fontDir = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            fontPath = Path.Combine(fontDir, "simhei.ttf");

            // Only the first list element is read anywhere in this method. This line and the two
            // above sit outside the try block, so an empty list throws ArgumentOutOfRangeException
            // to the caller instead of producing a false return.
            Parameters par = ListPar[0];

            // Chooses the USB or COM view of the first element by its conversion flag. Most later
            // reads go through par, but alarm status, capacity, tone and storage options, and the
            // second-sensor alarm time are read from ListPar[0] directly.
            if (par.IsConvertCOMToUSB())
            {
                par = ListPar[0] as USBParameters;
            }
            else
            {
                par = ListPar[0] as COMParameters;
            }

            BaseFont baseFont;

            // True for Simplified or Traditional Chinese. It decides below whether several label
            // fonts are rebuilt from Arial and which value font the statistics section uses.
            bool isLanguage = T.CurrLang == "zh" || T.CurrLang == "zh-TW";
            FileStream pdfStream = null;
            try
            {
                //文档大小  
                var document = new Document(PageSize.A4, 0, 0, 65, 65);
                // fontName feeds the FontFactory.GetFont calls, while baseFont feeds the Font
                // constructors. Every branch below sets both together, so both families follow the
                // current language.
                string fontName = "Arial";
                try
                {
                    if (T.CurrLang == "zh")
                    {
                        // Identity-H horizontal encoding lets the font address any Unicode glyph
                        // the file contains, which Chinese text needs.
                        baseFont = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        fontName = fontPath;
                    }
                    else if (T.CurrLang == "zh-TW")
                    {
                        fontPath = FontUtil.GetFontZhTW();
                        baseFont = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        fontName = fontPath;
                    }
                    else
                    {
                        baseFont = BaseFont.CreateFont("Arial", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        fontName = "Arial";
                    }
                }
                catch (Exception baseFontEx)
                {
                    // Any failure creating the chosen font, for example a font file that is not
                    // present, falls back to built-in Helvetica with the Western CP1252 encoding
                    // and logs the exception, so the export continues; characters outside that
                    // code page cannot be encoded with it.
                    baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                    logger.Debug(Actions.SYSTEM_EVENT, baseFontEx.ToString());
                    fontName = "Arial";
                }

                #region 各种字体
                //各种字体  
                var fontTitle = FontFactory.GetFont(fontName, fontSize, Font.NORMAL, new BaseColor(50, 205, 50));
                var fontminiHeader = FontFactory.GetFont(fontName, 6, Font.NORMAL, new BaseColor(50, 205, 50));
                var fontminiHeader_gray = FontFactory.GetFont(fontName, 6, Font.NORMAL, new BaseColor(155, 155, 155));
                var fontTextGray = new Font(baseFont, fontSize, Font.NORMAL, new BaseColor(155, 155, 155));
                var fontTextGrayMin = new Font(baseFont, 7, Font.NORMAL, new BaseColor(155, 155, 155));
                var fontminiText = FontFactory.GetFont(fontName, 5, Font.NORMAL, new BaseColor(255, 0, 0));
                var fontTextRB = new Font(baseFont, fontSize, Font.NORMAL, new BaseColor(255, 0, 0));
                var fontTextBlue = new Font(baseFont, fontSize, Font.NORMAL, new BaseColor(0, 0, 255));
                var fonBlacjMiddle = new Font(baseFont, fontSize);
                var fontblackNotBold = new Font(baseFont, 10);
                var fontblackBiggerNotBold = new Font(baseFont, 10);
                var fontminiHeader_Black = new Font(baseFont, 8);
                var fonSmalljBlack = new Font(baseFont, 8);
                // The third argument is the iText style bit set, where 3 is BOLD (1) combined with
                // ITALIC (2).
                var fontTitle_blackMin = new Font(baseFont, 20, 3);
                var fontsize10 = new Font(baseFont, 10);
                var fontLineGray = new Font(baseFont, 15);
                var fontTitle_blue = new Font(baseFont, 24, 0, new BaseColor(0, 0, 255));
                var fontMinBlack = new Font(baseFont, 8, Font.NORMAL, new BaseColor(0, 0, 0));

                var fontMinBlack_small = FontFactory.GetFont("Arial", 8, Font.BOLD, new BaseColor(0, 0, 0));

                var fontMin_HR = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Black);

                var fonLittleNotBlodBlack = new Font(baseFont, 8, Font.NORMAL, BaseColor.Black);

                var fontblack = new Font(baseFont, 10);
                // fontblackBigger starts as the very same Font instance as fontblack. It only gets
                // its own bold Arial font for non-Chinese languages below.
                var fontblackBigger = fontblack;
                var fontminiHeader_black2 = new Font(baseFont, 9);

                var fonLittlejBlack = new Font(baseFont, 8);
                var fontLittleBlack = new Font(baseFont, 8, Font.BOLD);
                var fontSmallRed = new Font(baseFont, 8, Font.NORMAL, BaseColor.Red);


                var fonLittlejBlack_small = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Black);
                var fonLittlejBlack_nor = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
                var fonMiniBlack = FontFactory.GetFont("Arial", 6, Font.BOLD, new BaseColor(0, 184, 46));
                var fonMiniBlack_nor = FontFactory.GetFont("Arial", 7, Font.BOLD, BaseColor.Black);
                var fonMiniRed = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Red);


                // For languages other than Chinese, these label and value fonts are rebuilt from
                // Arial, some switched between bold and normal. Chinese keeps the baseFont
                // versions, which carry the CJK glyphs.
                if (!isLanguage)
                {
                    fontblackBigger = FontFactory.GetFont("Arial", 10, Font.BOLD, BaseColor.Black);
                    fontminiHeader_Black = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.Black);
                    fontMin_HR = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
                    fonLittleNotBlodBlack = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
                    fontminiHeader_black2 = FontFactory.GetFont("Arial", 9, Font.BOLD, BaseColor.Black);
                    fonLittlejBlack = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
                    fonLittlejBlack_small = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Black);
                    fontSmallRed = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Red);
                    fonMiniRed = FontFactory.GetFont("Arial", 8, Font.NORMAL, BaseColor.Red);
                }
                #endregion

                // A single space used as filler text in blank cells throughout the tables, as
                // opposed to the string.Empty cells.
                string InitialValue = " ";

                // The chart picture is loaded before the output file is created, so a picPath that
                // cannot be read throws into the catch before pdfFile is opened or truncated.
                var image = Image.GetInstance(picPath);

                //生成文档文件  
                pdfStream = new FileStream(pdfFile, FileMode.Create); // 关闭文档不会关闭文件流，导出后自行关闭
                PdfWriter writer = PdfWriter.GetInstance(document, pdfStream);
                // Encryption has to be set before document.Open. No user password is given, so the
                // file opens without one. permPassword is the owner password, printing is the only
                // permission granted, and AES-256 is used.
                writer.SetEncryption(null, permPassword,
                    PdfWriter.ALLOW_PRINTING,
                   PdfWriter.ENCRYPTION_AES_256);

                document.Open();

                string website = Public.url;
                website = Segment.WebsiteUrl;
                // The page event gets the base font, an identifier joining serial and travel
                // number with an underscore (serial ABC and travel 7 give "ABC_7"), the record
                // date, and the website text from Segment.WebsiteUrl.
                writer.PageEvent = new HeaderEvent(baseFont, par.SerialNum + "_" + par.TravelNum, par.RecordDT, website);
                // The 100 by 300 template goes into HeaderEvent's static tpl field, so it is
                // shared across HeaderEvent instances and replaced by each export.
                HeaderEvent.tpl = writer.DirectContent.CreateTemplate(100, 300);

                // Main layout table: ten equal columns of relative width 10, so every row must be
                // filled by cells whose Colspan values sum to ten. Most rows use a 2+3+2+3 pattern
                // of label and value pairs. DefaultCell settings apply to every later AddCell, so
                // each section resets the properties it depends on.
                PdfPTable t1 = new PdfPTable(10);
                t1.DefaultCell.Border = 0;
                t1.SetWidths(new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });

                // Padding 2 is used for section heading rows and the threshold header; padding 1
                // is used between label and value cells.
                float padddingType2 = 2;
                float padddingCellToCell = 1;

                t1.DefaultCell.Padding = padddingType2;

                PdfPTable tAlarm = new PdfPTable(10);
                tAlarm.SetWidths(new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });
                tAlarm.DefaultCell.Border = 0;
                tAlarm.DefaultCell.BackgroundColor = iTextSharp.text.BaseColor.Red;
                Image imageAlarm = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\noAlarm.png");
                // DeviceAlarmStatusValue 1 selects the alarm icon; any other value selects the ok
                // icon.
                if (ListPar[0].DeviceAlarmStatusValue == 1)
                {
                    imageAlarm = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\alarm.png");
                }
                else
                {
                    imageAlarm = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\ok.png");
                }
                imageAlarm.ScalePercent(37);//缩放比例
                // On A4 (595 by 842 points) with zero right margin and a 65-point top margin, this
                // gives x = 595 - 115 = 480 and y = 777 - 8 = 769. Because the icon is added with
                // an absolute position before any table, it lands near the top-right corner of
                // page one.
                float imageAlarmX = (document.Right - 115);
                float imageAlarmY = (document.Top) - 08;
                imageAlarm.SetAbsolutePosition(imageAlarmX, imageAlarmY);
                document.Add(imageAlarm);




                Paragraph p_paragraph = new Paragraph(string.Empty);

                // A 25-point blank full-width row opens the table as a top spacer. FixedHeight is
                // set back to 0 right after so that later rows size to their content.
                t1.DefaultCell.Rowspan = 1;
                t1.DefaultCell.Colspan = 10;
                t1.DefaultCell.FixedHeight = 25;
                t1.AddCell(new Paragraph(InitialValue, fontLineGray));
                t1.DefaultCell.FixedHeight = 0;

                // Light gray marks section heading rows; each section sets the background back to
                // white before its label cells.
                BaseColor grayColor = new BaseColor(0xCC, 0xCC, 0xCC);
                t1.DefaultCell.Colspan = 10;
                t1.DefaultCell.Border = 0;
                t1.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                t1.DefaultCell.BackgroundColor = grayColor;
                // Ascender and descender metrics combined with middle alignment center the text
                // vertically by the glyph extents of the font.
                t1.DefaultCell.UseAscender = true;
                t1.DefaultCell.UseDescender = true;
                t1.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;


                // Device section: model and probe type fill row one, serial number and firmware
                // fill row two, and total capacity plus an empty pair fill row three, each pair
                // being 2 + 3 columns.
                t1.AddCell(new Paragraph(T._("设备信息"), fontblackBigger));
                t1.DefaultCell.Padding = padddingCellToCell;

                t1.DefaultCell.Border = 0;
                t1.DefaultCell.BackgroundColor = new BaseColor(0xff, 0xff, 0xff);
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("设备型号") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(par.ModelDesc, fontMin_HR));

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("探头类型") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;

                // With a second sensor, the probe type shows both configured sensor names joined
                // by " & "; otherwise it shows only the first sensor's name.
                if (!par.Sensor2AlarmAviable)
                {
                    t1.AddCell(new Paragraph(Public.Sensor1Name, fonLittleNotBlodBlack));
                }
                else
                    t1.AddCell(new Paragraph(Public.Sensor1Name + " & " + Public.Sensor2Name, fonLittleNotBlodBlack));


                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("序列号") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(par.SerialNum, fontMin_HR));

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("固件版本号") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(par.FirmwareVersionDesc, fontMin_HR));
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("总空间") + ": ", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                // Capacity is printed as the raw number from ListPar[0], with no unit.
                t1.AddCell(new Paragraph(ListPar[0].DevicerCapacityMax.ToString(), fontMin_HR));
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(string.Empty, fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(string.Empty, fontMin_HR));


                // A 5-point full-width spacer row separates the device and trip sections.
                t1.DefaultCell.Rowspan = 1;
                t1.DefaultCell.Colspan = 10;
                t1.DefaultCell.FixedHeight = 5;
                t1.AddCell(new Paragraph(" ", fontLineGray));
                t1.DefaultCell.FixedHeight = 0;

                t1.DefaultCell.Padding = padddingType2;
                t1.DefaultCell.Colspan = 5;
                t1.DefaultCell.Border = 0;
                t1.DefaultCell.BackgroundColor = grayColor;
                // The trip heading is split into two gray five-column halves, with the right half
                // empty, so the heading still fills exactly one row.
                t1.AddCell(new Paragraph(T._("行程信息"), fontblackBigger));
                t1.DefaultCell.Colspan = 5;
                t1.AddCell(new Paragraph(string.Empty, fontblackNotBold));
                t1.DefaultCell.BackgroundColor = new BaseColor(0xff, 0xff, 0xff);

                t1.DefaultCell.Padding = padddingCellToCell;
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("行程编码") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                // The trip code value is always the not-applicable text from Default.
                t1.AddCell(new Paragraph(Default.NotApplicable, fontMin_HR));

                // tripInfoList always ends with exactly ten phrases. With no mark records it holds
                // one empty phrase and nine single-space phrases; otherwise the while loop adds
                // ten single-space phrases. Indexes 0 to 9 are read below, so the list must keep
                // all ten.
                List<Phrase> tripInfoList = new List<Phrase>();

                if (par.MarkRecord.Count <= 0)
                {
                    //无标记记录
                    tripInfoList.Add(new Paragraph(string.Empty, fonMiniBlack_nor));
                    for (int i = 1; i < 10; i++)
                        tripInfoList.Add(new Paragraph(InitialValue, fonMiniBlack));
                }
                while (tripInfoList.Count < 10)
                    tripInfoList.Add(new Paragraph(InitialValue, fonMiniBlack));

                t1.DefaultCell.Rowspan = 1;
                t1.DefaultCell.Colspan = 3;
                // Entries 0 and 1, at 3 + 2 columns, complete the row begun by the trip code pair.
                t1.AddCell(tripInfoList[0]);
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(tripInfoList[1]);

                // Middle alignment and ascender/descender use are turned off for the four-row
                // description block and turned back on after it.
                t1.DefaultCell.UseAscender = false;
                t1.DefaultCell.UseDescender = false;
                t1.DefaultCell.VerticalAlignment = -1;
                t1.DefaultCell.Colspan = 2;
                // The description label and text each span four rows, covering columns 0 to 4 of
                // those rows; the loop below fills columns 5 to 9 of the same four rows.
                t1.DefaultCell.Rowspan = 4;
                t1.AddCell(new Paragraph(T._("行程描述") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.DefaultCell.Rowspan = 4;
                t1.AddCell(new Paragraph(par.TravelDesc, fonLittleNotBlodBlack));


                t1.DefaultCell.Rowspan = 1;
                t1.DefaultCell.Colspan = 3;
                bool labelTest = false;
                // The eight entries alternate 3 and 2 columns: i=2 takes 3, i=3 takes 2, and so
                // on. Each pair fills the five free columns of one spanned row, and i=9 closes the
                // fourth row.
                for (int i = 2; i <= 9; i++)
                {
                    t1.DefaultCell.Colspan = labelTest ? 2 : 3;
                    t1.AddCell(tripInfoList[i]);
                    labelTest = !labelTest;
                }



                t1.DefaultCell.UseAscender = true;
                t1.DefaultCell.UseDescender = true;
                t1.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;

                // Configuration heading, full width in gray, followed by five 2 + 3 label/value
                // pairs. The stop-button and interval pairs fill one row, and the tone,
                // interval-shortening, alarm-tone and storage pairs fill two more.
                t1.DefaultCell.Padding = padddingType2;
                t1.DefaultCell.Rowspan = 1;
                t1.DefaultCell.Colspan = 10;
                t1.DefaultCell.BackgroundColor = grayColor;
                t1.AddCell(new Paragraph(T._("配置信息"), fontblackBigger));
                t1.DefaultCell.BackgroundColor = new BaseColor(0xff, 0xff, 0xff);
                t1.DefaultCell.Padding = padddingCellToCell;
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("手动按键停止") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(ListPar[0].ButtonStopAllowDesc, fonLittleNotBlodBlack));

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("记录间隔") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                // IntervalValue is first formatted by Public.TimeToString and then shortened by
                // getShortTimeDHMS before it is shown.
                t1.AddCell(new Paragraph(getShortTimeDHMS(Public.TimeToString(par.IntervalValue, true)), fonLittleNotBlodBlack));
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("按键提示音") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                // Each optional setting shows its description only when the device reports it as
                // available; otherwise "--" is printed, so the 2 + 3 pair still fills its columns.
                if (ListPar[0].KeyToneAllowAvailable)
                {
                    t1.AddCell(new Paragraph(ListPar[0].KeyToneAllowDesc, fonLittleNotBlodBlack));
                }
                else
                {
                    t1.AddCell(new Paragraph("--", fonLittleNotBlodBlack));
                }

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("超限间隔缩短") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                if (ListPar[0].IntervalShortenedAvailable)
                {
                    t1.AddCell(new Paragraph(ListPar[0].IntervalShortenedDesc, fonLittleNotBlodBlack));
                }
                else
                {
                    t1.AddCell(new Paragraph("--", fonLittleNotBlodBlack));
                }
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("报警音") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                if (ListPar[0].AlarmToneAllowAvailable)
                {
                    t1.AddCell(new Paragraph(ListPar[0].AlarmToneAllowDesc, fonLittleNotBlodBlack));
                }
                else
                {
                    t1.AddCell(new Paragraph("--", fonLittleNotBlodBlack));
                }
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("存储方式") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                if (ListPar[0].StroageModelAvailable)
                {
                    t1.AddCell(new Paragraph(ListPar[0].StroageModelDesc, fonLittleNotBlodBlack));
                }
                else
                {
                    t1.AddCell(new Paragraph("--", fonLittleNotBlodBlack));
                }

                //报警阈值
                t1.DefaultCell.Rowspan = 1;
                t1.DefaultCell.Colspan = 10;
                t1.AddCell(new Paragraph(" ", fontLineGray));

                t1.DefaultCell.Colspan = 2;

                t1.DefaultCell.BackgroundColor = iTextSharp.text.BaseColor.White;
                t1.DefaultCell.Border = Rectangle.BOTTOM_BORDER;
                t1.DefaultCell.Padding = padddingType2;
                t1.DefaultCell.PaddingBottom = 3.5f;
                t1.DefaultCell.BorderWidth = 1.5f;
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("报警阈值"), fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(string.Empty, fontminiHeader_black2));

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("报警状态"), fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(string.Empty, fontminiHeader_black2));

                // Border and padding go back to body style for the threshold rows that follow.
                t1.DefaultCell.Border = 0;
                t1.DefaultCell.Colspan = 2;
                t1.DefaultCell.Padding = padddingCellToCell;

                // The status words are fixed English strings, not passed through T._, so they read
                // the same in every language.
                string okMeaning = "Ok";
                string alarmMeaning = "Alarm";
                // Four spaces separate the above/below word from the limit value in each threshold
                // line.
                int spaceBetweenLimitValueAndLimitRegion = 4;

                Font _2Font;
                Font _2Font_;
                Font _2FontStatus;

                //sensor1
                //只有超限才绘制报警信息
                if (par.AlarmModeTempValue == 2 || par.AlarmModeTempValue == 1)
                {
                    _2Font = fonLittlejBlack;
                    _2Font_ = fonLittlejBlack_small;

                    // Two blank rows come before the first limit, each made of five 2-column
                    // cells.
                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));

                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));

                    // A status equal to the translated normal text keeps black fonts; any other
                    // status switches both the label and the value to red.
                    if (par.AlarmStatusUpTempDesc[0] == T._("正常"))
                    {
                        _2Font = fonLittlejBlack;
                        _2Font_ = fonLittlejBlack_small;
                    }
                    else
                    {
                        _2Font = fontSmallRed;
                        _2Font_ = fonMiniRed;
                    }

                    // The limit line is one paragraph of three chunks in mixed fonts. It reads
                    // "H1: ", then the translated above word and four spaces, then
                    // UpperLimitTempValue[0] formatted with Default.OneDecimalPoint followed by
                    // the sensor-1 unit.
                    Paragraph paragraph = new Paragraph(string.Empty);

                    paragraph.Add(new Chunk(T._("H1: "), _2Font_));
                    paragraph.Add(new Chunk(T._("高于") + new string(' ', spaceBetweenLimitValueAndLimitRegion), _2Font));
                    paragraph.Add(new Chunk(par.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, _2Font_));

                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(paragraph);

                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));

                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(par.AlarmStatusUpTempDesc[0] == T._("正常") ? okMeaning : alarmMeaning, _2Font_));
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));
                    //理想区域
                    _2Font = fonLittlejBlack;
                    _2Font_ = fonLittlejBlack_small;
                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(T._("理想区域") + ":", _2Font));
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(T._("不限"), _2Font));

                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));

                    //l1 
                    if (par.AlarmStatusDownTempDesc[0] == T._("正常"))
                    {
                        _2Font = fonLittlejBlack;
                        _2Font_ = fonLittlejBlack_small;
                    }
                    else
                    {
                        _2Font = fontSmallRed;
                        _2Font_ = fonMiniRed;
                    }

                    paragraph = new Paragraph(string.Empty);
                    paragraph.Add(new Chunk(T._("L1: "), _2Font_));
                    paragraph.Add(new Chunk( T._("低于") + new string(' ', spaceBetweenLimitValueAndLimitRegion), _2Font));
                    paragraph.Add(new Chunk(par.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit, _2Font_));

                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(paragraph);
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));


                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(par.AlarmStatusDownTempDesc[0] == T._("正常") ? okMeaning : alarmMeaning, _2Font_));
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));

                    // A blank row of five 2-column cells closes the sensor-1 block.
                    _2Font_ = fonLittlejBlack_small;
                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(InitialValue, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));

                    //sensor2
                    if (par.Sensor2AlarmAviable)
                    {
                        // A second-sensor unit beginning with "%" labels the limits HH and HL; any
                        // other unit uses H2 and L2.
                        bool subIsHumi = Public.Sensor2Unit.StartsWith("%");

                        // Second-sensor rows are skipped for a GSP8A product with a built-in
                        // sensor type. In that case nothing is added here, not even the closing
                        // spacer row.
                        if (!par.IsGSP8AProduct() || !(par.SensorTypeTempDesc == T._("内置")))
                        {
                            // An upper limit equal to the value returned by
                            // Public.UnsedUpperSensor2 means no limit is set. A label-only row of
                            // five 2-column cells then replaces the limit, value and status cells.
                            if (par.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(par))
                            {
                                _2FontStatus = fonBlacjMiddle;
                                t1.DefaultCell.Colspan = 2;
                                t1.AddCell(new Paragraph(T._("高于:"), _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                            }
                            else
                            {
                                if (par.AlarmStatusUpHumiDesc[0] == T._("正常"))
                                {
                                    _2Font = fonLittlejBlack;
                                    _2Font_ = fonLittlejBlack_small;
                                }
                                else
                                {
                                    _2Font = fontSmallRed;
                                    _2Font_ = fonMiniRed;
                                }

                                paragraph = new Paragraph(string.Empty);

                                paragraph.Add(new Chunk(subIsHumi ? T._("HH: ") : T._("H2: "), _2Font_));
                                paragraph.Add(new Chunk(T._("高于") + new string(' ', spaceBetweenLimitValueAndLimitRegion), _2Font));
                                paragraph.Add(new Chunk(par.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit, _2Font_));

                                t1.DefaultCell.Colspan = 2;
                                t1.AddCell(paragraph);
                                t1.DefaultCell.Colspan = 3;
                                t1.AddCell(new Paragraph(string.Empty, _2Font_));


                                t1.DefaultCell.Colspan = 2;
                                t1.AddCell(new Paragraph(par.AlarmStatusUpHumiDesc[0] == T._("正常") ? okMeaning : alarmMeaning, _2Font_));
                                t1.DefaultCell.Colspan = 3;
                                t1.AddCell(new Paragraph(string.Empty, _2Font_));
                            }
                            //理想区域
                            _2Font = fonLittlejBlack;
                            _2Font_ = fonLittlejBlack_small;
                            t1.DefaultCell.Colspan = 2;
                            t1.AddCell(new Paragraph(T._("理想区域") + ":", _2Font));
                            t1.DefaultCell.Colspan = 3;
                            t1.AddCell(new Paragraph(T._("不限"), _2Font));

                            t1.DefaultCell.Colspan = 2;
                            t1.AddCell(new Paragraph(string.Empty, _2Font_));
                            t1.DefaultCell.Colspan = 3;
                            t1.AddCell(new Paragraph(string.Empty, _2Font_));

                            // The lower limit is checked against Public.UnsedLowerSensor2 in the
                            // same way, which gives a label-only row when it matches.
                            if (par.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(par))
                            {
                                _2FontStatus = fonBlacjMiddle;
                                t1.DefaultCell.Colspan = 2;
                                t1.AddCell(new Paragraph(T._("低于:"), _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                            }
                            else
                            {
                                // _2FontStatus picks black or blue for the empty filler cells of
                                // the lower-limit row, while _2Font and _2Font_ pick black or red
                                // for the text.
                                if (par.AlarmStatusDownHumiDesc[0] == T._("正常"))
                                    _2FontStatus = fonBlacjMiddle;
                                else
                                    _2FontStatus = fontTextBlue;

                                if (par.AlarmStatusDownHumiDesc[0] == T._("正常"))
                                {
                                    _2Font = fonLittlejBlack;
                                    _2Font_ = fonLittlejBlack_small;
                                }
                                else
                                {
                                    _2Font = fontSmallRed;
                                    _2Font_ = fonMiniRed;
                                }

                                paragraph = new Paragraph(string.Empty);

                                paragraph.Add(new Chunk(subIsHumi ? T._("HL: ") : T._("L2: "), _2Font_));
                                paragraph.Add(new Chunk(T._("低于") + new string(' ', spaceBetweenLimitValueAndLimitRegion), _2Font));
                                paragraph.Add(new Chunk(par.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit, _2Font_));

                                t1.DefaultCell.Colspan = 2;
                                t1.AddCell(paragraph);
                                t1.DefaultCell.Colspan = 3;
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));


                                t1.DefaultCell.Colspan = 2;
                                t1.AddCell(new Paragraph(par.AlarmStatusDownHumiDesc[0] == T._("正常") ? okMeaning : alarmMeaning, _2Font_));
                                t1.DefaultCell.Colspan = 3;
                                t1.AddCell(new Paragraph(string.Empty, _2FontStatus));
                            }

                            // A blank full-width row closes the second-sensor block.
                            t1.DefaultCell.Rowspan = 1;
                            t1.DefaultCell.Colspan = 10;
                            t1.AddCell(new Paragraph(InitialValue, fontLineGray));
                        }
                    }
                    else
                    {
                        // Without a second sensor, three blank full-width rows take the place of
                        // the second-sensor block.
                        t1.DefaultCell.Rowspan = 1;
                        t1.DefaultCell.Colspan = 10;
                        t1.AddCell(new Paragraph(InitialValue, fontLineGray));
                        t1.AddCell(new Paragraph(InitialValue, fontLineGray));
                        t1.AddCell(new Paragraph(InitialValue, fontLineGray));
                    }



                }
                else
                {
                    _2FontStatus = fonLittlejBlack;

                    t1.DefaultCell.Colspan = 10;
                    t1.AddCell(new Paragraph(T._("无报警"), _2FontStatus));
                    t1.AddCell(new Paragraph(InitialValue, _2FontStatus));
                    t1.AddCell(new Paragraph(InitialValue, _2FontStatus));
                    t1.AddCell(new Paragraph(InitialValue, _2FontStatus));
                    t1.AddCell(new Paragraph(InitialValue, _2FontStatus));
                    t1.AddCell(new Paragraph(InitialValue, _2FontStatus));
                    t1.AddCell(new Paragraph(InitialValue, _2FontStatus));
                }

                // Statistics values use small bold Arial for Chinese and small normal Arial for
                // other languages.
                _2Font = fonLittlejBlack;
                _2Font_ = fonLittlejBlack_small;
                if (!isLanguage)
                {
                    _2Font_ = fonLittlejBlack_nor;
                }


                t1.DefaultCell.Padding = padddingType2;

                // An empty full-width cell with the white background still in effect acts as a
                // spacer before the gray statistics heading.
                t1.DefaultCell.Colspan = 10;
                t1.AddCell(new Paragraph(string.Empty, fontblackBigger));
                t1.DefaultCell.BackgroundColor = grayColor;

                string statisticsInformation = T._("统计信息");
                // When IsRecalculated is set, the heading gets the translated recalculated word
                // appended in parentheses.
                if (this.IsRecalculated)
                {
                    statisticsInformation = T._("统计信息") + "(" + T._("重新计算") + ")";
                }

                //统计信息
                t1.AddCell(new Paragraph(statisticsInformation, fontblackBigger));

                t1.DefaultCell.Padding = padddingCellToCell;
                t1.DefaultCell.BackgroundColor = new BaseColor(0xff, 0xff, 0xff);
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("最大值") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;

                #region 统计-最大值
                {
                    String space_hum = string.Empty;
                    String space_tem = string.Empty;

                    {
                        // A value equal to either sensor-1 sentinel from Public.UnsedUpperSensor1
                        // or UnsedLowerSensor1 prints the not-applicable text instead of its
                        // formatted description.
                        if (par.MaxTemValue == Public.UnsedUpperSensor1(par) || par.MaxTemValue == Public.UnsedLowerSensor1(par))
                        {
                            space_tem = Default.NotApplicable;
                        }
                        else
                        {
                            space_tem += par.MaxTemDSC;
                        }

                    }

                    // The second-sensor part is appended only when its value is not a sentinel, a
                    // second sensor exists, and the device is not a GSP8A with a built-in sensor.
                    // For example, temperature text T and MaxHumiDSC "55.0" with unit "%" print "T
                    // / 55.0%". When MaxHumiDSC equals the not-applicable text, no unit is added.
                    if (par.MaxHumiValue == Public.UnsedUpperSensor2(par) || par.MaxHumiValue == Public.UnsedLowerSensor2(par) || !par.Sensor2AlarmAviable)
                    {
                        space_hum = string.Empty;
                    }
                    else if (par.IsGSP8AProduct() && par.SensorTypeTempDesc == T._("内置"))
                    {
                        space_hum += string.Empty;
                    }
                    else
                    {
                        space_hum += " / " + par.MaxHumiDSC + (par.MaxHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                    }
                    t1.AddCell(new Paragraph(space_tem + space_hum, _2Font_));
                }

                #endregion

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("首条记录时间") + ": ", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(par.FirstRecordTimeDSC, _2Font_));
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("最小值") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;

                #region 统计-最小值
                {
                    String space_hum = string.Empty;
                    String space_tem = string.Empty;
                    {
                        // The minimum follows the same sentinel and second-sensor rules as the
                        // maximum.
                        if (par.MinTemValue == Public.UnsedUpperSensor1(par) || par.MinTemValue == Public.UnsedLowerSensor1(par))
                        {
                            space_tem = Default.NotApplicable;
                        }
                        else
                        {
                            space_tem += par.MinTemDSC;

                        }
                    }

                    if (par.MinHumiValue == Public.UnsedUpperSensor2(par) || par.MinHumiValue == Public.UnsedLowerSensor2(par) || !par.Sensor2AlarmAviable)
                    {
                        space_hum = string.Empty;
                    }
                    else if (par.IsGSP8AProduct() && par.SensorTypeTempDesc == T._("内置"))
                    {
                        space_hum += string.Empty;
                    }
                    else
                    {
                        space_hum += " / " + par.MinHumiDSC + (par.MinHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                    }
                    t1.AddCell(new Paragraph(space_tem + space_hum, _2Font_));
                }

                #endregion
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("末条记录时间") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                p_paragraph = new Paragraph(string.Empty);
                p_paragraph.Add(new Chunk(par.LastRecordTIimeDSC, _2Font_));

                t1.AddCell(p_paragraph);
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("平均值") + ":", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;

                #region 统计-平均值

                {
                    String space_hum = string.Empty;
                    String space_tem = string.Empty;

                    {

                        // The average follows the same sentinel and second-sensor rules as the
                        // maximum.
                        if (par.AverageTemValue == Public.UnsedUpperSensor1(par) || par.AverageTemValue == Public.UnsedLowerSensor1(par))
                        {
                            space_tem = Default.NotApplicable;
                        }
                        else
                        {
                            space_tem += par.AverageTemDSC;
                        }
                    }
                    if (par.AverageHumiValue == Public.UnsedUpperSensor2(par) || par.AverageHumiValue == Public.UnsedLowerSensor2(par) || !par.Sensor2AlarmAviable)
                    {
                        space_hum = string.Empty;
                    }
                    else if (par.IsGSP8AProduct() && par.SensorTypeTempDesc == T._("内置"))
                    {
                        space_hum += string.Empty;
                    }
                    else
                    {
                        space_hum += " / " + par.AverageHumiDSC + (par.AverageHumiDSC == Default.NotApplicable ? string.Empty : Public.Sensor2Unit);
                    }

                    t1.AddCell(new Paragraph(space_tem + space_hum, _2Font_));
                }
                #endregion
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("记录时长") + ":", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                // Elapsed time goes through getShortTimeDHMS, just as the record interval does.
                t1.AddCell(new Paragraph(getShortTimeDHMS(par.ElapsedTimeDesc), _2Font_));
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph("MKT:", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;

                #region 统计-MKT
                {
                    {

                        // MKT is shown for sensor 1 only. It uses the same sentinel check as the
                        // other statistics, and a real value gets Sensor1Unit appended.
                        if (par.MKTValue == Public.UnsedUpperSensor1(par) || par.MKTValue == Public.UnsedLowerSensor1(par))
                        {
                            t1.AddCell(new Paragraph(Default.NotApplicable, _2Font_));
                        }
                        else
                        {
                            t1.AddCell(new Paragraph(par.MKTDSC + Public.Sensor1Unit, _2Font_));
                        }
                    }
                }
                #endregion

                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("数据总数") + ": ", fontminiHeader_Black));

                t1.DefaultCell.Colspan = 3;
                // RecordsNumberActual fills the total-count pair, and RecordsNumberRead fills the
                // data-point pair further down.
                t1.AddCell(new Paragraph(par.RecordsNumberActual.ToString(), _2Font_));


                t1.DefaultCell.Colspan = 2;
                // The alarm-time label uses the first two characters of Public.Sensor1Name. A
                // shorter name throws ArgumentOutOfRangeException, which the catch turns into a
                // false return.
                t1.AddCell(new Paragraph(T._("报警时间") + "(" + Public.Sensor1Name.Substring(0, 2) + "):", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(par.FirstTiggeredTempDSC, _2Font_));
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(T._("数据点数") + ": ", fontminiHeader_Black));
                t1.DefaultCell.Colspan = 3;
                t1.AddCell(new Paragraph(par.RecordsNumberRead.ToString(), _2Font_));

                // With a second sensor, its first-alarm time fills this pair; otherwise an empty 2
                // + 3 pair keeps the row at ten columns.
                if (ListPar[0].Sensor2AlarmAviable)
                {
                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(T._("报警时间") + "(" + Public.Sensor2Name + "):", fontminiHeader_Black));
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(ListPar[0].FirstTiggeredHumiDSC, _2Font_));

                }
                else
                {
                    t1.DefaultCell.Colspan = 2;
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));
                    t1.DefaultCell.Colspan = 3;
                    t1.AddCell(new Paragraph(string.Empty, _2Font_));

                }
                // A final empty pair completes the last ten-column row; iText leaves out a row
                // that is not complete.
                t1.DefaultCell.Colspan = 2;
                t1.AddCell(new Paragraph(string.Empty, _2Font_));
                t1.DefaultCell.Colspan = 3;

                t1.AddCell(new Paragraph(string.Empty, _2Font_));

                // The data table is built from the same par with the fonts passed in. The
                // signature and recent-log tables are also built here, whether or not the FDA
                // module will add them.
                PdfPTable t2 = DataTablePDF4Post(fonBlacjMiddle, fontTextGray, fontTextRB, fontTextBlue, fontTitle, fontminiText, par);
                PdfPTable signReport = Report.Export.SignTablePdf(baseFont, par);


                PdfPTable recentLogsReport = new PdfPTable(4);
                recentLogsReport = Report.Export.RecentLogsTablePDF(par);
                // The curve image is scaled to the fixed PdfCurveWidth by PdfCurveHeight and then
                // placed at absolute coordinates (75, 90) from the bottom-left corner of page one.
                image.ScaleAbsolute(PdfCurveWidth, PdfCurveHeight);

                // Page order: the alarm icon, the tables and the curve go on page one, and the
                // data table goes on page two. With the FDA module enabled, the signature table
                // follows on its own page, and unless par.IsShareFile is set, so do the recent
                // logs.
                document.Add(tAlarm);
                document.Add(t1);
                image.SetAbsolutePosition(75f, 90f);

                document.Add(image);

                document.NewPage();
                document.Add(t2);

                if (Public.EnableFDAModule)
                {
                    document.NewPage();
                    document.Add(signReport);

                    if (!par.IsShareFile)
                    {
                        document.NewPage();
                        document.Add(recentLogsReport);
                    }

                }
                // Closing the document writes the rest of the encrypted output; the file stream is
                // then closed explicitly.
                document.Close();
                pdfStream.Close();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure inside the try is logged, the file stream is closed if it was
                // opened, and false is returned. The partly written pdfFile is left on disk.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                if (pdfStream != null)
                    pdfStream.Close();
                return false;
            }
        }
    }
}
