// Stand-in for Xceed SmartUI for .NET: a SmartControl is a WinForms control holding a tree of
// keyed items with texts.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Xceed.SmartUI
{
    public class SmartItemCollection : List<SmartItem> { }

    /// <summary>
    /// Items are only held here and are never drawn or laid out, whereas Xceed's SmartUI controls
    /// render their items.
    /// </summary>
    public class SmartControl : Control
    {
        public SmartItemCollection Items { get; } = new SmartItemCollection();
    }

    public class SmartItem
    {
        public SmartItem(string key, string text) { Key = key; Text = text; }
        public string Key { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public SmartItemCollection Items { get; } = new SmartItemCollection();
    }
}

namespace Xceed.SmartUI.Controls.ToolBar
{
    public class SmartToolBar : SmartControl { }
    public class LabelTool : SmartItem { public LabelTool(string key, string text) : base(key, text) { } }
    public class MenuTool : SmartItem { public MenuTool(string key, string text) : base(key, text) { } }
    public class MixedTool : SmartItem { public MixedTool(string key, string text) : base(key, text) { } }
}

namespace Xceed.SmartUI.Controls.MenuBar
{
    public class SmartMenuBar : SmartControl { }
    public class MainMenuItem : SmartItem { public MainMenuItem(string key, string text) : base(key, text) { } }
    public class PopupMenuItem : SmartItem { public PopupMenuItem(string key, string text) : base(key, text) { } }
}

namespace Xceed.SmartUI.Controls.ExplorerTaskPane
{
    public class SmartExplorerTaskPane : SmartControl { }
    public class Group : SmartItem { public Group(string key, string text) : base(key, text) { } }
}

namespace Xceed.SmartUI.Controls.OutlookShortcutBar
{
    public class SmartOutlookShortcutBar : SmartControl { }
    public class Group : SmartItem { public Group(string key, string text) : base(key, text) { } }
    public class Shortcut : SmartItem { public Shortcut(string key, string text) : base(key, text) { } }
}
