using System;

namespace LanroVel.Controls2
{
    public partial class ECurve: System.Windows.Forms.UserControl {
        /// <summary>
        /// 描点法曲线分两步。
        /// 	第一步是根据解析出来的终端记录数据计算当前屏幕对应的XY坐标。
        /// 	第二步是根据X轴的坐标从左到右依次连接。
        /// </summary>
        /// <param name="recordPar"></param>
        /// <param name="showType"></param>
        public void DrawCurve(LanroVel.Models.Parameters recordPar, int showType, System.Drawing.Pen p_normalT, System.Drawing.Pen p_normalH, System.Drawing.Pen p_alarmTUp, System.Drawing.Pen p_alarmTDown, System.Drawing.Pen p_alarmHUp, System.Drawing.Pen p_alarmHDown, System.Drawing.Pen p_wrong, int xStyle)
        {
            // p_t and p_t_next are the current and next point of the Value1 curve, and p_h and
            // p_h_next are the same for Value2; after each row the loop copies the next point into
            // the current one, so each segment runs from the last drawn point.
            System.Drawing.Point p_t = new System.Drawing.Point();
            System.Drawing.Point p_t_next = new System.Drawing.Point();

            System.Drawing.Point p_h = new System.Drawing.Point();
            System.Drawing.Point p_h_next = new System.Drawing.Point();

            // Mark numbering starts after the marks that are counted but not available and goes up
            // by one for each mark drawn below. Example: MarkRecord.Count 5 and MarkCountAvailable
            // 3 give markNumber 2, so the first drawn mark is labelled 3.
            this.markNumber = recordPar.MarkRecord.Count - recordPar.MarkCountAvailable;
            System.Data.DataTable dataT = recordPar.RecordDT;
            // These points bound a run of "wrong" rows (out of range or paused) for each curve;
            // drawPointToPoint moves them by ref and draws the run as one line once it closes.
            System.Drawing.Point wrongPointStart_t = new System.Drawing.Point(0, 0);
            System.Drawing.Point wrongPointStop_t = new System.Drawing.Point(0, 0);
            System.Drawing.Point wrongPointStart_h = new System.Drawing.Point(0, 0);
            System.Drawing.Point wrongPointStop_h = new System.Drawing.Point(0, 0);

            // A nonzero count means an error run is open; drawPointToPoint adds one per wrong row
            // and resets the count to 0 when it draws the run.
            int Val_Wrong_Count_T = 0;
            int Val_Wrong_Count_H = 0;

            try
            {
                // showType 0 places both values, each on its own axis centre and scale; 1 places
                // only Value1; 2 places only Value2, and only when Sensor2AlarmAviable is set; 3
                // places both, with Value2 placed on the T axis centre and scale.
                if (showType == 0)
                {
                    p_t = this.firstLogerValueToPoint(this.UpRangeTem, this.DownRangeTem, dataT, "Value1", this.yAxisCentralT, this.yAxisPracticalScaleT);
                    // Row 0 is wrong when its value is at or beyond either range bound or its
                    // Pause flag is true; the non-short-circuit | evaluates all three parts. A
                    // wrong first row opens an error run that starts at the first point, with a
                    // count of 1.
                    if (System.Convert.ToSingle(dataT.Rows[0]["Value1"]) >= this.UpRangeTem | System.Convert.ToSingle(dataT.Rows[0]["Value1"]) <= this.DownRangeTem | (bool)dataT.Rows[0]["Pause"])
                    {
                        wrongPointStart_t = p_t;
                        Val_Wrong_Count_T++;
                    }
                    p_h = this.firstLogerValueToPoint(this.UpRangeHum, this.DownRangeHum, dataT, "Value2", this.yAxisCentralH, this.yAxisPracticalScaleH);
                    if (System.Convert.ToSingle(dataT.Rows[0]["Value2"]) >= this.UpRangeHum | System.Convert.ToSingle(dataT.Rows[0]["Value2"]) <= this.DownRangeHum | (bool)dataT.Rows[0]["Pause"])
                    {
                        wrongPointStart_h = p_h;
                        Val_Wrong_Count_H++;
                    }
                }
                else if (showType == 1)
                {
                    p_t = this.firstLogerValueToPoint(this.UpRangeTem, this.DownRangeTem, dataT, "Value1", this.yAxisCentralT, this.yAxisPracticalScaleT);
                    if (System.Convert.ToSingle(dataT.Rows[0]["Value1"]) >= this.UpRangeTem | System.Convert.ToSingle(dataT.Rows[0]["Value1"]) <= this.DownRangeTem | (bool)dataT.Rows[0]["Pause"])
                    {
                        wrongPointStart_t = p_t;
                        Val_Wrong_Count_T++;
                    }
                }
                else if (showType == 2)
                {
                    if (recordPar.Sensor2AlarmAviable)
                    {
                        p_h = this.firstLogerValueToPoint(this.UpRangeHum, this.DownRangeHum, dataT, "Value2", this.yAxisCentralH, this.yAxisPracticalScaleH);
                        if (System.Convert.ToSingle(dataT.Rows[0]["Value2"]) >= this.UpRangeHum | System.Convert.ToSingle(dataT.Rows[0]["Value2"]) <= this.DownRangeHum | (bool)dataT.Rows[0]["Pause"])
                        {
                            wrongPointStart_h = p_h;
                            Val_Wrong_Count_H++;
                        }
                    }
                }
                else if (showType == 3)
                {
                    p_t = this.firstLogerValueToPoint(this.UpRangeTem, this.DownRangeTem, dataT, "Value1", this.yAxisCentralT, this.yAxisPracticalScaleT);
                    if (System.Convert.ToSingle(dataT.Rows[0]["Value1"]) >= this.UpRangeTem | System.Convert.ToSingle(dataT.Rows[0]["Value1"]) <= this.DownRangeTem | (bool)dataT.Rows[0]["Pause"])
                    {
                        wrongPointStart_t = p_t;
                        Val_Wrong_Count_T++;
                    }
                    p_h = this.firstLogerValueToPoint(this.UpRangeHum, this.DownRangeHum, dataT, "Value2", this.yAxisCentralT, this.yAxisPracticalScaleT);
                    if (System.Convert.ToSingle(dataT.Rows[0]["Value2"]) >= this.UpRangeHum | System.Convert.ToSingle(dataT.Rows[0]["Value2"]) <= this.DownRangeHum | (bool)dataT.Rows[0]["Pause"])
                    {
                        wrongPointStart_h = p_h;
                        Val_Wrong_Count_H++;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure in the first-row step, such as an empty table where Rows[0] throws,
                // starts both curves at 5% of the bitmap width and 90% of its height. Example: a
                // 1000x500 bitmap gives (50, 450).
                p_t.X = (int)Math.Truncate(this.bmpCurve.Width * 0.05d);
                p_t.Y = (int)Math.Truncate(0.9d * this.bmpCurve.Height);
                p_h.X = p_t.X;
                p_h.Y = p_t.Y;
            }

            // FirstPoint is reset to (0,0) here; drawPointToPoint passes it to
            // TryGetOrdinateOnVectorByAbscissa when it tests up-alarm segments.
            this.FirstPoint = new System.Drawing.Point();//first point init
            // The old points keep the last computed Y so that loggerValueToPointY can repeat it
            // for wrong rows, which makes flat segments.
            System.Drawing.Point oldP_t = p_t;
            System.Drawing.Point oldP_h = p_h;
            float Mark_X = 0;
            float Mark_Y = 20;
            // A right-to-left format makes each mark label end at Mark_X instead of starting
            // there.
            System.Drawing.StringFormat markFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);
            // Marks are drawn only when exactly one logger entity is loaded and either MarkDisable
            // or Export is set.
            if (this.DataLoggerEntityList.Count == 1)
            {
                if (this.MarkDisable | this.Export)
                {
                    // An empty or DBNull Mark cell is skipped before the bool cast, which would
                    // throw on DBNull.
                    if (!string.IsNullOrEmpty(dataT.Rows[0]["Mark"].ToString()))
                    {
                        if (((bool)dataT.Rows[0]["Mark"]) == true)
                        {
                            //如果时间早于保存时间，则继续执行，否则不做处理

                            System.DateTime lastRecordTime = recordPar.LastRecordTimeValue;
                            // A parseable Time is taken from Convert.ToDateTime; an unparseable
                            // one falls back to LastRecordTimeValue, so the check below passes and
                            // the mark is still drawn.
                            if (System.DateTime.TryParse(dataT.Rows[0]["Time"].ToString(), out System.DateTime dtValue))
                            {
                                dtValue = System.Convert.ToDateTime(dataT.Rows[0]["Time"]);
                            }
                            else
                            {
                                dtValue = recordPar.LastRecordTimeValue;
                            }
                            if (dtValue <= recordPar.LastRecordTimeValue)
                            {
                                // Only marks whose X falls within 5%–95% of the picture width are
                                // drawn, which keeps them out of the side margins.
                                if (p_t.X <= (int)Math.Truncate(this.picGraph.Width * 0.95d) & p_t.X >= (int)Math.Truncate(this.picGraph.Width * 0.05d))
                                {
                                    this.markNumber = this.markNumber + 1;
                                    // Labels are spaced by a tenth of 90% of the width for each
                                    // mark number. Example: width 1000 and markNumber 3 give
                                    // Mark_X = 270. The label goes on graphFrame, the vertical
                                    // line runs on graphCurve from 5 px above 10% height to 5 px
                                    // below 90% height, and a connector joins the label to the top
                                    // of that line.
                                    Mark_X = (float)(this.picGraph.Width * 0.9d) / 10f * this.markNumber;
                                    this.graphFrame.DrawString(this.markNumber.ToString(), this.MarkNumberFont, this.MarkDescPen.Brush, Mark_X, Mark_Y, markFormat);
                                    this.graphCurve.DrawLine(this.MarkPen, p_t.X, (int)Math.Truncate(this.picGraph.Height * 0.1d) - 5, p_t.X, (int)Math.Truncate(this.picGraph.Height * 0.9d) + 5);
                                    this.graphFrame.DrawLine(this.MarkPen, Mark_X - 5, Mark_Y + 5, p_t.X, (int)Math.Truncate(this.picGraph.Height * 0.1d) - 5);
                                }
                            }
                        }
                    }
                }
            }
            // The loop starts at row 1 because row 0 was placed above; with one row or none, no
            // segment is drawn.
            for (int i = 1; i <= dataT.Rows.Count - 1; i++)
            {
                // Time mode puts xAxisCentreTime at the middle of the bitmap: X =
                // (XWidthDivision/2 + seconds from centre / xAxisOnePerCent) * width /
                // XWidthDivision. Example: XWidthDivision 100, width 1000, xAxisOnePerCent 60 and
                // a row 600 s after centre give (50 + 10) * 10 = 600. This loop uses the xStyle
                // argument, while firstLogerValueToPoint reads XAxisStyle.
                if (xStyle == 0)
                {
                    p_t_next.X =(int)(((float)XWidthDivision / 2f + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisCentreTime, (System.DateTime)dataT.Rows[i]["Time"], Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) / xAxisOnePerCent) * bmpCurve.Width / XWidthDivision);
                }
                else
                {
                    // Id mode uses the same formula with the Id offset from xAxisCentreID in place
                    // of the seconds.
                    p_t_next.X = (int)((XWidthDivision / 2f + ((int)dataT.Rows[i]["Id"] - xAxisCentreID) / xAxisOnePerCent) * bmpCurve.Width / XWidthDivision);
                }
                // Both curves share each row's X, so the two curves stay aligned in time or Id.
                p_h_next.X = p_t_next.X;

                try
                {
                    // Value1's Y is computed for every showType, even 2, because p_t_next.X also
                    // feeds the mark placement further down.
                    p_t_next.Y = loggerValueToPointY(this.UpRangeTem, this.DownRangeTem, dataT, i, "Value1", oldP_t, this.yAxisCentralT, this.yAxisPracticalScaleT);
                    if (showType == 0)
                    {
                        // When Value2 is DBNull, p_h_next keeps the Y of the previous row, because
                        // the same Point is reused from one iteration to the next.
                        if (dataT.Rows[i]["Value2"].GetType() != typeof(System.DBNull))
                        {
                            p_h_next.Y = loggerValueToPointY(this.UpRangeHum, this.DownRangeHum, dataT, i, "Value2", oldP_h, this.yAxisCentralH, this.yAxisPracticalScaleH);
                        }
                    }
                    else if (showType == 1)
                    {
                        // With only Value1 shown, the Value2 point follows Value1, so p_h never
                        // drifts away.
                        p_h_next.Y = p_t_next.Y;
                    }
                    else if (showType == 2)
                    {
                        if (dataT.Rows[i]["Value2"].GetType() != typeof(System.DBNull))
                        {
                            p_h_next.Y = loggerValueToPointY(this.UpRangeHum, this.DownRangeHum, dataT, i, "Value2", oldP_h, this.yAxisCentralH, this.yAxisPracticalScaleH);
                        }
                    }
                    else if (showType == 3)
                    {
                        if (dataT.Rows[i]["Value2"].GetType() != typeof(System.DBNull))
                        {
                            // In mode 3 Value2 is checked against the Tem ranges, placed on the T
                            // axis and falls back to the Value1 curve's previous Y.
                            p_h_next.Y = loggerValueToPointY(this.UpRangeTem, this.DownRangeTem, dataT, i, "Value2", oldP_t, this.yAxisCentralT, this.yAxisPracticalScaleT);
                        }
                    }
                    else
                    {
                        p_h_next.Y = p_t_next.Y;
                    }

                    // Store this row's Y values as the fallback for the next row.
                    oldP_t = p_t_next;
                    oldP_h = p_h_next;

                    // Modes 0 and 3 pass the normal pen for normal, up and down alike, so those
                    // curves show no alarm colours; modes 1 and 2 pass the alarm pens. Only the
                    // first element of each limit array is used.
                    if (showType == 0 | showType == 3)
                    {
                        this.drawPointToPoint(recordPar, i, "Value1", this.UpRangeTem, this.DownRangeTem, recordPar.UpperLimitTempValue[0], recordPar.LowerLimitTempValue[0], ref p_t, ref p_t_next, ref wrongPointStart_t, ref wrongPointStop_t, ref Val_Wrong_Count_T, p_normalT, p_normalT, p_normalT, p_wrong);
                        this.drawPointToPoint(recordPar, i, "Value2", this.UpRangeHum, this.DownRangeHum, recordPar.UpperLimitHumiValue[0], recordPar.LowerLimitHumiValue[0], ref p_h, ref p_h_next, ref wrongPointStart_h, ref wrongPointStop_h, ref Val_Wrong_Count_H, p_normalH, p_normalH, p_normalH, p_wrong);
                    }
                    else if (showType == 1)
                    {
                        this.drawPointToPoint(recordPar, i, "Value1", this.UpRangeTem, this.DownRangeTem, recordPar.UpperLimitTempValue[0], recordPar.LowerLimitTempValue[0], ref p_t, ref p_t_next, ref wrongPointStart_t, ref wrongPointStop_t, ref Val_Wrong_Count_T, p_normalT, p_alarmTUp, p_alarmTDown, p_wrong);
                    }
                    else if (showType == 2)
                    {
                        if (recordPar.Sensor2AlarmAviable)
                        {
                            this.drawPointToPoint(recordPar, i, "Value2", this.UpRangeHum, this.DownRangeHum, recordPar.UpperLimitHumiValue[0], recordPar.LowerLimitHumiValue[0], ref p_h, ref p_h_next, ref wrongPointStart_h, ref wrongPointStop_h, ref Val_Wrong_Count_H, p_normalH, p_alarmHUp, p_alarmHDown, p_wrong);
                        }
                    }

                    // Same mark checks as for row 0, but the mark is placed at this row's X
                    // (p_t_next.X).
                    if (this.DataLoggerEntityList.Count == 1)
                    {
                        if (this.MarkDisable | this.Export)
                        {
                            if (!string.IsNullOrEmpty(dataT.Rows[i]["Mark"].ToString()))
                            {
                                if (((bool)dataT.Rows[i]["Mark"]) == true)
                                {
                                    System.DateTime lastRecordTime = recordPar.LastRecordTimeValue;
                                    if (System.DateTime.TryParse(dataT.Rows[0]["Time"].ToString(), out System.DateTime dtValue))
                                    {
                                        dtValue = System.Convert.ToDateTime(dataT.Rows[0]["Time"]);
                                    }
                                    else
                                    {
                                        dtValue = recordPar.LastRecordTimeValue;
                                    }
                                    if (dtValue <= recordPar.LastRecordTimeValue)
                                    {
                                        if (p_t_next.X <= (int)Math.Truncate(this.picGraph.Width * 0.95d) & p_t_next.X >= (int)Math.Truncate(this.picGraph.Width * 0.05d))
                                        {
                                            this.markNumber = this.markNumber + 1;
                                            Mark_X = (float)(this.picGraph.Width * 0.9d) / 10f * this.markNumber;
                                            this.graphFrame.DrawString(this.markNumber.ToString(), this.MarkNumberFont, this.MarkDescPen.Brush, Mark_X, Mark_Y, markFormat);
                                            this.graphCurve.DrawLine(this.MarkPen, p_t_next.X, (int)Math.Truncate(this.picGraph.Height * 0.1d) - 5, p_t_next.X, (int)Math.Truncate(this.picGraph.Height * 0.9d) + 5);
                                            this.graphFrame.DrawLine(this.MarkPen, Mark_X - 5, Mark_Y + 5, p_t_next.X, (int)Math.Truncate(this.picGraph.Height * 0.1d) - 5);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }

                // This copy runs outside the try, so the current point always moves to the next
                // point even when the row threw, and a failed row leaves a gap instead of a line.
                p_t.X = p_t_next.X;
                p_t.Y = p_t_next.Y;
                p_h.X = p_h_next.X;
                p_h.Y = p_h_next.Y;
            }
        }

        private System.Drawing.Point firstLogerValueToPoint(float limitUp, float limitDown, System.Data.DataTable DT, string columnsName, float middle_Y, float y_Interval)
        {
            // X comes from the first row (time or Id, as in DrawCurve's loop). When that row is
            // wrong, Y is taken from the first valid row; if there is none, i stays 0 and middle_Y
            // is used, which puts the point at mid-height. Without limit lines Y = (50 + (middle_Y
            // - v) / y_Interval) * height / 100, so each y_Interval is 1% of the height. Example:
            // middle 20, interval 0.5, v 25, height 400 gives (50 - 10) * 4 = 160.
            try
            {
                System.Drawing.Point p = new System.Drawing.Point();
                if (this.XAxisStyle == 0)
                {
                    p.X = (int)(((float)XWidthDivision / 2f + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, xAxisCentreTime, (System.DateTime)DT.Rows[0]["Time"], Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) / xAxisOnePerCent) * bmpCurve.Width / XWidthDivision);
                }
                else
                {
                    p.X = (int)((XWidthDivision / 2f + ((int)DT.Rows[0]["Id"] - xAxisCentreID) / xAxisOnePerCent) * bmpCurve.Width / XWidthDivision);
                }
                if (System.Convert.ToSingle(DT.Rows[0][columnsName]) >= limitUp | System.Convert.ToSingle(DT.Rows[0][columnsName]) <= limitDown | (bool)DT.Rows[0]["Pause"])
                {
                    int i = 0;
                    float var = 0.0f;

                    for (int row = 0; row < DT.Rows.Count; row++)
                    {
                        // The search stops at the first row that is strictly inside both bounds
                        // and not paused.
                        if (System.Convert.ToSingle(DT.Rows[row][columnsName]) < limitUp & System.Convert.ToSingle(DT.Rows[row][columnsName]) > limitDown & !(bool)DT.Rows[row]["Pause"])
                        {
                            i = row;
                            break;
                        }
                    }
                    if (System.Convert.ToSingle(DT.Rows[i][columnsName]) >= limitUp | System.Convert.ToSingle(DT.Rows[i][columnsName]) <= limitDown | (bool)DT.Rows[i]["Pause"])
                    {
                        var = middle_Y;
                    }
                    else
                    {
                        // The direct (float) unboxing needs the cell to hold a System.Single; any
                        // other type throws and lands in the catch, which returns (0,0).
                        var = (float)DT.Rows[i][columnsName];
                    }
                    // With limit lines on, Y rises YAxisOneTenth pixels for each 0.1 above the
                    // axis minimum, counted from YFirstPoint. Example: YFirstPoint 450, minimum
                    // 10, one-tenth 2 and v 12 give 450 - 20 * 2 = 410. A column other than Value1
                    // or Value2 uses the Temp scale.
                    if (LanroVel.Consts.Public.showLimitLines)
                    {
                        if (columnsName == "Value1")
                            p.Y = (int)(YFirstPointTemp - ((var - YAxisMinValueTemp) / 0.1f * YAxisOneTenthTemp));
                        else if (columnsName == "Value2")
                            p.Y = (int)(YFirstPointHumi - ((var - YAxisMinValueHumi) / 0.1f * YAxisOneTenthHumi));
                        else
                            p.Y = (int)(YFirstPointTemp - ((var - YAxisMinValueTemp) / 0.1f * YAxisOneTenthTemp));
                    }
                    else
                    {
                        p.Y = (int)(((50.0d + (middle_Y - var) / y_Interval) * this.bmpCurve.Height) / 100.0d);
                    }
                }
                else
                {
                    if (LanroVel.Consts.Public.showLimitLines)
                    {
                        if (columnsName == "Value1")
                            p.Y = (int)(YFirstPointTemp - (((float)DT.Rows[0][columnsName] - YAxisMinValueTemp) / 0.1f * YAxisOneTenthTemp));
                        else if (columnsName == "Value2")
                            p.Y = (int)(YFirstPointHumi - (((float)DT.Rows[0][columnsName] - YAxisMinValueHumi) / 0.1f * YAxisOneTenthHumi));
                        else
                            p.Y = (int)(YFirstPointTemp - (((float)DT.Rows[0][columnsName] - YAxisMinValueTemp) / 0.1f * YAxisOneTenthTemp));
                    }
                    else
                    {
                        p.Y = (int)(((50.0d + (middle_Y - (float)DT.Rows[0][columnsName]) / y_Interval) * this.bmpCurve.Height) / 100.0d);
                    }
                }

                return p;
            }
            catch (Exception)
            {
                System.Drawing.Point p = new System.Drawing.Point();
                // On failure the point is (0,0), the top-left corner.
                return p;
            }
        }
        //读取曲线图数据
        private int loggerValueToPointY(float limitUp, float limitDown, System.Data.DataTable DT, int rowNumber, string columnsName, System.Drawing.Point previousPoint, float middle_Y, float y_Interval)
        {
            try
            {
                int p = 0;
                // A wrong row (out of range or paused) repeats the previous Y, so the curve stays
                // flat through it, and drawPointToPoint draws that stretch with the error pen.
                if (System.Convert.ToSingle(DT.Rows[rowNumber][columnsName]) >= limitUp | System.Convert.ToSingle(DT.Rows[rowNumber][columnsName]) <= limitDown | (bool)DT.Rows[rowNumber]["Pause"])
                {
                    p = previousPoint.Y;
                }
                else
                {
                    // These are the same two Y formulas as for the first point, but here a column
                    // other than Value1 or Value2 keeps the previous Y.
                    if (LanroVel.Consts.Public.showLimitLines)
                    {
                        if (columnsName == "Value1")
                            p = (int)(YFirstPointTemp - (((float)DT.Rows[rowNumber][columnsName] - YAxisMinValueTemp) / 0.1f * YAxisOneTenthTemp));
                        else if (columnsName == "Value2")
                            p = (int)(YFirstPointHumi - (((float)DT.Rows[rowNumber][columnsName] - YAxisMinValueHumi) / 0.1f * YAxisOneTenthHumi));
                        else
                            p = previousPoint.Y;
                    }
                    else
                    {
                        p = (int)(((50.0d + (middle_Y - (float)DT.Rows[rowNumber][columnsName]) / y_Interval) * this.bmpCurve.Height) / 100.0d);
                    }
                }
                return p;
            }
            catch (Exception)
            {
                // Any failure, such as a non-float cell or a missing row, also keeps the previous
                // Y.
                return previousPoint.Y;
            }
        }
        /// <summary>
        /// Draws one segment from Point1 to Point2 for a row. A wrong row flattens Point2 to
        /// Point1.Y, moves errorStop and adds to the count, and draws nothing until the run closes.
        /// The run closes on the next normal row, or on the last row read, and is then drawn as one
        /// penError line from errorStart to errorStop. Example: rows 5–7 wrong and row 8 normal
        /// give an error line from row 4's point to row 7's point, then a normal segment from row 7
        /// to row 8.
        /// </summary>
        private void drawPointToPoint(LanroVel.Models.Parameters par, int rowNumber, string columnName, float Max, float Min, float upLimit, float downLimit, ref System.Drawing.Point Point1, ref System.Drawing.Point Point2, ref System.Drawing.Point errorStart, ref System.Drawing.Point errorStop, ref int erroeCount, System.Drawing.Pen penNormal, System.Drawing.Pen penUp, System.Drawing.Pen penDown, System.Drawing.Pen penError)
        {
            try
            {
                if (((float)par.RecordDT.Rows[rowNumber][columnName]) >= Max | ((float)par.RecordDT.Rows[rowNumber][columnName]) <= Min | (bool)par.RecordDT.Rows[rowNumber]["Pause"])//为错点时
                {
                    Point2.Y = Point1.Y;
                    errorStop = Point2;
                    erroeCount = erroeCount + 1;
                    // On the last row read, an open run is drawn at once, because no later normal
                    // row will close it.
                    if (rowNumber == par.RecordsNumberRead - 1)
                    {
                        erroeCount = 0;
                        this.graphCurve.DrawLine(penError, errorStart, errorStop);
                    }
                }
                else
                {
                    //正常点时
                    if (erroeCount > 0)
                    {
                        // A normal row after a run draws the run, then restarts both ends at this
                        // row's point.
                        erroeCount = 0;
                        this.graphCurve.DrawLine(penError, errorStart, errorStop);
                        errorStart = Point2;
                        errorStop = Point2;
                    }
                    else
                    {
                        // With no run open, errorStart follows the latest normal point, so a run
                        // that starts later begins where the curve left off.
                        errorStart = Point2;
                    }

                    // The alarm mode tested is AlarmModeTempValue for either column; 0 draws every
                    // normal segment with penNormal.
                    if (par.AlarmModeTempValue == 0)
                    {
                        this.graphCurve.DrawLine(penNormal, Point1, Point2);
                    }
                    else
                    {
                        // Above upLimit uses penUp and below downLimit uses penDown; a value equal
                        // to a limit counts as normal.
                        if (((float)par.RecordDT.Rows[rowNumber][columnName]) > upLimit)
                        {
                            // When RecordsNumberRead equals 100000, an up-alarm segment is drawn
                            // only if TryGetOrdinateOnVectorByAbscissa returns true for
                            // FirstPoint, Point2 and Point1.X; the ordinate it outputs is not
                            // read.
                            if (par.RecordsNumberRead == 100000)
                            {
                                bool isInTheVectorR = TryGetOrdinateOnVectorByAbscissa(this.FirstPoint, Point2, Point1.X, out int ordinateOnVectorR);
                                if (isInTheVectorR)
                                {
                                    this.graphCurve.DrawLine(penUp, Point1, Point2);
                                }
                            }
                            else
                            {
                                this.graphCurve.DrawLine(penUp, Point1, Point2);
                            }
                        }
                        else if (((float)par.RecordDT.Rows[rowNumber][columnName]) < downLimit)
                        {
                            this.graphCurve.DrawLine(penDown, Point1, Point2);
                        }
                        else
                        {
                            this.graphCurve.DrawLine(penNormal, Point1, Point2);
                        }
                    }
                }
                //以前的数据有Illumination字段，当前数据没有，故做次处理
                if (columnName == "Value1")
                {
                    // Only on the Value1 pass, and only when the column exists, a 3x3 red dot is
                    // drawn at Point1. Object.Equals with "1" matches only a string cell holding
                    // "1"; a numeric 1 does not match.
                    if (par.RecordDT.Columns.Contains("Illumination"))
                    {
                        if (par.RecordDT.Rows[rowNumber]["Illumination"].Equals("1"))
                        {
                            drawCircular(this.graphCurve, Point1.X - 1, Point1.Y - 1, System.Drawing.Color.Red, 3, 3);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// 绘制圆形
        /// </summary>
        /// <param name="graphics">画布</param>
        /// <param name="axisX">X轴</param>
        /// <param name="axisY">Y轴</param>
        /// <param name="color">颜色</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        private void drawCircular(System.Drawing.Graphics graphics, System.Int32 axisX, System.Int32 axisY,
            System.Drawing.Color color, System.Int32 width, System.Int32 height)
        {
            // Outlines and then fills an ellipse in one colour within the box that starts at
            // (axisX, axisY); drawPointToPoint calls it with a 1 px offset and a 3x3 size to
            // centre a dot on a point. Errors are shown through Message.ShowError instead of being
            // rethrown.
            try
            {
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color);
                graphics.DrawEllipse(new System.Drawing.Pen(color, 1), axisX, axisY, width, height);
                graphics.FillEllipse(brush, axisX, axisY, width, height);

            }
            catch (System.Exception ex)
            {
                LanroVel.Utils.Message.ShowError(ex.Message, -1);
            }
        }

        /// <summary>
        /// X轴百分比计算
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="oldAxis"></param>
        /// <returns></returns>
        private int xAxisValue(int ID, int oldAxis)
        {
            // Shifts oldAxis left by an amount that grows with the digit count of ID: 5 below 100,
            // 7 from 100, YAxisGridNumber from 1000 and 17 from 10000. Example: ID 250 and oldAxis
            // 300 give 293.
            try
            {
                if (ID >= 10000)
                {
                    return oldAxis - 17;
                }
                else if (ID >= 1000)
                {
                    return oldAxis - YAxisGridNumber;
                }
                else if (ID >= 100)
                {
                    return oldAxis - 7;
                }
                else if (ID >= 10)
                {
                    return oldAxis - 5;
                }
                else
                {
                    return oldAxis - 5;
                }
            }
            catch (Exception)
            {
                return oldAxis;
            }
        }
        /// <summary>
        /// 创建一个ECurveControl.ELableAndText实例
        /// </summary>
        /// <param name="curveColour"></param>
        /// <param name="curveText"></param>
        /// <param name="showCuver"></param>
        /// <returns></returns>
        private ELableAndText CreatLableAndText(System.Drawing.Color curveColour, string curveText, bool showCuver)
        {
            // Builds a new label-and-text item from the three values as given.
            ELableAndText singleLableAndText = new ELableAndText();
            singleLableAndText.CurveColour = curveColour;
            singleLableAndText.CurveText = curveText;
            singleLableAndText.ShowCurver = showCuver;
            return singleLableAndText;
        }
        /// <summary>
        /// Ecurve控件划线,上下限温度
        /// </summary>
        /// <param name="loggerPar"></param>
        /// <param name="alarmUp"></param>
        /// <param name="alarmDown"></param>
        /// <param name="middle_Y"></param>
        /// <param name="y_Interval"></param>
        /// <param name="pen_Up"></param>
        /// <param name="pen_Down"></param>
        /// <param name="kedu"></param>
        private void drawLmitLine(LanroVel.Models.Parameters loggerPar, float[] alarmUp, float[] alarmDown, float middle_Y, float y_Interval, System.Drawing.Pen pen_Up, System.Drawing.Pen pen_Down, float kedu)
        {
            // Each limit not equal to ErrorValue is drawn only when it lies strictly within
            // middle_Y ± 40 * y_Interval, which the percent formula maps to 10%–90% of the frame
            // height. Example: middle 20 and interval 0.5 allow 0 to 40 exclusive, and a limit of
            // 30 lands at (50 - 20)% = 30% of the height. Y uses bmpFrame.Height and X uses
            // picGraph.Width.
            try
            {
                System.Int32 alarlUpYBegin = (System.Int32)(this.picGraph.Width * 0.05d);
                System.Int32 tempAlarmUpYDrawPosition = 0, alarlUpYLenth = (int)(this.picGraph.Width * 0.9d), tempAlarmDownYDrawPosition = 0;

                for (int i = 0; i < alarmUp.Length; i++)
                {
                    if (alarmUp[i] == this.ErrorValue)
                    {
                        continue;
                    }

                    if (alarmUp[i] > middle_Y - 40 * y_Interval & alarmUp[i] < middle_Y + 40 * y_Interval)
                    {
                        tempAlarmUpYDrawPosition = (int)(((50.0d + (middle_Y - alarmUp[i]) / y_Interval) * this.bmpFrame.Height) / 100.0d);
                        this.graphFrame.DrawLine(pen_Up, (int)(this.picGraph.Width * 0.05d), tempAlarmUpYDrawPosition, (int)(this.picGraph.Width * 0.95d), tempAlarmUpYDrawPosition);
                        // Labels go 40 px past the right end of the line; negative values are
                        // formatted as "-" plus the absolute value and sit 2 px further right.
                        if (alarmUp[i] >= 0)
                        {
                            this.graphFrame.DrawString(alarmUp[i].ToString("0.0"), this.FrameFont, this.FramePen.Brush, (int)(this.picGraph.Width * 0.95d + 40), tempAlarmUpYDrawPosition - 5, this.FrameDescFormat);
                        }
                        else
                        {
                            string al_up = "-" + System.Math.Abs(alarmUp[i]).ToString("0.0");
                            this.graphFrame.DrawString(al_up, this.FrameFont, this.FramePen.Brush, (int)(this.picGraph.Width * 0.95d + 42), tempAlarmUpYDrawPosition - 5, this.FrameDescFormat);
                        }
                    }
                    if (i == 0)
                    {
                        if (alarmUp[i] > middle_Y - 40 * y_Interval & alarmUp[i] < middle_Y + 40 * y_Interval)
                        {
                            tempAlarmUpYDrawPosition = (int)(((50.0d + (middle_Y - alarmUp[i]) / y_Interval) * this.bmpFrame.Height) / 100.0d);
                        }
                        else if (alarmUp[i] < middle_Y - 40 * y_Interval)
                        {
                            tempAlarmUpYDrawPosition = (int)((this.picGraph.Height * 0.9d) + 5);
                        }
                        else if (alarmUp[i] > middle_Y + 40 * y_Interval)
                        {
                            tempAlarmUpYDrawPosition = (int)((this.picGraph.Height * 0.1d) - 5);
                        }
                    }

                }

                for (int j = 0; j < alarmDown.Length; j++)
                {
                    if (alarmDown[j] == this.ErrorValue)
                    {
                        continue;
                    }

                    if (alarmDown[j] > middle_Y - 40 * y_Interval & alarmDown[j] < middle_Y + 40 * y_Interval)
                    {
                        // Lower limits follow the same range test, position formula and label
                        // placement as upper limits, but use pen_Down.
                        tempAlarmDownYDrawPosition = (int)(((50.0d + (middle_Y - alarmDown[j]) / y_Interval) * this.bmpFrame.Height) / 100.0d);
                        this.graphFrame.DrawLine(pen_Down, (int)(this.picGraph.Width * 0.05d), tempAlarmDownYDrawPosition, (int)(this.picGraph.Width * 0.95d), tempAlarmDownYDrawPosition);
                        if (alarmDown[j] >= 0)
                        {
                            this.graphFrame.DrawString(alarmDown[j].ToString("0.0"), this.FrameFont, this.FramePen.Brush, (int)(this.picGraph.Width * 0.95d + 40), tempAlarmDownYDrawPosition - 5, this.FrameDescFormat);
                        }
                        else
                        {
                            string al_down = "-" + System.Math.Abs(alarmDown[j]).ToString("0.0");
                            this.graphFrame.DrawString(al_down, this.FrameFont, this.FramePen.Brush, (int)(this.picGraph.Width * 0.95d + 42), tempAlarmDownYDrawPosition - 5, this.FrameDescFormat);
                        }
                    }
                    if (j == 0)
                    {
                        if (alarmDown[j] > middle_Y - 40 * y_Interval & alarmDown[j] < middle_Y + 40 * y_Interval)
                        {
                            tempAlarmDownYDrawPosition = (int)(((50.0d + (middle_Y - alarmDown[j]) / y_Interval) * this.bmpFrame.Height) / 100.0d) - tempAlarmUpYDrawPosition;
                        }
                        else if (alarmDown[j] < middle_Y - 40 * y_Interval)
                        {
                            tempAlarmDownYDrawPosition = (int)((this.picGraph.Height * 0.9d) + 5) - tempAlarmUpYDrawPosition;
                        }
                        else if (alarmDown[j] > middle_Y + 40 * y_Interval)
                        {
                            tempAlarmDownYDrawPosition = (int)((this.picGraph.Height * 0.1d) - 5) - tempAlarmUpYDrawPosition;
                        }

                    }

                }
            }
            catch (System.Exception)
            {
            }
        }

        public System.Collections.Generic.Dictionary<string, string> ImmediateData(int XPoint)
        {
            // The dictionary is new on each call and stays empty when the cursor maps to no
            // record, when more than one entity is loaded or on any failure.
            System.Collections.Generic.Dictionary<string, string> returnNameValue = new System.Collections.Generic.Dictionary<string, string>();
            try
            {
                // The readout fields are cleared first, so a failed lookup leaves empty strings,
                // and MouseMove then draws no text.
                this.immediateNum = string.Empty;
                this.immediateTime = string.Empty;
                this.immediateValue = string.Empty;

                if (DataLoggerEntityList.Count == 1)
                {
                    int low = 0;
                    int high = DataLoggerEntityList[0].RecordsNumberRead - 1;
                    int mid = (int)Math.Truncate((low + high) / 2d);
                    // Inverts the plot X formula to get the cursor's offset from the axis centre,
                    // in seconds or Ids. Example: XWidthDivision 100, width 1000, XPoint 600 and
                    // xAxisOnePerCent 60 give (60 - 50) * 60 = 600.
                    int immediateXPoint = (int)Math.Round((this.XWidthDivision * XPoint / this.picGraph.Width - this.XWidthDivision / 2f) * xAxisOnePerCent, 0);

                    if (this.XAxisStyle == 0)
                    {
                        System.DateTime CurrentImmediateTime = this.xAxisCentreTime.AddSeconds(immediateXPoint);
                        // With two records, the lookup picks row 1 only on an exact time match
                        // with it, and row 0 otherwise. With one record, high is 0, the loop does
                        // not run and row 0 is used.
                        if (DataLoggerEntityList[0].RecordsNumberRead == 2)
                        {
                            if (CurrentImmediateTime == (System.DateTime)DataLoggerEntityList[0].RecordDT.Rows[high]["Time"])
                            {
                                low = 1;
                            }
                            else
                            {
                                low = 0;
                            }
                        }
                        else
                        {
                            // The binary search keeps low and high as a bracket until they are
                            // adjacent. A target outside the first-to-last range returns an empty
                            // result, and an exact hit on high sets low = high, which ends the
                            // loop. The row used is low: the exact match, or the row just before
                            // the target. The search needs rows sorted by Time.
                            while (low + 1 < high)
                            {
                                if (CurrentImmediateTime < (System.DateTime)DataLoggerEntityList[0].RecordDT.Rows[0]["Time"] | CurrentImmediateTime > (System.DateTime)DataLoggerEntityList[0].RecordDT.Rows[DataLoggerEntityList[0].RecordsNumberRead - 1]["Time"])
                                {
                                    return returnNameValue;
                                }
                                mid = (low + high) / 2;
                                if (CurrentImmediateTime > (System.DateTime)DataLoggerEntityList[0].RecordDT.Rows[mid]["Time"])
                                {
                                    low = mid;
                                }
                                else
                                {
                                    high = mid;
                                }
                                if (CurrentImmediateTime == (System.DateTime)DataLoggerEntityList[0].RecordDT.Rows[high]["Time"])
                                {
                                    low = high;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The Id search is the same bracketing search on the Id column; it needs
                        // rows sorted by Id.
                        int currentID = this.xAxisCentreID + immediateXPoint;
                        //二分法查找匹配的ID
                        if (DataLoggerEntityList[0].RecordsNumberRead == 2)
                        {
                            if (currentID == (int)DataLoggerEntityList[0].RecordDT.Rows[high]["Id"])
                            {
                                low = 1;
                            }
                            else
                            {
                                low = 0;
                            }
                        }
                        else
                        {
                            while (low + 1 < high)
                            {
                                if (currentID < (int)DataLoggerEntityList[0].RecordDT.Rows[0]["Id"] | currentID > (int)DataLoggerEntityList[0].RecordDT.Rows[DataLoggerEntityList[0].RecordsNumberRead - 1]["Id"])
                                {
                                    return returnNameValue;
                                }
                                mid = (low + high) / 2;
                                if (currentID > (int)DataLoggerEntityList[0].RecordDT.Rows[mid]["Id"])
                                {
                                    low = mid;
                                }
                                else
                                {
                                    high = mid;
                                }
                                if (currentID == (int)DataLoggerEntityList[0].RecordDT.Rows[high]["Id"])
                                {
                                    low = high;
                                }
                            }
                        }

                    }
                    // DoEvents lets pending messages run, and the loaded list can change while
                    // they do, so it is checked again before row low is read.
                    System.Windows.Forms.Application.DoEvents();
                    if (this.DataLoggerEntityList == null || this.DataLoggerEntityList.Count == 0)
                    {
                        return returnNameValue;
                    }
                    this.immediateNum = "ID " + DataLoggerEntityList[0].RecordDT.Rows[low]["Id"].ToString();
                    // The time is shown as month-day and 24-hour time, without the year.
                    this.immediateTime = System.Convert.ToDateTime(DataLoggerEntityList[0].RecordDT.Rows[low]["Time"]).ToString("MM-dd HH:mm:ss");
                    // The value text follows CurveShowType: Value1 for 1, Value2 for 2, and both
                    // joined by " & " for 0 and 3.
                    if (this.CurveShowType == 1)
                    {
                        this.immediateValue = displayValue(DataLoggerEntityList[0].RecordDT.Rows[low], "Value1");
                    }
                    else if (this.CurveShowType == 2)
                    {
                        this.immediateValue = displayValue(DataLoggerEntityList[0].RecordDT.Rows[low], "Value2");
                    }
                    else if (this.CurveShowType == 0 || this.CurveShowType == 3)
                    {
                        this.immediateValue = displayValue(DataLoggerEntityList[0].RecordDT.Rows[low], "Value1") + " & " + displayValue(DataLoggerEntityList[0].RecordDT.Rows[low], "Value2");
                    }

                    // Because the dictionary is fresh, the Add branch is the one taken for each
                    // key.
                    if (!returnNameValue.ContainsKey("ID")) returnNameValue.Add("ID", this.immediateNum); else returnNameValue["Id"] = this.immediateNum;
                    if (!returnNameValue.ContainsKey("Time")) returnNameValue.Add("Time", this.immediateTime); else returnNameValue["Time"] = this.immediateTime;
                    if (!returnNameValue.ContainsKey("Value")) returnNameValue.Add("Value", this.immediateValue); else returnNameValue["Value"] = this.immediateValue;
                    return returnNameValue;
                }
                else
                {
                    return returnNameValue;
                }
            }
            catch (System.Exception)
            {
                return returnNameValue;
            }
        }
        private void pic_Restore_Click(object sender, System.EventArgs e)
        {
            // Restoring after a zoom puts initialDataTable back on the first entity; the
            // parameters must be recomputed before drawGraph, and then bmpFrame is painted and set
            // as the picture's image.
            try
            {
                if (this.curveHasbeenZoom)
                {
                    this.DataLoggerEntityList[0].RecordDT = this.initialDataTable;
                }
                this.getCruveParamete(this.XAxisStyle, this.CurveShowType);
                this.drawGraph(this.XAxisStyle);
                this.graph_pic = this.picGraph.CreateGraphics();
                this.graph_pic.DrawImage(this.bmpFrame, 0, 0);
                this.picGraph.Image = this.bmpFrame;
            }
            catch (System.Exception)
            {
            }
        }
        private void picGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Stores the press point for MouseUp and shows the move cursor; only the left
                // button counts.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    this.e_mouse_down.X = e.X;
                    this.e_mouse_down.Y = e.Y;
                    this.picGraph.Cursor = System.Windows.Forms.Cursors.SizeAll;
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void picGraph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // A press point still at (0,0) is taken as no press, so the release is
                    // ignored.
                    if (e_mouse_down == (new System.Drawing.Point(0, 0)))
                    {
                        return;
                    }
                    // Threshold editing takes priority: if moveThreshold accepts the vertical
                    // drag, no panning happens.
                    if (this.thresholdEdit && this.moveThreshold(this.e_mouse_down.Y, e.Y))
                    {
                        return;
                    }
                    System.Int32 mousedXAbscissa, mousedYAbscissa;
                    // The pan delta is press minus release. Example: press (400,200) and release
                    // (350,210) give (50,-10), which is passed to curveMove before the frame is
                    // repainted; a zero delta skips the redraw.
                    mousedXAbscissa = this.e_mouse_down.X - e.X;
                    mousedYAbscissa = this.e_mouse_down.Y - e.Y;

                    System.Drawing.Point MouseMoveP = new System.Drawing.Point(mousedXAbscissa, mousedYAbscissa);
                    if (MouseMoveP.X != 0 | MouseMoveP.Y != 0)
                    {
                        this.Pic_NoMoving = true;
                        this.curveMove(1, MouseMoveP);
                        this.graph_pic = this.picGraph.CreateGraphics();
                        this.graph_pic.DrawImage(this.bmpFrame, 0, 0);
                    }
                    this.picGraph.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void picGraph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A left-button drag clears Pic_NoMoving, and MouseUp sets it again after a pan.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    this.Pic_NoMoving = false;
                }

                //根据鼠标坐标显示该点时间温度
                this.immediateX = e.X;
                // The readout text sits 20 px below the cursor.
                this.immediateY = e.Y + 20;

                //边缘禁区
                if (e.X > (System.Int32)Math.Truncate(this.picGraph.Width * 0.05d) & e.X < (int)(this.picGraph.Width * 0.95d))
                {
                    this.cur_x = e.X;
                }
                else if (e.X <= (System.Int32)Math.Truncate(this.picGraph.Width * 0.05d))
                {
                    //防止程序浮点数问题
                    this.cur_x = (int)Math.Truncate(this.picGraph.Width * 0.05d) + 1;
                }
                else
                {
                    this.cur_x = (System.Int32)Math.Truncate(this.picGraph.Width * 0.95d);
                }
                // overstep is true only inside the plot rectangle plus a 5 px margin at top and
                // bottom, and it gates the readout text.
                if (e.X >= (System.Int32)Math.Truncate(this.picGraph.Width * 0.05d) & e.X <= (int)(this.picGraph.Width * 0.95d) & e.Y >= (System.Int32)Math.Truncate(this.picGraph.Height * 0.1d - 5) & e.Y <= (int)(this.picGraph.Height * 0.9d + 5))
                {
                    this.overstep = true;
                }
                else
                {
                    this.overstep = false;
                }

                //边界缩减禁止显示越界文本
                if (e.X > (System.Int32)Math.Truncate(this.picGraph.Width * 0.95d - 80))
                {
                    this.immediateX = e.X - 80;
                }
                if (e.Y > (System.Int32)Math.Truncate(this.picGraph.Height * 0.9d - 50))
                {
                    this.immediateY = e.Y - 50;
                }

                // Repainting bmpFrame on each move erases the previous cursor line and text.
                this.graph_pic.DrawImage(this.bmpFrame, 0, 0);//清屏
                // The line and text need lineDisplay, a loaded RecordDT and IsInGraphs; when the
                // list is empty, indexing [0] throws and the catch ends the handler.
                if (this.lineDisplay & this.DataLoggerEntityList[0].RecordDT != null & this.IsInGraphs)
                {
                    this.graph_pic.DrawLine(System.Drawing.Pens.Red, cur_x, (int)Math.Truncate(this.picGraph.Height * 0.1d) - 5, cur_x, (int)Math.Truncate(this.picGraph.Height * 0.9d) + 5);
                    if (this.immediateValue != string.Empty & this.overstep)
                    {
                        System.Drawing.PointF immediatepoint = new System.Drawing.PointF(this.immediateX, this.immediateY);
                        this.drawImmediatelyValue = this.immediateNum + System.Environment.NewLine + this.immediateValue + System.Environment.NewLine + this.immediateTime;
                        this.graph_pic.DrawString(this.drawImmediatelyValue, new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular), new System.Drawing.Pen(System.Drawing.Color.Red, 1).Brush, immediatepoint);
                    }
                }
                // The lookup runs after drawing, so the text shown comes from the previous move's
                // lookup at cur_x.
                this.ImmediateData(cur_x);
                System.Windows.Forms.Application.DoEvents();//先处理消息，再继续
            }
            catch (System.Exception)
            {
            }
        }
    }
}
