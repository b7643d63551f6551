/*
 * The import wizard: the sections to read, and the import itself from a chosen GP.EXE.
 */
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Interactors;

namespace ArgEditor.Features.ImportExport.ImportFrom
{
    public class ImportViewModel : SectionSelectionViewModel
    {
        public ImportViewModel(MainViewModel mainViewModel)
            : base(mainViewModel)
        {
        }

        /// <summary>
        /// Returns false when no GP.EXE was chosen or the chosen file is refused.
        /// </summary>
        public bool Import(IFileDialog fileDialog)
        {
            var exeFilePath = fileDialog.SelectGpExeFile();
            if (string.IsNullOrEmpty(exeFilePath))
            {
                return false;
            }

            MainViewModel.IsLoading = true;
            try
            {
                if (!new GpExeFileReader().UpdateViewModelFromExe(MainViewModel, exeFilePath, this))
                {
                    return false;
                }
            }
            finally
            {
                MainViewModel.IsLoading = false;
            }
            MainViewModel.UpdateDriverPerformanceList();
            return true;
        }
    }
}
