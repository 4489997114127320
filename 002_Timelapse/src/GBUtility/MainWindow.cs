namespace GBUtility
{
    /// <summary>
    /// Program-wide display switches that panels outside the main window read.
    /// </summary>
    public static class MainWindow
    {
        /// <summary>
        /// When set, step totals count the padding frames added before and after a program.
        /// </summary>
        public static bool padFrames = false;
    }
}
