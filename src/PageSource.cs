using System.Windows.Forms;

/// <summary>
/// A plain panel of the main window.
/// </summary>
public sealed class PageSource : Panel
{
}
