using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void StartsWithVersionOutputFolderAndDefaultOption()
    {
        using (MainForm form = new MainForm())
        {
            Assert.Matches(@"^s-2004106690\d+s-2004106698\d+$", Reach.Get<Label>(form, "versionLabel").Text);
            Assert.True(Directory.Exists(Reach.Get<Label>(form, "outputFolderLabel").Text));
            Assert.Equal(11, Reach.Get<ComboBox>(form, "optionComboBox").SelectedIndex);
        }
    }
}
