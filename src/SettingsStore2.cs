using System.Windows.Forms;

public sealed partial class SettingsStore2 : UserControl
{
	public SettingsStore2()
	{
		// Creates the child controls that SetIconHidden and ApplyLabelTexts dereference.
		this.InitializeComponent();
	}
}
