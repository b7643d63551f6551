/*
 * View model for the helmet browse dialog: Browse asks for a file, picks a loader by extension,
 * and replaces Helmets with the helmets read from it. Loaders exist for ArgEditor carsets (JSON),
 * game EXE files, F1Ed carsets and single-helmet HEL files, and any loader failure is caught in
 * Browse and shown as a message. SelectedHelmet drives the row highlight and CanClickOk, and
 * FilePath drives ShowPath.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using ArgData;
using ArgData.Entities;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Features.Persistence.Common.CarSets;
using ArgEditor.Features.Persistence.Common.LegacyCarSets;
using ArgEditor.Features.Persistence.LoadCarSet;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;
using Newtonsoft.Json;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    public class BrowseHelmetColorsViewModel : BaseViewModel
    {
        private readonly IFileDialog _fileDialog;

        public BrowseHelmetColorsViewModel(IFileDialog fileDialog)
        {
            Helmets = new ObservableCollection<HelmetViewModel>();
            _fileDialog = fileDialog;

            BrowseCommand = new ViewModelCommand
            {
                CanExecuteFunc = obj => true,
                ExecuteFunc = Browse
            };
        }

        private void Browse(object parameter)
        {
            var path = _fileDialog.SelectBrowseHelmetColorsFileToOpen();
            // FilePath is set before any loading so that ShowPath follows it. A cancelled file
            // dialog leaves it empty and hides the path.
            FilePath = path;

            if (string.IsNullOrEmpty(path)) return;

            // Clearing the selection removes the old highlight and disables OK until a helmet from
            // the new list is picked.
            SelectedHelmet = null;

            // The extension is lowercased so ".EXE" and ".exe" reach the same loader. Any other
            // extension leaves helmets null.
            var extension = System.IO.Path.GetExtension(path).ToLowerInvariant();

            ObservableCollection<HelmetViewModel> helmets = null;

            if (extension == ".arged")
            {
                // Any exception from the loader, such as an unreadable file or malformed JSON,
                // ends in a message box and leaves helmets null.
                try
                {
                    helmets = LoadFromCarSetFile(path);
                }
                catch
                {
                    MessageBox.Show("An error occurred when loading data from an ArgEditor carset file.", "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (extension == ".exe")
            {
                try
                {
                    helmets = LoadFromExeFile(path);
                }
                catch
                {
                    MessageBox.Show("An error occurred when loading data from an F1GP EXE file.", "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (extension == ".1ed")
            {
                try
                {
                    helmets = LoadFromF1EdFile(path);
                }
                catch
                {
                    MessageBox.Show("An error occurred when loading data from an F1Ed carset file.", "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (extension == ".hel")
            {
                try
                {
                    helmets = LoadFromHelFile(path);
                }
                catch
                {
                    MessageBox.Show("An error occurred when loading data from a HEL file.", "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // On success the list is replaced. On failure or an unknown extension the previous
            // list stays, and FilePath is cleared so the path is hidden.
            if (helmets != null)
            {
                Helmets = helmets;
                return;
            }

            FilePath = string.Empty;
        }

        /// <summary>
        /// Reads the JSON carset and takes the helmet colours of the first DriverCountSupported
        /// drivers. A file with fewer drivers throws, and Browse reports the error.
        /// </summary>
        private ObservableCollection<HelmetViewModel> LoadFromCarSetFile(string path)
        {
            var helmets = new ObservableCollection<HelmetViewModel>();

            var fileContent = File.ReadAllText(path);
            var carSet = JsonConvert.DeserializeObject<CarSetFile>(fileContent);

            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; ++i)
            {
                var carSetHelmet = carSet.Drivers[i].HelmetColors;

                var helmet = new HelmetViewModel(null);
                Mapper.MapCarSetHelmetToHelmetViewModel(carSetHelmet, helmet);
                helmets.Add(helmet);
            }

            return helmets;
        }

        private ObservableCollection<HelmetViewModel> LoadFromExeFile(string path)
        {
            var helmets = new ObservableCollection<HelmetViewModel>();

            // ArgData reads the helmet colours from the EXE, and one view model is added per
            // helmet returned, in the same order.
            var dataHelmets = HelmetColorReader.For(GpExeFile.At(path)).ReadHelmetColors();

            foreach (var dataHelmet in dataHelmets)
            {
                var viewModelHelmet = new HelmetViewModel(null);
                Mapper.MapDataHelmetToViewModelHelmet(dataHelmet, viewModelHelmet);
                helmets.Add(viewModelHelmet);
            }

            return helmets;
        }

        private ObservableCollection<HelmetViewModel> LoadFromF1EdFile(string path)
        {
            var helmets = new ObservableCollection<HelmetViewModel>();

            // Takes the first DriverCountSupported drivers of the F1Ed carset and wraps each
            // driver's colour data in an ArgData Helmet before mapping.
            var legacyCarSet = LegacyCarSetLoader.Load(path);

            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; ++i)
            {
                var driver = legacyCarSet.Drivers[i];

                var helmet = new HelmetViewModel(null);
                Mapper.MapDataHelmetToViewModelHelmet(new Helmet(driver.HelmetColors), helmet);
                helmets.Add(helmet);
            }

            return helmets;
        }

        private ObservableCollection<HelmetViewModel> LoadFromHelFile(string path)
        {
            var helmets = new ObservableCollection<HelmetViewModel>();

            // Load returns a single helmet, so the dialog lists one entry for a HEL file.
            var dataHelmet = LegacyHelmetFiles.Load(path);
            var viewModelHelmet = new HelmetViewModel(null);
            Mapper.MapDataHelmetToViewModelHelmet(dataHelmet, viewModelHelmet);
            helmets.Add(viewModelHelmet);

            return helmets;
        }

        /// <summary>
        /// Set to an empty collection by the constructor, so the SelectedHelmet setter can iterate
        /// it before any file is loaded.
        /// </summary>
        private ObservableCollection<HelmetViewModel> _helmets;

        public ObservableCollection<HelmetViewModel> Helmets
        {
            get { return _helmets; }
            set { SetProperty(ref _helmets, value, () => Helmets); }
        }

        private HelmetViewModel _selectedHelmet;

        public HelmetViewModel SelectedHelmet
        {
            get { return _selectedHelmet; }
            set
            {
                // After storing the value, the setter makes every helmet's background transparent
                // and then the selected one grey, so at most one helmet is highlighted. Null
                // clears all highlights and disables OK.
                SetProperty(ref _selectedHelmet, value, () => SelectedHelmet);

                foreach (var helmet in Helmets)
                {
                    helmet.BackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0));
                }

                CalculateCanClickOk();

                if (SelectedHelmet != null)
                {
                    SelectedHelmet.BackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(160, 160, 160));
                }
            }
        }

        public ViewModelCommand BrowseCommand { get; private set; }

        private void CalculateCanClickOk()
        {
            CanClickOk = SelectedHelmet != null;
        }

        private bool _canClickOk;

        public bool CanClickOk
        {
            get { return _canClickOk; }
            set { SetProperty(ref _canClickOk, value, () => CanClickOk); }
        }

        private string _filePath;

        public string FilePath
        {
            get { return _filePath; }
            set
            {
                SetProperty(ref _filePath, value, () => FilePath);
                // Any non-empty path shows the path; null or empty hides it.
                UpdateHasPath(!string.IsNullOrEmpty(value));
            }
        }

        private void UpdateHasPath(bool val)
        {
            if (val)
            {
                ShowPath = Visibility.Visible;
            }
            else
            {
                ShowPath = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Starts Hidden, so the path area keeps its layout space but shows nothing until a file is
        /// loaded.
        /// </summary>
        private Visibility _showPath = Visibility.Hidden;

        public Visibility ShowPath
        {
            get { return _showPath; }
            set { SetProperty(ref _showPath, value, () => ShowPath); }
        }
    }
}
