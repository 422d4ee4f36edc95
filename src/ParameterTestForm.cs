/*
 * Reads and writes single drive values by hexadecimal address from an editable grid. Load turns
 * saved formItems into rows, and each row's Receive and Send buttons parse the address as hex and
 * await a thread-pool read or write on AppService.ParameterTarget. FormClosing rebuilds formItems
 * from the rows, which Extra exposes for storing and restoring.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    public partial class ParameterTestForm : BusinessForm
    {
        /// <summary>
        /// Only these four types are offered; the byte is the type code passed to ReadFromAddress
        /// and WriteToAddress. The keys fill the type combo box, and Keys.First() gives new rows
        /// their type.
        /// </summary>
        private readonly Dictionary<EC_DataType, (byte type, long min, long max)> dataTypes = new Dictionary<EC_DataType, (byte type, long min, long max)>
        {
            [EC_DataType.INT] = (0, Int16.MinValue, Int16.MaxValue),
            [EC_DataType.UINT] = (1, UInt16.MinValue, UInt16.MaxValue),
            [EC_DataType.DINT] = (2, Int32.MinValue, Int32.MaxValue),
            [EC_DataType.UDINT] = (3, UInt32.MinValue, UInt32.MaxValue)
        };

        public ParameterTestForm()
        {
            // GetTargets is called with Param before the controls are built; its return value is
            // ignored.
            AppService.GetTargets("Param");
            InitializeComponent();
        }

        private void ParameterTestForm_Load(object sender, EventArgs e)
        {
            columnAddress.EditorType = typeof(HexEditControl);

            columnType.RenderType = typeof(GridLabelXEditControl);
            columnType.EditorType = typeof(GridComboBoxExEditControl);
            var cboxType = columnType.EditControl as GridComboBoxExEditControl;
            cboxType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboxType.DropDownWidth = 250;
            cboxType.DataSource = dataTypes.Keys.ToArray();

            columnValue.EditorType = typeof(NullableIntegerEditControl);

            (columnReceive.EditControl as GridButtonXEditControl).Click += Receive_Click;
            (columnSend.EditControl as GridButtonXEditControl).Click += Send_Click;

            foreach (var item in formItems)
            {
                // Items whose type is missing from dataTypes get no row, so they vanish once
                // FormClosing rebuilds formItems from the rows. The value cell stays empty until
                // Receive.
                if (dataTypes.TryGetValue(item.DataType, out _))
                {
                    superGridControl1.PrimaryGrid.Rows.Add(new GridRow(item.Name, item.Address, item.DataType, null, Lang.GetText("receive"), Lang.GetText("send")));
                }
            }
        }

        /// <summary>
        /// Fills a row added through the insert row: placeholder name, address 00000000, the first
        /// type key, no value, and the button captions.
        /// </summary>
        private void SuperGridControl1_RowSetDefaultValues(object sender, GridRowSetDefaultValuesEventArgs e)
        {
            e.GridRow.Cells[columnName].Value = Lang.GetText("unnamed");
            e.GridRow.Cells[columnAddress].Value = "00000000";
            e.GridRow.Cells[columnType].Value = dataTypes.Keys.First();
            e.GridRow.Cells[columnValue].Value = null;
            e.GridRow.Cells[columnReceive].Value = Lang.GetText("receive");
            e.GridRow.Cells[columnSend].Value = Lang.GetText("send");
        }
        private async void Receive_Click(object sender, EventArgs e)
        {
            var cell = sender as GridButtonXEditControl;
            var row = cell.EditorCell.GridRow;
            // The address text is parsed as bare hex, e.g. 00001A2B gives 6699; if parsing fails
            // the click does nothing.
            if (uint.TryParse(row.Cells[columnAddress].Value.ToString(), NumberStyles.AllowHexSpecifier, null, out uint address))
            {
                var dataType = (EC_DataType)row.Cells[columnType].Value;
                // A failed read returns null, which clears the value cell.
                var dataValue = await ReceiveParameter(dataType, address);
                row.Cells[columnValue].Value = dataValue;
                // Marks the row unchanged only when its value now matches the drive.
                if (dataValue != null)
                    row.RowDirty = false;
            }
        }
        private async void Send_Click(object sender, EventArgs e)
        {
            var cell = sender as GridButtonXEditControl;
            var row = cell.EditorCell.GridRow;
            if (uint.TryParse(row.Cells[columnAddress].Value.ToString(), NumberStyles.AllowHexSpecifier, null, out uint address))
            {
                var dataType = (EC_DataType)row.Cells[columnType].Value;
                var dataValue = row.Cells[columnValue].Value;
                // The write runs only for a non-null value, and RowDirty is cleared only when
                // WriteToAddress returns true.
                if (dataValue != null && await SendParameter(dataType, address, dataValue))
                {
                    row.RowDirty = false;
                }
            }
        }
        private async Task<object> ReceiveParameter(EC_DataType dataType, uint address)
        {
            int intValue = 0;
            // The blocking read runs inside Task.Run, and the lambda captures intValue, so the out
            // argument updates the local returned below. A type missing from dataTypes skips the
            // read entirely.
            if (dataTypes.TryGetValue(dataType, out var type) && await Task.Run(() => AppService.ParameterTarget.ReadFromAddress(type.type, address, out intValue)))
            {
                return EC_Utils.GetValue(dataType, intValue);
            }
            return null;
        }
        private async Task<bool> SendParameter(EC_DataType dataType, uint address, object value)
        {
            if (dataTypes.TryGetValue(dataType, out var type))
            {
                // The value passes through GetValue twice, first with the row's type and then with
                // DINT, and is unboxed to int, so every type is sent as one int.
                var content = (int)EC_Utils.GetValue(EC_DataType.DINT, EC_Utils.GetValue(dataType, value));
                var result = await Task.Run(() => AppService.ParameterTarget.WriteToAddress(type.type, address, content));
                return result;
            }
            return false;
        }

        private void ParameterTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            formItems.Clear();
            // Skips the insert row and drops rows whose address isn't valid hex. The saved address
            // is the original string, not the parsed number.
            foreach (var item in superGridControl1.PrimaryGrid.Rows.OfType<GridRow>().Where(p => !p.IsInsertRow))
            {
                string name = item.Cells[columnName].Value.ToString();
                string address = item.Cells[columnAddress].Value.ToString();
                EC_DataType dataType = (EC_DataType)item.Cells[columnType].Value;
                if (uint.TryParse(address, NumberStyles.AllowHexSpecifier, null, out uint addr))
                {
                    formItems.Add(new FormItem(name, address, dataType));
                }
            }
        }

        List<FormItem> formItems = new List<FormItem>();
        public override object Extra
        {
            get => formItems;
            // formItems is passed by ref, so the conversion can assign a different list to the
            // field.
            set => TryConvert(value, ref formItems);
        }
        public class FormItem
        {
            public string Name;
            public string Address;
            public EC_DataType DataType;

            public FormItem()
            {
            }

            public FormItem(string name, string address, EC_DataType dataType)
            {
                this.Name = name;
                this.Address = address;
                this.DataType = dataType;
            }

            /// <summary>
            /// Hashes the concatenated fields, so items equal under Equals hash alike. Different
            /// items can still collide: name A1 with address 2 and name A with address 12 both form
            /// A12.
            /// </summary>
            public override int GetHashCode()
            {
                return (Name + Address + DataType.ToString()).GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return obj != null && obj is FormItem item && Name == item.Name && Address == item.Address && DataType == item.DataType;
            }
        }
    }
}
