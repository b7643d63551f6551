/*
 * Result codes for export checks; OK is zero and each other value names a blocking reason.
 */
namespace ArgEditor.Features.ImportExport.ExportTo
{
    public enum CanExportToExeStatus
    {
        OK = 0,
        SharedDriverNumbers = 1,
        TooFewActiveDrivers = 2
    }
}
