/*
 * Builds a View from a XAML file path; Runner resolves views through it.
 */
namespace AutoTabber
{
    public interface IViewFactory
    {
        View Create(string filePath);
    }
}
