// Stand-in for the commercial DevComponents DotNetBar UI suite: the SuperGrid cell editors.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>
    /// A column's cell editor (<see cref="GridColumn.EditorType"/>).
    /// </summary>
    public interface IGridCellEditControl
    {
    }

    /// <summary>
    /// A text editor; <see cref="TryParseValue"/> turns the typed text into the cell value.
    /// </summary>
    public class GridTextBoxXEditControl : TextBox, IGridCellEditControl
    {
        /// <summary>
        /// The cell value for the text; false refuses the text and keeps the old value.
        /// </summary>
        public virtual bool TryParseValue(string text, out object value)
        {
            value = text ?? "";
            return true;
        }
    }

    /// <summary>
    /// A drop-down list of the items of its <see cref="ListControl.DataSource"/>.
    /// </summary>
    public class GridComboBoxExEditControl : ComboBox, IGridCellEditControl
    {
    }

    /// <summary>
    /// A read-only cell.
    /// </summary>
    public class GridLabelXEditControl : Control, IGridCellEditControl
    {
    }

    /// <summary>
    /// A button showing the cell value; a click raises <see cref="Control.Click"/> with
    /// <see cref="EditorCell"/> set to the clicked cell.
    /// </summary>
    public class GridButtonXEditControl : Control, IGridCellEditControl
    {
        public GridCell EditorCell { get; set; }

        internal void PerformClick() => OnClick(EventArgs.Empty);
    }
}
