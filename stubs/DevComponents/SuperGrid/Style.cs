// Stand-in for the commercial DevComponents DotNetBar UI suite: SuperGrid appearance settings (accepted, not drawn).
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnSortMode
    {
        None
    }

    public enum MouseEditMode
    {
        DoubleClick,
        SingleClick
    }

    public class GridTextItem
    {
        public string Text { get; set; }
    }

    public class GridColumnHeader
    {
        public int RowHeight { get; set; }
    }

    public class GridFilter
    {
        public int RowHeight { get; set; }
        public bool ShowToolTips { get; set; }
        public bool Visible { get; set; }
    }

    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }

    public class GridPanelVisualStyles
    {
        public CellVisualStylesSet CellStyles { get; } = new CellVisualStylesSet();
        public ColumnHeaderVisualStylesSet ColumnHeaderStyles { get; } = new ColumnHeaderVisualStylesSet();
    }

    public class CellVisualStylesSet
    {
        public Style.CellVisualStyle Default { get; } = new Style.CellVisualStyle();
    }

    public class ColumnHeaderVisualStylesSet
    {
        public Style.ColumnHeaderVisualStyle Default { get; } = new Style.ColumnHeaderVisualStyle();
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment
    {
        MiddleLeft
    }

    public class Padding
    {
        public Padding()
        {
        }

        /// <summary>
        /// Only left and right are kept and top and bottom are dropped, whereas SuperGrid's Padding
        /// keeps all four sides.
        /// </summary>
        public Padding(int left, int top, int right, int bottom)
        {
            Left = left;
            Right = right;
        }

        public int Left { get; set; }
        public int Right { get; set; }
    }

    public class CellVisualStyle
    {
        public Alignment Alignment { get; set; }
        public Padding Padding { get; set; }
    }

    public class ColumnHeaderVisualStyle : CellVisualStyle
    {
    }
}
