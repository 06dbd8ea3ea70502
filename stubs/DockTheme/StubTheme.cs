// Stand-in for a DockPanelSuite theme: only DockPanelSuite 3.1.1 is served, without its theme
// packages, and DockContent.Show(dockPanel) needs a valid theme. This copies the services and the
// eleven extender factories of the library's built-in default theme; tab strips stay unpainted.
using WeifenLuo.WinFormsUI.Docking;

namespace ZenmeFen
{
    public class StubTheme : ThemeBase
    {
        public StubTheme()
        {
            ThemeBase d = new DockPanel().Theme;
            Skin = d.Skin;
            ColorPalette = d.ColorPalette;
            ImageService = d.ImageService;
            PaintingService = d.PaintingService;
            DockPanelExtender e = d.Extender;
            Extender.DockPaneStripFactory = e.DockPaneStripFactory;
            Extender.DockPaneCaptionFactory = e.DockPaneCaptionFactory;
            Extender.AutoHideStripFactory = e.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = e.AutoHideWindowFactory;
            Extender.DockPaneSplitterControlFactory = e.DockPaneSplitterControlFactory;
            Extender.WindowSplitterControlFactory = e.WindowSplitterControlFactory;
            Extender.DockWindowFactory = e.DockWindowFactory;
            Extender.PaneIndicatorFactory = e.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = e.PanelIndicatorFactory;
            Extender.DockOutlineFactory = e.DockOutlineFactory;
            Extender.DockIndicatorFactory = e.DockIndicatorFactory;
        }
    }
}
