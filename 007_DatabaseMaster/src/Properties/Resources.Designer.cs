namespace DatabaseMaster.Properties
{
    /// <summary>Strongly typed access to Resources.resx (the images frmMain.Designer.cs uses).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("DatabaseMaster.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap _00463
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_00463"); }
        }

        internal static global::System.Drawing.Bitmap vista系统图标下载47
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("vista系统图标下载47"); }
        }
    }
}
