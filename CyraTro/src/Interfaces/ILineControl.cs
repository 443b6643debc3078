/*
 * Properties a line control exposes: name, text, tag, configuration string, validity.
 */
namespace CyraTro.Interfaces
{
    public interface ILineControl
    {
        string Name { get; set; }
        string Text { get; set; }
        object Tag { get; set; }
        string ConfigString { get; set; }
        bool IsValid { get; }
    }
}
