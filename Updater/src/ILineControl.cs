namespace Updater
{
    public interface ILineControl
    {
        string Name { get; set; }   // nazev musi platit pro vsechny controlySVariantami, Choices, cast info, jednotky
        string Text { get; set; }
        object Tag { get; set; }
        string ConfigString { get; set; } //text pro configuratory warnings etc.
        /// <summary>
        /// Read-only: each implementer works out validity itself, and callers cannot set it.
        /// </summary>
        bool IsValid {get;}
        
    }
}
