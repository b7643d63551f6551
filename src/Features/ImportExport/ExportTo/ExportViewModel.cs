/*
 * The export wizard: the sections to write, and the export itself to a chosen GP.EXE. With
 * ApplyNameFile the team, engine and driver names are also saved to the selected name file, and
 * with AutoLoadNameFile the GP.EXE is set to load that name file when the game starts.
 */
using System;
using System.IO;
using ArgData;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using ArgEditor.Interactors;

namespace ArgEditor.Features.ImportExport.ExportTo
{
    public class ExportViewModel : SectionSelectionViewModel
    {
        private bool _applyNameFile;
        private string _selectedNameFilePath = string.Empty;
        private bool _autoLoadNameFile;

        public ExportViewModel(MainViewModel mainViewModel)
            : base(mainViewModel)
        {
            SelectNameFileCommand = new ViewModelCommand { ExecuteFunc = parameter => SelectNameFile(new FileDialog()) };
        }

        public ViewModelCommand SelectNameFileCommand { get; }

        public bool ApplyNameFile
        {
            get => _applyNameFile;
            set => SetProperty(ref _applyNameFile, value, () => ApplyNameFile);
        }

        public string SelectedNameFilePath
        {
            get => _selectedNameFilePath;
            set => SetProperty(ref _selectedNameFilePath, value, () => SelectedNameFilePath);
        }

        public bool AutoLoadNameFile
        {
            get => _autoLoadNameFile;
            set => SetProperty(ref _autoLoadNameFile, value, () => AutoLoadNameFile);
        }

        public void SelectNameFile(IFileDialog fileDialog)
        {
            var path = fileDialog.SelectNameFileToSave();
            if (!string.IsNullOrEmpty(path))
            {
                SelectedNameFilePath = path;
            }
        }

        /// <summary>
        /// Returns false when the export is refused, no GP.EXE was chosen, or the file is refused or fails to be written.
        /// </summary>
        public bool Export(IFileDialog fileDialog)
        {
            if (ApplyDriverNumbers)
            {
                var status = ExportValidator.CanExportToExe(MainViewModel);
                if (status != CanExportToExeStatus.OK)
                {
                    MainViewModel.ShowWarningMessageCommand.Execute(ExportValidator.GetMessageForStatus(status));
                    return false;
                }
            }

            var exeFilePath = fileDialog.SelectGpExeFile();
            if (string.IsNullOrEmpty(exeFilePath))
            {
                return false;
            }

            try
            {
                if (!new GpExeFileWriter().WriteViewModelToExe(MainViewModel, exeFilePath, this))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                MainViewModel.ShowErrorMessageCommand.Execute("An error occurred when exporting data. Please try again!");
                return false;
            }

            if (ApplyNameFile && !string.IsNullOrEmpty(SelectedNameFilePath))
            {
                new NameFileSaver().Save(MainViewModel, SelectedNameFilePath);

                if (AutoLoadNameFile)
                {
                    NameFileAutoLoadWriter.For(GpExeFile.At(exeFilePath)).WriteNameFile(Path.GetFileName(SelectedNameFilePath));
                }
            }

            return true;
        }
    }
}
