/*
 * Abstracts file selection so callers ask for a path by purpose: car sets, legacy car and helmet
 * files, the game executable, data, name and image files, color browsing, or any file. Each method
 * returns the selected path as a string, with separate methods for opening and saving.
 */
namespace ArgEditor.Features.Persistence
{
    public interface IFileDialog
    {
        string SelectCarSetFileToOpen();
        string SelectCarSetFileToSave();
        string SelectLegacyCarFileToOpen();
        string SelectLegacyCarFileToSave();
        string SelectLegacyCarSetFileToSave();
        string SelectLegacyHelmetFileToOpen();
        string SelectLegacyHelmetFileToSave();
        string SelectGpExeFile();
        string SelectDatFileToOpen();
        string SelectAnyFileToOpen();
        string SelectAnyFileToSave();    
        string SelectNameFileToSave();
        string SelectImageFileToOpen();
        string SelectImageFileToSave();
        string SelectBrowseCarColorsFileToOpen();
        string SelectBrowseHelmetColorsFileToOpen();
    }
}
