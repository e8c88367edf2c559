/*
 * Draws the fixed parts of the curve chart onto graphFrame: a dotted horizontal grid with
 * temperature and/or humidity value labels, and a dotted vertical grid with time or record-Id
 * labels along the bottom. DrawFrame and DrawFrameLmitLine are the entry points. Each calls the
 * drawing steps in a fixed order and passes XStyle on to drawXScale, which uses it to pick a time
 * axis (0) or an Id axis (1). Positions are fractions of picGraph's size: the plot runs from 5% to
 * 95% of the width and from 10% to 90% of the height, and labels sit just outside it. Both scale
 * methods discard every exception, so a failure stops drawing part-way and leaves no other sign.
 */
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Properties;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Linq;
using Belsavia.UI.WinForm;
using NLog;

namespace LanroVel.Controls2
{
    public partial class ECurve : UserControl
    {
        /// <summary>
        /// 绘制显示框架
        /// </summary>
        private void DrawFrame(int XStyle)
        {
            // The steps paint one after another onto the same graphFrame, so where their output
            // overlaps, a later step draws over an earlier one.
            drawFrame();
            drawLegend();
            drawYScale();
            drawXScale(XStyle);
        }

        /// <summary>
        /// 绘制Y轴刻度
        /// </summary>
        private void drawYScale()
        {
            // Any exception is caught and dropped below. Lines and labels drawn before it stay on
            // the frame, and the rest of the scale is skipped.
            try
            {
                double yT;
                double yH;
                float rightT = 0.0f;
                //y轴显示
                if (CurveShowType == 0)
                {
                    // The span is top (central + 40 × scale) minus bottom (central − 40 × scale),
                    // which is 80 × scale, split into 7 steps. Example: central 25 and scale 0.5
                    // give a top of 45, a span of 40 and a step of about 5.714.
                    float subTPerSection = (yAxisCentralT + 40 * yAxisPracticalScaleT - (yAxisCentralT - 40 * yAxisPracticalScaleT)) / 7; //温度单边显示每一格区间 
                    float subHPerSection = (yAxisCentralH + 40 * yAxisPracticalScaleH - (yAxisCentralH - 40 * yAxisPracticalScaleH)) / 7; //湿度单边显示每一格区间

                    // Lines i = 1..N split the plot's 80% height into N+1 equal bands from 10%
                    // down. The top and bottom edges are labelled after the loop. Each line's
                    // label is top − step × i, so in the example i = 1 reads 39.3. The value step
                    // is a seventh of the span whatever N is.
                    for (int i = 1; i <= YAxisSeparateNumbre; i++)
                    {
                        graphFrame.DrawLine(DottedLineYAxis, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1), (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1));
                        yT = yAxisCentralT + 40 * yAxisPracticalScaleT - subTPerSection * i;
                        yH = yAxisCentralH + 40 * yAxisPracticalScaleH - subHPerSection * i;

                        // Negative values are written as a minus sign in front of the formatted
                        // absolute value. Temperature labels go in the left column at 4% width + 8
                        // px, 6 px above the line's y.
                        if (yT >= 0)
                            graphFrame.DrawString(yT.ToString("0.0"), FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        else
                        {
                            var v = "-" + Math.Abs(yT).ToString("0.0");
                            graphFrame.DrawString(v, FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        }

                        if (yH >= 0)
                        {
                            // Humidity labels go right of the plot. Their x is 95% width plus the
                            // label's own measured width plus 3 px, so longer text sits further
                            // right.
                            rightT = graphFrame.MeasureString(yH.ToString("0.0"), FrameFont).Width + 3;
                            graphFrame.DrawString(yH.ToString("0.0"), FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.95) + rightT, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        }
                        else
                        {
                            var v = "-" + Math.Abs(yH).ToString("0.0");
                            rightT = graphFrame.MeasureString(v, FrameFont).Width + 3;
                            graphFrame.DrawString(v, FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.95) + rightT, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        }
                    }

                    // The top-edge labels show central + 40 × scale at 10% height − 5 px. The
                    // humidity offset is measured again because its text differs from the loop's
                    // last label.
                    var resultT = (yAxisCentralT + 40 * yAxisPracticalScaleT).ToString("0.0");
                    var resultH = (yAxisCentralH + 40 * yAxisPracticalScaleH).ToString("0.0");
                    rightT = graphFrame.MeasureString(resultH, FrameFont).Width + 3;
                    graphFrame.DrawString(resultT, FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.1) - 5, FrameDescFormat);
                    graphFrame.DrawString(resultH, FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.95) + rightT, (int)(picGraph.Height * 0.1) - 5,
                               FrameDescFormat);

                    // The bottom edge reads top − step × (N+1). With N = 6 this is central − 40 ×
                    // scale: 45 − 5.714 × 7 = 5.0 in the example.
                    resultT = (yAxisCentralT + 40 * yAxisPracticalScaleT - subTPerSection * (YAxisSeparateNumbre + 1)).ToString("0.0");
                    resultH = (yAxisCentralH + 40 * yAxisPracticalScaleH - subHPerSection * (YAxisSeparateNumbre + 1)).ToString("0.0");
                    rightT = graphFrame.MeasureString(resultH, FrameFont).Width + 3;
                    graphFrame.DrawString(resultT, FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.9) - 3, FrameDescFormat);
                    graphFrame.DrawString(resultH, FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.95) + rightT, (int)(picGraph.Height * 0.9) - 3,
                               FrameDescFormat);
                }
                else if (CurveShowType == 1 || CurveShowType == 3)
                {
                    // Modes 1 and 3 show temperature only. The layout matches mode 0 without the
                    // right-hand humidity column.
                    float subTPerSection = (yAxisCentralT + 40 * yAxisPracticalScaleT - (yAxisCentralT - 40 * yAxisPracticalScaleT)) / 7; //温度单边显示每一格区间 

                    for (int i = 1; i <= YAxisSeparateNumbre; i++)
                    {
                        graphFrame.DrawLine(DottedLineYAxis, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1), (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1));
                        yT = yAxisCentralT + 40 * yAxisPracticalScaleT - subTPerSection * i;

                        if (yT >= 0)
                            graphFrame.DrawString(yT.ToString("0.0"), FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        else
                        {
                            var v = "-" + Math.Abs(yT).ToString("0.0");
                            graphFrame.DrawString(v, FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        }
                    }

                    var resultT = (yAxisCentralT + 40 * yAxisPracticalScaleT).ToString("0.0");
                    graphFrame.DrawString(resultT, FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.1) - 5, FrameDescFormat);

                    resultT = (yAxisCentralT + 40 * yAxisPracticalScaleT - subTPerSection * (YAxisSeparateNumbre + 1)).ToString("0.0");
                    graphFrame.DrawString(resultT, FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.9) - 3, FrameDescFormat);

                }
                else if (CurveShowType == 2)
                {
                    // Mode 2 shows humidity only, and its labels move to the left column where
                    // temperature labels go in the other modes.
                    float subHPerSection = (yAxisCentralH + 40 * yAxisPracticalScaleH - (yAxisCentralH - 40 * yAxisPracticalScaleH)) / 7; //湿度单边显示每一格区间

                    for (int i = 1; i <= YAxisSeparateNumbre; i++)
                    {
                        graphFrame.DrawLine(DottedLineYAxis, (int)(picGraph.Width * 0.05), (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1),
                            (int)(picGraph.Width * 0.95), (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1));
                        yH = yAxisCentralH + 40 * yAxisPracticalScaleH - subHPerSection * i;

                        if (yH >= 0)
                            graphFrame.DrawString(yH.ToString("0.0"), FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        else
                        {
                            var v = "-" + Math.Abs(yH).ToString("0.0");
                            graphFrame.DrawString(v, FrameFont, FramePen.Brush,
                                (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.8 / (YAxisSeparateNumbre + 1) * i + picGraph.Height * 0.1) - 6,
                                FrameDescFormat);
                        }
                    }

                    var resultH = (yAxisCentralH + 40 * yAxisPracticalScaleH).ToString("0.0");
                    graphFrame.DrawString(resultH, FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.1) - 5, FrameDescFormat);

                    resultH = (yAxisCentralH + 40 * yAxisPracticalScaleH - subHPerSection * (YAxisSeparateNumbre + 1)).ToString("0.0");
                    graphFrame.DrawString(resultH, FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.04) + 8, (int)(picGraph.Height * 0.9) - 3, FrameDescFormat);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 绘制X轴刻度（时间或编号）
        /// </summary>
        private void drawXScale(int XStyle)
        {
            // Any exception is swallowed below. Ticks drawn before it remain.
            try
            {
                if (XStyle == 0) /*时间为横坐标*/
                {
                    // The visible window is the centre time ± XScaleValue × xAxisOnePerCent / 2
                    // seconds, truncated to whole seconds. Example: 100 × 36 / 2 gives ±1800 s.
                    DateTime earliestTime = xAxisCentreTime.AddSeconds(-(int)(XScaleValue * xAxisOnePerCent / 2));
                    DateTime latestTime = xAxisCentreTime.AddSeconds((int)(XScaleValue * xAxisOnePerCent / 2));

                    int TimeNumber = 0;
                    int CentreNumber = 0;
                    // Sample n sits at xAxisTimeEarliest + n × xAxisIntervalMin seconds.
                    // TimeNumber counts the samples inside the window. CentreNumber ends as the
                    // last sample at or before the centre.
                    for (int number = 0; number < CalculatedMaxNumber; number++)
                    {
                        if (xAxisTimeEarliest.AddSeconds(number * xAxisIntervalMin) >= earliestTime & xAxisTimeEarliest.AddSeconds(number * xAxisIntervalMin) <= latestTime)
                            TimeNumber++;
                        if (xAxisTimeEarliest.AddSeconds(number * xAxisIntervalMin) <= xAxisCentreTime)
                            CentreNumber = number;
                    }

                    int GridX = 0; //X轴栋线的分隔符 
                    // GridX is the sample step between ticks, aiming at about ten. For example, 35
                    // visible samples give a step of 3. With 10 or fewer, every sample is a
                    // candidate.
                    if (TimeNumber > 10)
                        GridX = TimeNumber / 10;
                    else
                        GridX = 1;

                    int LastTimeCoord = 0;
                    int earliestTimeDiff = 0;
                    int latestTimeDiff = 0;
                    bool LastTimeTag = true;
                    bool latestTimeTag = true;

                    int TimeCoord;//与X轴坐标
                    int latestTimeEdgeCoord;
                    int earliestTimeCoord;
                    int latestTimeCoord;
                    int shortSpace;
                    int XCoord;

                    // earliestTimeDiff is positive when the window starts after the data begins.
                    // latestTimeDiff is positive when the window ends before the data does. A
                    // negative value means the window runs past that end of the data.
                    earliestTimeDiff = (int)earliestTime.Subtract(xAxisTimeEarliest).TotalSeconds;
                    latestTimeDiff = (int)xAxisTimeLatest.Subtract(latestTime).TotalSeconds;
                    // A time maps to pixel x = (XWidthDivision/2 + secondsFromCentre /
                    // xAxisOnePerCent) × width / XWidthDivision, so the centre time lands
                    // mid-width. Example: width 800, XWidthDivision 100, xAxisOnePerCent 36 and
                    // 1800 s before centre give (50 − 50) × 8 = 0.
                    TimeCoord = (int)((XWidthDivision / 2 + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisCentreTime, earliestTime) / xAxisOnePerCent) * picGraph.Width / XWidthDivision);
                    latestTimeEdgeCoord = (int)((XWidthDivision / 2 + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisCentreTime, latestTime) / xAxisOnePerCent) * picGraph.Width / XWidthDivision);

                    // When the window edge is within 2 s of the data's end, the edge label shows
                    // the exact data time. TimeCoord and latestTimeEdgeCoord were computed before
                    // this change; latestTimeCoord below uses the new value.
                    if (!(earliestTimeDiff > 2))
                    {
                        earliestTime = xAxisTimeEarliest;
                    }

                    if (!(latestTimeDiff > 2))
                    {
                        latestTime = xAxisTimeLatest;
                    }

                    // An edge label is allowed only when that edge's pixel lies inside the plot,
                    // with 1 px slack, and the window does not run past that end of the data.
                    LastTimeTag = TimeCoord >= Math.Truncate(picGraph.Width * 0.05 - 1) & earliestTimeDiff >= 0;
                    latestTimeTag = latestTimeEdgeCoord <= (int)(picGraph.Width * 0.95) + 1 & latestTimeDiff >= 0;
                    latestTimeCoord = (int)((XWidthDivision / 2 + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisCentreTime, latestTime) / xAxisOnePerCent) * picGraph.Width / XWidthDivision);


                    // shortSpace is the minimum pixel gap between tick labels. Inside the loop it
                    // becomes 0 for sample 0 and at least 55 for any later sample that falls in
                    // the plot.
                    shortSpace = Convert.ToInt32(picGraph.Width * 0.9 / (CalculatedMaxNumber / GridX + 1));
                    earliestTimeCoord = Convert.ToInt32((picGraph.Width * 0.9)) / 13;

                    // The bound is inclusive, so index CalculatedMaxNumber is also tried.
                    for (int number = 0; number <= CalculatedMaxNumber; number += GridX)
                    {
                        DateTime xAxisTime = Convert.ToDateTime(xAxisTimeEarliest.AddSeconds(number * xAxisIntervalMin));//当前时间 
                        XCoord = (int)((XWidthDivision / 2 + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisCentreTime, xAxisTimeEarliest.AddSeconds(number * xAxisIntervalMin)) / xAxisOnePerCent) * picGraph.Width / XWidthDivision);
                        // Only samples inside the plot, with 1 px of slack at each side, can
                        // produce a tick or an edge label.
                        if (XCoord >= Math.Truncate(picGraph.Width * 0.05 - 1) & XCoord <= (int)(picGraph.Width * 0.95) + 1)
                        {
                            // For sample 0 the left-edge label stays allowed only if that first
                            // sample sits at or left of the plot's left edge.
                            if (number == 0)
                            {
                                shortSpace = 0;
                                LastTimeTag &= (XCoord <= (int)(picGraph.Width * 0.05));
                            }
                            else
                            {
                                shortSpace = Math.Max(shortSpace, 55);
                            }

                            // The left label is drawn at most once. Setting LastTimeCoord to its
                            // position makes the next tick keep at least shortSpace away from it.
                            if (LastTimeCoord == 0 && LastTimeTag)
                            {
                                LastTimeTag = false;
                                LastTimeCoord = (int)(picGraph.Width * 0.05 - 30);
                                graphFrame.DrawString(earliestTime.ToString(Default.GraphDateTimeFormat, Default.FormatProvider), FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.05 - 30), (int)(picGraph.Height * 0.91) + 5, new StringFormat(StringFormatFlags.DisplayFormatControl));
                            }

                            if (XCoord - LastTimeCoord >= shortSpace)
                            {
                                // The right-edge label is drawn once, on the first in-range sample
                                // far enough from the last label. Ordinary ticks below wait until
                                // this tag has been cleared.
                                if (latestTimeTag)
                                {
                                    latestTimeTag = false;
                                    graphFrame.DrawString(latestTime.ToString(Default.GraphDateTimeFormat, Default.FormatProvider), FrameFont, FramePen.Brush, (int)(picGraph.Width * 0.95) - 30, (int)(picGraph.Height * 0.91) + 5, new StringFormat(StringFormatFlags.DisplayFormatControl));
                                }
                                else if (number > CalculatedMaxNumber - GridX & latestTimeDiff < 0)
                                {
                                    // This branch is reached only on the last step when the window
                                    // runs past the data's end. It marks the data's end with a
                                    // line and label at latestTimeCoord if the current sample lies
                                    // strictly inside the plot.
                                    if (XCoord > picGraph.Width * 0.05 & XCoord < Math.Truncate(picGraph.Width * 0.95))
                                    {
                                        LastTimeCoord = latestTimeCoord;
                                        graphFrame.DrawLine(DottedLineYAxis, latestTimeCoord, (int)(picGraph.Height * 0.1) - 5, latestTimeCoord, (int)(picGraph.Height * 0.9) + 5);
                                        graphFrame.DrawString(latestTime.ToString(Default.GraphDateTimeFormat, Default.FormatProvider), FrameFont, FramePen.Brush, latestTimeCoord - 30, (int)(picGraph.Height * 0.91) + 5, new StringFormat(StringFormatFlags.DisplayFormatControl));
                                    }
                                }
                            }

                            // An ordinary tick needs shortSpace pixels from the previous label and
                            // from the right edge, and the right-edge label must already be
                            // handled.
                            if (XCoord - LastTimeCoord >= shortSpace & latestTimeTag == false & (int)(picGraph.Width * 0.95) - XCoord >= shortSpace)
                            {
                                // This keeps the tick at least shortSpace left of the data-end
                                // position, so it does not collide with that label.
                                if (!(latestTimeCoord - XCoord < shortSpace))
                                {
                                    LastTimeCoord = XCoord;
                                    if (XCoord > picGraph.Width * 0.05 & XCoord < Math.Truncate(picGraph.Width * 0.95))
                                    {
                                        graphFrame.DrawLine(DottedLineYAxis, XCoord, (int)(picGraph.Height * 0.1) - 5,
                                            XCoord, (int)(picGraph.Height * 0.9) + 5);
                                        graphFrame.DrawString(xAxisTime.ToString(Default.GraphDateTimeFormat, Default.FormatProvider), FrameFont, FramePen.Brush, XCoord - 30, (int)(picGraph.Height * 0.91) + 5, new StringFormat(StringFormatFlags.DisplayFormatControl));

                                    }
                                }
                            }
                        }
                    }
                }
                else if (XStyle == 1)
                {
                    // The Id axis reads from the logger entry whose read count equals
                    // CalculatedMaxNumber, or else the first entry. An empty list makes the
                    // indexer throw, and the catch ends drawing.
                    var drTemp = DataLoggerEntityList.FirstOrDefault(s => s.RecordsNumberRead == CalculatedMaxNumber);
                    if (drTemp == null) drTemp = DataLoggerEntityList[0];
                    // The first and last Ids come from rows 0 and RecordsNumberRead − 1 of that
                    // entry's table.
                    int earliestID = Convert.ToInt32(drTemp.RecordDT.Rows[0]["Id"]);
                    int latestID = Convert.ToInt32(drTemp.RecordDT.Rows[drTemp.RecordsNumberRead - 1]["Id"]);
                    // The window runs over centre Id ± XScaleValue × xAxisOnePerCent / 2.
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // one.
                    int earliestIDCentre = Convert.ToInt32(xAxisCentreID - XScaleValue * xAxisOnePerCent / 2);
                    int latestIDCentre = Convert.ToInt32(xAxisCentreID + XScaleValue * xAxisOnePerCent / 2);

                    int IDNumber = 0;
                    int CentreNumber = 0;
                    // Candidate Ids are xAxisIDMin + n × xAxisIntervalMin. IDNumber counts those
                    // inside the window and feeds the same step rule as the time axis.
                    for (int number = 0; number < CalculatedMaxNumber; number++)
                    {
                        if (xAxisIDMin + number * xAxisIntervalMin >= earliestIDCentre &
                            xAxisIDMin + number * xAxisIntervalMin <= latestIDCentre)
                            IDNumber++;
                        if (!(xAxisIDMin + number * xAxisIntervalMin > xAxisCentreID))
                            CentreNumber = number;
                    }

                    int GridX = 0; //X轴栋线的分隔符 
                    if (IDNumber > 10)
                        GridX = IDNumber / 10;
                    else
                        GridX = 1;

                    int LastIDCoord = 0;
                    bool LastIDTag = false;
                    // The left label is allowed when the window starts at or after the first Id,
                    // or at or below zero.
                    bool earliestIDTag = (earliestIDCentre >= earliestID) | (earliestIDCentre <= 0);
                    bool latestIDTag = true;
                    // TimeCoord here is the pixel for xAxisIDMin + latestID. It uses the time
                    // axis's mapping with Id units in place of seconds.
                    int TimeCoord = (int)((XWidthDivision / 2 + (xAxisIDMin + latestID - xAxisCentreID) / xAxisOnePerCent) * picGraph.Width / XWidthDivision);
                    // The first Id's pixel is scaled by bmpCurve.Width, while the other
                    // coordinates use picGraph.Width.
                    int earliestIDCoord = (int)((XWidthDivision / 2 + ((int)drTemp.RecordDT.Rows[0]["Id"] - xAxisCentreID) / xAxisOnePerCent) * bmpCurve.Width / XWidthDivision);

                    StringFormat StrF = new StringFormat(StringFormatFlags.DisplayFormatControl);
                    // Unlike the time axis, this bound excludes CalculatedMaxNumber.
                    for (int number = 0; number < CalculatedMaxNumber; number += GridX)
                    {
                        int XCoord = (int)((XWidthDivision / 2 + (xAxisIDMin + number * xAxisIntervalMin - xAxisCentreID) / xAxisOnePerCent) * picGraph.Width / XWidthDivision);/*当前X轴坐标*/
                        if (XCoord >= (int)(picGraph.Width * 0.05) & XCoord <= (int)(picGraph.Width * 0.95))
                        {
                            // The left label fires on a sample within 2 px of the first Id's
                            // pixel, or on the first sample when that pixel is off-plot or there
                            // are 20 or more samples.
                            bool earliestIDCutTag = Math.Abs(XCoord - earliestIDCoord) <= 2 | earliestIDCoord <= 0 | CalculatedMaxNumber >= 20;
                            // When the window starts above zero, samples left of pixel 140 are
                            // skipped after the left-label check, so they get no right label or
                            // tick.
                            bool TagLatestIDCut = XCoord < 140 & earliestIDCentre > 0;

                            if (earliestIDTag & earliestIDCutTag)
                            {
                                earliestIDTag = false;
                                int X1 = earliestIDCoord;
                                // The left label shows the window's start Id, or the first Id when
                                // the start is below 1. Its x is clamped to the plot's left edge,
                                // and a line is drawn only when it is not at that edge.
                                if (earliestIDCentre < 1) earliestIDCentre = earliestID;
                                if (earliestIDCoord <= 0 | X1 < (int)(picGraph.Width * 0.05))
                                    X1 = (int)(picGraph.Width * 0.05);

                                if (X1 != (int)(picGraph.Width * 0.05))
                                    graphFrame.DrawLine(DottedLineYAxis, X1, (int)(picGraph.Height * 0.1) - 5, X1, (int)(picGraph.Height * 0.9) + 5);
                                graphFrame.DrawString(earliestIDCentre.ToString(), FrameFont, FramePen.Brush,
                                        X1 - 5, (int)(picGraph.Height * 0.91) + YAxisGridNumber,
                                        StrF);

                            }
                            if (TagLatestIDCut)
                                continue;

                            // The right label is drawn once and defaults to latestID at TimeCoord.
                            // When the window ends at or before latestID, a TimeCoord past the
                            // right edge is clamped to the edge and keeps latestID; otherwise the
                            // label shows the window's end Id.
                            if (latestIDTag)
                            {
                                latestIDTag = false;
                                int X0 = latestID;
                                if (!(latestIDCentre > latestID))
                                {
                                    if (latestIDCentre > latestID | TimeCoord > (int)(picGraph.Width * 0.95))
                                        TimeCoord = (int)(picGraph.Width * 0.95);
                                    if (TimeCoord != (int)(picGraph.Width * 0.95))
                                        X0 = latestIDCentre;
                                }
                                if (TimeCoord != (int)(picGraph.Width * 0.95))
                                    graphFrame.DrawLine(DottedLineYAxis, TimeCoord, (int)(picGraph.Height * 0.1) - 5, TimeCoord, (int)(picGraph.Height * 0.9) + 5);

                                graphFrame.DrawString(X0.ToString(), FrameFont, FramePen.Brush,
                                       TimeCoord - 10, (int)(picGraph.Height * 0.91) + YAxisGridNumber, StrF);
                            }

                            // An ordinary tick needs more than 60 px from the previous one, or
                            // must be the first. It also needs more than 40 px of room before both
                            // the right edge and TimeCoord.
                            if ((XCoord - LastIDCoord > 60 | LastIDCoord == 0) & (int)(picGraph.Width * 0.95) - XCoord > 40 &
                               TimeCoord - XCoord > 40)
                            {
                                LastIDCoord = XCoord;
                                if (XCoord >= (int)(picGraph.Width * 0.05) & XCoord <= (int)(picGraph.Width * 0.95))
                                {
                                    // xAxisValue's result is the label's x position. A result at
                                    // or left of the first Id's pixel sets LastIDTag and draws no
                                    // tick.
                                    int X0 = xAxisValue(Convert.ToInt32(xAxisIDMin + number * xAxisIntervalMin), XCoord);
                                    if (X0 <= earliestIDCoord) { LastIDTag = true; }
                                    else
                                    {
                                        // Decrementing number makes this label read the previous
                                        // row and moves the next iteration back by one. Example:
                                        // with GridX 3, number 6 labels row 5 and the next step is
                                        // 8.
                                        if (((LastIDTag & (number > 0))) | ((CalculatedMaxNumber <= 50) & (number > 0))) number--;

                                        // The label text is the Id stored in row `number` of the
                                        // table, not the computed candidate Id.
                                        string strX0 = drTemp.RecordDT.Rows[number]["Id"].ToString();
                                        graphFrame.DrawLine(DottedLineYAxis, XCoord, (int)(picGraph.Height * 0.1) - 5, XCoord, (int)(picGraph.Height * 0.9) + 5);
                                        graphFrame.DrawString(strX0, FrameFont, FramePen.Brush,
                                            X0, (int)(picGraph.Height * 0.91) + YAxisGridNumber,
                                            StrF);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
            }


        }


        /// <summary>
        /// 绘制限值线
        /// </summary>
        private void DrawFrameLmitLine(int XStyle)
        {
            // Frame, legend and X scale run as in DrawFrame. The two limit-line steps then run in
            // place of drawYScale.
            drawFrame();
            drawLegend();
            drawXScale(XStyle);
            drawYScaleLmitLine();
            drawLimitLine();
        }
    }
}
