using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Controls2
{
    public partial class ECurve : UserControl
    {
        /// <summary>
        /// 正在同步右键菜单的选中状态（不重绘）
        /// </summary>
        private bool syncingMenu = false;

        /// <summary>
        /// 阈值编辑：在曲线上拖动限值线
        /// </summary>
        private bool thresholdEdit = false;

        /// <summary>
        /// 底部控件（显示报警线）的状态同步到右键菜单
        /// </summary>
        private void SetButtomControls()
        {
            // While syncingMenu is true, tsShowLimitLines_CheckedChanged neither writes
            // Public.showLimitLines nor redraws. It must be reset before AlignRight.
            syncingMenu = true;
            tsShowLimitLines.Enabled = chkShowLimitLines.Enabled;
            // The menu item can only show checked while the bottom checkbox is enabled.
            tsShowLimitLines.Checked = Public.showLimitLines && chkShowLimitLines.Enabled;
            tsDisplayLine.Checked = lineDisplay;
            syncingMenu = false;
            AlignRight();
        }

        /// <summary>
        /// 根据选择的记录设置右键菜单上的可选项
        /// </summary>
        private void SetMenuStripStatus(List<Parameters> list)
        {
            // Humidity items appear when any entry has Sensor2AlarmAviable, except for a single
            // entry whose SensorNumberValue is 3.
            bool humi = list.Any(p => p.Sensor2AlarmAviable) && !(list.Count == 1 && list[0].SensorNumberValue == 3);
            tsHumi.Visible = humi;
            tsTAndH.Visible = humi && list.Count == 1;
            tslShowLimitLines.Visible = tsShowLimitLines.Visible = list.Count == 1;
            tsProbeMode.Visible = list.Count == 1 && !string.IsNullOrEmpty(list[0].SensorTypeTempDesc);
            tsProbeMode.Text = list.Count == 1 ? list[0].SensorTypeTempDesc : "";
        }

        /// <summary>
        /// 绘制报警限值线（单个设备）：报警线模式的纵坐标与曲线点相同（loggerValueToPointY）
        /// </summary>
        private void drawLimitLine()
        {
            // Only TempUpperLimit is null-checked. The other three lists are used as if set
            // together with it.
            if (DataLoggerEntityList == null || DataLoggerEntityList.Count != 1 || TempUpperLimit == null)
            {
                return;
            }
            if (CurveShowType != 2)
            {
                TempUpperLimit.ForEach(v => drawLimitModeLine(v, false, AlarmLineUPPen));
                TempLowerLimit.ForEach(v => drawLimitModeLine(v, false, AlarmLineDownPen));
            }
            if (CurveShowType == 0 || CurveShowType == 2)
            {
                HumiUpperLimit.ForEach(v => drawLimitModeLine(v, true, AlarmLineUPPen));
                HumiLowerLimit.ForEach(v => drawLimitModeLine(v, true, AlarmLineDownPen));
            }
        }

        /// <summary>
        /// 报警线模式：值对应的纵坐标
        /// </summary>
        private int limitModeY(float value, bool humi)
        {
            // Each 0.1 above the axis minimum moves the line up by YAxisOneTenth pixels from
            // YFirstPoint. With minimum 0, value 2.5, YAxisOneTenth 4 and YFirstPoint 365, y = 365
            // - 25*4 = 265.
            return humi ? (int)(YFirstPointHumi - (value - YAxisMinValueHumi) / 0.1f * YAxisOneTenthHumi)
                : (int)(YFirstPointTemp - (value - YAxisMinValueTemp) / 0.1f * YAxisOneTenthTemp);
        }

        private bool inFrame(int y)
        {
            return y >= (int)(picGraph.Height * 0.1) - 5 && y <= (int)(picGraph.Height * 0.9) + 5;
        }

        private void drawLimitModeLine(float value, bool humi, Pen pen)
        {
            int y = limitModeY(value, humi);
            if (inFrame(y))
            {
                graphFrame.DrawLine(pen, (int)(picGraph.Width * 0.05), y, (int)(picGraph.Width * 0.95), y);
                graphFrame.DrawString(value.ToString("0.0"), FrameFont, pen.Brush, (int)(picGraph.Width * 0.95) + 40, y - 5, FrameDescFormat);
            }
        }

        /// <summary>
        /// 报警线模式的Y轴刻度：最小值到最大值分 11 格；温湿度曲线的湿度刻度在右侧
        /// </summary>
        private void drawYScaleLmitLine()
        {
            drawLimitModeScale(CurveShowType == 2, false);
            if (CurveShowType == 0)
            {
                drawLimitModeScale(true, true);
            }
        }

        private void drawLimitModeScale(bool humi, bool right)
        {
            float min = humi ? YAxisMinValueHumi : YAxisMinValueTemp;
            // Eleven intervals give twelve ticks, i from 0 to 11. From -20 to 35 the step is 5.
            float step = ((humi ? YAxisMaxValueHumi : YAxisMaxValueTemp) - min) / 11f;
            for (int i = 0; i <= 11; i++)
            {
                float v = min + step * i;
                int y = limitModeY(v, humi);
                if (!inFrame(y))
                {
                    continue;
                }
                // No grid line is drawn at the minimum or for the right-hand scale.
                if (!right && i > 0)
                {
                    graphFrame.DrawLine(DottedLineYAxis, (int)(picGraph.Width * 0.05), y, (int)(picGraph.Width * 0.95), y);
                }
                string text = v.ToString("0.0");
                float x = right ? (int)(picGraph.Width * 0.95) + graphFrame.MeasureString(text, FrameFont).Width + 3 : (int)(picGraph.Width * 0.04) + 8;
                graphFrame.DrawString(text, FrameFont, FramePen.Brush, x, y - 6, FrameDescFormat);
            }
        }

        private void Curve_Disposed(object sender, EventArgs e)
        {
            timer1.Stop();
            timRefresh.Stop();
            graph_pic?.Dispose();
            graphFrame?.Dispose();
            graphCurve?.Dispose();
            bmpFrame?.Dispose();
            bmpCurve?.Dispose();
        }

        private void redraw()
        {
            if (initFinish && DataLoggerEntityList != null)
            {
                GetGraph(DataLoggerEntityList);
            }
        }

        private void tsTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (tsTemp.Checked)
            {
                // Clearing the other two items fires their handlers, which do nothing when
                // unchecked.
                tsHumi.Checked = tsTAndH.Checked = false;
                rdbtTemp.Checked = true;
            }
        }

        private void tsHumi_CheckedChanged(object sender, EventArgs e)
        {
            if (tsHumi.Checked)
            {
                tsTemp.Checked = tsTAndH.Checked = false;
                rdbtHumi.Checked = true;
            }
        }

        private void tsTAndH_CheckedChanged(object sender, EventArgs e)
        {
            if (tsTAndH.Checked)
            {
                tsTemp.Checked = tsHumi.Checked = false;
                rdbtTAndH.Checked = true;
            }
        }

        private void tsShowLimitLines_CheckedChanged(object sender, EventArgs e)
        {
            if (!syncingMenu)
            {
                Public.showLimitLines = tsShowLimitLines.Checked;
                chkShowLimitLines.Checked = tsShowLimitLines.Checked;
                redraw();
            }
        }

        private void tsDisplayLine_CheckedChanged(object sender, EventArgs e)
        {
            lineDisplay = tsDisplayLine.Checked;
            Public.displayLine = lineDisplay;
            picGraph.Invalidate();
        }

        /// <summary>
        /// 温度、湿度、温湿度三项在菜单上单选
        /// </summary>
        private void cmsItems_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == tsTemp || e.ClickedItem == tsHumi || e.ClickedItem == tsTAndH)
            {
                ((ToolStripMenuItem)e.ClickedItem).Checked = true;
            }
        }

        /// <summary>
        /// 图例在高度变化后保持垂直居中
        /// </summary>
        private void flpLegend_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control c in flpLegend.Controls)
            {
                c.Top = (flpLegend.Height - c.Height) / 2;
            }
        }

        /// <summary>
        /// 进入或退出阈值编辑：编辑时在曲线上拖动限值线改变阈值
        /// </summary>
        private void picThreshold_Click(object sender, EventArgs e)
        {
            // Entering edit mode needs exactly one logger. A second click always leaves it.
            thresholdEdit = !thresholdEdit && DataLoggerEntityList != null && DataLoggerEntityList.Count == 1;
            picGraph.Cursor = thresholdEdit ? Cursors.HSplit : Cursors.Default;
            if (thresholdEdit && !Public.showLimitLines)
            {
                // Checking the menu item goes through its handler, which sets
                // Public.showLimitLines and redraws.
                tsShowLimitLines.Checked = true;
            }
        }

        private void picThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            picThreshold.Image = Properties.Resources.Threshold2;
        }

        private void picThreshold_MouseUp(object sender, MouseEventArgs e)
        {
            picThreshold.Image = Properties.Resources.Threshold1;
        }

        /// <summary>
        /// 把离起点最近的限值线移到终点的值，并通知阈值已改变
        /// </summary>
        /// <returns>是否移动了限值线</returns>
        private bool moveThreshold(int fromY, int toY)
        {
            Parameters p = DataLoggerEntityList[0];
            // Only humidity-only mode edits humidity limits. Every other mode edits temperature
            // limits.
            bool humi = CurveShowType == 2;
            float middle = humi ? yAxisCentralH : yAxisCentralT;
            float interval = humi ? yAxisPracticalScaleH : yAxisPracticalScaleT;
            // By default a pixel row maps through its percentage of the bitmap height around the
            // centre value. For height 400 and y 100, that gives middle + 25 * interval.
            Func<int, float> valueAt = y => middle - (y * 100f / bmpFrame.Height - 50f) * interval;
            if (Public.showLimitLines)
            {
                // 报警线模式：与 limitModeY 相反的换算
                valueAt = y => humi ? YAxisMinValueHumi + (YFirstPointHumi - y) * 0.1f / YAxisOneTenthHumi
                    : YAxisMinValueTemp + (YFirstPointTemp - y) * 0.1f / YAxisOneTenthTemp;
            }
            float from = valueAt(fromY);
            float[][] limits = humi ? new[] { p.UpperLimitHumiValue, p.LowerLimitHumiValue } : new[] { p.UpperLimitTempValue, p.LowerLimitTempValue };
            float[] nearest = null;
            int index = -1;
            foreach (float[] values in limits.Where(v => v != null))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Sentinel entries are skipped. On equal distance the first limit found is
                    // kept, because the comparison is strict.
                    if (values[i] != ErrorValue && (index < 0 || Math.Abs(values[i] - from) < Math.Abs(nearest[index] - from)))
                    {
                        nearest = values;
                        index = i;
                    }
                }
            }
            // A drag is accepted only if the nearest limit lies within the value span of 4% of the
            // graph height below the start point.
            if (index < 0 || Math.Abs(nearest[index] - from) > Math.Abs(valueAt(fromY + (int)(picGraph.Height * 0.04)) - from))
            {
                return false;
            }
            // The value is written straight into the parameter's limit array, rounded to one
            // decimal, before the redraw and the event.
            nearest[index] = (float)Math.Round(valueAt(toY), 1);
            GetGraph(DataLoggerEntityList);
            ThresholdChanged?.Invoke(p);
            return true;
        }
    }
}
