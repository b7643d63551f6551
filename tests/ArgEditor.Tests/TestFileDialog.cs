/*
 * Lets the load and save commands under test run against a known file by handing the constructor's
 * path back from every IFileDialog selection method.
 */
using ArgEditor.Features.Persistence;

namespace ArgEditor.Tests
{
    /// <summary>
    /// Answers every file question with one path, as a user choosing that file would.
    /// </summary>
    public class TestFileDialog : IFileDialog
    {
        private readonly string _path;

        public TestFileDialog(string path)
        {
            // The path is kept as given, with no check, and returned unchanged by every method.
            _path = path;
        }

        /// <summary>
        /// Open and save questions get the same path, so a save and a later load built from one
        /// path read and write one file.
        /// </summary>
        public string SelectCarSetFileToOpen() => _path;
        public string SelectCarSetFileToSave() => _path;
        public string SelectLegacyCarFileToOpen() => _path;
        public string SelectLegacyCarFileToSave() => _path;
        public string SelectLegacyCarSetFileToSave() => _path;
        public string SelectLegacyHelmetFileToOpen() => _path;
        public string SelectLegacyHelmetFileToSave() => _path;
        public string SelectGpExeFile() => _path;
        public string SelectDatFileToOpen() => _path;
        public string SelectAnyFileToOpen() => _path;
        public string SelectAnyFileToSave() => _path;
        public string SelectNameFileToSave() => _path;
        public string SelectImageFileToOpen() => _path;
        public string SelectImageFileToSave() => _path;
        public string SelectBrowseCarColorsFileToOpen() => _path;
        public string SelectBrowseHelmetColorsFileToOpen() => _path;
    }
}
