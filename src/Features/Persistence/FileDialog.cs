/*
 * Wraps the WPF open and save dialogs behind IFileDialog, with one method per kind of file. Each
 * method builds a configured OpenFileDialog or SaveFileDialog and hands it to
 * GetFilePathFromDialog. That helper shows the dialog modally and returns the chosen full path, or
 * an empty string when the user cancels or closes it, so callers test for an empty result. Filters
 * use the dialog syntax of label|pattern pairs, with ; joining several patterns in one entry.
 */
using System;
using Microsoft.Win32;

namespace ArgEditor.Features.Persistence
{
    public class FileDialog : IFileDialog
    {
        /// <summary>
        /// The first filter entry, selected by default, shows .arged and .1ed files together.
        /// CheckFileExists makes the dialog reject a typed name that does not exist, so a non-empty
        /// result names an existing file.
        /// </summary>
        public string SelectCarSetFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                DefaultExt = ".arged",
                Filter = "Car Sets (*.arged, *.1ed)|*.arged;*.1ed|ArgEditor files (*.arged)|*.arged|F1Ed files (*.1ed)|*.1ed|All files (*.*)|*.*",
                CheckFileExists = true
            });
        }

        /// <summary>
        /// Offers both save formats. SaveCarSetCommand treats a path ending in "arged" as the JSON
        /// format and sends any other path to the legacy saver, so the extension chosen here
        /// decides which writer runs.
        /// </summary>
        public string SelectCarSetFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Save Car Set As",
                DefaultExt = ".arged",
                Filter = "ArgEditor car set (*.arged)|*.arged|F1Ed car set (*.1ed)|*.1ed",
                CheckFileExists = false
            });
        }

        /// <summary>
        /// FileName "*.1ed" pre-fills the name box with a pattern, and CheckFileExists false lets
        /// the user name a file that does not exist yet.
        /// </summary>
        public string SelectLegacyCarSetFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Save Legacy Car Set As",
                DefaultExt = ".1ed",
                Filter = "F1Ed files (*.1ed)|*.1ed|All files (*.*)|*.*",
                FileName = "*.1ed",
                CheckFileExists = false
            });
        }

        public string SelectGpExeFile()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select EXE File",
                DefaultExt = ".exe",
                Filter = "EXE files (*.exe)|*.exe|All files (*.*)|*.*",
                FileName = "*.exe",
                CheckFileExists = true
            });
        }

        public string SelectDatFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select DAT File",
                DefaultExt = ".*",
                Filter = "DAT files (*.dat)|*.dat|All files (*.*)|*.*",
                FileName = "*.dat",
                CheckFileExists = true
            });
        }

        public string SelectAnyFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select File",
                DefaultExt = ".*",
                Filter = "All files (*.*)|*.*",
                FileName = "*.*",
                CheckFileExists = true
            });
        }

        /// <summary>
        /// AddExtension false returns the typed name exactly, so a name without an extension is
        /// saved without one. The "*" FileName only pre-fills the box.
        /// </summary>
        public string SelectAnyFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Select File",
                DefaultExt = "",
                Filter = "All files (*.*)|*.*",
                FileName = "*",
                AddExtension = false
            });
        }

        /// <summary>
        /// Uses the same settings as SelectAnyFileToSave apart from the title.
        /// </summary>
        public string SelectNameFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Select Name File",
                DefaultExt = "",
                Filter = "All files (*.*)|*.*",
                FileName = "*",
                AddExtension = false
            });
        }

        /// <summary>
        /// The open and save pairs for .car and .hel files differ only in dialog type and
        /// CheckFileExists. It is true when opening and false when saving, so new files can be
        /// created.
        /// </summary>
        public string SelectLegacyCarFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select Car File",
                DefaultExt = ".car",
                Filter = "CAR File (*.car)|*.car|All files (*.*)|*.*",
                CheckFileExists = true
            });
        }

        public string SelectLegacyCarFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Select Car File",
                DefaultExt = ".car",
                Filter = "CAR File (*.car)|*.car|All files (*.*)|*.*",
                CheckFileExists = false
            });
        }

        public string SelectLegacyHelmetFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select Helmet File",
                DefaultExt = ".hel",
                Filter = "HEL File (*.hel)|*.hel|All files (*.*)|*.*",
                CheckFileExists = true
            });
        }

        public string SelectLegacyHelmetFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Select Helmet File",
                DefaultExt = ".hel",
                Filter = "HEL File (*.hel)|*.hel|All files (*.*)|*.*",
                CheckFileExists = false
            });
        }

        /// <summary>
        /// The first entry lists five image extensions so bitmaps, JPEGs, PNGs and GIFs appear
        /// together, with All files as a second choice.
        /// </summary>
        public string SelectImageFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select Image File",
                DefaultExt = ".*",
                Filter = "Image Files (*.bmp;*.jpg;*.jpeg;*.png;*.gif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;|All files (*.*)|*.*",
                CheckFileExists = true
            });
        }

        /// <summary>
        /// Saving offers only PNG, and DefaultExt ".png" is appended when the typed name has no
        /// extension.
        /// </summary>
        public string SelectImageFileToSave()
        {
            return GetFilePathFromDialog(new SaveFileDialog
            {
                Title = "Save Menu Image File",
                DefaultExt = ".png",
                Filter = "PNG Image File (*.png)|*.png",
                CheckFileExists = false
            });
        }

        /// <summary>
        /// The first entry joins all four browsable extensions so they appear together by default.
        /// The later entries narrow the list to one type each.
        /// </summary>
        public string SelectBrowseCarColorsFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select File",
                DefaultExt = ".*",
                Filter = "Browsable Files (*.arged;*.exe;*.car;*.1ed)|*.arged;*.exe;*.car;*.1ed;|ArgEditor car set (*.arged)|*.arged|EXE files (*.exe)|*.exe|CAR Files (*.car)|*.car|F1Ed file (*.1ed)|*.1ed|All files (*.*)|*.*",
                CheckFileExists = true
            });
        }

        /// <summary>
        /// Same layout as the car colours browser, with .hel in place of .car.
        /// </summary>
        public string SelectBrowseHelmetColorsFileToOpen()
        {
            return GetFilePathFromDialog(new OpenFileDialog
            {
                Title = "Select File",
                DefaultExt = ".*",
                Filter = "Browsable Files (*.arged;*.exe;*.hel;*.1ed)|*.arged;*.exe;*.hel;*.1ed;|ArgEditor car set (*.arged)|*.arged|EXE files (*.exe)|*.exe|HEL Files (*.hel)|*.hel|F1Ed file (*.1ed)|*.1ed|All files (*.*)|*.*",
                CheckFileExists = true
            });
        }

        /// <summary>
        /// ShowDialog returns a nullable bool that is true only when the user confirms. Anything
        /// but true gives String.Empty, never null.
        /// </summary>
        private static string GetFilePathFromDialog(OpenFileDialog fileDialog)
        {
            bool? result = fileDialog.ShowDialog();

            return (result == true)
                ? fileDialog.FileName
                : String.Empty;
        }

        /// <summary>
        /// Same logic for save dialogs. The two overloads take the concrete dialog types, so each
        /// public method resolves to one of them at compile time.
        /// </summary>
        private static string GetFilePathFromDialog(SaveFileDialog fileDialog)
        {
            bool? result = fileDialog.ShowDialog();

            return (result == true)
                ? fileDialog.FileName
                : String.Empty;
        }
    }
}
