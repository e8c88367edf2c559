/*
 * Computes the chart's scaling and draws the temperature and humidity curves for every loaded data
 * logger. getCruveParamete scans the loaded loggers and sets shared instance fields: the X range
 * by time or by record Id, the tick scale, and the Y centre and scale for each series. When limit
 * lines are on, it also widens the Y ranges to include the alarm limits and turns them into pixel
 * factors. drawGraph later builds fresh bitmaps, draws the frame and each logger's curve, and
 * copies the plot area of the curve bitmap onto the frame bitmap. Both methods catch and discard
 * every exception, so a failure leaves the fields partly updated or the picture partly drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Helpers;

namespace LanroVel.Controls2
{
    /// <summary>
    /// Основной класс формирования кривой
    /// </summary>
    public partial class ECurve : UserControl
    {
        /// <summary>
        /// 产生曲线的基本参数
        /// </summary>
        /// <param name="XDrawStyle">是否按时间</param>
        /// <param name="curveShowType">曲线类型</param>
        private void getCruveParamete(Int32 XDrawStyle, Int32 curveShowType)
        {
            // Any exception stops the method partway and is swallowed, so fields already assigned
            // keep their new values and the rest keep their old ones.
            try
            {
                // With no loggers nothing is recomputed and every axis field keeps its previous
                // value.
                if (DataLoggerEntityList.Count == 0) return;
                //基础参数
                if (DataLoggerEntityList[0].RecordDT.Rows.Count > 0)
                {
                    // 来点生气，加上两个变量，用来统计最高温度和最低温度
                    var yAxisMaxValue = -400.0F; // 华氏度的值可以超过 ±100
                    // The sentinels sit outside any plausible reading, so the first logger
                    // compared always replaces them.
                    var yAxisMinValue = 400.0F;
                    // 算平均值
                    var sum = 0f;
                    // Running totals of valid temperature readings across loggers, used for the
                    // statistical average.
                    var count = 0;

                    // Style 0 lays the X axis out by time and style 1 by record Id; any other
                    // value leaves the X fields as they were.
                    if (XDrawStyle == 0)
                    {
                        //按时间绘制，获取最早时间、最晚时间
                        xAxisTimeEarliest = Convert.ToDateTime(this.DataLoggerEntityList[0].RecordDT.Rows[0]["Time"]);
                        // The latest time comes from row RecordsNumberRead - 1 rather than from
                        // the table's last row, so RecordsNumberRead must be between 1 and the row
                        // count, or the index throws and the method exits.
                        xAxisTimeLatest = Convert.ToDateTime(this.DataLoggerEntityList[0].RecordDT.Rows[this.DataLoggerEntityList[0].RecordsNumberRead - 1]["Time"]);
                        // Seeded from the first logger; the loop below visits index 0 again, which
                        // changes nothing.
                        xAxisIntervalMin = getCruveIntervalValue(this.DataLoggerEntityList[0]);
                        for (var nn = 0; nn < DataLoggerEntityList.Count; nn++)
                        {
                            // Every logger's first row is read here, but only the first logger was
                            // checked for rows, so a later logger with an empty table ends the
                            // method through the catch.
                            if (xAxisTimeEarliest > Convert.ToDateTime(this.DataLoggerEntityList[nn].RecordDT.Rows[0]["Time"])) xAxisTimeEarliest = Convert.ToDateTime(this.DataLoggerEntityList[nn].RecordDT.Rows[0]["Time"]);
                            if (xAxisTimeLatest < Convert.ToDateTime(this.DataLoggerEntityList[nn].RecordDT.Rows[this.DataLoggerEntityList[nn].RecordsNumberRead - 1]["Time"])) xAxisTimeLatest = Convert.ToDateTime(this.DataLoggerEntityList[nn].RecordDT.Rows[this.DataLoggerEntityList[nn].RecordsNumberRead - 1]["Time"]);
                            if (xAxisIntervalMin > getCruveIntervalValue(this.DataLoggerEntityList[nn])) xAxisIntervalMin = getCruveIntervalValue(this.DataLoggerEntityList[nn]);
                        }
                        // Number of samples the whole span holds at the finest interval. Example:
                        // a span of 7200 s at 60 s gives 120, which selects the smallest scale
                        // below.
                        CalculatedMaxNumber = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) / xAxisIntervalMin);
                        int DateDiffValue = (int)DateAndTime.DateDiff(DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                        // A zero span means every reading shares one timestamp; fixed values are
                        // used because dividing a zero span would give a zero step.
                        if (DateDiffValue == 0)
                        {
                            // 计算出来的结果为0时
                            xAxisCentreTime = xAxisTimeEarliest;
                            xAxisOnePerCent = 0.1F;
                            this.XScaleValue = 90;
                            this.XWidthDivision = 100;
                        }
                        else
                        {
                            // Three tiers by sample count. Each pair keeps the same 0.9 ratio
                            // (90/100, 360/400, 720/800), so only the number of scale units
                            // changes.
                            if (CalculatedMaxNumber >= 10000)
                            {
                                this.XScaleValue = 720;
                                this.XWidthDivision = 800;
                            }
                            else if (CalculatedMaxNumber >= 1000)
                            {
                                this.XScaleValue = 360;
                                this.XWidthDivision = 400;
                            }
                            else
                            {
                                this.XScaleValue = 90;
                                this.XWidthDivision = 100;
                            }
                            // Integer halving drops the half second of an odd span.
                            xAxisCentreTime = xAxisTimeEarliest.AddSeconds(DateDiffValue / 2);
                            // Seconds per scale unit. Example: 7200 s / 90 = 80.
                            xAxisOnePerCent = (float)Math.Round(DateDiffValue / this.XScaleValue, 2);
                        }
                    }
                    else if (XDrawStyle == 1)
                    {
                        //按编号绘制
                        if (curveZoomEnable) //根据区域变量绘制
                        {
                            // When zoomed, the axis runs from 0 over the selected records only,
                            // one record per step.
                            this.xAxisIDMin = 0;
                            this.xAxisIDMax = this.selectedRecordTotal;
                            this.xAxisIntervalMin = 1;
                            CalculatedMaxNumber = this.selectedRecordTotal;
                            if (CalculatedMaxNumber >= 10000)
                            {
                                this.XScaleValue = 720;
                                this.XWidthDivision = 800;
                            }
                            else if (CalculatedMaxNumber >= 1000)
                            {
                                this.XScaleValue = 360;
                                this.XWidthDivision = 400;
                            }
                            else
                            {
                                this.XScaleValue = 90;
                                this.XWidthDivision = 100;
                            }
                            // The centre is an offset from 0, which matches xAxisIDMin being 0 in
                            // this branch.
                            this.xAxisCentreID = (this.selectedStopID - this.selectedStartID) / 2;
                            this.xAxisOnePerCent = (float)Math.Round(CalculatedMaxNumber / this.XScaleValue, 2);
                        }
                        else
                        {
                            int index = DataLoggerEntityList[0].RecordDT.Rows.Count;
                            // The range starts from the first and last "Id" of the first logger's
                            // table.
                            this.xAxisIDMin = Convert.ToInt32(this.DataLoggerEntityList[0].RecordDT.Rows[0]["Id"]);
                            this.xAxisIDMax = Convert.ToInt32(this.DataLoggerEntityList[0].RecordDT.Rows[index - 1]["Id"]);
                            this.xAxisIntervalMin = 1;
                            for (var id = 0; id < DataLoggerEntityList.Count; id++)
                            {
                                // The maximum is raised to the largest RecordsNumberRead of any
                                // logger, while the minimum stays at the first logger's first Id.
                                if (xAxisIDMax < this.DataLoggerEntityList[id].RecordsNumberRead) this.xAxisIDMax = this.DataLoggerEntityList[id].RecordsNumberRead;
                                // The minimum interval can only fall below its starting value of 1
                                // here.
                                if (xAxisIntervalMin > getCruveIntervalValue(this.DataLoggerEntityList[id])) xAxisIntervalMin = getCruveIntervalValue(this.DataLoggerEntityList[id]);
                            }
                            // An inclusive count. Example: Ids 1 to 500 give 500.
                            CalculatedMaxNumber = this.xAxisIDMax - this.xAxisIDMin + 1;

                            if (CalculatedMaxNumber >= 10000)
                            {
                                this.XScaleValue = 720;
                                this.XWidthDivision = 800;
                            }
                            else if (CalculatedMaxNumber >= 1000)
                            {
                                this.XScaleValue = 360;
                                this.XWidthDivision = 400;
                            }
                            else
                            {
                                this.XScaleValue = 90;
                                this.XWidthDivision = 100;
                            }

                            index = this.xAxisIDMax - this.xAxisIDMin;
                            // An odd span rounds the centre up. Example: min 1 and max 500 give a
                            // span of 499, so 249 + 1 = 250 and the centre is 251.
                            this.xAxisCentreID = this.xAxisIDMin + (index % 2 == 0 ? index / 2 : index / 2 + 1);
                            this.xAxisOnePerCent = (float)Math.Round(CalculatedMaxNumber / this.XScaleValue, 2);

                        }
                    }
                    // Mode 0 takes both series' extremes from the first logger only. The scale
                    // divides the span by 80. Example: max 30 and min -10 give a centre of 10 and
                    // a scale of 0.5.
                    if (curveShowType == 0)
                    {
                        // 温度、湿度曲线
                        yMaxVT = (float)DataLoggerEntityList[0].MaxTemValue;
                        yMinVT = (float)DataLoggerEntityList[0].MinTemValue;
                        yAxisCentralT = (float)((yMaxVT + yMinVT) / 2.0d);
                        // 计算温度曲线Y轴缩放系数
                        yAxisPracticalScaleT = (float)((yMaxVT - yMinVT) / 80d);
                        yMaxVH = DataLoggerEntityList[0].MaxHumiValue;
                        yMinVH = DataLoggerEntityList[0].MinHumiValue;
                        yAxisCentralH = (float)((yMaxVH + yMinVH) / 2.0d);

                        // 计算湿度曲线Y轴缩放系数
                        yAxisPracticalScaleH = (float)((yMaxVH - yMinVH) / 80d);
                    }
                    else if (curveShowType == (int)MyEnumer.CurveShowType.统计温度)
                    {
                        // Finds the overall temperature extremes, the time and serial_travel label
                        // of the logger that held each one, and the totals for the average. A
                        // strict comparison keeps the earlier logger on ties.
                        for (int i = 0; i < DataLoggerEntityList.Count; i++)
                        {
                            // 统计最高温度、最低温度
                            if (yAxisMaxValue < DataLoggerEntityList[i].MaxTemValue)
                            {
                                yAxisMaxValue = DataLoggerEntityList[i].MaxTemValue;
                                statisticalMaxTimeT = DataLoggerEntityList[i].MaxRecordTime;
                                statisticalMaxSerialT = DataLoggerEntityList[i].SerialNum + "_" + DataLoggerEntityList[i].TravelNum;
                            }
                            if (yAxisMinValue > DataLoggerEntityList[i].MinTemValue)
                            {
                                yAxisMinValue = DataLoggerEntityList[i].MinTemValue;
                                statisticalMinTimeT = DataLoggerEntityList[i].MinRecordTime;
                                statisticalMinSerialT = DataLoggerEntityList[i].SerialNum + "_" + DataLoggerEntityList[i].TravelNum;
                            }
                            // sum is a float, so the average below uses float division; a count of
                            // 0 gives NaN or infinity instead of throwing.
                            sum += DataLoggerEntityList[i].ValidTemSum;
                            count += DataLoggerEntityList[i].ValidTemCount;

                            // 重新赋回去
                            yMaxVT = yAxisMaxValue;
                            yMinVT = yAxisMinValue;
                        }
                        // 计算平均值
                        statisticalAverageT = (sum / count);

                        yAxisCentralT = (float)((yMaxVT + yMinVT) / 2.0d);
                        // 计算温度曲线Y轴缩放系数
                        yAxisPracticalScaleT = (float)((yMaxVT - yMinVT) / 80d);
                    }
                    else if (curveShowType == (int)MyEnumer.CurveShowType.温湿差)
                    {
                        // The difference mode plots both series on one shared axis built from all
                        // loggers' temperature and humidity extremes.
                        var temHumMaxValue = -400.0F;
                        var humTemMaxValue = -400.0F;
                        var humMinValue = 400.0F;
                        var temMinValue = 400.0F;
                        for (int i = 0; i < this.DataLoggerEntityList.Count; i++)
                        {
                            temHumMaxValue = temHumMaxValue < DataLoggerEntityList[i].MaxTemValue ? DataLoggerEntityList[i].MaxTemValue : temHumMaxValue;
                            humTemMaxValue = humTemMaxValue < DataLoggerEntityList[i].MaxHumiValue ? DataLoggerEntityList[i].MaxHumiValue : humTemMaxValue;
                            temMinValue = temMinValue > DataLoggerEntityList[i].MinTemValue ? DataLoggerEntityList[i].MinTemValue : temMinValue;
                            humMinValue = humMinValue > DataLoggerEntityList[i].MinHumiValue ? DataLoggerEntityList[i].MinHumiValue : humMinValue;
                        }
                        // Example: temperatures from -5 to 35 and humidity from 20 to 90 give one
                        // range from -5 to 90.
                        yMaxVT = temHumMaxValue > humTemMaxValue ? temHumMaxValue : humTemMaxValue;
                        yMinVT = temMinValue < humMinValue ? temMinValue : humMinValue;
                        yAxisCentralT = (float)((yMaxVT + yMinVT) / 2.0d);
                        // 计算温度曲线Y轴缩放系数
                        yAxisPracticalScaleT = (float)((yMaxVT - yMinVT) / 80d);

                        // The humidity axis copies the shared temperature axis so the two curves
                        // line up.
                        yMaxVH = yMaxVT;
                        yMinVH = yMinVT;
                        yAxisCentralH = yAxisCentralT;
                        yAxisPracticalScaleH = yAxisPracticalScaleT;
                    }
                    else if(curveShowType == (int)MyEnumer.CurveShowType.湿度曲线)
                    {
                        // Only loggers whose Sensor2AlarmAviable is set count. If none do, max
                        // stays -400 and min 400, the scale comes out negative, and the clamp
                        // below resets it to 0.025.
                        for (var i = 0; i < this.DataLoggerEntityList.Count; i++)
                        {
                            if (this.DataLoggerEntityList[i].Sensor2AlarmAviable)
                            {
                                if (yAxisMaxValue < DataLoggerEntityList[i].MaxHumiValue)yAxisMaxValue = DataLoggerEntityList[i].MaxHumiValue;
                                if (yAxisMinValue > DataLoggerEntityList[i].MinHumiValue)yAxisMinValue = DataLoggerEntityList[i].MinHumiValue;
                            }
                        }
                        yMaxVH = yAxisMaxValue;
                        yMinVH = yAxisMinValue;
                        yAxisCentralH = (float)((yMaxVH + yMinVH) / 2.0d);
                        // 计算湿度曲线Y轴缩放系数
                        yAxisPracticalScaleH = (float)((yMaxVH - yMinVH) / 80d);
                    }
                    // 如果最大值和最小值之间的差值没有达到一定的阈值，那么放大系数修改成固定的0.025
                    if (yAxisPracticalScaleT * 80 < 2)
                    {
                        // 0.025 × 80 = 2, so a span under 2 units is widened to 2. Example:
                        // readings from 29.5 to 30.5 span 1 and get 0.025. Modes that did not set
                        // this scale in this call still have it checked here.
                        yAxisPracticalScaleT = 0.025f;
                    }

                    if (yAxisPracticalScaleH * 80 < 2)
                    {
                        yAxisPracticalScaleH = 0.025f;
                    }

                    //设置原始值
                    xAxisOriginalCentralTime = xAxisCentreTime;
                    // Copies of the values just computed are kept in separate fields. The Y copies
                    // come from the temperature series only.
                    xAxisOriginalCentralID = xAxisCentreID;
                    yAxisOriginalCentral = yAxisCentralT;
                    xAxisOriginalInterval = xAxisOnePerCent;
                    yAxisOriginalInterval = yAxisPracticalScaleT;
                }
                else
                {
                    // When the first logger has no rows, a default 12-hour window centred six
                    // hours before now is used. 43200 s / 90 gives 480 s per unit.
                    XScaleValue = 90;
                    XWidthDivision = 100;
                    CalculatedMaxNumber = YAxisGridNumber;
                    xAxisCentreTime = DateTime.Now.AddHours(-6);
                    xAxisTimeEarliest = xAxisCentreTime.AddHours(-6);
                    xAxisTimeLatest = xAxisCentreTime.AddHours(6);
                    xAxisIntervalMin = 3600;
                    // 计算时间间隔
                    int DateDiffValue = (int)DateAndTime.DateDiff(DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1); 
                    xAxisOnePerCent = (float)Math.Round(DateDiffValue / XScaleValue, 2);
                }
                // In limit-line mode the Y ranges are widened to include the alarm limits and then
                // converted to pixel factors for the current picture size.
                if (Public.showLimitLines)
                {
                    GraphWidth = this.picGraph.Width;
                    GraphHeight = this.picGraph.Height;
                    // New lists on every call, so limits from earlier calls do not pile up.
                    TempUpperLimit = new List<float>();
                    TempLowerLimit = new List<float>();
                    HumiUpperLimit = new List<float>();
                    HumiLowerLimit = new List<float>();

                    foreach (var item in DataLoggerEntityList)
                    {
                        // Slots whose descriptor equals Default.NotApplicable are skipped.
                        for (var i = 0; i < item.UpperLimitTempValue.Length; i++)
                        {
                            if (item.UpperLimitTempDSC[i] != Default.NotApplicable)
                            {
                                TempUpperLimit.Add(item.UpperLimitTempValue[i]);
                            }
                        }
                        // This loop stops at Length - 1, so the last lower-limit slot is never
                        // read.
                        for (var i = 0; i < item.LowerLimitTempValue.Length - 1; i++)
                        {
                            if (item.LowerLimitTempDSC[i] != Default.NotApplicable)
                            {
                                TempLowerLimit.Add(item.LowerLimitTempValue[i]);
                            }
                        }

                        // Only slot 0 of the humidity limits is read, and only for loggers with
                        // Sensor2AlarmAviable.
                        if (item.Sensor2AlarmAviable)
                        {
                            if (item.UpperLimitHumiDSC[0] != Default.NotApplicable)
                            {
                                HumiUpperLimit.Add(item.UpperLimitHumiValue[0]);
                            }
                            if (item.LowerLimitHumiDSC[0] != Default.NotApplicable)
                            {
                                HumiLowerLimit.Add(item.LowerLimitHumiValue[0]);
                            }
                        }
                    }

                    // Starts from the data range and widens it to take in every temperature limit.
                    // Example: data from 2 to 8 with limits 0 and 10 becomes 0 to 10.
                    var axisMin = yMinVT;
                    var axisMax = yMaxVT;
                    var lowestLimit = TempLowerLimit.Count > 0 ? TempLowerLimit.Min() : axisMin;
                    var highestLimit = TempUpperLimit.Count > 0 ? TempUpperLimit.Max() : axisMax;
                    if (TempUpperLimit.Count > 0 && TempLowerLimit.Count > 0)
                    {
                        var tempmin = Math.Min(TempLowerLimit.Min(), TempUpperLimit.Min());
                        var tempmax = Math.Max(TempLowerLimit.Max(), TempUpperLimit.Max());
                        lowestLimit = Math.Min(tempmin, axisMin);
                        highestLimit = Math.Max(tempmax, axisMax);
                    }
                    else if (TempUpperLimit.Count > 0)
                    {
                        lowestLimit = Math.Min(TempUpperLimit.Min(), axisMin);
                        highestLimit = Math.Max(TempUpperLimit.Max(), axisMax);
                    }
                    else if (TempLowerLimit.Count > 0)
                    {
                        lowestLimit = Math.Min(TempLowerLimit.Min(), axisMin);
                        highestLimit = Math.Max(TempLowerLimit.Max(), axisMax);
                    }
                    // Makes sure the range never shrinks below the data.
                    if (axisMin > lowestLimit)
                    {
                        axisMin = lowestLimit;
                    }

                    if (axisMax < highestLimit)
                    {
                        axisMax = highestLimit;
                    }
                    // Rounds the span up to a multiple of 11 from axisMin, giving 11 whole-unit
                    // divisions. Example: 0 to 10 has a span of 10, ceil(10/11) × 11 = 11, so
                    // axisMax becomes 11.
                    axisMax = (float)(axisMin + (Math.Ceiling((axisMax - axisMin) / 11f) * 11));

                    // A flat range is opened to ±5. The span of 10 is not a multiple of 11, so
                    // each division becomes round(10/11, 1) = 0.9.
                    if (axisMin == axisMax)
                    {
                        //处理温度一直没有变化的情况
                        axisMin -= 5;
                        axisMax += 5;
                    }

                    // value is the units per division. height is the pixel distance between the
                    // top and bottom plot lines. Example: GraphHeight 500 gives |45 - 455| = 410.
                    var value = (float)Math.Round((axisMax - axisMin) / 11f, 1);
                    var height = Math.Abs((int)(GraphHeight * 0.1) - 5 - ((int)(GraphHeight * 0.9) + 5));
                    var width = height / 12f;
                    // Pixels per tenth of a unit: height is split into 12 rows while the range has
                    // 11. Example: 410 / 12 = 34.17 px, and with value 1 that is 3.42 px per 0.1.
                    YAxisOneTenthTemp = width / (value * 10f);
                    YAxisMinValueTemp = axisMin;
                    YAxisMaxValueTemp = axisMax;
                    // Pixel row of the axis minimum. Example: 455 for a height of 500.
                    YFirstPointTemp = (int)(GraphHeight * 0.9) + 5;


                    // Same steps for humidity, but the bounds come only from the lowest lower
                    // limit and the highest upper limit.
                    axisMin = yMinVH;
                    axisMax = yMaxVH;
                    lowestLimit = HumiLowerLimit.Count > 0 ? HumiLowerLimit.Min() : axisMin;
                    highestLimit = HumiUpperLimit.Count > 0 ? HumiUpperLimit.Max() : axisMax;

                    if (axisMin > lowestLimit)
                    {
                        axisMin = lowestLimit;
                    }

                    if (axisMax < highestLimit)
                    {
                        axisMax = highestLimit;
                    }
                    axisMax = (float)(axisMin + (Math.Ceiling((axisMax - axisMin) / 11f) * 11));

                    if (axisMin == axisMax)
                    {
                        //处理湿度一直没有变化的情况
                        axisMin -= 5;
                        axisMax += 5;
                    }
                    value = (float)Math.Round((axisMax - axisMin) / 11f, 1);
                    width = height / 12f;
                    YAxisOneTenthHumi = width / (value * 10f);
                    YAxisMinValueHumi = axisMin;
                    YAxisMaxValueHumi = axisMax;
                    YFirstPointHumi = (int)(GraphHeight * 0.9) + 5;

                    // The difference mode rebuilds one axis that covers both series and all four
                    // limit lists, then copies it to the humidity fields.
                    if (curveShowType == (int)MyEnumer.CurveShowType.温湿差)
                    {
                        axisMin = Math.Min(yMinVT, yMinVH);
                        axisMax = Math.Max(yMaxVT, yMaxVH);

                        var tempminu = TempLowerLimit.Count > 0 ? TempLowerLimit.Min() : axisMin;
                        var tempmaxu = TempUpperLimit.Count > 0 ? TempUpperLimit.Max() : axisMax;

                        var humiminu = HumiLowerLimit.Count > 0 ? HumiLowerLimit.Min() : axisMin;
                        var humimaxu = HumiUpperLimit.Count > 0 ? HumiUpperLimit.Max() : axisMax;

                        var minselect = Math.Min(tempminu, humiminu);
                        var maxselect = Math.Max(tempmaxu, humimaxu);


                        axisMin = Math.Min(minselect, axisMin);
                        axisMax = Math.Max(maxselect, axisMax);

                        axisMax = (float)(axisMin + (Math.Ceiling((axisMax - axisMin) / 11f) * 11));

                        if (axisMin == axisMax)
                        {
                            //处理温度一直没有变化的情况
                            axisMin -= 5;
                            axisMax += 5;
                        }

                        value = (float)Math.Round((axisMax - axisMin) / 11f, 1);
                        width = height / 12f;
                        YAxisOneTenthTemp = width / (value * 10f);
                        YAxisMinValueTemp = axisMin;
                        YAxisMaxValueTemp = axisMax;
                        YFirstPointTemp = (int)(GraphHeight * 0.9) + 5;

                        YAxisOneTenthHumi = YAxisOneTenthTemp;
                        YAxisMinValueHumi = YAxisMinValueTemp;
                        YAxisMaxValueHumi = YAxisMaxValueTemp;
                        YFirstPointHumi = YFirstPointTemp;
                    }

                    // The centres are recomputed from the final axis ranges and replace the
                    // earlier data-based centres.
                    yAxisCentralT = (YAxisMaxValueTemp + YAxisMinValueTemp) / 2f;
                    yAxisCentralH = (YAxisMaxValueHumi + YAxisMinValueHumi) / 2f;
                }


                //重新设置重绘标记为True
                IsRedrawLegends = true;
                //清理图图例
                flpLegend.Controls.Clear();
                //如果只有一台仪器在工作，则画标记参数
                if (DataLoggerEntityList.Count == 1)
                {
                    // With a single logger, mark strings are built from its table for the current
                    // show type.
                    DataLoggerEntityList.ForEach(s => s.GetMarkStringFromDataTable(curveShowType));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 根据画笔生成曲线表格
        /// </summary>
        /// <param name="xStyle">X轴类型</param>
        private void drawGraph(int xStyle)
        {
            // Any exception ends drawing silently, leaving whatever was drawn so far.
            try
            {
                //破折号类型是虚线
                ErrorPen.DashStyle = DashStyle.Dot;
                // New bitmaps the size of picGraph are created on every call, so a resize takes
                // effect on the next draw.
                this.bmpCurve = new Bitmap(this.picGraph.Width, this.picGraph.Height);
                this.bmpFrame = new Bitmap(this.picGraph.Width, this.picGraph.Height);
                this.graphCurve = Graphics.FromImage(this.bmpCurve);
                this.graphFrame = Graphics.FromImage(this.bmpFrame);
                this.graphFrame.SmoothingMode = SmoothingMode.AntiAlias;
                this.graphCurve.SmoothingMode = SmoothingMode.AntiAlias;
                //清理背景色
                this.graphFrame.Clear(BackGroundColor);
                // Clears the mark labels and pads them by 5% of the width so they start where the
                // plot area starts.
                flpCurve.Controls.Clear();
                //重置X坐标标记参数的LTR
                flpCurve.Padding = new Padding((int)(this.picGraph.Width * 0.05), 0, 0, 0);
                // Because | evaluates both sides, an empty list still reaches index 0 and throws;
                // the catch then ends the method, with the same outcome as the return.
                if (DataLoggerEntityList.Count == 0 | DataLoggerEntityList[0].RecordDT == null) return;
                //绘制表格
                if (Public.showLimitLines)
                    DrawFrameLmitLine(xStyle);
                else
                    DrawFrame(xStyle);
                // A single logger gets separate pens for normal, alarm and error states, and at
                // most 10 mark labels. Each label is added only if MarkRecord has an entry at that
                // index.
                if (DataLoggerEntityList.Count == 1)
                {//画曲线、X坐标标记
                    this.DrawCurve(DataLoggerEntityList[0], CurveShowType, NormalTemPen, NormalHumPen,
                        AlarmUpTemPen, AlarmDownTemPen, AlarmUpHumPen, AlarmDownHumPen, ErrorPen, xStyle);

                    for (int i = 0; i < DataLoggerEntityList[0].MarkRecordList.Count; i++)
                    {
                        if (DataLoggerEntityList[0].MarkRecord.Count > i && this.flpCurve.Controls.Count < 10)
                        {
                            ELableAndText item = CreatLableAndText(MarkPen.Color, 
                                DataLoggerEntityList[0].MarkRecord[i], false);
                            flpCurve.Controls.Add(item);
                        }
                    }
                }
                else
                {//画曲线、X坐标标记
                    // With several loggers, each gets one pen from CurvePenList for every state
                    // plus a serial-number label. CurvePenList needs at least one pen per logger,
                    // or drawing stops at the missing index.
                    for (int i = 0; i < DataLoggerEntityList.Count; i++)
                    {
                        DrawCurve(DataLoggerEntityList[i], CurveShowType, CurvePenList[i], CurvePenList[i],
                        CurvePenList[i], CurvePenList[i], CurvePenList[i], CurvePenList[i], ErrorPen, xStyle);

                        ELableAndText item = CreatLableAndText(CurvePenList[i].Color,
                                DataLoggerEntityList[i].SerialNum, true);
                        flpCurve.Controls.Add(item);
                    }
                }
                // Source and destination are the same rectangle, so the plot area is copied 1:1
                // and anything drawn outside it is cropped. Example: a 1000×500 picture gives x
                // 51, y 47, width 899, height 405.
                Rectangle destination = new Rectangle(
                    (int)(this.picGraph.Width * 0.05 + 1.0),
                    (int)(this.picGraph.Height * 0.1 - 3.0),
                    (int)(Math.Truncate(this.picGraph.Width * 0.9) - 1.0),
                    (int)(Math.Truncate(this.picGraph.Height * 0.8) + 5.0));
                Rectangle source = new Rectangle(
                    (int)(this.picGraph.Width * 0.05 + 1.0),
                    (int)(this.picGraph.Height * 0.1 - 3.0),
                    (int)(Math.Truncate(this.picGraph.Width * 0.9) - 1.0),
                    (int)(Math.Truncate(this.picGraph.Height * 0.8) + 5.0));
                // After this copy the frame bitmap holds the grid with the curves on top.
                this.graphFrame.DrawImage(this.bmpCurve, destination, source, GraphicsUnit.Pixel);
            }
            catch (Exception)
            {
            }
        }
    }
}
