/*
 * Load and save a single setup file (one SetupViewModel) or a multi setup file (every circuit's
 * race and qualifying setups and whether they are kept separate). A file that is not a setup
 * file of the right kind gives a message and changes nothing.
 */
using System;
using System.Windows;
using ArgData;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSetupEditing
{
    /// <summary>
    /// The dialog offers any file, so the file's kind is checked only by SetupFiles.ReadSingle
    /// throwing on it.
    /// </summary>
    public class LoadSingleSetupFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public LoadSingleSetupFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is SetupViewModel setup)) { return; }

            var path = _fileDialog.SelectAnyFileToOpen();
            if (string.IsNullOrEmpty(path)) { return; }

            try
            {
                // The file is read completely before mapping starts, so a read that throws leaves
                // the setup untouched and ends at the message.
                Mapper.MapDataSetupToViewModel(SetupFiles.ReadSingle(path), setup);
            }
            catch (Exception)
            {
                SetupFileMessages.ShowLoadFailed();
            }
        }
    }

    /// <summary>
    /// A cancelled dialog, meaning a null or empty path, writes nothing.
    /// </summary>
    public class SaveSingleSetupFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public SaveSingleSetupFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is SetupViewModel setup)) { return; }

            var path = _fileDialog.SelectAnyFileToSave();
            if (string.IsNullOrEmpty(path)) { return; }

            // Writing is not wrapped in a try, unlike loading, so an exception from the write
            // reaches the caller.
            SetupFiles.WriteSingle(Mapper.MapViewModelSetupToData(setup), path);
        }
    }

    public class LoadMultiSetupFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public LoadMultiSetupFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is MultiSetupViewModel model)) { return; }

            var path = _fileDialog.SelectAnyFileToOpen();
            if (string.IsNullOrEmpty(path)) { return; }

            try
            {
                var multiSetup = SetupFiles.ReadMulti(path);
                // Pair i takes slot i of each of the file's three arrays. The pairs are
                // overwritten in order, so an exception at pair i is caught after pairs 0 to i−1
                // already hold the file's values.
                for (var i = 0; i < model.SetupPairs.Count; i++)
                {
                    Mapper.MapDataSetupToViewModel(multiSetup.RaceSetups[i], model.SetupPairs[i].RaceSetup);
                    Mapper.MapDataSetupToViewModel(multiSetup.QualifyingSetups[i], model.SetupPairs[i].QualifyingSetup);
                    // The flag is loaded together with both setups, so a pair's race and
                    // qualifying setups and its separate flag come from the same file slot.
                    model.SetupPairs[i].SeparateSetups = multiSetup.SeparateSetups[i];
                }
            }
            catch (Exception)
            {
                SetupFileMessages.ShowLoadFailed();
            }
        }
    }

    public class SaveMultiSetupFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public SaveMultiSetupFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is MultiSetupViewModel model)) { return; }

            var path = _fileDialog.SelectAnyFileToSave();
            if (string.IsNullOrEmpty(path)) { return; }

            // Fills slot i of each array from pair i, the same order the multi loader reads back.
            // As with the single save, write errors are not caught.
            var multiSetup = new ArgData.Entities.MultiSetup();
            for (var i = 0; i < model.SetupPairs.Count; i++)
            {
                multiSetup.RaceSetups[i] = Mapper.MapViewModelSetupToData(model.SetupPairs[i].RaceSetup);
                multiSetup.QualifyingSetups[i] = Mapper.MapViewModelSetupToData(model.SetupPairs[i].QualifyingSetup);
                multiSetup.SeparateSetups[i] = model.SetupPairs[i].SeparateSetups;
            }

            SetupFiles.WriteMulti(multiSetup, path);
        }
    }

    internal static class SetupFileMessages
    {
        public static void ShowLoadFailed()
        {
            // MessageBoxImage.Hand shows the standard error icon; both load commands share this
            // one message.
            MessageBox.Show("Failed to load the specified file. Make sure it is of the correct type and try again!",
                "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }
}
