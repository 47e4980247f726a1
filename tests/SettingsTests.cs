using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void BrowsedFolderAndOptionComeBackAtNextStart()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        using (MainForm form = new MainForm())
        {
            form.Show();
            // The dialog opens with this path selected, so accepting it picks the new folder.
            Reach.Get<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = folder;
            // The folder dialog is modal, so this timer presses its accept button from within the
            // dialog's loop.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    timer.Stop();
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            };
            timer.Start();
            Reach.Call(form, "OnBrowseClick", form, EventArgs.Empty);
            Assert.Equal(folder, Reach.Get<Label>(form, "outputFolderLabel").Text);
            // Set before the form is disposed, so the second form must read it back from the
            // stored settings.
            Reach.Get<ComboBox>(form, "optionComboBox").SelectedIndex = 3;
        }
        using (MainForm form = new MainForm())
        {
            Assert.Equal(folder, Reach.Get<Label>(form, "outputFolderLabel").Text);
            Assert.Equal(3, Reach.Get<ComboBox>(form, "optionComboBox").SelectedIndex);
            // Restores the default so other tests start from index 11.
            Reach.Get<ComboBox>(form, "optionComboBox").SelectedIndex = 11;
        }
    }

    [Fact]
    public void MissingFolderAndNonNumberOptionFallBack()
    {
        // A saved folder that does not exist falls back to a folder on the desktop, which is
        // created.
        SettingsStore.SetValue("s-2004106552", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
        // A non-numeric option falls back to index 11.
        SettingsStore.SetValue("s-2004106274", "many");
        using (MainForm form = new MainForm())
        {
            string desktop = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "s-2004106290");
            Assert.Equal(desktop, Reach.Get<Label>(form, "outputFolderLabel").Text);
            Assert.True(Directory.Exists(desktop));
            Assert.Equal(11, Reach.Get<ComboBox>(form, "optionComboBox").SelectedIndex);
        }
    }
}
