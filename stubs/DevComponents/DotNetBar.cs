// Stand-in for the commercial DevComponents DotNetBar UI suite: form bases, dialogs, styles and enums.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        public string TitleText { get { return Text; } set { Text = value; } }
        /// <summary>
        /// EnableGlass is stored only; this stub keeps the standard window frame, where the library
        /// can draw a glass frame.
        /// </summary>
        public bool EnableGlass { get; set; }
    }

    public class Office2007RibbonForm : Office2007Form
    {
    }

    public static class MessageBoxEx
    {
        public static bool EnableGlass { get; set; }
    }

    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// ManagerStyle and MetroColorParameters are stored only; the library's StyleManager
        /// restyles the application's DotNetBar controls when they are set.
        /// </summary>
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    /// <summary>Look of a part of a control; accepted, not drawn.</summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public Color BorderColor { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderRightColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderBottomWidth { get; set; }
    }

    /// <summary>Texts of the ribbon's own menus; accepted, not shown.</summary>
    public class RibbonLocalization
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }

    public abstract class ShapeDescriptor
    {
    }

    public class RoundRectangleShapeDescriptor : ShapeDescriptor
    {
        /// <summary>
        /// cornerSize is ignored in this stub; the library's descriptor rounds the shape's corners
        /// by it.
        /// </summary>
        public RoundRectangleShapeDescriptor(int cornerSize)
        {
        }
    }

    [Flags]
    public enum eTaskDialogButton
    {
        None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8,
        OkCancel = Ok | Cancel
    }

    public enum eTaskDialogResult { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8 }

    public enum eBarType { Toolbar, StatusBar }
    public enum eButtonColor { Default, BlueWithBackground }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eCornerType { Inherit, Square, Rounded }
    public enum eDotNetBarStyle { StyleManagerControlled, Windows7 }
    public enum eGrabHandleStyle { None, Caption }
    public enum eHorizontalItemsAlignment { Left, Right }
    public enum eStyle { Office2016White }
    public enum eStyleBorderType { None, Solid }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
        }
    }
}
