// Stand-in for the Windows-only user32 ShowWindow, done through Windows Forms.
using System;
using System.Windows.Forms;

namespace Bravevia.IMotion.Lib
{
    public static class Win32Api
    {
        /// <summary>2 minimises, 3 maximises the form with this handle.</summary>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            if (!(Control.FromHandle(hWnd) is Form form) || (nCmdShow != 2 && nCmdShow != 3)) return false;
            form.WindowState = nCmdShow == 2 ? FormWindowState.Minimized : FormWindowState.Maximized;
            return true;
        }
    }
}
