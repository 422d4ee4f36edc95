using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// A source of menu items; MenusHelper finds the subclasses and creates them with the form
    /// panel, where their windows open.
    /// </summary>
    public abstract class MenuContainerBase
    {
        protected MenuContainerBase(Control container)
        {
            Container = container;
        }

        protected Control Container { get; }

        public abstract IEnumerable<WhMenuItem> CreateMenuItems();

        /// <summary>
        /// Brings an open window of the type to front, or refuses when a conflicting function is
        /// open, or creates the window with args, restores its Extra and shows it in the panel.
        /// </summary>
        protected void MenuClickDefaultUI(WhMenuItem item, Type formType, params object[] args)
        {
            var open = Container.Controls.OfType<Form>().ToArray();
            var same = open.FirstOrDefault(f => f.GetType() == formType);
            if (same != null)
            {
                same.BringToFront();
                return;
            }
            var blocker = open.OfType<BusinessForm>().Select(f => f.MenuItem)
                .FirstOrDefault(other => other != null && (Conflicts(item, other) || Conflicts(other, item)));
            if (blocker != null)
            {
                TaskDialogEx.Info(Lang.GetFormatText("Close the open window first", blocker.GetText()));
                return;
            }

            var form = (Form)Activator.CreateInstance(formType, args);
            if (form is BusinessForm business)
            {
                business.MenuItem = item;
                var key = "Extra." + formType.FullName;
                var extra = UserSettings.Get(key);
                if (extra != null)
                {
                    business.Extra = extra;
                }
                if (!business.AllowDisplay())
                {
                    form.Dispose();
                    return;
                }
                form.FormClosed += (s, e) => UserSettings.Set(key, business.Extra == null ? null : UserSettings.Serialize(business.Extra));
            }
            UIHelper.Show(form, Container);
        }

        private static bool Conflicts(WhMenuItem item, WhMenuItem other)
        {
            return item.ConflictFuncs != null && other.Func != null && item.ConflictFuncs.Contains(other.Func, StringComparer.OrdinalIgnoreCase);
        }
    }
}
