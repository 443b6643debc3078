namespace Updater
{
    /// <summary>
    /// One file entry of the update manifest.
    /// </summary>
    class UpdateObject
    {
        public string name;
        public string hash;
        public string directory;
    }
}
