/*
 * Builds an encrypted PDF report for one USB logger from the first entry of ListPar, read as
 * USBParameters. Fonts are picked by T.CurrLang before an A4 document is encrypted and opened.
 * Page one is laid out as a single ten-column PdfPTable, filled section by section: device, trip
 * and marked events, configuration, alarm thresholds and statistics. A status icon and the curve
 * image are placed at fixed positions on that page. Later pages come from DataTablePDF4Post and,
 * when the FDA module is on, from the sign and recent-log tables. An exception inside the main try
 * is logged, the output stream is closed if it was opened, and false is returned; success returns
 * true.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using System.Data.SQLite;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;


using LanroVel.Report;
using LanroVel.Controls;
using LanroVel.Models;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LanroVel.Forms;
using LanroVel.Consts;

namespace LanroVel.Utils
{
    internal partial class ExportReport
    {
        /// <summary>
        /// ListPar must hold at least one element, and only ListPar[0] is read. It is cast with
        /// "as", so an entry of another type gives null, and the first use of usbPar inside the try
        /// throws and ends in the false return. An empty or null list throws before the try and
        /// reaches the caller. The fontPath argument is replaced at once.
        /// </summary>
        public bool ExportPdfSingleUsb4Post(List<Parameters> ListPar, string pdfFile, string fontPath, float fontSize, string time,string picPath)
        {
            // The simhei.ttf path is built from the Windows fonts folder and is only used when
            // T.CurrLang is "zh"; the zh-TW branch asks FontUtil for its own path.
            string fontDir = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            fontPath = System.IO.Path.Combine(fontDir, "simhei.ttf");
            string str1 = string.Empty;
            USBParameters usbPar = ListPar[0] as USBParameters;
            BaseFont bf;
            string strDsc = "";
            // cnFlag covers both Chinese settings. It decides below whether Arial variants replace
            // the bf-based fonts and which value font the statistics use.
            bool cnFlag = T.CurrLang == "zh" || T.CurrLang == "zh-TW";
            iTextSharp.text.Document document;
            string FOMT_FAMILY = "Arial";
            iTextSharp.text.Font titleSource, tfGreen6, tf6, tf, tf8, tfBlod6, tfAlarm, tfBlue, tf1, tf2, tf2_Tab, tfBlod8, tf3, tf4, tf5, tf7, ft, tf9,
                                 tsCompany, tfRSenor, tfSerial, tff, tf1_Tab, tf6666, tfActions, tfActionsBold, tfAct, tfValue, tfNormal, tfHK, tfBottomSign, tfAlarmValue,
                                 tfBlod, tfRTab;
            FileStream pdfStream = null;
            try
            {
                // A4 with zero left and right margins and 65-point top and bottom margins. With
                // zero side margins document.Right equals the full page width, and the alarm icon
                // position below relies on that.
                document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0, 0, 65f, 65f);
                FOMT_FAMILY = "Arial";
                // Font creation has its own try, so a missing or unreadable font file does not end
                // the export; the catch falls back to built-in Helvetica instead.
                try
                {
                    if (T.CurrLang == "zh")
                    {
                        // IDENTITY_H lets the font address glyphs by their Unicode-based identity,
                        // which the Chinese labels need.
                        bf = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);

                        // FOMT_FAMILY now holds the font file path and is passed as the family
                        // name to the FontFactory.GetFont calls for titleSource, tfGreen6, tf6 and
                        // tfBlod6.
                        FOMT_FAMILY = fontPath;
                    }
                    else if (T.CurrLang == "zh-TW")
                    {
                        fontPath =FontUtil.GetFontZhTW();
                        bf = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        FOMT_FAMILY = fontPath;
                    }
                    else
                    {
                        bf = BaseFont.CreateFont(FOMT_FAMILY, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        FOMT_FAMILY = "Arial";
                    }
                }
                catch (System.Exception ex)
                {
                    // The fallback is Helvetica with CP1252, a Western single-byte encoding, and
                    // every font built from bf inherits it. The exception is logged at debug level
                    // and the export continues.
                    bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                    FOMT_FAMILY = "Arial";
                    logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                }
                // Fonts built from bf follow the language font chosen above, while fonts from
                // FontFactory with "Arial" use that family in every language. fontSize only drives
                // titleSource, tf, tfAlarm, tfBlue and tf1; the others use fixed point sizes.
                titleSource = iTextSharp.text.FontFactory.GetFont(FOMT_FAMILY, fontSize, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(50, 205, 50));
                tfGreen6 = FontFactory.GetFont(FOMT_FAMILY, 6, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(50, 205, 50));
                tf6 = FontFactory.GetFont(FOMT_FAMILY, 6, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(155, 155, 155));
                tf = new iTextSharp.text.Font(bf, fontSize, 0, new iTextSharp.text.BaseColor(155, 155, 155));
                tf8 = new iTextSharp.text.Font(bf, 7, 0, new iTextSharp.text.BaseColor(155, 155, 155));
                tfBlod6 = iTextSharp.text.FontFactory.GetFont(FOMT_FAMILY, 5, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(255, 0, 0));
                tfAlarm = new iTextSharp.text.Font(bf, fontSize, 0, new iTextSharp.text.BaseColor(255, 0, 0));
                tfBlue = new iTextSharp.text.Font(bf, fontSize, 0, new iTextSharp.text.BaseColor(0, 0, 255));
                tf1 = new iTextSharp.text.Font(bf, fontSize);
                tf2 = new iTextSharp.text.Font(bf, 10);
                tf2_Tab = new iTextSharp.text.Font(bf, 10);
                tfBlod8 = new iTextSharp.text.Font(bf, 8);
                tf3 = new iTextSharp.text.Font(bf, 8);
                tf4 = new iTextSharp.text.Font(bf, 20, iTextSharp.text.Font.BOLDITALIC);
                tf5 = new iTextSharp.text.Font(bf, 10);
                tf7 = new iTextSharp.text.Font(bf, 15);
                ft = new iTextSharp.text.Font(bf, 24, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 255));
                tf9 = new iTextSharp.text.Font(bf, 8, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 0));
                tsCompany = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                tfRSenor = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                tfSerial = new iTextSharp.text.Font(bf, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                tff = new iTextSharp.text.Font(bf, 10);
                // tf1_Tab starts as the same Font object as tff. The non-Chinese branch below
                // replaces it with a bold Arial font.
                tf1_Tab = tff;
                tf6666 = new iTextSharp.text.Font(bf, 9);
                tfActions = new iTextSharp.text.Font(bf, 8);
                // Style value 1 is Font.BOLD in iTextSharp, so this is the bold variant of
                // tfActions.
                tfActionsBold = new iTextSharp.text.Font(bf, 8, 1);
                tfAct = new iTextSharp.text.Font(bf, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);
                tfValue = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                tfNormal = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                // tfHK, a 5.5-point bold green font, is used for the marked-event texts in the
                // event grid.
                tfHK = iTextSharp.text.FontFactory.GetFont("Arial", 5.5f, iTextSharp.text.Font.BOLD, new iTextSharp.text.BaseColor(0, 184, 46));
                tfBottomSign = iTextSharp.text.FontFactory.GetFont("Arial", 7f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                tfAlarmValue = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Red);
                // For non-Chinese output the label, value and alarm fonts are switched to Arial.
                // In Chinese output they keep bf, the font chosen for that language above.
                if (!cnFlag)
                {
                    tf1_Tab = iTextSharp.text.FontFactory.GetFont("Arial", 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                    tfBlod8 = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                    tfRSenor = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                    tfSerial = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                    tf6666 = iTextSharp.text.FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                    tfActions = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                    tfValue = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                    tfAct = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);
                    tfAlarmValue = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Red);
                }
                // tempUnit is a single space used as the text of blank cells and spacer rows
                // throughout the table.
                string tempUnit = " ";
                // The curve image is loaded before the output file is created. A bad picPath
                // therefore throws while pdfStream is still null, the catch returns false, and no
                // file is written.
                Image gif = Image.GetInstance(picPath);
                PdfWriter PDFWriter;
                // FileMode.Create truncates any existing file at pdfFile. If a later step throws,
                // the partly written file stays there after the catch closes the stream.
                pdfStream = new FileStream(pdfFile, FileMode.Create); // 关闭文档不会关闭文件流，导出后自行关闭
                PDFWriter = PdfWriter.GetInstance(document, pdfStream);
                // Encryption has to be configured before document.Open(), because iText rejects
                // SetEncryption once the document is open. Both branches use AES-256, with
                // permPassword as the owner password and printing as the only permission.
                if (usbPar.IsPasswordSet())
                {
                    // Encoding.ASCII turns every non-ASCII character of the password into '?', so
                    // the user password stored in the PDF is the ASCII form of usbPar.Password.
                    byte[] allowReadOnly = System.Text.Encoding.ASCII.GetBytes(usbPar.Password);

                    PDFWriter.SetEncryption(allowReadOnly, permPassword, PdfWriter.AllowPrinting, PdfWriter.ENCRYPTION_AES_256);
                }
                else
                {
                    // With a null user password the PDF opens without a prompt, but the AES-256
                    // encryption and the printing-only permission still apply.
                    PDFWriter.SetEncryption((byte[])null, permPassword, PdfWriter.AllowPrinting, PdfWriter.ENCRYPTION_AES_256);
                }
                
                document.Open();
                string WebUrl = Consts.Public.url;
                // The URL handed to HeaderEvent depends only on isJalnoDorProduct: the JalnoDor
                // website for those products, Consts.Segment.WebsiteUrl for all others.
                if (usbPar.isJalnoDorProduct())
                {
                    WebUrl = Consts.Public.JalnoDorWebsiteURL;
                }
                else 
                {
                    WebUrl = Consts.Segment.WebsiteUrl;
                }
                // The page event receives bf, an identifier joined with an underscore (SerialNum
                // "S1" and TravelNum "T2" give "S1_T2"), RecordDT and the URL. It is attached
                // after Open and before any content is added.
                PDFWriter.PageEvent = new HeaderEvent(bf, usbPar.SerialNum + "_" + usbPar.TravelNum, usbPar.RecordDT, WebUrl);
                // tpl is a static field on HeaderEvent. The 100 by 300 template created from this
                // writer is therefore held on the type and replaced by each export.
                HeaderEvent.tpl = PDFWriter.DirectContent.CreateTemplate(100, 300);
                // Every row of tableBody must add up to 10 columns. Cells flow left to right and
                // wrap, so a single wrong colspan shifts every later cell. Ten equal widths make
                // each colspan unit one tenth of the table width.
                PdfPTable tableBody = new PdfPTable(10);
                tableBody.DefaultCell.Border = 0;
                tableBody.SetWidths(new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });
                float fixedPadding = 2;
                float fixedPadding1 = 1;
                // DefaultCell acts as a template: AddCell with a phrase copies its current
                // padding, colspan, rowspan, border, colours and alignment into the new cell. Each
                // property change below therefore styles only the cells added after it.
                tableBody.DefaultCell.Padding = fixedPadding;
                //表格头部
                PdfPTable imageTitle = new PdfPTable(10);
                imageTitle.SetWidths(new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 });
                imageTitle.DefaultCell.Border = 0;
                imageTitle.DefaultCell.BackgroundColor = iTextSharp.text.BaseColor.Red;
                //表格头部
                PdfPTable tableBodyTab = new PdfPTable(6);
                tableBodyTab.SetWidths(new int[] { 16, 16, 16, 16, 16, 20 });
                int addPageIndex = 15;
                int showPageNum = 0;
                /*
                 * 头部右侧预警标识*****************************
                 */
                Image alarmImage = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\alarm.png");
                // Icon choice: noAlarm.png when AlarmModeHumiValue is 0; otherwise alarm.png when
                // DeviceAlarmStatusValue is 1, and ok.png for any other value. Each file must
                // exist under BasePath\Resource, or Image.GetInstance throws and the export
                // returns false.
                if (usbPar.AlarmModeHumiValue == 0)
                {
                    alarmImage = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\noAlarm.png");
                }
                else
                {
                    if (usbPar.DeviceAlarmStatusValue == 1)
                        alarmImage = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\alarm.png");
                    else
                        alarmImage = Image.GetInstance(Consts.Public.BasePath + "\\Resource\\ok.png");
                }
                //设置图片缩放比例     
                alarmImage.ScalePercent(37);

                // document.Right is the A4 width of 595 points because of the zero side margins,
                // so x is 480. document.Top is 842 minus the 65-point margin, 777, so y is 769.
                // The scaled icon's bottom-left corner sits at (480, 769).
                float x = document.Right - 115;
                float y = document.Top - 8;
                alarmImage.SetAbsolutePosition(x, y);
                // An image with an absolute position is drawn on the current page, here the first,
                // and takes no room in the text flow.
                document.Add(alarmImage);

                Paragraph p1 = new Paragraph(string.Empty);
                //第一行

                tableBody.DefaultCell.Rowspan = 1;
                // Spacer row: one full-width cell of fixed 25-point height holding a single space.
                // FixedHeight is reset to 0 right after, so later rows size to their content.
                tableBody.DefaultCell.Colspan = 10;
                tableBody.DefaultCell.FixedHeight = 25f;

                tableBody.AddCell(new Paragraph(tempUnit, tf7));
                tableBody.DefaultCell.FixedHeight = 0f;
                // colorBg is the light grey band behind each section title. Rows after a title
                // switch the background back to white.
                BaseColor colorBg = new BaseColor(204, 204, 204);
                tableBody.DefaultCell.Colspan = 10;
                tableBody.DefaultCell.Border = 0;
                tableBody.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableBody.DefaultCell.BackgroundColor = colorBg;
                // UseAscender and UseDescender make cells measure with the font's real ascent and
                // descent, which together with ALIGN_MIDDLE centres text vertically in each row.
                tableBody.DefaultCell.UseAscender = true;
                tableBody.DefaultCell.UseDescender = true;
                tableBody.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                tableBody.AddCell(new Paragraph(T._("设备信息"), tf1_Tab));
                // Label and value rows use padding 1, while section titles use padding 2
                // (fixedPadding).
                tableBody.DefaultCell.Padding = fixedPadding1;
                tableBody.DefaultCell.Border = 0;
                tableBody.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);
                // Device rows pair a 2-column label with a 3-column value, two pairs per row:
                // 2+3+2+3 = 10.
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("设备型号") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.ModelDesc, tfRSenor));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("探头类型") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                // For GSP8A products only sensor 1 is named when SensorTypeTempDesc equals the
                // T._("内置") text or sensor 2 alarms are unavailable. Other products decide by
                // Sensor2AlarmAviable alone. The sensor type description follows in brackets in
                // every case.
                if (usbPar.IsGSP8AProduct())
                {
                    if (usbPar.SensorTypeTempDesc == T._("内置") || !usbPar.Sensor2AlarmAviable)
                    {
                        tableBody.AddCell(new Paragraph(LanroVel.Consts.Public.Sensor1Name + "(" + usbPar.SensorTypeTempDesc + ")", tfSerial));
                    }
                    else
                    {
                        tableBody.AddCell(new Paragraph(LanroVel.Consts.Public.Sensor1Name + " & " + LanroVel.Consts.Public.Sensor2Name + "(" + usbPar.SensorTypeTempDesc + ")", tfSerial));
                    }
                }
                else
                {
                    if (!usbPar.Sensor2AlarmAviable)
                    {
                        tableBody.AddCell(new Paragraph(LanroVel.Consts.Public.Sensor1Name + "(" + usbPar.SensorTypeTempDesc + ")", tfSerial));
                    }
                    else
                    {
                        tableBody.AddCell(new Paragraph(LanroVel.Consts.Public.Sensor1Name + " & " + LanroVel.Consts.Public.Sensor2Name + "(" + usbPar.SensorTypeTempDesc + ")", tfSerial));
                    }
                }

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("序列号") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.SerialNum, tfRSenor));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("固件版本号") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.FirmwareVersionDesc, tfRSenor));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("配置编码") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                
                // A null or empty configuration code shows the NotApplicable text rather than an
                // empty cell.
                string configCode = string.IsNullOrEmpty(usbPar.CfgCodeDesc) ? LanroVel.Consts.Default.NotApplicable : usbPar.CfgCodeDesc;
                tableBody.AddCell(new Paragraph(configCode, tfRSenor));

                // The configuration code pair fills only five columns, so an empty 5-column cell
                // completes the row to 10.
                tableBody.DefaultCell.Colspan = 5;
                tableBody.AddCell(new Paragraph(string.Empty, tfBlod8));


                tableBody.DefaultCell.Rowspan = 1;
                tableBody.DefaultCell.Colspan = 10;
                // A 5-point spacer row separates the device section from the trip section; its
                // height is reset to automatic after it.
                tableBody.DefaultCell.FixedHeight = 5f;

                tableBody.AddCell(new Paragraph(" ", tf7));
                tableBody.DefaultCell.FixedHeight = 0f;


                tableBody.DefaultCell.Padding = fixedPadding;
                // The trip and event titles share one row as two 5-column halves: trip information
                // on the left, marked events on the right.
                tableBody.DefaultCell.Colspan = 5;
                tableBody.DefaultCell.Border = 0;
                tableBody.DefaultCell.BackgroundColor = colorBg;
                tableBody.AddCell(new Paragraph(T._("行程信息"), tf1_Tab));
                tableBody.DefaultCell.Colspan = 5;
                tableBody.AddCell(new Paragraph(T._("标记事件"), tf1_Tab));
                tableBody.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);

                tableBody.DefaultCell.Padding = fixedPadding1;
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("行程编码") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                // Trip code row: the label and value take 2+3 columns, then list[0] (3 columns)
                // and list[1] (2 columns) fill the event half below.
                tableBody.AddCell(new Paragraph(usbPar.TravelNum, tfSerial));
                #region 十条事件描述文本
                // list holds at least ten phrases for the event grid. With 3 marks it gets 3 texts
                // and 7 blanks; with none it gets the N/A phrase and 9 blanks. With more than 10
                // marks the padding loop runs zero times, and only the first ten are shown because
                // indices 0 to 9 are read.
                List<iTextSharp.text.Phrase> list = new List<iTextSharp.text.Phrase>();
                if (usbPar.MarkRecord.Count > 0)
                {
                    for (int i = 0; i < usbPar.MarkRecord.Count; i++)
                    {
                        // Each mark text has every "RH" removed before Report.Helper.GetMarkRecord
                        // formats it with usbPar.
                        string markR = Report.Helper.GetMarkRecord(usbPar, usbPar.MarkRecord[i].Replace("RH", ""));
                        list.Add(new Paragraph(markR, tfHK));
                    }
                    for (int i = 0; i < 10 - usbPar.MarkRecord.Count; i++)
                    {
                        list.Add(new Paragraph(tempUnit, tfHK));
                    }
                }
                else
                {
                    // With no marks the first event cell shows N/A in the bold tfBottomSign font,
                    // and the remaining nine cells are blanks.
                    list.Add(new Paragraph(T._("N/A"), tfBottomSign));
                    for (int i = 1; i < 10; i++) list.Add(new Paragraph(tempUnit, tfHK));
                }
                tableBody.DefaultCell.Rowspan = 1;
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(list[0]);
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(list[1]);

                //_______________________________十条标识事件描述
                tableBody.DefaultCell.UseAscender = false;
                // Ascender, descender and middle alignment are switched off for the four-row
                // description block and switched back on once the event grid is complete.
                tableBody.DefaultCell.UseDescender = false;
                tableBody.DefaultCell.VerticalAlignment = Element.ALIGN_UNDEFINED;
                tableBody.DefaultCell.Colspan = 2;
                // The trip description label (2 columns) and text (3 columns) each span four rows
                // in the left half. The next eight cells therefore fill only the right half of
                // those four rows.
                tableBody.DefaultCell.Rowspan = 4;
                tableBody.AddCell(new Paragraph(T._("行程描述") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.DefaultCell.Rowspan = 4;
                tableBody.AddCell(new Paragraph(usbPar.TravelDesc, tfRSenor));
                tableBody.DefaultCell.Rowspan = 1;

                //_________________________行程编码行程描述
                tableBody.DefaultCell.Colspan = 3;
                bool toggle = false;
                // list[2] to list[9] alternate 3 and 2 columns. The pairs (2,3), (4,5), (6,7) and
                // (8,9) each make a 5-column right half, one pair per row of the description
                // block.
                for (int i = 2; i <= 9; i++)
                {
                    tableBody.DefaultCell.Colspan = toggle ? 2 : 3;
                    tableBody.AddCell(list[i]);
                    toggle = !toggle;
                }
                #endregion
                tableBody.DefaultCell.UseAscender = true;
                tableBody.DefaultCell.UseDescender = true;
                tableBody.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                tableBody.DefaultCell.Padding = fixedPadding;
                tableBody.DefaultCell.Rowspan = 1;
                tableBody.DefaultCell.Colspan = 10;
                tableBody.DefaultCell.BackgroundColor = colorBg;
                // The configuration title spans all 10 columns, with grey background and padding
                // 2.
                tableBody.AddCell(new Paragraph(T._("配置信息"), tf1_Tab));

                tableBody.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);

                tableBody.DefaultCell.Padding = fixedPadding1;
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("开启模式") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.StartModelDesc, tfSerial));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("记录间隔") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                // IntervalValue is turned into text by IntervalTimeToString and then passed
                // through getShortTimeDHMS. The start delay below uses getShortTimeDHM instead.
                tableBody.AddCell(new Paragraph(getShortTimeDHMS(LanroVel.Consts.Public.IntervalTimeToString(usbPar.IntervalValue)), tfRSenor));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("开启延时") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(getShortTimeDHM(usbPar.DelayTimeDSC), tfRSenor));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("循环记录") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.AllowCycleDesc, tfSerial));


                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("时间基础") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.TimeZoneDesc, tfRSenor));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("停止模式") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.StopModeSetDesc, tfSerial));

                // An empty full-width row and then a single-space spacer row separate the
                // configuration block from the alarm header.
                tableBody.DefaultCell.Colspan = 10;
                tableBody.AddCell(new Paragraph(string.Empty, tfBlod8));

                tableBody.DefaultCell.Rowspan = 1;
                tableBody.DefaultCell.Colspan = 10;
                tableBody.AddCell(new Paragraph(" ", tf7));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.DefaultCell.BackgroundColor = iTextSharp.text.BaseColor.White;

                // Border value 2 is iText's bottom-border flag, so the alarm column headers get
                // only a 1.5-point line underneath. PaddingBottom keeps the text clear of that
                // line.
                tableBody.DefaultCell.Border = 2;
                tableBody.DefaultCell.Padding = fixedPadding;
                tableBody.DefaultCell.PaddingBottom = 3.5f;
                tableBody.DefaultCell.BorderWidth = 1.5f;

                // The header colspans are 2+2+2+2+1+1 = 10. Every alarm row below uses the same
                // split: threshold, delay, type and over-limit time at 2 columns each, then count
                // and status at 1 each.
                tableBody.AddCell(new Paragraph(T._("报警阈值"), tf6666));
                tableBody.AddCell(new Paragraph(T._("报警延迟"), tf6666));
                tableBody.AddCell(new Paragraph(T._("报警类型"), tf6666));
                tableBody.AddCell(new Paragraph(T._("超限时长"), tf6666));
                tableBody.DefaultCell.Colspan = 1;
                tableBody.AddCell(new Paragraph(T._("超限次数"), tf6666));
                tableBody.AddCell(new Paragraph(T._("报警状态"), tf6666));

                // For the alarm rows themselves the border is cleared and the padding is reduced
                // to 1.
                tableBody.DefaultCell.Border = 0;
                tableBody.DefaultCell.Colspan = 2;
                tableBody.DefaultCell.Padding = fixedPadding1;
                // The status column shows these fixed English words in every language; they do not
                // go through T._.
                string strOk = "Ok";
                string strAlarm = "Alarm";
                // padLeft spaces follow the above/below word in each threshold cell, separating it
                // from the limit value.
                int padLeft = 4;
                // Alarm rows are built only when AlarmModeTempValue is 1 or 2; any other value
                // produces the no-alarm block. The rows run H3, H2, H1, ideal zone, L1, L2, then
                // the humidity rows.
                if (usbPar.AlarmModeTempValue == 2 || usbPar.AlarmModeTempValue == 1)
                {
                    tfBlod = tfActions;
                    tfRTab = tfValue;
                    //温度3
                    if (usbPar.UpperLimitTempValue[2] == LanroVel.Consts.Public.UnsedUpperSensor1(usbPar))
                    {
                        tfBlod = tfActions;
                        tfRTab = tfValue;
                        tableBody.DefaultCell.Colspan = 2;
                        tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                    }
                    else
                    {
                        // Row fonts depend on AlarmStatusUpTempDesc[2]. If it equals the T._("正常")
                        // text, tfActions and tfValue are used; otherwise the red tfAct and
                        // tfAlarmValue colour the label, limit, delay, count and status.
                        ft = usbPar.AlarmStatusUpTempDesc[2] == T._("正常") ? tf1 : tfAlarm;
                        //报警状态

                        if (usbPar.AlarmStatusUpTempDesc[2] == T._("正常"))
                        {
                            tfBlod = tfActions;
                            tfRTab = tfValue;
                        }
                        else
                        {
                            tfBlod = tfAct;
                            tfRTab = tfAlarmValue;
                        }

                        tableBody.DefaultCell.Colspan = 2;

                        // The threshold cell is built from three chunks so the parts can use
                        // different fonts. It reads "H3: ", then the above-word plus four spaces,
                        // then the limit formatted with OneDecimalPoint and followed by
                        // Sensor1Unit.
                        Paragraph pHint42 = new Paragraph(string.Empty);
                        pHint42.Add(new Chunk(T._("H3: "), tfRTab));
                        pHint42.Add(new Chunk(T._("高于") + new string(' ', padLeft), tfBlod));
                        pHint42.Add(new Chunk(usbPar.UpperLimitTempValue[2].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit, tfRTab));
                        tableBody.AddCell(pHint42);

                        //报警延时
                        tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayUpperTempDesc[2]), tfRTab));

                        //报警类型
                        string alarmType142 = alarmDescFormate(usbPar.AlarmTypeUpperTempDesc[2]);
                        // The text from alarmDescFormate uses tfBlod, which is red only while this
                        // row is in alarm.
                        tableBody.AddCell(new Paragraph(alarmType142, tfBlod));

                        //超限时长
                        tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeUpTempDesc[2]), tfRTab));

                        //超限次数
                        tableBody.DefaultCell.Colspan = 1;
                        // The count and status cells take 1 column each and close the row at
                        // 2+2+2+2+1+1 = 10.
                        tableBody.AddCell(new Paragraph(usbPar.AlarmEventUpTemp[2].ToString(), tfRTab));

                        //报警状态
                        tableBody.AddCell(new Paragraph(usbPar.AlarmStatusUpTempDesc[2] == T._("正常") ? strOk : strAlarm, tfRTab));
                    }
                    //温度2
                    if (usbPar.UpperLimitTempValue[1] == LanroVel.Consts.Public.UnsedUpperSensor1(usbPar))
                    {
                        // H2 uses index 1 and is blanked by the same rule. Only tfRTab is reset
                        // here, because the blank cells do not use tfBlod.
                        tfRTab = tfValue;
                        tableBody.DefaultCell.Colspan = 2;
                        tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                    }
                    else
                    {
                        // H2 picks its fonts from AlarmStatusUpTempDesc[1] in the same way as H3.
                        ft = usbPar.AlarmStatusUpTempDesc[1] == T._("正常") ? tf1 : tfAlarm;
                        //报警状态

                        if (usbPar.AlarmStatusUpTempDesc[1] == T._("正常"))
                        {
                            tfBlod = tfActions;
                            tfRTab = tfValue;
                        }
                        else
                        {
                            tfBlod = tfAct;
                            tfRTab = tfAlarmValue;
                        }
                        tableBody.DefaultCell.Colspan = 2;
                        Paragraph pHint32 = new Paragraph(string.Empty);
                        pHint32.Add(new Chunk(T._("H2: "), tfRTab));
                        pHint32.Add(new Chunk(T._("高于") + new string(' ', padLeft), tfBlod));
                        pHint32.Add(new Chunk(usbPar.UpperLimitTempValue[1].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit, tfRTab));
                        tableBody.AddCell(pHint32);

                        //报警延时
                        tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayUpperTempDesc[1]), tfRTab));

                        //报警类型
                        string alarmType132 = alarmDescFormate(usbPar.AlarmTypeUpperTempDesc[1]);
                        tableBody.AddCell(new Paragraph(alarmType132, tfBlod));
                        //超限时长
                        tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeUpTempDesc[1]), tfRTab));

                        //超限次数
                        tableBody.DefaultCell.Colspan = 1;
                        tableBody.AddCell(new Paragraph(usbPar.AlarmEventUpTemp[1].ToString(), tfRTab));
                        //报警状态
                        tableBody.AddCell(new Paragraph(usbPar.AlarmStatusUpTempDesc[1] == T._("正常") ? strOk : strAlarm, tfRTab));
                    }
                    //温度1
                    ft = usbPar.AlarmStatusUpTempDesc[0] == T._("正常") ? tf1 : tfAlarm;
                    //报警状态

                    if (usbPar.AlarmStatusUpTempDesc[0] == T._("正常"))
                    {
                        // H1 uses index 0 and has no blank branch, so it is always printed
                        // whenever the alarm block is built.
                        tfBlod = tfActions;
                        tfRTab = tfValue;
                    }
                    else
                    {
                        tfBlod = tfAct;
                        tfRTab = tfAlarmValue;
                    }
                    tableBody.DefaultCell.Colspan = 2;
                    Paragraph pHint22 = new Paragraph(string.Empty);
                    pHint22.Add(new Chunk(T._("H1: "), tfRTab));
                    pHint22.Add(new Chunk(T._("高于") + new string(' ', padLeft), tfBlod));
                    pHint22.Add(new Chunk(usbPar.UpperLimitTempValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit, tfRTab));
                    tableBody.AddCell(pHint22);

                    //报警延时
                    tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayUpperTempDesc[0]), tfRTab));

                    //报警类型
                    string alarmType22 = alarmDescFormate(usbPar.AlarmTypeUpperTempDesc[0]);
                    tableBody.AddCell(new Paragraph(alarmType22, tfBlod));

                    //超限时长
                    tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeUpTempDesc[0]), tfRTab));

                    //超限次数
                    tableBody.DefaultCell.Colspan = 1;
                    tableBody.AddCell(new Paragraph(usbPar.AlarmEventUpTemp[0].ToString(), tfRTab));

                    //报警状态
                    tableBody.AddCell(new Paragraph(usbPar.AlarmStatusUpTempDesc[0] == T._("正常") ? strOk : strAlarm, tfRTab));

                    // Fonts are reset to the regular ones before the ideal-zone row, which never
                    // uses the alarm colours.
                    tfBlod = tfActions;
                    tfRTab = tfValue;

                    tableBody.DefaultCell.Colspan = 2;
                    // Ideal-zone row: the label and the fixed unlimited text (2+2), an empty type
                    // cell, the reasonable time in the over-limit column, and an empty cell,
                    // giving 2+2+2+2+2 = 10.
                    tableBody.AddCell(new Paragraph(T._("理想区域") + ":", tfBlod));
                    tableBody.AddCell(new Paragraph(T._("不限"), tfBlod));

                    tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                    // getReasonableTime converts ReasonableTimeTempDSC first, and getShortTimeDHMS
                    // then formats its result.
                    tableBody.AddCell(new Paragraph(getShortTimeDHMS(getReasonableTime(usbPar.ReasonableTimeTempDSC)), tfRTab));

                    tableBody.AddCell(new Paragraph(string.Empty, tfRTab));

                    // L1 uses LowerLimitTempValue[0] and, like H1, is always shown. Its alarm
                    // state selects fonts by the same rule as the upper rows.
                    ft = usbPar.AlarmStatusDownTempDesc[0] == T._("正常") ? tf1 : tfBlue;
                    if (usbPar.AlarmStatusDownTempDesc[0] == T._("正常"))
                    {
                        tfBlod = tfActions;
                        tfRTab = tfValue;
                    }
                    else
                    {
                        tfBlod = tfAct;
                        tfRTab = tfAlarmValue;
                    }

                    tableBody.DefaultCell.Colspan = 2;
                    Paragraph pHint12 = new Paragraph(string.Empty);
                    pHint12.Add(new Chunk(T._("L1: "), tfRTab));
                    pHint12.Add(new Chunk(T._("低于") + new string(' ', padLeft), tfBlod));
                    pHint12.Add(new Chunk(usbPar.LowerLimitTempValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit, tfRTab));
                    tableBody.AddCell(pHint12);

                    //报警延时
                    tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayLowerTempDesc[0]), tfRTab));

                    //报警类型
                    string alarmType2 = null;

                    alarmType2 = alarmDescFormate(usbPar.AlarmTypeLowerTempDesc[0]);
                    tableBody.AddCell(new Paragraph(alarmType2, tfBlod));

                    //超限时长
                    tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeDownTempDesc[0]), tfRTab));

                    //超限次数
                    tableBody.DefaultCell.Colspan = 1;
                    tableBody.AddCell(new Paragraph(usbPar.AlarmEventDownTemp[0].ToString(), tfRTab));

                    //报警状态
                    tableBody.AddCell(new Paragraph(usbPar.AlarmStatusDownTempDesc[0] == T._("正常") ? strOk : strAlarm, tfRTab));
                    //温度2
                    if (usbPar.LowerLimitTempValue[1] == LanroVel.Consts.Public.UnsedLowerSensor1(usbPar))
                    {
                        // L2 uses index 1 of the lower limits and is blanked when it equals the
                        // value returned by UnsedLowerSensor1.
                        tfRTab = tfValue;
                        tableBody.DefaultCell.Colspan = 2;
                        tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                        tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                    }
                    else
                    {
                        ft = usbPar.AlarmStatusDownTempDesc[1] == T._("正常") ? tf1 : tfBlue;
                        if (usbPar.AlarmStatusDownTempDesc[1] == T._("正常"))
                        {
                            tfBlod = tfActions;
                            tfRTab = tfValue;
                        }
                        else
                        {
                            tfBlod = tfAct;
                            tfRTab = tfAlarmValue;
                        }

                        tableBody.DefaultCell.Colspan = 2;

                        Paragraph pHint24 = new Paragraph(string.Empty);
                        pHint24.Add(new Chunk(T._("L2: "), tfRTab));
                        pHint24.Add(new Chunk(T._("低于") + new string(' ', padLeft), tfBlod));
                        pHint24.Add(new Chunk(usbPar.LowerLimitTempValue[1].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor1Unit, tfRTab));
                        tableBody.AddCell(pHint24);

                        //报警延时
                        tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayLowerTempDesc[1]), tfRTab));

                        //报警类型
                        string alarmType242 = null;

                        alarmType242 = alarmDescFormate(usbPar.AlarmTypeLowerTempDesc[1]);

                        tableBody.AddCell(new Paragraph(alarmType242, tfBlod));

                        //超限时长
                        tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeDownTempDesc[1]), tfRTab));

                        //超限次数
                        tableBody.DefaultCell.Colspan = 1;
                        tableBody.AddCell(new Paragraph(usbPar.AlarmEventDownTemp[1].ToString(), tfRTab));

                        //报警状态
                        tableBody.AddCell(new Paragraph(usbPar.AlarmStatusDownTempDesc[1] == T._("正常") ? strOk : strAlarm, tfRTab));
                    }

                    //湿度//////////////////////////
                    if (usbPar.Sensor2AlarmAviable)
                    {
                        // Humidity rows are added only when sensor 2 alarms are available and the
                        // device is not a GSP8A with the built-in probe. In that GSP8A case
                        // nothing is added here, not even the closing spacer.
                        if (!usbPar.IsGSP8AProduct() || !(usbPar.SensorTypeTempDesc == T._("内置")))//GSP8A内置传感器不需要湿度
                        {
                            // The HH row uses UpperLimitHumiValue[0] with Sensor2Unit and is
                            // blanked when the limit equals the value returned by
                            // UnsedUpperSensor2.
                            if (usbPar.UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(usbPar))
                            {
                                tfRTab = tfValue;
                                tableBody.DefaultCell.Colspan = 2;
                                tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                            }
                            else
                            {
                                ft = usbPar.AlarmStatusUpHumiDesc[0] == T._("正常") ? tf1 : tfAlarm;
                                //报警状态

                                if (usbPar.AlarmStatusUpHumiDesc[0] == T._("正常"))
                                {
                                    tfBlod = tfActions;
                                    tfRTab = tfValue;
                                }
                                else
                                {
                                    tfBlod = tfAct;
                                    tfRTab = tfAlarmValue;
                                }
                                tableBody.DefaultCell.Colspan = 2;
                                Paragraph pHint1 = new Paragraph(string.Empty);
                                pHint1.Add(new Chunk(T._("HH: "), tfRTab));
                                pHint1.Add(new Chunk(T._("高于") + new string(' ', padLeft), tfBlod));
                                pHint1.Add(new Chunk(usbPar.UpperLimitHumiValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor2Unit, tfRTab));
                                tableBody.AddCell(pHint1);

                                //报警延时
                                tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayUpperHumiDesc[0]), tfRTab));

                                //报警类型
                                string alarmType1 = null;

                                alarmType1 = alarmDescFormate(usbPar.AlarmTypeUpperHumiDesc[0]);

                                tableBody.AddCell(new Paragraph(alarmType1, tfBlod));

                                //超限时长
                                tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeUpHumiDesc[0]), tfRTab));

                                //超限次数
                                tableBody.DefaultCell.Colspan = 1;
                                tableBody.AddCell(new Paragraph(usbPar.AlarmEventUpHumi[0].ToString(), tfRTab));

                                //报警状态
                                tableBody.AddCell(new Paragraph(usbPar.AlarmStatusUpHumiDesc[0] == T._("正常") ? strOk : strAlarm, tfRTab));
                            }
                            // The humidity ideal-zone row is blanked when either humidity limit is
                            // unused, so it appears only when both HH and HL are set.
                            if (usbPar.UpperLimitHumiValue[0] == LanroVel.Consts.Public.UnsedUpperSensor2(usbPar) || usbPar.LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(usbPar))
                            {
                                tfRTab = tfValue;
                                tableBody.DefaultCell.Colspan = 2;
                                tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                            }
                            else
                            {


                                tfBlod = tfActions;
                                tfRTab = tfValue;

                                tableBody.DefaultCell.Colspan = 2;
                                tableBody.AddCell(new Paragraph(T._("理想区域") + ":", tfBlod));
                                tableBody.AddCell(new Paragraph(T._("不限"), tfBlod));

                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(getShortTimeDHMS(getReasonableTime(usbPar.ReasonableTimeHumiDSC)), tfRTab));

                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                            }
                            // The HL row uses LowerLimitHumiValue[0] and is blanked when it equals
                            // the value returned by UnsedLowerSensor2.
                            if (usbPar.LowerLimitHumiValue[0] == LanroVel.Consts.Public.UnsedLowerSensor2(usbPar))
                            {
                                tfRTab = tfValue;
                                tableBody.DefaultCell.Colspan = 2;
                                tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                                tableBody.AddCell(new Paragraph(string.Empty, tfRTab));
                            }
                            else
                            {
                                ft = usbPar.AlarmStatusDownHumiDesc[0] == T._("正常") ? tf1 : tfBlue;
                                //报警状态

                                if (usbPar.AlarmStatusDownHumiDesc[0] == T._("正常"))
                                {
                                    tfBlod = tfActions;
                                    tfRTab = tfValue;
                                }
                                else
                                {
                                    tfBlod = tfAct;
                                    tfRTab = tfAlarmValue;
                                }
                                tableBody.DefaultCell.Colspan = 2;
                                Paragraph pHint = new Paragraph(string.Empty);
                                pHint.Add(new Chunk(T._("HL: "), tfRTab));
                                pHint.Add(new Chunk(T._("低于") + new string(' ', padLeft), tfBlod));
                                pHint.Add(new Chunk(usbPar.LowerLimitHumiValue[0].ToString(LanroVel.Consts.Default.OneDecimalPoint) + LanroVel.Consts.Public.Sensor2Unit, tfRTab));
                                tableBody.AddCell(pHint);
                                //报警延时
                                tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.AlarmDelayLowerHumiDesc[0]), tfRTab));

                                //报警类型
                                string alarmType = null;

                                alarmType = alarmDescFormate(usbPar.AlarmTypeLowerHumiDesc[0]);

                                tableBody.AddCell(new Paragraph(alarmType, tfBlod));

                                //超限时长
                                tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.TotalTimeDownHumiDesc[0]), tfRTab));

                                //超限次数
                                tableBody.DefaultCell.Colspan = 1;
                                // The HL count comes from AlarmEventDwonHumi[0], the
                                // lower-humidity counterpart of AlarmEventUpHumi.
                                tableBody.AddCell(new Paragraph(usbPar.AlarmEventDwonHumi[0].ToString(), tfRTab));

                                //报警状态
                                tableBody.AddCell(new Paragraph(usbPar.AlarmStatusDownHumiDesc[0] == T._("正常") ? strOk : strAlarm, tfRTab));
                            }

                            // One full-width spacer row closes the humidity block.
                            tableBody.DefaultCell.Rowspan = 1;
                            tableBody.DefaultCell.Colspan = 10;
                            tableBody.AddCell(new Paragraph(tempUnit, tf7));
                        }
                    }
                    else
                    {
                        // Without sensor 2 alarms, three full-width spacer rows are added in place
                        // of the humidity block.
                        tableBody.DefaultCell.Rowspan = 1;
                        tableBody.DefaultCell.Colspan = 10;
                        tableBody.AddCell(new Paragraph(tempUnit, tf7));
                        tableBody.AddCell(new Paragraph(tempUnit, tf7));
                        tableBody.AddCell(new Paragraph(tempUnit, tf7));
                    }
                }
                else
                {
                    tfBlod = tfActions;
                    // No alarm mode set: one row across all 10 columns with the T._("无报警") text,
                    // followed by six single-space rows.
                    tableBody.DefaultCell.Colspan = 1;

                    //表格一 行 
                    tableBody.DefaultCell.Colspan = 10;
                    tableBody.AddCell(new Paragraph(T._("无报警"), tfBlod));
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                }

                //统计信息
                tfBlod = tfActions;
                // Statistics values use tfValue for Chinese output and tfNormal otherwise; the
                // labels use tfBlod8 in both cases.
                tfRTab = tfValue;
                if (!cnFlag)
                {
                    tfRTab = tfNormal;
                }

                tableBody.DefaultCell.Padding = fixedPadding;
                tableBody.DefaultCell.Colspan = 10;
                // This empty row is added while the background is still white. Grey is set only
                // after it, for the title row.
                tableBody.AddCell(new Paragraph(string.Empty, tf1_Tab));
                tableBody.DefaultCell.BackgroundColor = colorBg;

                //如果重新计算过,统计信息后面显示重新计算
                string tmpDesc = T._("统计信息");
                // When IsRecalculated is set, the title gets the recalculated text in brackets
                // after it.
                if (IsRecalculated)
                {
                    tmpDesc = T._("统计信息") + "(" + T._("重新计算") + ")";
                }
                tableBody.AddCell(new Paragraph(tmpDesc, tf1_Tab));

                tableBody.DefaultCell.Padding = fixedPadding1;
                tableBody.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);

                //最大值
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("最大值") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                strDsc = string.Empty;
                // The temperature part shows NotApplicable when MaxTemValue equals either sensor-1
                // unused value. " / " plus MaxHumiDSC and Sensor2Unit is appended only when the
                // humidity value is not an unused value, sensor 2 alarms are available and the
                // device is not a GSP8A with the built-in probe. Temperature text A and humidity
                // text B give "A / B" followed by Sensor2Unit.
                if (usbPar.MaxTemValue == LanroVel.Consts.Public.UnsedUpperSensor1(usbPar) || usbPar.MaxTemValue == LanroVel.Consts.Public.UnsedLowerSensor1(usbPar))
                {
                    strDsc += LanroVel.Consts.Default.NotApplicable;
                }
                else
                {
                    strDsc += usbPar.MaxTemDSC;

                }
                if ((usbPar.MaxHumiValue == LanroVel.Consts.Public.UnsedUpperSensor2(usbPar) || usbPar.MaxHumiValue == LanroVel.Consts.Public.UnsedLowerSensor2(usbPar)) || !usbPar.Sensor2AlarmAviable)
                {
                    // Appending string.Empty leaves strDsc unchanged, so on this path the cell
                    // holds only the temperature text.
                    strDsc += string.Empty;
                }
                else
                {
                    if (usbPar.IsGSP8AProduct() && usbPar.SensorTypeTempDesc == T._("内置"))
                    {
                        strDsc += string.Empty;
                    }
                    else
                    {
                        // The unit is dropped when MaxHumiDSC is itself the NotApplicable text, so
                        // that text is not followed by a unit.
                        strDsc += " / " + usbPar.MaxHumiDSC + (usbPar.MaxHumiDSC == LanroVel.Consts.Default.NotApplicable ? string.Empty : LanroVel.Consts.Public.Sensor2Unit);
                    }
                }
                tableBody.AddCell(new Paragraph(strDsc, tfRTab));

                //首条记录时间
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("首条记录时间") + ": ", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.FirstRecordTimeDSC, tfRTab));

                //最小值
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("最小值") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                strDsc = string.Empty;
                // The minimum follows the same temperature and humidity rules as the maximum,
                // using the Min values.
                if (usbPar.MinTemValue == LanroVel.Consts.Public.UnsedUpperSensor1(usbPar) || usbPar.MinTemValue == LanroVel.Consts.Public.UnsedLowerSensor1(usbPar))
                {
                    strDsc += LanroVel.Consts.Default.NotApplicable;
                }
                else
                {
                    strDsc += usbPar.MinTemDSC;
                }
                if ((usbPar.MinHumiValue == LanroVel.Consts.Public.UnsedUpperSensor2(usbPar) || usbPar.MinHumiValue == LanroVel.Consts.Public.UnsedLowerSensor2(usbPar)) || !usbPar.Sensor2AlarmAviable)
                {
                    strDsc += string.Empty;
                }
                else
                {
                    if (usbPar.IsGSP8AProduct() && usbPar.SensorTypeTempDesc == T._("内置"))
                    {
                        strDsc += string.Empty;
                    }
                    else
                    {
                        strDsc += " / " + usbPar.MinHumiDSC + (usbPar.MinHumiDSC == LanroVel.Consts.Default.NotApplicable ? string.Empty : LanroVel.Consts.Public.Sensor2Unit);
                    }
                }

                tableBody.AddCell(new Paragraph(strDsc, tfRTab));

                //末条记录时间
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("末条记录时间") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                // The last-record cell mixes fonts: the time in tfRTab, then the actual stop mode
                // in brackets in tfBlod.
                Paragraph p2 = new Paragraph(string.Empty);
                p2.Add(new Chunk(usbPar.LastRecordTIimeDSC, tfRTab));
                p2.Add(new Chunk("  (" + usbPar.StopModeActualDesc + ")", tfBlod));
                tableBody.AddCell(p2);

                //平均值
                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("平均值") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                strDsc = string.Empty;
                // The average follows the same rules as the maximum, using the Average values.
                if (usbPar.AverageTemValue == LanroVel.Consts.Public.UnsedUpperSensor1(usbPar) || usbPar.AverageTemValue == LanroVel.Consts.Public.UnsedLowerSensor1(usbPar))
                {
                    strDsc += LanroVel.Consts.Default.NotApplicable;
                }
                else
                {
                    strDsc += usbPar.AverageTemDSC;
                }
                if ((usbPar.AverageHumiValue == LanroVel.Consts.Public.UnsedUpperSensor2(usbPar) || usbPar.AverageHumiValue == LanroVel.Consts.Public.UnsedLowerSensor2(usbPar)) || !usbPar.Sensor2AlarmAviable)
                {
                    strDsc += string.Empty;
                }
                else
                {
                    if (usbPar.IsGSP8AProduct() && usbPar.SensorTypeTempDesc == T._("内置"))
                    {
                        strDsc += string.Empty;
                    }
                    else
                    {
                        strDsc += " / " + usbPar.AverageHumiDSC + (usbPar.AverageHumiDSC == LanroVel.Consts.Default.NotApplicable ? string.Empty : LanroVel.Consts.Public.Sensor2Unit);
                    }
                }

                tableBody.AddCell(new Paragraph(strDsc, tfRTab));


                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("记录时长") + ":", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(getShortTimeDHMS(usbPar.ElapsedTimeDesc), tfRTab));

                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph("MKT:", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                // MKT shows NotApplicable when MKTValue equals either sensor-1 unused value.
                // Otherwise it shows MKTDSC with Sensor1Unit appended.
                if (usbPar.MKTValue == LanroVel.Consts.Public.UnsedUpperSensor1(usbPar) || usbPar.MKTValue == LanroVel.Consts.Public.UnsedLowerSensor1(usbPar))
                {
                    tableBody.AddCell(new Paragraph(LanroVel.Consts.Default.NotApplicable, tfRTab));
                }
                else
                {
                    tableBody.AddCell(new Paragraph(usbPar.MKTDSC + LanroVel.Consts.Public.Sensor1Unit, tfRTab));
                }


                tableBody.DefaultCell.Colspan = 2;
                tableBody.AddCell(new Paragraph(T._("记录条数") + ": ", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                // Concatenating with "" turns RecordsNumberActual into its string form.
                tableBody.AddCell(new Paragraph(usbPar.RecordsNumberActual+"", tfRTab));

                tableBody.DefaultCell.Colspan = 2;
                // Substring(0, 2) takes the first two characters of Sensor1Name. A name shorter
                // than two characters throws ArgumentOutOfRangeException, which the outer catch
                // turns into a false return.
                tableBody.AddCell(new Paragraph(T._("首次报警") + "(" + LanroVel.Consts.Public.Sensor1Name.Substring(0, 2) + "):", tfBlod8));
                tableBody.DefaultCell.Colspan = 3;
                tableBody.AddCell(new Paragraph(usbPar.FirstTiggeredTempDSC, tfRTab));

                tableBody.DefaultCell.Colspan = 2;
                // Last statistics row: the sensor-2 first alarm when available, otherwise blank
                // 2+3 cells so the row still sums to 10.
                if (usbPar.Sensor2AlarmAviable)
                {
                    tableBody.AddCell(new Paragraph(T._("首次报警") + "(" + LanroVel.Consts.Public.Sensor2Name.Substring(0, 2) + "):", tfBlod8));
                    tableBody.DefaultCell.Colspan = 3;
                    tableBody.AddCell(new Paragraph(usbPar.FirstTiggeredHumiDSC, tfRTab));
                }
                else
                {
                    tableBody.AddCell(new Paragraph(tempUnit, tfBlod));
                    tableBody.DefaultCell.Colspan = 3;
                    tableBody.AddCell(new Paragraph(tempUnit, tfRTab));
                }

                // The data table for the next page is built from the same bf-based and colour
                // fonts, including tfAlarm and tfBlue.
                PdfPTable tableBody2 = DataTablePDF4Post(tf1, tf, tfAlarm, tfBlue, titleSource, tfBlod6, usbPar);

                // The tables for the optional FDA pages are built here; whether they are added is
                // decided after the data table.
                PdfPTable tableBody3 = Report.Export.SignTablePdf(bf, usbPar);

                PdfPTable tableBody4 = new PdfPTable(4);
                
                tableBody4 = Report.Export.RecentLogsTablePDF(usbPar);
                

                //图片加到pdf中
                gif.ScaleAbsolute(PdfCurveWidth, PdfCurveHeight);
                document.Add(imageTitle);
                // tableBody is added as one flowing element on page 1. If it grows past the page,
                // it continues on the next page.
                document.Add(tableBody);

                // The curve image is scaled to PdfCurveWidth by PdfCurveHeight and fixed at (75,
                // 90) from the bottom-left of the current page. It takes no part in the flow, so
                // the table above does not move it.
                gif.SetAbsolutePosition(75, 90);

                document.Add(gif);
                // The data table always starts on a new page after the summary page.
                document.NewPage();
                document.Add(tableBody2);

                // With EnableFDAModule on, the sign table gets its own page. The recent-log table
                // gets another page unless IsShareFile is set.
                if (LanroVel.Consts.Public.EnableFDAModule)
                {
                    document.NewPage();
                    document.Add(tableBody3);

                    if (!usbPar.IsShareFile)
                    {
                        document.NewPage();
                        document.Add(tableBody4);
                    }
                }
                // Closing the document writes the remaining PDF structure. The stream is closed
                // after it so that everything reaches the file first.
                document.Close();
                pdfStream.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                // Every failure inside the try ends here: it is logged at debug level, the stream
                // is closed if it was created, and false is returned.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                if (pdfStream != null)
                    pdfStream.Close();
                return false;
            }

        }
    }
}
