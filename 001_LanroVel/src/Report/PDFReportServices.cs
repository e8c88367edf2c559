/*
 * Supplies iTextSharp page-event handlers that draw headers and footers on generated PDF reports,
 * plus a holder for one alarm row of a PDF report. MuliHeaderEvent and HeaderEvent both hook
 * OnEndPage to draw a footer rule, the link text, an "n/" page label and the file name, and both
 * place the static template tpl right after that label. OnCloseDocument then writes the final page
 * total into the same template, so every page ends up reading "n/total". Callers must assign tpl
 * after opening the document and before the first page is finished. HeaderEvent also draws a
 * header on each page showing the time span of the DataTable rows printed there.
 */
using LanroVel.Consts;
using LanroVel.Properties;
using LanroVel.Utils;
using iTextSharp.text.pdf;
using NLog;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using Belsavia.UI.WinForm;
using MarkControl;
using LanroVel.Models;
using System.Security.Cryptography.X509Certificates;

namespace LanroVel.Report
{
    /// <summary>
    /// Page event for a report whose first page carries a centered title, the application version,
    /// the creation time and a brand image; every page, the first included, gets the footer.
    /// </summary>
    public class MuliHeaderEvent : PdfPageEventHelper
    {
        Font font;
        /// <summary>
        /// Static, so one template serves every instance: the caller creates it from the writer's
        /// direct content, OnEndPage places it in each footer and OnCloseDocument writes the page
        /// total into it.
        /// </summary>
        public static PdfTemplate tpl = null;
        /// <summary>
        /// Taken again in the constructor; the one stored value is printed on every page, so all
        /// headers of a document show the same creation time.
        /// </summary>
        private DateTime CreateTime = DateTime.Now;
        string fileName;
        string websiteURL;
        Font fontArialBS8Black = FontFactory.GetFont("Arial", 10, Font.BOLD, iTextSharp.text.BaseColor.Black);
        Font fontSimHeiS8Black;
        Font FileReportFont;
        Font FileTimeFont;
        Font FileTimeFontArialFont = FontFactory.GetFont("Arial", 8, Font.BOLD, new iTextSharp.text.BaseColor(System.Drawing.Color.Black));
        private static string fontName = "arialbd.ttf";
        private static string fontPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), fontName);
        /// <summary>
        /// Bold Arial loaded from the Windows fonts folder; in this class it is used only to write
        /// the page total into tpl.
        /// </summary>
        BaseFont basefontArialBS8Black = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
        int totalDataCount = 0;
        /// <summary>
        /// True for Chinese, Traditional Chinese and Japanese UI languages; those keep the caller's
        /// base font, while any other language has the header and footer fonts replaced with Arial
        /// in the constructor.
        /// </summary>
        bool isAsiaFont = T.CurrLang == "zh" || T.CurrLang == "zh-TW" || T.CurrLang == "ja";
        public MuliHeaderEvent(BaseFont baseFont, string fileName, string websiteURL, int totalDataCount)
        {
            this.font = new Font(baseFont, 7);
            this.fileName = fileName;
            this.websiteURL = websiteURL;
            this.CreateTime = DateTime.Now;
            this.totalDataCount = totalDataCount;
            fontSimHeiS8Black = new Font(baseFont, 10);
            FileReportFont = new Font(baseFont, 24, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 0));
            FileTimeFont = new Font(baseFont, 10, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 0));
            FileTimeFontArialFont = FontFactory.GetFont("Arial", 8, Font.BOLD, new iTextSharp.text.BaseColor(System.Drawing.Color.Black));
            // For other languages every text font becomes Arial: the title stays 24 points but
            // turns bold, and the file-name value font goes from bold 8 points to regular 10
            // points.
            if (!isAsiaFont)
            {
                fontSimHeiS8Black = (iTextSharp.text.FontFactory.GetFont("Arial", 10, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileReportFont = (iTextSharp.text.FontFactory.GetFont("Arial", 24, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileTimeFont = (iTextSharp.text.FontFactory.GetFont("Arial", 10, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileTimeFontArialFont = (iTextSharp.text.FontFactory.GetFont("Arial", 10, Font.NORMAL, iTextSharp.text.BaseColor.Black));
            }
        }
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            // PageNumber is 1 while the first page is being finished, so the title block, version,
            // time and logo appear only on that page.
            if (writer.PageNumber <= 1)
            {
                Phrase top = new Phrase(T._("数据报告"), FileReportFont);
                Paragraph paraAppVerName = new Paragraph(Segment.AppVerName, fontSimHeiS8Black);
                Paragraph paraFileCreateTime = new Paragraph(CreateTime.ToString(Default.DateTimeFormat, Default.FormatProvider), fontSimHeiS8Black);
                
                // Title centered horizontally 60 points below the top edge; version and creation
                // time are right-aligned at one shared x, 75 and 90 points below the top, so they
                // stack under each other.
                ColumnText.ShowTextAligned(writer.DirectContent,
                                   Element.ALIGN_CENTER, top, document.PageSize.Width / 2, document.PageSize.Height - 60, 0);
                ColumnText.ShowTextAligned(writer.DirectContent,
                                   Element.ALIGN_RIGHT, paraAppVerName, document.Right - 80 + document.LeftMargin, document.PageSize.Height - 75, 0);
                ColumnText.ShowTextAligned(writer.DirectContent,
                                   Element.ALIGN_RIGHT, paraFileCreateTime, document.Right - 80 + document.LeftMargin, document.PageSize.Height - 90, 0);
                // A missing or unreadable brand image is swallowed here, so the page still gets
                // its title and footer, just without the logo.
                try
                {
                    
                    //添加图片
                    string str = UIUtil.GetImagePath("brand.png");
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(str);
                    img.ScaleToFit(100, 80);
                    float x = document.Left + document.LeftMargin+85f;
                    float y = document.PageSize.Height - 70 - img.Height / 2;
                    img.SetAbsolutePosition(x, y);//存放图片的绝对位置，这个图片绝对位置的坐标是在图片的左下角那一点
                    writer.DirectContent.AddImage(img);
                }
                catch (Exception)
                {
                   
                }
            }
            
            // Footer rule from x 50 to x 792 at y 45, in fixed page coordinates that do not follow
            // document.PageSize; SaveState and RestoreState keep the 1.5 line width from carrying
            // over into later drawing.
            PdfContentByte cb = writer.DirectContent;
            cb.SaveState();
            cb.SetLineWidth(1.5f);
            cb.MoveTo(50, 45);
            cb.LineTo(792, 45);
            cb.Stroke();
            cb.RestoreState();
            Phrase foot = new Phrase(websiteURL, fontArialBS8Black);
            // Only the current page and a slash are written now; the total is not known until the
            // document closes and comes from tpl.
            Phrase foot1 = new Phrase("" + writer.PageNumber + "/", fontArialBS8Black);
            Paragraph paraFileName = new Paragraph(string.Empty);
            ((Phrase)paraFileName).Add(new Chunk(T._("文件名") + ":   ", FileTimeFont));
            ((Phrase)paraFileName).Add(new Chunk(fileName, FileTimeFontArialFont));
            
            float len = document.Bottom - 30;//设置页脚段后落距
            // The template sits at the same x where the page label is right-aligned, so "n/" ends
            // exactly where the total begins: page 2 of 3 reads "2/3".
            cb.AddTemplate(tpl, document.PageSize.Width / 2-3, len);
            ColumnText.ShowTextAligned(cb,
                                   Element.ALIGN_LEFT, foot, document.Left + 50+ document.LeftMargin, len, 0);
            ColumnText.ShowTextAligned(cb,
                                   Element.ALIGN_RIGHT, foot1, document.PageSize.Width / 2-3, len, 0);
            // File name is right-aligned 60 points inside the right edge, shifted by the left
            // margin, on the same baseline as the link and page label.
            ColumnText.ShowTextAligned(cb,
                                   Element.ALIGN_RIGHT, paraFileName, document.Right - 60 + document.LeftMargin, len, 0);

        }
        //重写onstartpage方法，，每页开始的事件
        public override void OnStartPage(PdfWriter writer,
                  Document document)
        {
            writer.PageCount = writer.PageNumber - 1;//开始每页开始时减一页，即到目录页时减，到正式页时也减
        }
        /// <summary>
        /// Runs once after the last page; because every footer references this one template,
        /// writing the total here updates all pages at once. Example: after three pages PageNumber
        /// is 4, so "3" is written. The 10-point size matches this class's 10-point page label.
        /// </summary>
        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            // 将模板补插到首页,主要是为了能够动态获得总页数
            tpl.BeginText();
            tpl.SetFontAndSize(basefontArialBS8Black, 10);
            tpl.ShowText((writer.PageNumber - 1).ToString()); //关闭文档时页码已是最后一页的下一页
            tpl.EndText();
            tpl.ClosePath();
        }

        private Paragraph headerString(int pageNumber)
        {
            Paragraph pr = new Paragraph(string.Empty);
            try
            {
                int dataCount = 100;
                StringBuilder sb = new StringBuilder();
                if ((pageNumber - 2) * dataCount > totalDataCount)
                {
                    return new Paragraph(string.Empty);
                }

                return pr;
            }
            catch (Exception ex)
            {
                return pr;
            }
        }

       
    }
    /// <summary>
    /// Page event for data reports and audit logs: the first page of a data report gets a large
    /// title with the creation time, every later page and every audit-log page gets a compact
    /// header with the creation time and the time span of that page's rows, and all pages get the
    /// footer.
    /// </summary>
    public class HeaderEvent : PdfPageEventHelper
    {
        public BaseFont bf;
        public Font font;
        public static PdfTemplate tpl = null;
        private DateTime CreateTime = DateTime.Now;
        string fileNameStr;
        string websiteURL;
        /// <summary>
        /// Source rows of a data report; headerString reads their "Time" column by position to
        /// label each page. Null in audit-log mode.
        /// </summary>
        System.Data.DataTable RC12DT;
        Font fontArialBS8Black = FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black);
        Font fontSimHeiS8Black;
        Font FileReportFont;
        Font FileTimeFont;
        Font FileTimeFontArialFont = FontFactory.GetFont("Arial", 8, Font.BOLD,new iTextSharp.text.BaseColor(System.Drawing.Color.Black));
        private static string fontName = "arialbd.ttf";
        private static string fontPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), fontName);
        private BaseFont basefontArialBS8Black = BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
        bool isAsiaFont = T.CurrLang == "zh" || T.CurrLang == "zh-TW" || T.CurrLang == "ja";
        /// <summary>
        /// Set only by the constructors; when true, every page gets the compact header with an
        /// empty time span and the footer file name is left blank.
        /// </summary>
        bool isAuditLog = false;
        /// <summary>
        /// Data-report constructor: DT needs a "Time" column that Convert.ToDateTime accepts, with
        /// rows in print order, since each page header takes its first and last times by row index.
        /// </summary>
        public HeaderEvent(BaseFont F, string fileName, System.Data.DataTable DT, string websiteURL)
        {
            this.bf = F;
            this.font = new Font(bf, 7);
            this.fileNameStr = fileName;
            this.RC12DT = DT;
            this.websiteURL = websiteURL;
            this.isAuditLog = false;
            this.CreateTime = DateTime.Now;
            fontSimHeiS8Black = new Font(bf, 8);
            FileReportFont = new Font(bf, 24, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 255));
            FileTimeFont = new Font(bf, 8, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 0));
             FileTimeFontArialFont = FontFactory.GetFont("Arial", 8, Font.BOLD, new iTextSharp.text.BaseColor(System.Drawing.Color.Black));
            // Same Arial switch as in MuliHeaderEvent; here the title keeps its blue color, and
            // all fonts stay at 8 points apart from the 24-point title.
            if (!isAsiaFont)
            {
                fontSimHeiS8Black = (iTextSharp.text.FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileReportFont = (iTextSharp.text.FontFactory.GetFont("Arial", 24, Font.BOLD, iTextSharp.text.BaseColor.Blue));
                FileTimeFont = (iTextSharp.text.FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileTimeFontArialFont = (iTextSharp.text.FontFactory.GetFont("Arial", 8, Font.NORMAL, iTextSharp.text.BaseColor.Black));
            }
        }

        /// <summary>
        /// Audit-log constructor: no rows, file name or link, so the header time span and the
        /// footer file name stay empty.
        /// </summary>
        public HeaderEvent(BaseFont F)
        {
            this.bf = F;
            this.font = new Font(bf, 7);

            this.fileNameStr = string.Empty;
            this.RC12DT = null;
            this.websiteURL = string.Empty;
            this.isAuditLog = true;
            this.CreateTime = DateTime.Now;
            fontSimHeiS8Black = new Font(bf, 8);
            FileReportFont = new Font(bf, 24, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 255));
            FileTimeFont = new Font(bf, 8, iTextSharp.text.Font.NORMAL, new iTextSharp.text.BaseColor(0, 0, 0));
            FileTimeFontArialFont = FontFactory.GetFont("Arial", 8, Font.BOLD, new iTextSharp.text.BaseColor(System.Drawing.Color.Black));
            if (!isAsiaFont)
            {
                fontSimHeiS8Black = (iTextSharp.text.FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileReportFont = (iTextSharp.text.FontFactory.GetFont("Arial", 24, Font.BOLD, iTextSharp.text.BaseColor.Blue));
                FileTimeFont = (iTextSharp.text.FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black));
                FileTimeFontArialFont = (iTextSharp.text.FontFactory.GetFont("Arial", 8, Font.NORMAL, iTextSharp.text.BaseColor.Black));
            }
        }
        public override void OnEndPage(PdfWriter writer, Document document)
        {

            PdfContentByte cb2 = writer.DirectContent;
            cb2.SaveState();
            cb2.SetLineWidth(1.5f);
            // Compact header for every page after the first, and for every page of an audit log.
            if (writer.PageNumber > 1 || isAuditLog)
            {
                // For Print's A4 page with zero side margins, document.Left + 50 + LeftMargin is
                // 50 and document.Right - 50 + LeftMargin is 545, so the time span and creation
                // time line up with the ends of this 50–545 rule, 5 points above it.
                cb2.MoveTo(50, document.PageSize.Height - 45);
                cb2.LineTo(545, document.PageSize.Height - 45);
                Paragraph createTime = new Paragraph(string.Empty);

                ((Phrase)createTime).Add(new Chunk(T._("文件创建于") + ":   ", fontSimHeiS8Black));
                ((Phrase)createTime).Add(new Chunk(CreateTime.ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                Phrase head;
                // Empty for audit logs and for pages whose rows cannot be found.
                head = headerString(writer.PageNumber);
                ColumnText.ShowTextAligned(cb2,
                                   Element.ALIGN_RIGHT, createTime, document.Right - 50 + document.LeftMargin, document.PageSize.Height - 40, 0);
                ColumnText.ShowTextAligned(cb2,
                                   Element.ALIGN_LEFT, head, document.Left + 50+ document.LeftMargin, document.PageSize.Height - 40, 0);
            }
            else
            {
                // First data-report page: a shorter rule 60 points below the top, under one line
                // holding the title, the creation-time label and the time itself, each in its own
                // font.
                cb2.MoveTo(60, document.PageSize.Height - 60);
                cb2.LineTo(400, document.PageSize.Height - 60);
                Paragraph funcNameTime = new Paragraph(string.Empty);
                ((Phrase)funcNameTime).Add(new Chunk(T._("数据报告"), FileReportFont));
                ((Phrase)funcNameTime).Add(new Chunk( "  "+T._("文件创建于") + ":   ", FileTimeFont));
                ((Phrase)funcNameTime).Add(new Chunk(CreateTime.ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                ColumnText.ShowTextAligned(cb2,
                                   Element.ALIGN_LEFT, funcNameTime, document.Left + 60+ document.LeftMargin, document.PageSize.Height - 55, 0);

            }
            // The path built in either branch is stroked only here, after the text, still inside
            // the saved state so RestoreState undoes the 1.5 line width.
            cb2.Stroke();
            cb2.RestoreState();


            PdfContentByte cb = writer.DirectContent;
            cb.SaveState();
            cb.SetLineWidth(1.5f);
            // Footer rule spans 50 to 545 at y 45, the same horizontal span as the compact header
            // rule.
            cb.MoveTo(50, 45);
            cb.LineTo(545, 45);
            cb.Stroke();
            cb.RestoreState();
            Phrase foot = new Phrase(websiteURL, fontArialBS8Black);
            Phrase foot1 = new Phrase("" + writer.PageNumber + "/", fontArialBS8Black);
            string fileName = T._("文件名") + ": " + fileNameStr;
            Paragraph paraFileName = new Paragraph(string.Empty);
            // Audit logs have no file name, so the right footer slot stays an empty paragraph.
            if (!isAuditLog)
            {
                ((Phrase)paraFileName).Add(new Chunk(T._("文件名") + ":   ", FileTimeFont));
                ((Phrase)paraFileName).Add(new Chunk(fileNameStr, FileTimeFontArialFont));
            }
            // Print uses a 65-point bottom margin, so the baseline is 65 - 30 = 35, ten points
            // below the footer rule.
            float len = document.Bottom - 30;//设置页脚段后落距
            // The page label ends at width/2 - 3, where the total in tpl begins; on A4, 595 / 2 -
            // 3 gives 294.5.
            cb.AddTemplate(tpl, document.PageSize.Width / 2 - 3, len);
            ColumnText.ShowTextAligned(cb,
                                   Element.ALIGN_LEFT, foot, document.Left + 50 + document.LeftMargin, len, 0);
            ColumnText.ShowTextAligned(cb,
                                   Element.ALIGN_RIGHT, foot1, document.PageSize.Width / 2-3, len, 0);
            ColumnText.ShowTextAligned(cb,
                                    Element.ALIGN_RIGHT, paraFileName, document.Right-60 + document.LeftMargin, len, 0);

        }
        //重写onstartpage方法，，每页开始的事件
        public override void OnStartPage(PdfWriter writer,
                  Document document)
        {
            writer.PageCount = writer.PageNumber - 1;//开始每页开始时减一页，即到目录页时减，到正式页时也减
        }
        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            // 将模板补插到首页,主要是为了能够动态获得总页数
            tpl.BeginText();
            // Eight points here to match this class's 8-point page label; a 12-page audit log then
            // reads "5/12" on its fifth page.
            tpl.SetFontAndSize(basefontArialBS8Black, 8);
            tpl.ShowText((writer.PageNumber - 1).ToString()); //关闭文档时页码已是最后一页的下一页
            tpl.EndText();
            tpl.ClosePath();
        }

        /// <summary>
        /// Plain-string form of the page time span, assuming 500 rows per page from page 2 on; any
        /// failure returns a single space. Example: with 1200 rows, page 3 covers rows 500 to 999.
        /// </summary>
        private string headStr(int pageNumber)
        {
            try
            {
                int dataCount = 500;
                StringBuilder sb = new StringBuilder();
                if (RC12DT.Rows.Count < dataCount)
                {
                    sb.Append(T._("从") + " " + Convert.ToDateTime(RC12DT.Rows[0]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + T._("至") + " " + Convert.ToDateTime(RC12DT.Rows[RC12DT.Rows.Count - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider));
                }
                else//取500的整数条
                {
                    if ((pageNumber - 2) * dataCount + dataCount - 1 >= RC12DT.Rows.Count)
                    {
                        sb.Append(T._("从") + " " + Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + T._("至") + " " + Convert.ToDateTime(RC12DT.Rows[RC12DT.Rows.Count - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider));
                    }
                    else
                    {
                        sb.Append(T._("从") + " " + Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + T._("至") + " " + Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount + dataCount - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider));
                    }



                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return " ";
            }
        }

        /// <summary>
        /// Builds the "from … to …" span for the rows on one page, assuming 600 rows per page
        /// starting on page 2; the words use the localized font and the times use the Arial value
        /// font.
        /// </summary>
        private Paragraph headerString(int pageNumber)
        {
            Paragraph pr = new Paragraph(string.Empty);
            try
            {
                if(isAuditLog)
                {
                    return new Paragraph(string.Empty);
                }
                int dataCount = 600;
                StringBuilder sb = new StringBuilder();
                // With fewer than 600 rows in total, every page shows the same span, from the
                // first row to the last.
                if (RC12DT.Rows.Count < dataCount)
                {
                    sb.Append(T._("从") + " " + Convert.ToDateTime(RC12DT.Rows[0]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + T._("至") + " " + Convert.ToDateTime(RC12DT.Rows[RC12DT.Rows.Count - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider));
                        ((Phrase)pr).Add(new Chunk(T._("从") + " ", fontSimHeiS8Black));
                        ((Phrase)pr).Add(new Chunk(Convert.ToDateTime(RC12DT.Rows[0]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                        ((Phrase)pr).Add(new Chunk(" " + T._("至") + " ", fontSimHeiS8Black));
                        ((Phrase)pr).Add(new Chunk(Convert.ToDateTime(RC12DT.Rows[RC12DT.Rows.Count - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                }
                else//取500的整数条
                {
                    
                    // Page p covers rows (p-2)*600 to (p-2)*600+599, cut off at the last row.
                    // Example: with 1500 rows, page 3 covers 600 to 1199, and page 4 starts at
                    // 1200 but 1799 is past the end, so it stops at row 1499.
                    if ((pageNumber - 2) * dataCount + dataCount - 1 >= RC12DT.Rows.Count)
                    {
                        sb.Append(T._("从") + " " + Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + T._("至") + " " + Convert.ToDateTime(RC12DT.Rows[RC12DT.Rows.Count - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider));
                            ((Phrase)pr).Add(new Chunk(T._("从") + " ", fontSimHeiS8Black));
                            ((Phrase)pr).Add(new Chunk(Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                            ((Phrase)pr).Add(new Chunk(" " + T._("至") + " ", fontSimHeiS8Black));
                            ((Phrase)pr).Add(new Chunk(Convert.ToDateTime(RC12DT.Rows[RC12DT.Rows.Count - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                    }
                    else
                    {
                            sb.Append(T._("从") + " " + Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + T._("至") + " " + Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount + dataCount - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider));
                            ((Phrase)pr).Add(new Chunk(T._("从") + " ", fontSimHeiS8Black));
                            ((Phrase)pr).Add(new Chunk(Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                            ((Phrase)pr).Add(new Chunk(" " + T._("至") + " ", fontSimHeiS8Black));
                            ((Phrase)pr).Add(new Chunk(Convert.ToDateTime(RC12DT.Rows[(pageNumber - 2) * dataCount + dataCount - 1]["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider), FileTimeFontArialFont));
                    }



                }
                // Matters for small tables: with 300 rows, page 3 gives 600 > 300 and gets a blank
                // header, while page 2 gives 0 and keeps its span.
                if ((pageNumber - 2) * dataCount > RC12DT.Rows.Count)
                {
                    return new Paragraph(string.Empty);
                }
                return pr;
            }
            catch (Exception ex)
            {
                return pr;
            }
        }
    }


    /// <summary>
    /// PDF-side twin of the Excel alarm row, carrying an iTextSharp font instead of an NPOI one.
    /// </summary>
    public class PdfReportAlarmItem
    {
        /// <summary>
        /// 报警超出设定值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 报警延迟时间
        /// </summary>
        public string Delay { get; set; }
        /// <summary>
        /// 报警类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 报警总时长
        /// </summary>
        public string TotalTime { get; set; }
        /// <summary>
        /// 报警次数
        /// </summary>
        public string Times { get; set; }
        /// <summary>
        /// 报警状态
        /// </summary>
        public string Statue { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// Text fields start as one space instead of null; Font stays null until assigned.
        /// </summary>
        public PdfReportAlarmItem()
        {
            Value = " ";
            Delay = " ";
            Type = " ";
            TotalTime = " ";
            Times = " ";
            Statue = " ";
        }
    }
}
