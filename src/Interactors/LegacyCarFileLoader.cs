using ArgData;
using ArgData.Entities;

namespace ArgEditor.Interactors
{
    /// <summary>
    /// Reads a single car file (the colours of one car).
    /// </summary>
    public static class LegacyCarFileLoader
    {
        public static Car Load(string path)
        {
            return LegacyCarFiles.Load(path);
        }
    }
}
