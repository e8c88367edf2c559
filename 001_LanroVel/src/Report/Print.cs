/*
 * Writes the rows of an audit-log grid to an A4 PDF as a four-column table, with HeaderEvent in
 * audit mode drawing the headers, footers and page total. ExportAuditLog returns true once the
 * file is written and false on any exception, closing the file stream on both paths.
 */
using LanroVel.Consts;
using LanroVel.Properties;
using LanroVel.Utils;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LanroVel.Report
{
    class Print
    {
        public static bool ExportAuditLog(string pdfFile, List<DataGridViewRow> rows)
        {
            FileStream pdfStream = null;
            try
            {
                BaseFont baseFont;
                try
                {
                    // Prefers simhei.ttf shipped under the startup folder's Resource/Fonts, then
                    // the one in the Windows fonts folder; if font creation throws, it falls back
                    // to built-in Helvetica with CP1252, which has no CJK glyphs.
                    string resourceFontPath = Path.Combine(Appliance.StartupPath, "Resource", "Fonts", "simhei.ttf");
                    string systemFontPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf");
                    string fontPath = File.Exists(resourceFontPath) ? resourceFontPath : systemFontPath;
                    baseFont = BaseFont.CreateFont(fontPath, "Identity-H", false);
                }
                catch (Exception)
                {
                    baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                }
                Document document = new Document(PageSize.A4, 0, 0, 65, 65);

                pdfStream = new FileStream(pdfFile, FileMode.Create); // 关闭文档不会关闭文件流，导出后自行关闭
                PdfWriter writer = PdfWriter.GetInstance(document, pdfStream);
                writer.PageEvent = new HeaderEvent(baseFont);
                document.Open();
                // Must come after document.Open() and before any page is finished, because
                // HeaderEvent.OnEndPage places this template on every page and OnCloseDocument
                // fills in the total.
                HeaderEvent.tpl = writer.DirectContent.CreateTemplate(100, 100);

                PdfPTable table = new PdfPTable(4);
                table.SetWidths(new int[] { 25, 15, 15, 45 });
                Font font = new Font(baseFont, 10);

                // The title row is one grey cell spanning all four columns; the defaults are then
                // reset to single, white, left-aligned cells for the header and data rows.
                table.DefaultCell.Colspan = 4;
                table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                table.DefaultCell.BackgroundColor = new BaseColor(155, 155, 155);
                table.AddCell(new Paragraph(T._("审计"), font));

                table.DefaultCell.Colspan = 1;
                table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                table.DefaultCell.BackgroundColor = new BaseColor(255, 255, 255);
                table.AddCell(new Paragraph(T._("时间"), font));
                table.AddCell(new Paragraph(T._("用户名"), font));
                table.AddCell(new Paragraph(T._("操作"), font));
                table.AddCell(new Paragraph(T._("详情"), font));

                foreach (var row in rows)
                {
                    // Cells are looked up by column name and printed as displayed text; a missing
                    // column or a null FormattedValue throws, and the export returns false.
                    table.AddCell(new Paragraph(row.Cells["Time"].FormattedValue.ToString(), font));
                    table.AddCell(new Paragraph(row.Cells["Username"].FormattedValue.ToString(), font));
                    table.AddCell(new Paragraph(row.Cells["Action"].FormattedValue.ToString(), font));
                    table.AddCell(new Paragraph(row.Cells["Details"].FormattedValue.ToString(), font));
                }

                document.Add(table);
                document.Close();
                pdfStream.Close();
                return true;
            }
            catch (Exception)
            {
                if (pdfStream != null)
                    pdfStream.Close();
                return false;
            }
        }
    }
}
