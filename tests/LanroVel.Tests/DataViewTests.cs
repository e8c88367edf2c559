using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanroVel.Controls2;
using LanroVel.Forms2;
using LanroVel.Models;
using Xunit;

namespace LanroVel.Tests
{
    public class DataViewTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 8, 0, 0);

        /// <summary>a temperature logger's records, one a minute from T0; alarm limits 5 and 35 (the others unused)</summary>
        private static USBParameters records(params float[] temps)
        {
            // The interval of 60 s matches the one-minute spacing of the rows below.
            USBParameters p = new USBParameters { SerialNum = "T0001", DataName = "trip", IntervalValue = 60 };
            p.UpperLimitTempValue = new float[] { 35, 300, 300 };
            p.LowerLimitTempValue = new float[] { 5, -300, -300 };
            p.UpperLimitHumiValue = new float[] { 300, 300, 300 };
            p.LowerLimitHumiValue = new float[] { -300, -300, -300 };
            foreach (float t in temps)
            {
                DataRow dr = p.RecordDT.NewRow();
                // num counts from 1 and Time from T0, so row k is at minute k and holds the k-th
                // value.
                dr["num"] = p.RecordDT.Rows.Count + 1;
                dr["Time"] = T0.AddMinutes(p.RecordDT.Rows.Count);
                dr["Value1"] = t;
                dr["Mark"] = false;
                dr["Pause"] = false;
                dr["Stop"] = false;
                p.RecordDT.Rows.Add(dr);
            }
            // Derived values come from the rows, so this must follow the last row added.
            p.CalculateParameters();
            return p;
        }

        private static T field<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t != null)
            {
                // Checks the declared type and then each base type, since a control may be
                // declared on a base form. Fields are tried before properties of the same name.
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo pi = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (pi != null) return (T)pi.GetValue(o);
                t = t.BaseType;
            }
            // The member exists nowhere in the type hierarchy.
            throw new MissingMemberException(o.GetType().Name, name);
        }

        private static object call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>the data view as the main window shows it: embedded in a panel of a shown form</summary>
        private static Forms.DataView.Base showDataView(Form host, List<Parameters> list)
        {
            host.Size = new Size(1100, 700);
            Forms.DataView.Base view = new Forms.DataView.Base(list, 0);
            view.FormBorderStyle = FormBorderStyle.None;
            view.Dock = DockStyle.Fill;
            host.Controls.Add(view);
            host.Show();
            view.Show();
            // Lets the form handle its load and layout messages before the test reads its
            // controls.
            Application.DoEvents();
            return view;
        }

        private static DataGridView recordsGrid(Forms.DataView.Base view)
        {
            // the data table tab, as the user opens it
            field<TabControl>(view, "tabcDataView").SelectedTab = field<TabPage>(view, "tabpRecordsList");
            Application.DoEvents();
            // The first control in the panel is the table of the first parameters in the list.
            Control table = field<FlowLayoutPanel>(view, "flpnlRecords").Controls[0];
            return table.Controls.OfType<DataGridView>().Single();
        }

        [Fact]
        public void CurveIsDrawnThroughTheRecordsPoints()
        {
            float[] temps = { 10, 30, 15, 25, 20 };
            using (Form host = new Form())
            {
                Forms.DataView.Base view = showDataView(host, new List<Parameters> { records(temps) });
                ECurve curve = field<ECurve>(view, "chartCruve");
                Bitmap bmp = field<Bitmap>(curve, "bmpCurve");
                // the curve layer holds only the curve: find its pixels in the column of each record
                List<double> ys = new List<double>();
                for (int i = 0; i < temps.Length; i++)
                {
                    // Points run from 5 % to 95 % of the width. With 5 records, record 2 sits at
                    // 0.05 + 0.9 × 2/4 = 0.5 of the width.
                    int x = (int)(bmp.Width * (0.05 + 0.9 * i / (temps.Length - 1)));
                    // Math.Min keeps the last point's column inside the bitmap. A pixel with alpha
                    // above 0 has been drawn on, since the rest of the layer is transparent.
                    List<int> col = Enumerable.Range(0, bmp.Height).Where(y => bmp.GetPixel(Math.Min(x, bmp.Width - 2), y).A > 0).ToList();
                    Assert.NotEmpty(col);
                    // Several pixels can be painted in one column; their mean stands for the
                    // point's height.
                    ys.Add(col.Average());
                }
                // higher value, higher on screen (smaller y)
                int[] byValue = Enumerable.Range(0, temps.Length).OrderBy(i => temps[i]).ToArray();
                int[] byHeight = Enumerable.Range(0, temps.Length).OrderByDescending(i => ys[i]).ToArray();
                // Only the ranks are compared, so the test does not depend on the exact vertical
                // scale.
                Assert.Equal(byValue, byHeight);
                // Drawing the curve also writes the graph file named in Report.Define.
                Assert.True(File.Exists(Report.Define.GraphFileName));
            }
        }

        [Fact]
        public void DataTableRowsAreTheRecords()
        {
            Parameters p = records(1, 2, 3);
            using (Form host = new Form())
            {
                DataGridView grid = recordsGrid(showDataView(host, new List<Parameters> { p }));
                Assert.Equal(3, grid.Rows.Count);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(p.RecordDT.Rows[i]["Time"], grid.Rows[i].Cells["Time"].Value);
                    Assert.Equal(p.RecordDT.Rows[i]["Value1"], grid.Rows[i].Cells["Value1"].Value);
                }
            }
        }

        [Fact]
        public void FilterKeepsOnlyTheRangeAndClearRestores()
        {
            using (Form host = new Form())
            {
                Forms.DataView.Base view = showDataView(host, new List<Parameters> { records(1, 2, 3, 4, 5, 6) });
                List<Parameters> result = null;
                view.EFilterResult += r => result = r;
                // the Filter dialog opened by the button: set the range and press OK
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Forms.Misc.Filter f = Application.OpenForms.OfType<Forms.Misc.Filter>().FirstOrDefault();
                    if (f == null) return;
                    timer.Stop();
                    field<DateTimePicker>(f, "dtpStart").Value = T0.AddMinutes(1);
                    // Minutes 1 to 3 inclusive hold the values 2, 3 and 4.
                    field<DateTimePicker>(f, "dtpEnd").Value = T0.AddMinutes(3);
                    field<Button>(f, "btnOK").PerformClick();
                };
                timer.Start();
                field<Button>(view, "btnFilter").PerformClick();

                DataGridView grid = recordsGrid(view);
                Assert.Equal(new float[] { 2, 3, 4 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (float)r.Cells["Value1"].Value));
                // The parameters raised through EFilterResult count only the kept records.
                Assert.Equal(3, result.Single().RecordsNumberRead);

                field<Button>(view, "btnClearFilter").PerformClick();
                // Clearing brings back all six rows in the same grid.
                Assert.Equal(6, grid.Rows.Count);
            }
        }

        /// <summary>the main window on the test database with the admin logged in; its content panel is shown in host, without the login that the main window starts with</summary>
        private static MainForm2 mainWindow(Form host)
        {
            Consts.Public.LoginUser = Db.GetDb().GetUser(DB.Const.USER_TYPE_ADMIN).Value;
            MainForm2 main = new MainForm2();
            // after start-up (login, devices) a screen is already showing
            typeof(MainForm2).GetField("currScreen", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new Form());
            host.Size = new Size(1100, 700);
            // The content panel is moved out of the main window, which itself is never shown.
            host.Controls.Add(field<Panel>(main, "pnlContent"));
            host.Show();
            return main;
        }

        [Fact]
        public void SelectedStoredRecordsOpenTogetherFromTheHistoryList()
        {
            string dir = TestSetup.NewDatabase();
            TestSetup.NewLogger();
            USBParameters second = records(7, 8);
            second.SerialNum = "T0002";
            try
            {
                Assert.Equal(1, Db.GetDb().SaveData(records(4, 5, 6)));
                Assert.Equal(1, Db.GetDb().SaveData(second));
                using (Form host = new Form())
                using (MainForm2 main = mainWindow(host))
                {
                    main.ShowMenu(EMenuType.History);
                    Application.DoEvents();
                    Form screen = (Form)field<Panel>(main, "pnlContent").Controls[0];
                    foreach (ListViewItem item in screen.Controls.OfType<ListView>().Single().Items)
                        item.Selected = true;
                    // Cleared so the assertion below proves that opening sets the sensor name
                    // again.
                    Consts.Public.Sensor1Name = "";
                    screen.Controls.OfType<ToolStrip>().Single().Items[0].PerformClick(); // 打开
                    Application.DoEvents();
                    Forms.DataView.Base view = field<Panel>(main, "pnlContent").Controls.OfType<Forms.DataView.Base>().Single();
                    Assert.Equal(new USBParameters().Sensor1TempName, Consts.Public.Sensor1Name); // the curve's legend and the grid's labels
                    // The record saved last comes first in the list, and the grid shows the first
                    // of the list.
                    Assert.Equal(new[] { "T0002", "T0001" }, field<List<Parameters>>(view, "allParameters").Select(p => p.SerialNum));
                    Assert.Equal(new float[] { 7, 8 }, recordsGrid(view).Rows.Cast<DataGridViewRow>().Select(r => (float)r.Cells["Value1"].Value));
                }
            }
            finally
            {
                Db.Close();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExportedEsfFileOpensWithItsAuditLogAndOtherFilesAreRefused()
        {
            string dir = TestSetup.NewDatabase();
            TestSetup.NewLogger();
            try
            {
                USBParameters p = records(4, 5, 6);
                p.SensorNumberValue = 0; // 温湿度
                p.ModelDesc = "Tlog 100";
                // Humidity values, which the grid must still show after the round trip through the
                // file.
                foreach (DataRow r in p.RecordDT.Rows)
                    r["Value2"] = 50f;
                Assert.Equal(1, Db.GetDb().SaveData(p)); // 审计日志：保存数据
                string esf = Path.Combine(dir, "trip.esf");
                Assert.True(new Report.Export(false).ExportToFile(new Report.Report(Report.EReportType.ESF) { Parameters = new List<Parameters> { p }, FileName = esf }));
                using (Form host = new Form())
                using (MainForm2 main = mainWindow(host))
                {
                    Panel content = field<Panel>(main, "pnlContent");
                    // The database file is not an esf file: a message is shown and no data view
                    // opens.
                    main.OpenEsfFile(Consts.Public.DBFilePath);
                    Assert.Contains(Application.OpenForms.OfType<MessageForm>(), m => field<Label>(m, "lblMessage").Text == T._("非法的文件格式"));
                    Assert.Empty(content.Controls.OfType<Forms.DataView.Base>());

                    main.OpenEsfFile(esf);
                    Application.DoEvents();
                    Forms.DataView.Base view = content.Controls.OfType<Forms.DataView.Base>().Single();
                    field<TabControl>(view, "tabcDataView").SelectedTab = field<TabPage>(view, "tabpLog");
                    Application.DoEvents();
                    // The only audit entry is the one written by SaveData, carried along in the
                    // exported file.
                    ListViewItem log = field<ListView>(view, "lvLogs").Items.Cast<ListViewItem>().Single();
                    Assert.Equal(T._("保存数据") + " T0001", log.SubItems[3].Text);
                    DataGridView grid = recordsGrid(view);
                    Assert.Equal(new float[] { 4, 5, 6 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (float)r.Cells["Value1"].Value));
                    Assert.Equal(new float[] { 50, 50, 50 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (float)r.Cells["Value2"].Value));
                    Assert.Equal("Tlog 100", field<DataGridView>(view, "dgvParameters").Rows[Forms.DataView.RowIndex.DeviceModel].Cells[1].Value);
                }
            }
            finally
            {
                Db.Close();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>the curve drawn for these records as temperature, as the data view draws it</summary>
        private static ECurve curveOf(Parameters p)
        {
            ECurve curve = new ECurve();
            curve.SetShowType(1);
            curve.GetGraph(new List<Parameters> { p });
            return curve;
        }

        [Fact]
        public void ScaleOfOnePointPutsItInTheMiddle()
        {
            ECurve curve = curveOf(records(20));
            // X: one division = 0.1 s around the record's time, so the point is in the middle of the width
            Assert.Equal(T0, field<DateTime>(curve, "xAxisCentreTime"));
            Assert.Equal(100f, field<float>(curve, "XWidthDivision"));
            Assert.Equal("ID 0", curve.ImmediateData(curve.Width / 2)["ID"]);
        }

        [Fact]
        public void ScaleOfAFlatSeriesIsNotZero()
        {
            ECurve curve = curveOf(records(20, 20, 20, 20));
            // Even with all values equal the scale stays positive, so the axis spans a range
            // around 20.
            Assert.Equal(0.025f, field<float>(curve, "yAxisPracticalScaleT"));
            Assert.True(field<float>(curve, "YAxisMinValueTemp") < 20 && field<float>(curve, "YAxisMaxValueTemp") > 20);
            Assert.True(field<float>(curve, "YAxisOneTenthTemp") > 0);
        }

        [Fact]
        public void ScaleOfFahrenheitValuesAbove100()
        {
            USBParameters p = records(104, 106, 110, 108);
            p.SensorTempUnitVAL = USBParameters.TempUnitF;
            ECurve curve = curveOf(p);
            // The raw °F values bound the axis, from 104 to 110.
            Assert.Equal(104f, field<float>(curve, "yMinVT"));
            Assert.Equal(110f, field<float>(curve, "yMaxVT"));
        }

        [Fact]
        public void ImmediateDataFindsTheRecordUnderTheCursor()
        {
            ECurve curve = curveOf(records(1, 2, 3, 4, 5));
            int width = field<PictureBox>(curve, "picGraph").Width;
            for (int i = 0; i < 5; i++)
            {
                // Same 5 %–95 % placement: with 5 records, record i sits at 0.05 + 0.225 × i of
                // the width.
                int x = (int)Math.Ceiling(width * (0.05 + 0.9 * i / 4));
                Assert.Equal("ID " + i, curve.ImmediateData(x)["ID"]);
            }
            // outside the records: nothing
            Assert.Empty(curve.ImmediateData(2));
            Assert.Empty(curve.ImmediateData(width - 2));
        }
    }
}
