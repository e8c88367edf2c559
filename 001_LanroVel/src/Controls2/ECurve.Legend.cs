/*
 * Draws the chart's legend, the cursor overlay and the report marks for the ECurve control.
 * drawMarkToJPG gathers the settings of every markControl on pnl_MarkFrom and saves bmpFrame to
 * GraphFileName. It then reloads that file, draws each mark's arrow, text box and text lines onto
 * it, and writes it back to the same path. drawLegend picks legend entries from the logger count
 * and CurveShowType and passes each to AddLegend. AddLegend lays labels out left to right in
 * flpLegend, using the shared running position legedLocationX. picGraph_Paint calls ImmediateData
 * for cur_x, then draws a vertical cursor line and, when set, the value text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Controls;
using LanroVel.Models;
using LanroVel.Utils;
using MarkControl;

namespace LanroVel.Controls2 {
    public partial class ECurve : UserControl {
        /// <summary>
        /// Returns false without touching the file when the panel has no children, when chkMark is
        /// unchecked, or when no child is a markControl. Otherwise it writes the annotated image to
        /// GraphFileName and returns true.
        /// </summary>
        public bool drawMarkToJPG() {
            if (this.pnl_MarkFrom.Controls.Count == 0 || !chkMark.Checked) {
                return false;
            }
            // markCollection is a shared field, so it is cleared and rebuilt from the controls now
            // on the panel; children of any other type are skipped.
            markCollection.Clear();
            foreach (Control userControl1 in this.pnl_MarkFrom.Controls) {
                if (userControl1 is markControl) {
                    markCollection.Add(((markControl)userControl1).CFG);
                }
            }
            if (markCollection.Count == 0) {
                return false;
            }
            // The 4x4 unfilled arrow cap sits only on descPen, which draws the arrow line; the box
            // edges below use plain 2px red pens without a cap.
            AdjustableArrowCap bigArrow = new AdjustableArrowCap(4, 4, false);
            Pen descPen = new Pen(Color.Red, 2f);
            descPen.CustomEndCap = bigArrow;
            //探头折线图区域
            bmpFrame.Save(LanroVel.Report.Define.GraphFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            Image image = Image.FromFile(LanroVel.Report.Define.GraphFileName);
            // This Bitmap constructor scales the loaded image to the panel's size, so mark
            // coordinates taken in panel space land on the right pixels.
            Bitmap bitmap = new Bitmap(image, (int)this.pnl_MarkFrom.Width, (int)this.pnl_MarkFrom.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // For each mark, p1-p2 is the text box's top edge, p3-p4 its bottom, p5-p6 its left,
            // p7-p8 its right, and p9 its top-left corner, where the text starts. The points live
            // outside the loop, so a direction outside 0-3 reuses the previous mark's box, or the
            // origin for the first mark.
            Point p1 = new Point(), p2 = new Point(), p3 = new Point(), p4 = new Point(), p5 = new Point(), p6 = new Point(), p7 = new Point(), p8 = new Point(), p9 = new Point();
            foreach (MarkControl.markControl.mrakControlCFG cfg in markCollection) {
                // A null entry returns false part way through; by then GraphFileName already holds
                // the unannotated JPEG.
                if (cfg == null) return false;
                // direction picks which corner of the box sits at the arrow start: 0 extends right
                // and down, 1 left and down, 2 right and up, 3 left and up. Example: parentPoint
                // (100,50), arrStart (10,5), txtWidth 60, txtHeight 30, direction 3 give anchor
                // (110,55), a box spanning x 50..110 and y 25..55, and p9 = (50,25).
                switch (cfg.direction) {
                    case 0:
                        p1.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p1.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p2.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p2.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p3.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p3.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;
                        p4.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p4.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;

                        p5.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p5.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p6.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p6.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;
                        p7.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p7.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p8.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p8.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;
                        p9.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p9.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        break;
                    case 1:
                        p1.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p1.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p2.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p2.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p3.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p3.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;
                        p4.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p4.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;

                        p5.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p5.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p6.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p6.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;
                        p7.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p7.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p8.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p8.Y = cfg.parentPoint.Y + cfg.arrStart.Y + cfg.txtHeight;
                        p9.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p9.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        break;
                    case 2:
                        p1.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p1.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p2.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p2.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p3.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p3.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p4.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p4.Y = cfg.parentPoint.Y + cfg.arrStart.Y;

                        p5.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p5.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p6.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p6.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p7.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p7.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p8.X = cfg.parentPoint.X + cfg.arrStart.X + cfg.txtWidth;
                        p8.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p9.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p9.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        break;
                    case 3:
                        p1.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p1.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p2.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p2.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p3.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p3.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p4.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p4.Y = cfg.parentPoint.Y + cfg.arrStart.Y;

                        p5.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p5.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p6.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p6.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p7.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p7.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        p8.X = cfg.parentPoint.X + cfg.arrStart.X;
                        p8.Y = cfg.parentPoint.Y + cfg.arrStart.Y;
                        p9.X = cfg.parentPoint.X + cfg.arrStart.X - cfg.txtWidth;
                        p9.Y = cfg.parentPoint.Y + cfg.arrStart.Y - cfg.txtHeight;
                        break;
                }
                // arrStart and arrStop are offsets from parentPoint; the arrowhead is drawn at the
                // arrStop end.
                graphics.DrawLine(descPen, cfg.parentPoint.X + cfg.arrStart.X, cfg.parentPoint.Y + cfg.arrStart.Y, cfg.parentPoint.X + cfg.arrStop.X, cfg.parentPoint.Y + cfg.arrStop.Y);
                graphics.DrawLine(new Pen(Color.Red, 2), p1.X, p1.Y, p2.X, p2.Y);
                graphics.DrawLine(new Pen(Color.Red, 2), p3.X, p3.Y, p4.X, p4.Y);
                graphics.DrawLine(new Pen(Color.Red, 2), p5.X, p5.Y, p6.X, p6.Y);
                graphics.DrawLine(new Pen(Color.Red, 2), p7.X, p7.Y, p8.X, p8.Y);

                // Each txtList entry goes at p9, moved down by fontHeight per line; with
                // fontHeight 12, the third line is drawn at p9.Y + 24.
                for (int txti = 0; txti < cfg.txtList.Count; txti++) {
                    graphics.DrawString(cfg.txtList[txti].ToString(), new Font("Arial", 8), new SolidBrush(Color.Red), p9.X, p9.Y + (txti * cfg.fontHeight));
                }
            }
            // Image.FromFile keeps GraphFileName locked until the image is disposed, so this must
            // run before the bitmap is saved to the same path.
            image.Dispose();
            // The result is written in BMP format under GraphFileName, replacing the JPEG saved
            // above.
            bitmap.Save(LanroVel.Report.Define.GraphFileName, System.Drawing.Imaging.ImageFormat.Bmp);
            bitmap.Dispose();
            graphics.Dispose();
            return true;
        }

        /// <summary>
        /// A true Pause value takes priority over the cell. Otherwise the cell's text is compared
        /// with the string form of the ErrorValue, USBTempVAL and LowDataVAL sentinels, and on a
        /// match the translated status label is returned. Only Value1 and Value2 get a unit suffix;
        /// other columns come back as plain text. The Pause column must hold a Boolean, or the cast
        /// throws.
        /// </summary>
        private string displayValue(DataRow originalRow, string columnName) {
            string resultValue = string.Empty;
            string symbol = string.Empty;
            if (columnName == "Value1") {
                symbol = Public.Sensor1Unit;
            } else if (columnName == "Value2") {
                symbol = Public.Sensor2Unit;
            }
            string cellValue = originalRow[columnName].ToString();
            if ((Boolean)originalRow["Pause"]) {
                resultValue = T._("暂停");
            } else {
                if (cellValue == ErrorValue.ToString()) {
                    resultValue = T._("NC");
                } else if (cellValue == USBTempVAL.ToString()) {
                    resultValue = T._("USB");
                } else if (cellValue == LowDataVAL.ToString()) {
                    resultValue = T._("低电压");
                } else {
                    resultValue = cellValue + symbol;
                }
            }
            return resultValue;
        }

        /// <summary>
        /// Fills a LableAndText with the curve colour and caption and makes it visible.
        /// </summary>
        private void dispalyCurveColor(Color curveColor, string curStr, LableAndText lbTxt) {
            lbTxt.CurveColour = curveColor;
            lbTxt.CurveText = curStr;
            lbTxt.Visible = true;
        }

        /// <summary>
        /// Finds y at a given x on the segment by linear interpolation; both endpoints count as
        /// inside. It returns false when x lies outside the segment's x range or when start.X
        /// equals end.X, so the division is never by zero. Example: start (0,10), end (10,30),
        /// abscissa 5 give x=5, y=20, _y=20*5/10=10, ordinate 20.
        /// </summary>
        bool TryGetOrdinateOnVectorByAbscissa(Point start, Point end, int abscissa, out int ordinate) {
            ordinate = 0;

            if ((start.X < end.X && (abscissa >= start.X && abscissa <= end.X)) ||
                (start.X > end.X && (abscissa <= start.X && abscissa >= end.X))) {
                int x = abscissa - start.X;
                int y = end.Y - start.Y;

                // Multiplying before dividing keeps integer truncation to a single step at the
                // end.
                int _y = y * x / (end.X - start.X);

                int ord = _y + start.Y;

                ordinate = ord;

                return true;
            } else
                return false;
        }

        /// <summary>
        /// Draws the plot rectangle from 5% to 95% of picGraph's width and from 10% of its height
        /// minus 5 to 90% plus 5. For 800x400 this is x 40..760 and y 35..365. Any exception is
        /// swallowed.
        /// </summary>
        private void drawFrame() {
            try {
                System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(154, 158, 165), 1.4f);
                graphFrame.DrawLine(pen, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.1) - 5, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.9) + 5);
                graphFrame.DrawLine(pen, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.1) - 5, (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.1) - 5);
                graphFrame.DrawLine(pen, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.9) + 5, (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.9) + 5);
                graphFrame.DrawLine(pen, (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.1) - 5, (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.9) + 5);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Toggling the limit-line checkbox rebuilds the whole graph from the current logger list.
        /// </summary>
        private void chkShowLimitLines_CheckedChanged(object sender, EventArgs e) {
            GetGraph(DataLoggerEntityList);
        }
        
        /// <summary>
        /// Draws nothing unless a logger list exists and both lineDisplay and IsInGraphs are true.
        /// The cursor line uses the same vertical extent as drawFrame. An empty list makes the [0]
        /// index throw, which the empty catch absorbs.
        /// </summary>
        private void picGraph_Paint(object sender, PaintEventArgs e) {
            try {
                if (DataLoggerEntityList == null || !lineDisplay || !IsInGraphs) return;
                if (DataLoggerEntityList[0].RecordDT != null) {
                    ImmediateData(cur_x);
                    e.Graphics.DrawLine(Pens.Red, cur_x, (int)(picGraph.Height * 0.1) - 5, cur_x, (int)(picGraph.Height * 0.9) + 5);
                    // The three-line text (number, value, time) appears only when immediateValue
                    // is non-empty and overstep is true; both sides of & are evaluated.
                    if (immediateValue != string.Empty & overstep) {
                        PointF point = new PointF(immediateX, immediateY);
                        drawImmediatelyValue = immediateNum + "\r\n" + immediateValue + "\r\n" + immediateTime;
                        e.Graphics.DrawString(drawImmediatelyValue, new Font("Arial", 8), new SolidBrush(Color.Red), point);
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// With a single logger, show types 0 and 3 give both sensors, the fault dots and the light
        /// symbol when available. Type 1 shows sensor 1 with its upper and lower limits, and type 2
        /// does the same for sensor 2. With any other count, including zero, there is one text-only
        /// entry: sensor 2 for type 2, otherwise sensor 1. Every branch adds only when
        /// IsRedrawLegends is true, and exceptions are swallowed.
        /// </summary>
        private void drawLegend() {
            try {
                if (DataLoggerEntityList.Count == 1) {
                    if (CurveShowType == 0) {
                        if (IsRedrawLegends) {
                            AddLegend(Public.Sensor1Name + Public.Sensor1Unit, MarkDescTem.Color, 1);
                            AddLegend(Public.Sensor2Name + Public.Sensor2Unit, MarkDescHum.Color, 1);
                            AddLegend(T._("故障"), ErrorPen.Color, 2);
                            if (DataLoggerEntityList[0].IlluminationAviable)
                                AddLegend(T._("光照"), Color.Red, 3);
                        }
                    } else if (CurveShowType == 3) {
                        if (IsRedrawLegends) {
                            AddLegend(Public.Sensor1Name + Public.Sensor1Unit, MarkDescTem.Color, 1);
                            AddLegend(Public.Sensor2Name + Public.Sensor2Unit, MarkDescHum.Color, 1);
                            AddLegend(T._("故障"), ErrorPen.Color, 2);
                            if (DataLoggerEntityList[0].IlluminationAviable)
                                AddLegend(T._("光照"), Color.Red, 3);
                        }
                    } else if (CurveShowType == 1) {
                        if (IsRedrawLegends) {
                            AddLegend(Public.Sensor1Name + Public.Sensor1Unit, MarkDescTem.Color, 1);
                            AddLegend(T._("上限"), AlarmUpTemPen.Color, 1);
                            AddLegend(T._("下限"), AlarmDownTemPen.Color, 1);
                            AddLegend(T._("故障"), ErrorPen.Color, 2);
                            if (DataLoggerEntityList[0].IlluminationAviable)
                                AddLegend(T._("光照"), Color.Red, 3);
                        }
                    } else if (CurveShowType == 2) {
                        if (IsRedrawLegends) {
                            AddLegend(Public.Sensor2Name + Public.Sensor2Unit, MarkDescHum.Color, 1);
                            AddLegend(T._("上限"), AlarmUpHumPen.Color, 1);
                            AddLegend(T._("下限"), AlarmDownHumPen.Color, 1);
                            AddLegend(T._("故障"), ErrorPen.Color, 2);
                            if (DataLoggerEntityList[0].IlluminationAviable)
                                AddLegend(T._("光照"), Color.Red, 3);
                        }
                    }
                } else {
                    if (CurveShowType == 2) {
                        if (IsRedrawLegends) {
                            AddLegend(Public.Sensor2Name + Public.Sensor2Unit, FramePen.Color, 0);
                        }
                    } else {
                        if (IsRedrawLegends) {
                            AddLegend(Public.Sensor1Name + Public.Sensor1Unit, FramePen.Color, 0);
                        }
                    }
                }
            } catch (Exception) {
            }
        }
        

        /// <summary>
        /// The first entry in an empty flpLegend adds a blank spacer 5% of picGraph's width,
        /// matching the frame's left line. legedLocationX then advances past each label. Type 0
        /// adds text only; types 1-3 add a marker plus a 20px gap. Example: width 800 gives a 40px
        /// spacer, 60px of text puts a type-1 bar at 100, and the next entry starts at 140.
        /// </summary>
        private void AddLegend(string text, Color color, int legendType) {
            if (flpLegend.Controls.Count == 0) {
                Label lb = new Label();
                lb.Text = "";
                lb.AutoSize = false;
                lb.Size = new Size((int)(picGraph.Width * 0.05), 2);
                flpLegend.Controls.Add(lb);
                lb.Location = new Point(0, 0);
                legedLocationX = lb.Width;
            }
            Label lbTxt = new Label();
            lbTxt.Text = text;
            lbTxt.Font = FrameFont;
            lbTxt.AutoSize = true;
            flpLegend.Controls.Add(lbTxt);
            // For PDF export, labels sit at the top and markers are centred on the text label's
            // height; otherwise both are centred on flpLegend's height.
            if (IsExportPdf) {
                lbTxt.Location = new Point(legedLocationX, 0);
            } else {
                lbTxt.Location = new Point(legedLocationX, (flpLegend.Height - lbTxt.Height) / 2);
            }
            legedLocationX += lbTxt.Width;
            Label lb1 = new Label();
            if (legendType == 1) {
                lb1.Text = "";
                lb1.BackColor = color;
                lb1.Font = FrameFont;
                lb1.AutoSize = false;
                lb1.Size = new Size(20, 2);
                flpLegend.Controls.Add(lb1);
                if (IsExportPdf) {
                    lb1.Location = new Point(legedLocationX, (lbTxt.Height - lb1.Height) / 2);
                } else {
                    lb1.Location = new Point(legedLocationX, (flpLegend.Height - lb1.Height) / 2);
                }
                legedLocationX += lb1.Width + 20;
            } else if (legendType == 2) {
                lb1.Text = "••••••";
                lb1.BackColor = Color.Transparent;
                lb1.ForeColor = color;
                lb1.Font = FrameFont;
                lb1.TextAlign = ContentAlignment.MiddleLeft;
                lb1.AutoSize = true;
                flpLegend.Controls.Add(lb1);
                if (IsExportPdf) {
                    lb1.Location = new Point(legedLocationX, (lbTxt.Height - lb1.Height) / 2);
                } else {
                    lb1.Location = new Point(legedLocationX, (flpLegend.Height - lb1.Height) / 2);
                }
                legedLocationX += lb1.Width + 20;
            } else if (legendType == 3) {
                lb1.Text = Default.illuminationSymbol;
                lb1.BackColor = Color.Transparent;
                lb1.ForeColor = color;
                // The light symbol uses FrameFont's family at a fixed size of 12, not FrameFont's
                // own size.
                lb1.Font = new Font(FrameFont.FontFamily.Name, 12);
                lb1.AutoSize = true;
                flpLegend.Controls.Add(lb1);
                if (IsExportPdf) {
                    lb1.Location = new Point(legedLocationX, (lbTxt.Height - lb1.Height) / 2);
                } else {
                    lb1.Location = new Point(legedLocationX, (flpLegend.Height - lb1.Height) / 2);
                }
                legedLocationX += lb1.Width + 20;
            }
        }
    }
}
