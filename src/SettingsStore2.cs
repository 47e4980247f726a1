using System.Windows.Forms;

public sealed partial class SettingsStore2 : UserControl
{
	public SettingsStore2()
	{
		// Creates the child controls that SetIconVisible and ApplyLabelTexts dereference.
		this.InitializeComponent();
	}
}
