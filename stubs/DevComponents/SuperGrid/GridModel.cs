// Stand-in for the commercial DevComponents DotNetBar UI suite: the SuperGrid model (columns, rows, cells).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridElement
    {
    }

    /// <summary>
    /// A column; its <see cref="EditorType"/> decides how its cells are edited: a button, a
    /// drop-down list, a read-only label or text.
    /// </summary>
    public class GridColumn : GridElement
    {
        private string headerText;
        private int width = 100;
        private int minimumWidth = 5;
        private Type editorType = typeof(GridTextBoxXEditControl);
        private IGridCellEditControl editControl;
        internal GridPanel Panel;
        internal DataGridViewColumn ViewColumn;

        public string Name { get; set; }
        public string DataPropertyName { get; set; }
        public ColumnSortMode ColumnSortMode { get; set; }
        /// <summary>
        /// RenderType is stored only; SuperGrid draws cells with the renderer it names, while this
        /// stub picks the view column from EditorType alone.
        /// </summary>
        public Type RenderType { get; set; }

        public string HeaderText
        {
            get => headerText;
            set
            {
                headerText = value;
                UpdateView();
            }
        }

        public int Width
        {
            get => width;
            set
            {
                width = value;
                UpdateView();
            }
        }

        public int MinimumWidth
        {
            get => minimumWidth;
            set
            {
                minimumWidth = value;
                UpdateView();
            }
        }

        public Type EditorType
        {
            get => editorType;
            set
            {
                editorType = value;
                editControl = null;
                Panel?.RebuildColumn(this);
            }
        }

        /// <summary>
        /// The column's editor, an instance of <see cref="EditorType"/>.
        /// </summary>
        public IGridCellEditControl EditControl
        {
            get
            {
                if (editControl == null)
                {
                    editControl = (IGridCellEditControl)Activator.CreateInstance(editorType);
                    // The drop-down items come from the editor's DataSource, so the view column
                    // follows it.
                    if (editControl is ComboBox box)
                    {
                        box.DataSourceChanged += (s, e) => Panel?.RebuildColumn(this);
                    }
                }
                return editControl;
            }
        }

        internal DataGridViewColumn CreateViewColumn()
        {
            switch (EditControl)
            {
                case GridButtonXEditControl _:
                    ViewColumn = new DataGridViewButtonColumn();
                    break;
                case GridComboBoxExEditControl box:
                    var combo = new DataGridViewComboBoxColumn { DropDownWidth = Math.Max(1, box.DropDownWidth) };
                    if (box.DataSource is System.Collections.IEnumerable items)
                    {
                        combo.Items.AddRange(items.Cast<object>().Select(p => p.ToString()).ToArray());
                    }
                    ViewColumn = combo;
                    break;
                default:
                    ViewColumn = new DataGridViewTextBoxColumn { ReadOnly = EditControl is GridLabelXEditControl };
                    break;
            }
            ViewColumn.ValueType = typeof(string);
            // Columns never sort in this stub, whatever ColumnSortMode holds, while SuperGrid
            // sorts a column by that mode when its header is clicked.
            ViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            UpdateView();
            return ViewColumn;
        }

        private void UpdateView()
        {
            if (ViewColumn != null)
            {
                // DataGridView refuses a MinimumWidth below 2, so the view column gets at least 2
                // and a Width of at least its minimum, though the properties keep the values
                // given; with MinimumWidth 1 and Width 0 the view gets 2 and 2.
                int min = Math.Max(2, minimumWidth);
                int w = Math.Max(width, min);
                ViewColumn.HeaderText = headerText;
                ViewColumn.MinimumWidth = Math.Min(ViewColumn.MinimumWidth, w);
                ViewColumn.Width = w;
                ViewColumn.MinimumWidth = min;
            }
        }
    }

    /// <summary>
    /// A row; <c>new GridRow(values)</c> gives its cells their values in column order.
    /// </summary>
    public class GridRow : GridElement
    {
        private bool rowDirty;
        internal GridPanel Panel;
        internal DataGridViewRow ViewRow;

        public GridRow(params object[] values)
        {
            Cells = new GridCellCollection(this);
            Cells.List.AddRange(values.Select(p => new GridCell(this, p)));
        }

        public GridCellCollection Cells { get; }

        /// <summary>
        /// The bound object; rows here are filled by hand, so it is null.
        /// </summary>
        public object DataItem { get; internal set; }

        public bool IsInsertRow { get; internal set; }

        /// <summary>
        /// Set when the user changes a cell; shown in the row header.
        /// </summary>
        public bool RowDirty
        {
            get => rowDirty;
            set
            {
                rowDirty = value;
                Panel?.UpdateHeader(this);
            }
        }
    }

    public class GridCell : GridElement
    {
        internal object RawValue;

        internal GridCell(GridRow row, object value)
        {
            GridRow = row;
            RawValue = value;
        }

        public GridRow GridRow { get; }

        public GridColumn GridColumn => GridRow.Panel?.Columns[Index];

        internal int Index => GridRow.Cells.List.IndexOf(this);

        public object Value
        {
            get => RawValue;
            set
            {
                RawValue = value;
                GridRow.Panel?.PushValue(this);
            }
        }

        /// <summary>
        /// This cancels whatever edit the underlying DataGridView has open, not only an edit of
        /// this cell as in SuperGrid.
        /// </summary>
        public void CancelEdit() => GridRow.Panel?.Grid.View.CancelEdit();
    }

    public class GridCellCollection
    {
        private readonly GridRow row;
        internal readonly List<GridCell> List = new List<GridCell>();

        internal GridCellCollection(GridRow row)
        {
            this.row = row;
        }

        /// <summary>
        /// The row's cell in the given column (cells are by column position).
        /// </summary>
        public GridCell this[GridColumn column]
        {
            get
            {
                int index = column.Panel.Columns.IndexOf(column);
                while (List.Count <= index)
                {
                    List.Add(new GridCell(row, null));
                }
                return List[index];
            }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridPanel panel;

        internal GridColumnCollection(GridPanel panel)
        {
            this.panel = panel;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            panel.ColumnInserted(index, item);
        }
    }

    public class GridItemsCollection : Collection<GridElement>
    {
        private readonly GridPanel panel;

        internal GridItemsCollection(GridPanel panel)
        {
            this.panel = panel;
        }

        protected override void InsertItem(int index, GridElement item)
        {
            base.InsertItem(index, item);
            panel.RowInserted(index, (GridRow)item);
        }

        protected override void RemoveItem(int index)
        {
            var row = (GridRow)this[index];
            base.RemoveItem(index);
            panel.RowRemoved(row);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
        }
    }

    public class GridRowSetDefaultValuesEventArgs : EventArgs
    {
        public GridRowSetDefaultValuesEventArgs(GridRow row)
        {
            GridRow = row;
        }

        public GridRow GridRow { get; }
    }

    public class GridCellValidatingEventArgs : EventArgs
    {
        public GridCellValidatingEventArgs(GridCell cell, object formattedValue)
        {
            GridCell = cell;
            FormattedValue = formattedValue;
        }

        public GridCell GridCell { get; }
        public object FormattedValue { get; }
        public bool Cancel { get; set; }
    }

    public class GridEditEventArgs : EventArgs
    {
        public GridEditEventArgs(GridCell cell)
        {
            GridCell = cell;
        }

        public GridCell GridCell { get; }
    }
}
