/*
 * Shared numeric limits for teams and driver numbers, each stored as a byte; driver numbers span 1
 * to 40.
 */
namespace ArgEditor.Features.Main
{
    public static class ArgEditorConstants
    {
        public const byte TeamCount = 20;
        public const byte TeamCountSupported = 18;
        public const byte DriverNumberMin = 1;
        public const byte DriverNumberMax = 40;
        public const byte DriverCountSupported = 36;
    }
}
