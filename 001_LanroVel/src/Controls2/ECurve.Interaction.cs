/*
 * Handles user input on the curve chart: right-click menu, zoom and stretch buttons, pan, axis and
 * sensor radio buttons, refresh timers, JPG export and an overlay mode for drawing marks. Every
 * handler works on shared view state: xAxisOnePerCent (x units per 1% of plot width),
 * yAxisPracticalScaleT, the x centre (xAxisCentreTime or xAxisCentreID), the y centres and, when
 * limit lines show, explicit Y min/max bounds. A handler changes that state, calls drawGraph to
 * render into bmpFrame, then shows bmpFrame on picGraph. positioningID turns a pixel column into a
 * row index by binary search, and filterData uses two such indices to cut RecordDT down to the
 * chosen range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Models;
using MarkControl;

namespace LanroVel.Controls2
{
	public partial class ECurve : UserControl
	{
		/// <summary>
		/// The context menu opens at the cursor, and Control.MousePosition is already in screen
		/// coordinates, which is what Show(int, int) expects.
		/// </summary>
		private void picGraph_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right)
				{
					cmsItems.Show(Control.MousePosition.X, Control.MousePosition.Y);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Rebuilds bmpFrame and paints it straight onto picGraph on every tick. The old Graphics
		/// is disposed before a new one is made, so each tick releases the previous device context.
		/// A single entry with no RecordDT means there is no data yet, so that branch skips the
		/// cursor line.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (DataLoggerEntityList.Count == 1 && DataLoggerEntityList[0].RecordDT == null)
			{
				drawGraph(XAxisStyle);
				if (graph_pic != null)
				{
					graph_pic.Dispose();
				}
				graph_pic = picGraph.CreateGraphics();
				graph_pic.DrawImage(bmpFrame, 0, 0);
			}
			else
			{
				drawGraph(XAxisStyle);
				if (graph_pic != null)
				{
					graph_pic.Dispose();
				}
				graph_pic = picGraph.CreateGraphics();
				graph_pic.DrawImage(bmpFrame, 0, 0);
				// The band from 10% of height minus 5 to 90% plus 5 is the plot area. With a
				// height of 400 the silver cursor runs from y 35 to y 365.
				if (lineDisplay & IsInGraphs)
				{
					graph_pic.DrawLine(Pens.Silver, cur_x, (int)((double)picGraph.Height * 0.1) - 5, cur_x, (int)((double)picGraph.Height * 0.9) + 5);
				}
			}
		}

		private void picGraph_MouseLeave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Widens the visible x range by 1.5x. It stops once 20% of the width would already cover
		/// the whole data span, in seconds for the time axis or in IDs for the ID axis. Example: a
		/// span of 3600 s with xAxisOnePerCent 200 gives 4000 &gt; 3600, so nothing changes.
		/// </summary>
		private void pic_XCompress_Click(object sender, EventArgs e)
		{
			try
			{
				if (XAxisStyle == 0)
				{
					if ((double)(xAxisOnePerCent * 20f) > (double)Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest))
					{
						return;
					}
				}
				else if ((double)(xAxisOnePerCent * 20f) > (double)(xAxisIDMax - xAxisIDMin))
				{
					return;
				}
				IsRedrawLegends = false;
				xAxisOnePerCent *= 1.5f;
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				graph_pic.DrawImage(bmpFrame, 0, 0);
				// Pixels drawn through CreateGraphics are lost on the next repaint. Setting Image
				// keeps the frame on screen.
				picGraph.Image = bmpFrame;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Zooms out on both axes by 1.5x. The y guard stops once truncate(yAxisPracticalScaleT *
		/// 80) passes 110, so a scale of 1.5 (120) is refused. The x guard is the same as in
		/// pic_XCompress.
		/// </summary>
		private void pic_Diminish_Click(object sender, EventArgs e)
		{
			try
			{
				if (Math.Truncate(yAxisPracticalScaleT * 80f) > 110.0)
				{
					return;
				}
				if (XAxisStyle == 0)
				{
					if ((double)(xAxisOnePerCent * 20f) > (double)Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest))
					{
						return;
					}
				}
				else if ((double)(xAxisOnePerCent * 20f) > (double)(xAxisIDMax - xAxisIDMin))
				{
					return;
				}
				IsRedrawLegends = false;
				xAxisOnePerCent *= 1.5f;
				yAxisPracticalScaleT *= 1.5f;
				// Limit-line mode keeps explicit bounds, so each one is widened by 20%. A
				// non-negative minimum is divided so it moves toward zero, and a negative one is
				// multiplied so it moves further down. Example: -10..40 becomes -12..48.
				if (LanroVel.Consts.Public.showLimitLines)
				{
					YAxisMaxValueTemp *= 1.2f;
					if (YAxisMinValueTemp >= 0f)
					{
						YAxisMinValueTemp /= 1.2f;
					}
					else
					{
						YAxisMinValueTemp *= 1.2f;
					}
					YAxisMaxValueHumi *= 1.2f;
					YAxisMinValueHumi /= 1.2f;
					// Rescales pixels per 0.1 unit. The range is cut into 11 steps rounded to one
					// decimal, and the plot band is split into 12. With GraphHeight 500 the band
					// runs from 45 to 455, so num is 410 and num2 is about 34.17. A range of
					// -12..48 gives a step of 60/11, about 5.45, rounded to 5.5, so
					// YAxisOneTenthTemp is 34.17 / 55, about 0.621.
					float a = (float)Math.Round((double)((YAxisMaxValueTemp - YAxisMinValueTemp) / 11f), 1);
					int num = Math.Abs((int)((double)GraphHeight * 0.1) - 5 - ((int)((double)GraphHeight * 0.9) + 5));
					float num2 = (float)num / 12f;
					YAxisOneTenthTemp = num2 / (a * 10f);
					a = (float)Math.Round((double)((YAxisMaxValueHumi - YAxisMinValueHumi) / 11f), 1);
					YAxisOneTenthHumi = num2 / (a * 10f);
				}
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				graph_pic.DrawImage(bmpFrame, 0, 0);
				picGraph.Image = bmpFrame;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so the Checked test makes only the newly
		/// selected axis run. initFinish blocks the handler during setup. The choice is written to
		/// both the control and Public, and getCruveParamete recomputes the axis parameters before
		/// drawGraph uses them.
		/// </summary>
		private void rdbtTime_CheckedChanged(object sender, EventArgs e)
		{
			if (rdbtTime.Checked && initFinish && DataLoggerEntityList != null)
			{
				XAxisStyle = 0;
				LanroVel.Consts.Public.XAxisStyle = 0;
				getCruveParamete(XAxisStyle, CurveShowType);
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				picGraph.Image = bmpFrame;
				SaveBtmp();
			}
		}

		private void rdbtID_CheckedChanged(object sender, EventArgs e)
		{
			if (rdbtID.Checked && initFinish && DataLoggerEntityList != null)
			{
				XAxisStyle = 1;
				LanroVel.Consts.Public.XAxisStyle = 1;
				getCruveParamete(XAxisStyle, CurveShowType);
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				picGraph.Image = bmpFrame;
				SaveBtmp();
			}
		}

		/// <summary>
		/// Sets the curve selection to code 1, which is the first sensor. Code 2 is the second
		/// sensor and 0 is both. Listeners get the new code through ECurveShowTypeChanged once the
		/// redraw and SaveBtmp are done.
		/// </summary>
		private void rdbtTemp_CheckedChanged(object sender, EventArgs e)
		{
			if (initFinish && DataLoggerEntityList != null)
			{
				CurveShowType = 1;
				LanroVel.Consts.Public.CurveShowType = 1;
				getCruveParamete(XAxisStyle, CurveShowType);
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				picGraph.Image = bmpFrame;
				SaveBtmp();
				if (this.ECurveShowTypeChanged != null)
				{
					this.ECurveShowTypeChanged(CurveShowType);
				}
			}
		}

		private void rdbtHumi_CheckedChanged(object sender, EventArgs e)
		{
			if (initFinish && DataLoggerEntityList != null)
			{
				CurveShowType = 2;
				LanroVel.Consts.Public.CurveShowType = 2;
				getCruveParamete(XAxisStyle, CurveShowType);
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				picGraph.Image = bmpFrame;
				SaveBtmp();
				if (this.ECurveShowTypeChanged != null)
				{
					this.ECurveShowTypeChanged(CurveShowType);
				}
			}
		}

		private void rdbtTAndH_CheckedChanged(object sender, EventArgs e)
		{
			if (initFinish && DataLoggerEntityList != null)
			{
				CurveShowType = 0;
				LanroVel.Consts.Public.CurveShowType = 0;
				getCruveParamete(XAxisStyle, CurveShowType);
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				picGraph.Image = bmpFrame;
				SaveBtmp();
				if (this.ECurveShowTypeChanged != null)
				{
					this.ECurveShowTypeChanged(CurveShowType);
				}
			}
		}

		private void picGraph_MouseDoubleClick(object sender, MouseEventArgs e)
		{
		}

		private void picGraph_MouseEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Repaints the cached frame and the live overlay without calling drawGraph.
		/// </summary>
		private void timRefresh_Tick(object sender, EventArgs e)
		{
			DrawImmediatelyData();
		}

		private void picGraph_Move(object sender, EventArgs e)
		{
		}

		private void CombineImages(string toPath)
		{
			try
			{
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Export runs only when at least one logger entry exists. On any failure the wait cursor
		/// is reset and a failure message is shown instead of the success message.
		/// </summary>
		private void picExportJpg_Click(object sender, EventArgs e)
		{
			try
			{
				if (DataLoggerEntityList.Count > 0)
				{
					SaveFileDialog saveFileDialog = new SaveFileDialog();
					saveFileDialog.DefaultExt = "jpg";
					saveFileDialog.Filter = "JPG Files (*.jpg)|*.jpg";
					saveFileDialog.FilterIndex = 1;
					saveFileDialog.RestoreDirectory = true;
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						base.Cursor = Cursors.WaitCursor;
						CombineImagesWithLegend(saveFileDialog.FileName);
						base.Cursor = Cursors.Default;
						Utils.Message.ShowInfo(T._("文件保存成功"));
					}
				}
			}
			catch (Exception)
			{
				base.Cursor = Cursors.Default;
				Utils.Message.ShowInfo(T._("文件保存失败"));
			}
		}

		/// <summary>
		/// Swaps in the pressed image, and MouseUp puts the normal one back.
		/// </summary>
		private void picExportJpg_MouseDown(object sender, MouseEventArgs e)
		{
			picExportJpg.Image = Properties.Resources.jpg2;
		}

		private void picExportJpg_MouseUp(object sender, MouseEventArgs e)
		{
			picExportJpg.Image = Properties.Resources.jpg1;
		}

		private void btn_Mark_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Zooms in on both axes by 1.5x. It is refused when yAxisPracticalScaleT * 80 is below 2,
		/// or when 100% of the width would show fewer x units than xAxisIntervalMin. The same x
		/// test applies to both axis styles.
		/// </summary>
		private void pic_Largen_Click(object sender, EventArgs e)
		{
			try
			{
				if (yAxisPracticalScaleT * 80f < 2f)
				{
					return;
				}
				if (XAxisStyle == 0)
				{
					if ((double)(xAxisOnePerCent * 100f) < (double)xAxisIntervalMin)
					{
						return;
					}
				}
				else if ((double)(xAxisOnePerCent * 100f) < (double)xAxisIntervalMin)
				{
					return;
				}
				IsRedrawLegends = false;
				xAxisOnePerCent /= 1.5f;
				yAxisPracticalScaleT /= 1.5f;
				// Does the reverse of pic_Diminish's bound change, narrowing each bound by 20%.
				// Example: -12..48 becomes -10..40, so one zoom out followed by one zoom in
				// restores the bounds, apart from float rounding.
				if (LanroVel.Consts.Public.showLimitLines)
				{
					if (YAxisMinValueTemp >= 0f)
					{
						YAxisMinValueTemp *= 1.2f;
					}
					else
					{
						YAxisMinValueTemp /= 1.2f;
					}
					YAxisMaxValueTemp /= 1.2f;
					YAxisMaxValueHumi /= 1.2f;
					YAxisMinValueHumi *= 1.2f;
					float a = (float)Math.Round((double)((YAxisMaxValueTemp - YAxisMinValueTemp) / 11f), 1);
					int num = Math.Abs((int)((double)GraphHeight * 0.1) - 5 - ((int)((double)GraphHeight * 0.9) + 5));
					float num2 = (float)num / 12f;
					YAxisOneTenthTemp = num2 / (a * 10f);
					a = (float)Math.Round((double)((YAxisMaxValueHumi - YAxisMinValueHumi) / 11f), 1);
					YAxisOneTenthHumi = num2 / (a * 10f);
				}
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				graph_pic.DrawImage(bmpFrame, 0, 0);
				picGraph.Image = bmpFrame;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Shrinks the visible x range only. Its floor, 3 * xAxisIntervalMin per full width, is
		/// three times stricter than pic_Largen's.
		/// </summary>
		private void pic_XStretch_Click(object sender, EventArgs e)
		{
			try
			{
				if (xAxisOnePerCent * 100f < (float)(3 * xAxisIntervalMin))
				{
					return;
				}
				IsRedrawLegends = false;
				xAxisOnePerCent /= 1.5f;
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				graph_pic.DrawImage(bmpFrame, 0, 0);
				picGraph.Image = bmpFrame;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Pans by a pixel delta. The x delta becomes a fraction of the width times 100 times the
		/// units per percent, truncated to whole seconds or IDs. Example: width 1000, dx 50 and
		/// xAxisOnePerCent 36 give 180 s. Y is subtracted because screen y grows downward. The
		/// caller gets bmpFrame, which is the previous frame if drawing throws.
		/// </summary>
		public Bitmap CurveMove(int X, List<bool> allowDrawC, Point point_change)
		{
			try
			{
				if (XAxisStyle == 0)
				{
					xAxisCentreTime = xAxisCentreTime.AddSeconds((int)((float)point_change.X / (float)picGraph.Width * 100f * xAxisOnePerCent));
				}
				else
				{
					xAxisCentreID += (int)((float)point_change.X / (float)picGraph.Width * 100f * xAxisOnePerCent);
				}
				yAxisCentralT -= (float)point_change.Y / (float)picGraph.Height * 100f * yAxisPracticalScaleT;
				yAxisCentralH -= (float)point_change.Y / (float)picGraph.Height * 100f * yAxisPracticalScaleH;
				drawGraph(XAxisStyle);
				return bmpFrame;
			}
			catch (Exception)
			{
				return bmpFrame;
			}
		}

		/// <summary>
		/// Maps a pixel column to a 0-based row index in the first logger's RecordDT. The bounds
		/// come from Id - 1, which treats Ids as a run starting at 1. The offset from centre is
		/// (XWidthDivision * x / width - XWidthDivision / 2) * xAxisOnePerCent. Example: division
		/// 100, width 1000, x 750 and 36 units per percent give (75 - 50) * 36 = 900.
		/// </summary>
		private int positioningID(int coordinates)
		{
			int num = Convert.ToInt32(DataLoggerEntityList[0].RecordDT.Rows[0]["Id"]) - 1;
			int num2 = Convert.ToInt32(DataLoggerEntityList[0].RecordDT.Rows[DataLoggerEntityList[0].RecordsNumberRead - 1]["Id"]) - 1;
			int num3 = num;
			int num4 = (int)Math.Truncate((num - num3 + (num2 - num3)) / 2.0);
			int num5 = (int)Math.Round((double)((XWidthDivision * (float)coordinates / (float)picGraph.Width - XWidthDivision / 2f) * xAxisOnePerCent), 0);
			if (XAxisStyle == 0)
			{
				DateTime t = xAxisCentreTime.AddSeconds(num5);
				// With only two rows there is nothing to bisect. An exact match on the last row
				// gives 1, and anything else gives 0.
				if (DataLoggerEntityList[0].RecordsNumberRead == 2)
				{
					if (t == (DateTime)DataLoggerEntityList[0].RecordDT.Rows[num2]["Time"])
					{
						num = 1;
					}
					else
					{
						num = 0;
					}
				}
				else
				{
					// Bisects while the bracket is wider than one row. A target outside the
					// first-to-last time range returns 0, the same value as a hit on row 0. An
					// exact match on the upper bound sets num to num2, which ends the loop.
					// Otherwise the lower bracket row is returned.
					while (num + 1 < num2)
					{
						if (t < (DateTime)DataLoggerEntityList[0].RecordDT.Rows[0]["Time"] || t > (DateTime)DataLoggerEntityList[0].RecordDT.Rows[DataLoggerEntityList[0].RecordsNumberRead - 1]["Time"])
						{
							return 0;
						}
						num4 = (num + num2) / 2;
						if (t > (DateTime)DataLoggerEntityList[0].RecordDT.Rows[num4]["Time"])
						{
							num = num4;
						}
						else
						{
							num2 = num4;
						}
						if (t == (DateTime)DataLoggerEntityList[0].RecordDT.Rows[num2]["Time"])
						{
							num = num2;
						}
					}
				}
			}
			else
			{
				// The ID axis uses the same search, with the centre ID plus the offset as the
				// target.
				int num6 = xAxisCentreID + num5;
				if (DataLoggerEntityList[0].RecordsNumberRead == 2)
				{
					if (num6 == (int)DataLoggerEntityList[0].RecordDT.Rows[num2]["Id"])
					{
						num = 1;
					}
					else
					{
						num = 0;
					}
				}
				else
				{
					while (num + 1 < num2)
					{
						if (num6 < (int)DataLoggerEntityList[0].RecordDT.Rows[0]["Id"] || num6 > (int)DataLoggerEntityList[0].RecordDT.Rows[DataLoggerEntityList[0].RecordsNumberRead - 1]["Id"])
						{
							return 0;
						}
						num4 = (num + num2) / 2;
						if (num6 > (int)DataLoggerEntityList[0].RecordDT.Rows[num4]["Id"])
						{
							num = num4;
						}
						else
						{
							num2 = num4;
						}
						if (num6 == (int)DataLoggerEntityList[0].RecordDT.Rows[num2]["Id"])
						{
							num = num2;
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Zero from either end means out of range or row 0. In that case RecordDT stays unfiltered
		/// and false is returned.
		/// </summary>
		private bool filterData(int startPointX, int stopPointX)
		{
			selectedStartID = positioningID(startPointX);
			selectedStopID = positioningID(stopPointX);
			selectedRecordTotal = Math.Abs(selectedStopID) - Math.Abs(selectedStartID);
			if (selectedStartID != 0 && selectedStopID != 0)
			{
				return filterCommand(selectedStartID, selectedStopID);
			}
			return false;
		}

		/// <summary>
		/// The DataView row filter keeps Ids inside the inclusive bounds, and ToTable copies those
		/// rows into a new table. Ids are renumbered 1..n so that positioningID's Id - 1 indexing
		/// still holds. Example: Ids 10..14 become 1..5. An empty result leaves RecordDT unchanged.
		/// </summary>
		private bool filterCommand(int startID, int stopID)
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("ID>= '" + startID + "' and ID<='" + stopID + "'");
				DataView defaultView = DataLoggerEntityList[0].RecordDT.DefaultView;
				defaultView.RowFilter = stringBuilder.ToString();
				newDT = defaultView.ToTable();
				if (newDT.Rows.Count > 0)
				{
					for (int i = 0; i < newDT.Rows.Count; i++)
					{
						newDT.Rows[i]["Id"] = i + 1;
					}
					DataLoggerEntityList[0].RecordDT = newDT;
				}
				else
				{
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void loadLang()
		{
			rdbtID.Text = T._("序号");
			rdbtTime.Text = T._("时间");
			label1.Text = T._("传感器类型：");
			label2.Text = T._("X轴：");
			chkShowLimitLines.Text = T._("显示报警线");
			rdbtTemp.Text = LanroVel.Consts.Public.Sensor1Name;
			rdbtHumi.Text = LanroVel.Consts.Public.Sensor2Name;
			rdbtTAndH.Text = LanroVel.Consts.Public.Sensor1Name + " & " + LanroVel.Consts.Public.Sensor2Name;
			tsProbeMode.Text = T._("传感器类型：");
			tsTemp.Text = LanroVel.Consts.Public.Sensor1Name;
			tsHumi.Text = LanroVel.Consts.Public.Sensor2Name;
			// Menu items use "&&" because a single & in ToolStrip text marks a mnemonic key.
			tsTAndH.Text = LanroVel.Consts.Public.Sensor1Name + " && " + LanroVel.Consts.Public.Sensor2Name;
			tsShowLimitLines.Text = T._("显示报警线");
			tsDisplayLine.Text = T._("显示即时数据直线");
		}

		/// <summary>
		/// Pans like CurveMove and also updates picGraph. In limit-line mode the explicit bounds
		/// shift by dy / pixels-per-tenth / 10 units. Example: dy 31 with YAxisOneTenthTemp 0.621
		/// gives 31 / 0.621 / 10, about 5 units.
		/// </summary>
		private void curveMove(int X, Point point_change)
		{
			try
			{
				IsRedrawLegends = false;
				if (XAxisStyle == 0)
				{
					xAxisCentreTime = xAxisCentreTime.AddSeconds((int)((float)point_change.X / (float)picGraph.Width * 100f * xAxisOnePerCent));
				}
				else
				{
					xAxisCentreID += (int)((float)point_change.X / (float)picGraph.Width * 100f * xAxisOnePerCent);
				}
				yAxisCentralT -= (float)point_change.Y / (float)picGraph.Height * 100f * yAxisPracticalScaleT;
				yAxisCentralH -= (float)point_change.Y / (float)picGraph.Height * 100f * yAxisPracticalScaleH;
				if (LanroVel.Consts.Public.showLimitLines)
				{
					YAxisMaxValueTemp -= (float)(point_change.Y / YAxisOneTenthTemp / 10f);
					YAxisMinValueTemp -= (float)(point_change.Y / YAxisOneTenthTemp / 10f);
					YAxisMaxValueHumi -= (float)(point_change.Y / YAxisOneTenthHumi / 10f);
					YAxisMinValueHumi -= (float)(point_change.Y / YAxisOneTenthHumi / 10f);
				}
				drawGraph(XAxisStyle);
				graph_pic = picGraph.CreateGraphics();
				picGraph.Image = bmpFrame;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Redraws the cached frame, then a red cursor plus a text block with number, value and
		/// time. The text appears only when immediateValue is non-empty and overstep is set. If
		/// graph_pic has not been created yet, the exception is swallowed and nothing is drawn.
		/// </summary>
		private void DrawImmediatelyData()
		{
			try
			{
				graph_pic.DrawImage(bmpFrame, 0, 0);
				if (lineDisplay & DataLoggerEntityList[0].RecordDT != null & IsInGraphs)
				{
					graph_pic.DrawLine(Pens.Red, cur_x, (int)((double)picGraph.Height * 0.1) - 5, cur_x, (int)((double)picGraph.Height * 0.9) + 5);
					if (immediateValue != string.Empty && overstep)
					{
						PointF point = new PointF(immediateX, immediateY);
						drawImmediatelyValue = immediateNum + Environment.NewLine + immediateValue + Environment.NewLine + immediateTime;
						graph_pic.DrawString(drawImmediatelyValue, new Font("Arial", 8f), new Pen(Color.Red, 1f).Brush, point);
					}
				}
				ImmediateData(cur_x);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Toggles mark mode. Entering disables the zoom and restore buttons, covers pnlGraph with
		/// a transparent panel and shows bmpFrame behind it as the background. Handlers are removed
		/// before being added so that repeated entries do not attach duplicates. Leaving hides the
		/// panel and clears picGraph.Image, but marks stay as children of the panel.
		/// </summary>
		private void markInitialition()
		{
			try
			{
				if (!isMark)
				{
					isMark = true;
					pic_XStretch.Enabled = false;
					pic_XCompress.Enabled = false;
					pic_Largen.Enabled = false;
					pic_Diminish.Enabled = false;
					pic_Restore.Enabled = false;
					markCount = 0;
					pnl_MarkFrom.Location = new Point(0, 0);
					pnl_MarkFrom.Width = pnlGraph.Width;
					pnl_MarkFrom.Height = pnlGraph.Height;
					pnl_MarkFrom.MouseDown -= pnl_MarkFrom_MouseDown;
					pnl_MarkFrom.MouseMove -= pnl_MarkFrom_MouseMove;
					pnl_MarkFrom.MouseUp -= pnl_MarkFrom_MouseUp;
					pnl_MarkFrom.Click -= pnl_MarkFrom_Click;
					pnl_MarkFrom.MouseDown += pnl_MarkFrom_MouseDown;
					pnl_MarkFrom.MouseMove += pnl_MarkFrom_MouseMove;
					pnl_MarkFrom.MouseUp += pnl_MarkFrom_MouseUp;
					pnl_MarkFrom.Click += pnl_MarkFrom_Click;
					pnl_MarkFrom.Visible = true;
					pnl_MarkFrom.BackColor = Color.Transparent;
					pnl_MarkFrom.ImeMode = ImeMode.On;
					picGraph.BackgroundImage = bmpFrame;
					picGraph.Controls.Add(pnl_MarkFrom);
				}
				else
				{
					isMark = false;
					pic_XStretch.Enabled = true;
					pic_XCompress.Enabled = true;
					pic_Largen.Enabled = true;
					pic_Diminish.Enabled = true;
					pic_Restore.Enabled = true;
					pnl_MarkFrom.Visible = false;
					picGraph.Image = null;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Sums the widths and margins of every other item in the flow panel. It then pads
		/// tlpRightButtons on the left so its right edge lands at 95% of the graph width. Example:
		/// width 1000, others 500 and buttons 200 give a margin of 250. A negative result leaves
		/// the margin unchanged.
		/// </summary>
		private void AlignRight()
		{
			int num = 0;
			foreach (Control control in flpnlItems.Controls)
			{
				if (!(control == tlpRightButtons))
				{
					num += control.Margin.Left + control.Width + control.Margin.Right;
				}
			}
			num = (int)((double)picGraph.Width * 0.95) - num - tlpRightButtons.Width;
			if (num >= 0)
			{
				tlpRightButtons.Margin = new Padding(num, tlpRightButtons.Margin.Top, tlpRightButtons.Margin.Right, tlpRightButtons.Margin.Bottom);
			}
		}

		private void Curve_Load(object sender, EventArgs e)
		{
			try
			{
				// The 5% left margin matches the 95% right edge in AlignRight. AlignRight counts
				// this margin, so it must be called after it is set.
				Padding margin = new Padding((int)((double)picGraph.Width * 0.05), pic_XStretch.Margin.Top, pic_XStretch.Margin.Right, pic_XStretch.Margin.Bottom);
				pic_XStretch.Margin = margin;
				AlignRight();
			}
			catch (Exception)
			{
			}
		}

		private void chkMark_CheckedChanged(object sender, EventArgs e)
		{
			markInitialition();
		}

		private void pnl_MarkFrom_MouseMove(object sender, MouseEventArgs e)
		{
			if (MouseIsDown)
			{
				ResizeToRectangle(e.Location);
			}
		}

		/// <summary>
		/// Capturing the mouse and clipping the cursor keep the drag inside the panel. The start
		/// point is saved for the size test on release.
		/// </summary>
		private void pnl_MarkFrom_MouseDown(object sender, MouseEventArgs e)
		{
			MouseIsDown = true;
			DrawStart(e.Location);
			markControlStart.X = e.Location.X;
			markControlStart.Y = e.Location.Y;
		}

		/// <summary>
		/// The last DrawRectangle erases the final rubber-band frame, since drawing the same
		/// reversible frame twice removes it. A mark is created only when the drag exceeds 20 px in
		/// both directions.
		/// </summary>
		private void pnl_MarkFrom_MouseUp(object sender, MouseEventArgs e)
		{
			pnl_MarkFrom.Capture = false;
			Cursor.Clip = Rectangle.Empty;
			MouseIsDown = false;
			DrawRectangle();
			int num = Math.Abs(e.Location.X - markControlStart.X);
			int num2 = Math.Abs(e.Location.Y - markControlStart.Y);
			if (num > 20 && num2 > 20)
			{
				// Direction codes are 0 for down-right, 1 for down-left, 2 for up-right and 3 for
				// up-left. The start point moves to the top-left corner, which makes the shifted
				// difference zero, so later tests cannot match again. Example: from (100,100) to
				// (60,150), the start becomes (60,100) with direction 1.
				if (e.Location.X - markControlStart.X > 0 && e.Location.Y - markControlStart.Y > 0)
				{
					direction = 0;
				}
				if (e.Location.X - markControlStart.X < 0 && e.Location.Y - markControlStart.Y > 0)
				{
					markControlStart.X -= num;
					direction = 1;
				}
				if (e.Location.X - markControlStart.X > 0 && e.Location.Y - markControlStart.Y < 0)
				{
					markControlStart.Y -= num2;
					direction = 2;
				}
				if (e.Location.X - markControlStart.X < 0 && e.Location.Y - markControlStart.Y < 0)
				{
					markControlStart.X -= num;
					markControlStart.Y -= num2;
					direction = 3;
				}
				// The size is passed by ref, and Width and Height are then read back from num and
				// num2.
				markControl = new MarkControl.markControl(ref num2, ref num, markControlStart, e.Location, direction, pnl_MarkFrom.Size);
				markControl.Parent = pnl_MarkFrom;
				markControl.eventDelete += deleteMarkControl;
				markControl.Location = new Point(markControlStart.X, markControlStart.Y);
				markControl.Width = num;
				markControl.Height = num2;
				markCount++;
				markControl.Name = T._("标注") + markCount;
				markControl.Focus();
			}
			MouseRect = Rectangle.Empty;
		}

		private void pnl_MarkFrom_Click(object sender, EventArgs e)
		{
		}

		private void pic_XStretch_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(pic_XStretch, T._("横轴拉伸"));
		}

		private void pic_XCompress_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(pic_XCompress, T._("横轴压缩"));
		}

		private void pic_Largen_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(pic_Largen, T._("放大"));
		}

		private void pic_Diminish_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(pic_Diminish, T._("缩小"));
		}

		private void pic_Restore_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(pic_Restore, T._("还原"));
		}

		private void picThreshold_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(picThreshold, T._("阈值编辑"));
		}

		private void picExportJpg_MouseHover(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(picExportJpg, T._("导出曲线图"));
		}

		/// <summary>
		/// Erases the old frame and draws the resized one, both through reversible drawing.
		/// </summary>
		private void ResizeToRectangle(Point p)
		{
			DrawRectangle();
			MouseRect.Width = p.X - MouseRect.Left;
			MouseRect.Height = p.Y - MouseRect.Top;
			DrawRectangle();
		}

		private void DrawStart(Point StartPoint)
		{
			pnl_MarkFrom.Capture = true;
			// The clip rectangle is this control's client size, placed at the panel's screen
			// origin.
			Cursor.Clip = pnl_MarkFrom.RectangleToScreen(new Rectangle(0, 0, base.ClientSize.Width, base.ClientSize.Height));
			MouseRect = new Rectangle(StartPoint.X, StartPoint.Y, 0, 0);
		}

		private void DrawRectangle()
		{
			Rectangle rect = pnl_MarkFrom.RectangleToScreen(MouseRect);
			ControlPaint.DrawReversibleFrame(rect, Color.White, FrameStyle.Dashed);
		}

		/// <summary>
		/// Removes the mark whose inner RichTextBox has focus.
		/// </summary>
		private void deleteMarkControl()
		{
			foreach (Control control in pnl_MarkFrom.Controls)
			{
				if (!(control is MarkControl.markControl))
				{
					continue;
				}
				foreach (Control control2 in control.Controls)
				{
					if (control2 is RichTextBox && control2.Focused)
					{
						pnl_MarkFrom.Controls.Remove(control);
					}
				}
			}
		}
	}
}
