using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.Persistence.SaveCarSet
{
    public class SaveCarSetCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public SaveCarSetCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            //GUARD
            if (!(parameter is MainViewModel data))
                return;

            string selectedFile = _fileDialog.SelectCarSetFileToSave();

            //GUARD: There is no file selected so return
            if (string.IsNullOrEmpty(selectedFile))
                return;

            //Save the car set in the .arged format to the selected file path
            if (selectedFile.ToLowerInvariant().EndsWith("arged"))
            {
                var carSetSaver = new CarSetSaver();

                carSetSaver.Save(data, selectedFile);

                return;
            }

            var legacyCarSet = Mapper.LegacyCarSetFromMainViewModel(data);

            LegacyCarSetSaver.Save(legacyCarSet, selectedFile);
        }
    }
}
