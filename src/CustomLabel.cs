using System.Windows.Forms;

public sealed partial class CustomLabel : Label
{
    /// <summary>
    /// Only creates the components container. Every other setting comes from Label.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
}
