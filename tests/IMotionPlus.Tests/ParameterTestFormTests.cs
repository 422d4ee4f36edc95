using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace IMotionPlus.Tests
{
    /// <summary>
    /// The parameter test window (Func.Auxiliary > parameter test) on the attached stand-in drive,
    /// whose raw address space runs from 0x0 to 0xFFFF.
    /// </summary>
    public class ParameterTestFormTests : IDisposable
    {
        private const int Name = 0, Address = 1, Type = 2, Value = 3, Receive = 4, Send = 5;
        private Form container;
        private SuperGridControl grid;

        public ParameterTestFormTests()
        {
            UserSettings.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            SelectDriverForm.ParentForm = null;
            using (new Dialogs(form => Dialogs.ChooseDrive(form, AdapterManagement.Devices[0].ToString())))
                SelectDriverForm.InitDriver(device => true, model => true);
        }

        public void Dispose()
        {
            container?.Dispose();
            AppService.Clear();
            File.Delete(UserSettings.FilePath);
        }

        [Fact]
        public void RowsSendAndReceiveTheirValues()
        {
            Open();
            var row = AddRow();
            Assert.Equal(new object[] { "Unnamed", "00000000", EC_DataType.INT, null }, Values(row));

            // Typed as a user does, so the value column's editor makes the cell value.
            Set(row, "00000100", EC_DataType.UDINT, null);
            ViewRow(row).Cells[Value].Value = "4000000000";
            Click(row, Send);
            Until(() => Read(3, 0x100) == unchecked((int)4000000000u));
            Cell(row, Value).Value = null;
            Click(row, Receive);
            Until(() => Equals(Cell(row, Value).Value, 4000000000u));

            // A failed read (outside the drive's space) empties the value cell.
            Set(row, "00010000", EC_DataType.INT, 7);
            Click(row, Receive);
            Until(() => Cell(row, Value).Value == null);

            // An address that isn't hex does nothing; an empty value is never sent.
            Set(row, "zz", EC_DataType.INT, 7);
            Click(row, Receive);
            Pump(300);
            Assert.Equal(7, Cell(row, Value).Value);
            AppService.Driver.WriteAddress(0, 0x20, 1234);
            Set(row, "00000020", EC_DataType.INT, null);
            Click(row, Send);
            Pump(300);
            Assert.Equal(1234, Read(0, 0x20));
        }

        [Fact]
        public void RowsComeBackAfterRestartButNotThoseWithBadAddresses()
        {
            Open();
            Set(AddRow(), "0000ABCD", EC_DataType.UDINT, 1);
            Set(AddRow(), "zz", EC_DataType.DINT, 2);
            var named = AddRow();
            Cell(named, Name).Value = "speed";
            Set(named, "00000004", EC_DataType.UINT, 3);
            container.Controls.OfType<ParameterTestForm>().Single().Close();
            container.Dispose();

            // The settings live in the file only, so a new window reads them as after a restart.
            Open();
            var rows = grid.PrimaryGrid.Rows.Cast<GridRow>().Select(Values).ToArray();
            Assert.Equal(2, rows.Length);
            Assert.Equal(new object[] { "Unnamed", "0000ABCD", EC_DataType.UDINT, null }, rows[0]);
            Assert.Equal(new object[] { "speed", "00000004", EC_DataType.UINT, null }, rows[1]);
        }

        /// <summary>Opens the window through its menu item, as the shell's menu does.</summary>
        private void Open()
        {
            container = new Form();
            container.Show();
            var item = new MenusParameter(container).CreateMenuItems().Single(i => i.Name == "parameter test");
            typeof(BaseItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
            grid = container.Controls.OfType<ParameterTestForm>().Single().Controls.OfType<SuperGridControl>().Single();
        }

        /// <summary>Starts editing the insert row, which turns it into a row with default values.</summary>
        private GridRow AddRow()
        {
            var view = grid.Controls.OfType<DataGridView>().Single();
            view.CurrentCell = view[Name, view.RowCount - 1];
            view.BeginEdit(false);
            view.CancelEdit();
            return grid.PrimaryGrid.Rows.Cast<GridRow>().Last();
        }

        private GridCell Cell(GridRow row, int column) => row.Cells[grid.PrimaryGrid.Columns[column]];

        private object[] Values(GridRow row) => new[] { Name, Address, Type, Value }.Select(c => Cell(row, c).Value).ToArray();

        private DataGridViewRow ViewRow(GridRow row) => grid.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single(r => r.Tag == row);

        private void Set(GridRow row, string address, EC_DataType type, object value)
        {
            Cell(row, Address).Value = address;
            Cell(row, Type).Value = type;
            Cell(row, Value).Value = value;
        }

        /// <summary>Clicks the row's button in the column, as the grid does on a click in the cell.</summary>
        private void Click(GridRow row, int column)
        {
            var button = (GridButtonXEditControl)grid.PrimaryGrid.Columns[column].EditControl;
            button.EditorCell = Cell(row, column);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static int? Read(byte type, uint address) => AppService.Driver.ReadAddress(type, address, out int value) ? value : (int?)null;

        private static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
            }
        }

        /// <summary>Runs the message loop until the window's work (off the UI thread) is done.</summary>
        private static void Until(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
                Application.DoEvents();
            }
        }
    }
}
