/*
 * Creates Infragistics toolbar tools and places them into popup menus, adding each tool to the
 * menu's toolbars manager before inserting it by key.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    public static class UltraToolbarsUtils
    {
        /// <summary>
        /// Nov metod za kreiranje na StateButtonTool
        /// </summary>
        public static StateButtonTool CreateStateButtonTool(string key, string caption, StateButtonMenuDisplayStyle style,
            bool enabled)
        {
            StateButtonTool stateButtonTool = new StateButtonTool(key);
            stateButtonTool.SharedProps.Caption = caption;
            stateButtonTool.MenuDisplayStyle = style;
            stateButtonTool.SharedProps.Enabled = enabled;
            return stateButtonTool;
        }

        /// <summary>
        /// dodava alatki vo PopupMenuTool od dadeniot indeks
        /// </summary>
        public static void InsertToolToPopupMenuTool(PopupMenuTool popupMenuTool, int index, params ToolBase[] tools)
        {
            var cnt = 0;
            foreach (var tool in tools)
            {
                // The tool is added to the manager's Tools collection first, because InsertTool
                // below refers to it only by its key.
                popupMenuTool.ToolbarsManager.Tools.Add(tool);
                // Offsetting by cnt keeps the given order: with index 2 and three tools, they land
                // at positions 2, 3 and 4.
                popupMenuTool.Tools.InsertTool(index + cnt, tool.Key);
                cnt++;
            }
        }
    }
}
