namespace ArgEditor.Features.Main
{
    /// <summary>
    /// Holds the one MainViewModel for classes that are not handed it, set when the main window
    /// starts.
    /// </summary>
    public static class MainViewModelPasserArounder
    {
        public static MainViewModel MainViewModel { get; set; }
    }
}
