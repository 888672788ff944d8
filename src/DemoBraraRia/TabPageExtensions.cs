using System.Windows.Forms;

namespace DemoBraraRia
{
    /// <summary>
    /// Hides and shows a tab page. Windows Forms ignores TabPage.Visible, so a hidden page is taken
    /// out of its tab control and a shown one is put back at the end.
    /// </summary>
    public static class TabPageExtensions
    {
        /// <summary>
        /// A page is visible while it belongs to a tab control.
        /// </summary>
        public static bool IsVisible(this TabPage page)
        {
            return page.Parent != null;
        }

        public static void SetInvisible(this TabPage page)
        {
            TabControl owner = page.Parent as TabControl;
            if (owner != null)
            {
                owner.TabPages.Remove(page);
            }
        }

        public static void SetVisible(this TabPage page, TabControl tabControl)
        {
            if (!tabControl.TabPages.Contains(page))
            {
                tabControl.TabPages.Add(page);
            }
        }
    }
}
