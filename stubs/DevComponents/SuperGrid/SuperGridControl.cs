// Stand-in for the commercial DevComponents DotNetBar UI suite: the SuperGrid control, hosting a Windows Forms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>
    /// A grid whose model (<see cref="PrimaryGrid"/>) is shown and edited in a hosted DataGridView.
    /// </summary>
    public class SuperGridControl : Control
    {
        internal readonly DataGridView View = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            BackgroundColor = System.Drawing.SystemColors.Window
        };

        public SuperGridControl()
        {
            PrimaryGrid = new GridPanel(this);
            Controls.Add(View);
        }

        public GridPanel PrimaryGrid { get; }

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();

        /// <summary>
        /// Raised when the user starts a row in the insert row; the handler fills its default values.
        /// </summary>
        public event EventHandler<GridRowSetDefaultValuesEventArgs> RowSetDefaultValues;

        public event EventHandler<GridCellValidatingEventArgs> CellValidating;

        public event EventHandler<GridEditEventArgs> EndEdit;

        internal void OnRowSetDefaultValues(GridRow row) => RowSetDefaultValues?.Invoke(this, new GridRowSetDefaultValuesEventArgs(row));

        internal bool OnCellValidating(GridCell cell, object formattedValue)
        {
            var e = new GridCellValidatingEventArgs(cell, formattedValue);
            CellValidating?.Invoke(this, e);
            return e.Cancel;
        }

        internal void OnEndEdit(GridCell cell) => EndEdit?.Invoke(this, new GridEditEventArgs(cell));
    }

    /// <summary>
    /// The grid's model: columns, rows and the insert row, kept in step with the hosted view.
    /// </summary>
    public class GridPanel
    {
        internal readonly SuperGridControl Grid;
        private GridRow insertRow;
        private bool showInsertRow;
        private bool syncing;

        internal GridPanel(SuperGridControl grid)
        {
            Grid = grid;
            Columns = new GridColumnCollection(this);
            Rows = new GridItemsCollection(this);
            View.CellBeginEdit += View_CellBeginEdit;
            View.CellClick += View_CellClick;
            View.CellValidating += View_CellValidating;
            View.CellValueChanged += View_CellValueChanged;
            View.CellEndEdit += (s, e) => Grid.OnEndEdit(CellAt(e.RowIndex, e.ColumnIndex));
            View.UserDeletingRow += (s, e) => e.Cancel = e.Row.Tag == insertRow;
            View.RowsRemoved += View_RowsRemoved;
            View.DataError += (s, e) => e.ThrowException = false;
        }

        private DataGridView View => Grid.View;

        public GridColumnCollection Columns { get; }

        /// <summary>
        /// The rows the user or the program added; the insert row is not among them.
        /// </summary>
        public GridItemsCollection Rows { get; }

        /// <summary>
        /// The rows currently shown on screen.
        /// </summary>
        public IEnumerable<GridElement> OnScreenRows => Rows.OfType<GridRow>().Where(p => p.ViewRow?.Displayed == true).ToArray();

        public bool AllowRowDelete
        {
            get => View.AllowUserToDeleteRows;
            set => View.AllowUserToDeleteRows = value;
        }

        public bool ShowInsertRow
        {
            get => showInsertRow;
            set
            {
                showInsertRow = value;
                EnsureInsertRow();
            }
        }

        public bool ShowRowHeaders
        {
            get => View.RowHeadersVisible;
            set => View.RowHeadersVisible = value;
        }

        public int DefaultRowHeight
        {
            get => View.RowTemplate.Height;
            set => View.RowTemplate.Height = value;
        }

        /// <summary>
        /// SingleClick starts editing a cell with one click.
        /// </summary>
        public MouseEditMode MouseEditMode { get; set; }

        /// <summary>
        /// These settings and those below only hold what is set and change nothing on screen,
        /// whereas SuperGrid acts on them, for example showing NoRowsText in an empty grid and
        /// drawing alternate row and column styles.
        /// </summary>
        public bool AllowRowHeaderResize { get; set; }
        public bool AllowRowInsert { get; set; }
        public bool AllowRowResize { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool UseAlternateColumnStyle { get; set; }
        public bool UseAlternateRowStyle { get; set; }
        public bool VirtualMode { get; set; }
        public int VirtualRowHeight { get; set; }
        public string NoRowsText { get; set; }
        public string NullString { get; set; }
        public GridTextItem Caption { get; } = new GridTextItem();
        public GridTextItem Footer { get; } = new GridTextItem();
        public GridTextItem GroupByRow { get; } = new GridTextItem();
        public GridTextItem Header { get; } = new GridTextItem();
        public GridTextItem Title { get; } = new GridTextItem();
        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
        public GridFilter Filter { get; } = new GridFilter();
        public GridPanelVisualStyles DefaultVisualStyles { get; } = new GridPanelVisualStyles();

        internal void ColumnInserted(int index, GridColumn column)
        {
            column.Panel = this;
            View.Columns.Insert(index, column.CreateViewColumn());
            PushColumn(column);
            EnsureInsertRow();
        }

        /// <summary>
        /// Replaces the view column after the column's editor changed.
        /// </summary>
        internal void RebuildColumn(GridColumn column)
        {
            if (column.ViewColumn?.DataGridView == null)
            {
                return;
            }
            int index = column.ViewColumn.Index;
            View.Columns.RemoveAt(index);
            View.Columns.Insert(index, column.CreateViewColumn());
            PushColumn(column);
        }

        internal void RowInserted(int index, GridRow row)
        {
            row.Panel = this;
            // A started insert row already has its view row.
            if (row.ViewRow == null && View.Columns.Count > 0)
            {
                View.Rows.Insert(index, 1);
                Attach(row, View.Rows[index]);
            }
        }

        internal void RowRemoved(GridRow row)
        {
            if (row.ViewRow?.DataGridView != null)
            {
                syncing = true;
                View.Rows.Remove(row.ViewRow);
                syncing = false;
            }
            row.ViewRow = null;
            row.Panel = null;
        }

        /// <summary>
        /// Shows a cell's model value in the view.
        /// </summary>
        internal void PushValue(GridCell cell)
        {
            var viewRow = cell.GridRow.ViewRow;
            int index = cell.Index;
            if (viewRow?.DataGridView != null && index < View.Columns.Count)
            {
                syncing = true;
                // The view holds text; the column's editor makes the value of it.
                viewRow.Cells[index].Value = cell.RawValue?.ToString();
                syncing = false;
            }
        }

        internal void UpdateHeader(GridRow row)
        {
            if (row.ViewRow?.DataGridView != null)
            {
                row.ViewRow.HeaderCell.Value = row.IsInsertRow ? "*" : row.RowDirty ? "!" : null;
                View.InvalidateRow(row.ViewRow.Index);
            }
        }

        private void Attach(GridRow row, DataGridViewRow viewRow)
        {
            viewRow.Tag = row;
            row.ViewRow = viewRow;
            foreach (var column in Columns)
            {
                PushValue(row.Cells[column]);
            }
            UpdateHeader(row);
        }

        private void PushColumn(GridColumn column)
        {
            foreach (var row in Rows.OfType<GridRow>().Concat(new[] { insertRow }).Where(p => p != null))
            {
                PushValue(row.Cells[column]);
            }
        }

        private void EnsureInsertRow()
        {
            if (showInsertRow && insertRow == null && View.Columns.Count > 0)
            {
                insertRow = new GridRow { IsInsertRow = true, Panel = this };
                Attach(insertRow, View.Rows[View.Rows.Add()]);
            }
        }

        /// <summary>
        /// Turns the insert row into a row of <see cref="Rows"/>, lets the handler fill its
        /// defaults and adds a fresh insert row below it.
        /// </summary>
        private void StartInsertRow()
        {
            var row = insertRow;
            insertRow = null;
            row.IsInsertRow = false;
            Rows.Add(row);
            Grid.OnRowSetDefaultValues(row);
            UpdateHeader(row);
            EnsureInsertRow();
        }

        private GridCell CellAt(int rowIndex, int columnIndex)
        {
            var row = rowIndex >= 0 && rowIndex < View.Rows.Count ? View.Rows[rowIndex].Tag as GridRow : null;
            return row == null || columnIndex < 0 ? null : row.Cells[Columns[columnIndex]];
        }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (View.Rows[e.RowIndex].Tag == insertRow)
            {
                StartInsertRow();
            }
        }

        private void View_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            if (cell.GridColumn.EditControl is GridButtonXEditControl button)
            {
                if (cell.GridRow.IsInsertRow)
                {
                    StartInsertRow();
                    return;
                }
                button.EditorCell = cell;
                button.PerformClick();
            }
            else if (MouseEditMode == MouseEditMode.SingleClick && !View.IsCurrentCellInEditMode)
            {
                View.CurrentCell = View[e.ColumnIndex, e.RowIndex];
                if (View.BeginEdit(true) && View.EditingControl is ComboBox box)
                {
                    box.DroppedDown = true;
                }
            }
        }

        private void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && View.IsCurrentCellInEditMode && Grid.OnCellValidating(cell, e.FormattedValue))
            {
                View.CancelEdit();
            }
        }

        /// <summary>
        /// Takes an edited view value into the model as the column's editor parses it; a value
        /// the editor refuses is replaced by the old one.
        /// </summary>
        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (syncing || cell == null)
            {
                return;
            }
            if (Parse(cell, View.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, out object value) && !Equals(value, cell.RawValue))
            {
                cell.Value = value;
                cell.GridRow.RowDirty = true;
            }
            else
            {
                PushValue(cell);
            }
        }

        private void View_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (syncing)
            {
                return;
            }
            foreach (var row in Rows.OfType<GridRow>().Where(p => p.ViewRow?.DataGridView == null).ToArray())
            {
                Rows.Remove(row);
            }
            if (insertRow?.ViewRow?.DataGridView == null)
            {
                insertRow = null;
                EnsureInsertRow();
            }
        }

        /// <summary>
        /// The value the column's editor makes of a view value; false when the editor refuses it.
        /// </summary>
        private static bool Parse(GridCell cell, object viewValue, out object value)
        {
            value = viewValue is DBNull ? null : viewValue;
            switch (cell.GridColumn.EditControl)
            {
                case GridTextBoxXEditControl box:
                    return box.TryParseValue(value?.ToString(), out value);
                case GridComboBoxExEditControl box when value is string text:
                    value = (box.DataSource as IEnumerable)?.Cast<object>().FirstOrDefault(p => p.ToString() == text);
                    return value != null;
                default:
                    return true;
            }
        }
    }
}
