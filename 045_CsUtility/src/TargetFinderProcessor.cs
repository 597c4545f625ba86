namespace CsUtility
{
    /// <summary>
    /// Keeps the running index of the black/white targets found, so that the targets of
    /// successive searches are numbered on from each other until the index is reset.
    /// </summary>
    public static class TargetFinderProcessor
    {
        private static int _Index;

        /// <summary>
        /// Starts the numbering of found targets again.
        /// </summary>
        public static void ResetIndex()
        {
            _Index = 0;
        }
    }
}
