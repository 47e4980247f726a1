using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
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
            // Index 11 is the default option when no setting has been saved.
            Assert.Equal(11, Reach.Get<ComboBox>(form, "optionComboBox").SelectedIndex);
        }
    }

    [Fact]
    public void AboutShowsProductNameAndVersionUncovered()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            Reach.Call(form, "OnMenuClick", Reach.Get<CustomLabel>(form, "aboutMenuLabel"), EventArgs.Empty);
            // Pending messages are processed so the layout changes from the menu click are in
            // place before any bounds are read.
            Application.DoEvents();
            Control.ControlCollection about = Reach.Get<Panel>(form, "aboutContentPanel").Controls;
            foreach (string name in new[] { "productNameLabel", "versionLabel" })
            {
                Label label = Reach.Get<Label>(form, name);
                Assert.True(label.Visible);
                // Only controls earlier in the child order are drawn above the label, and no
                // visible one of them may overlap it.
                Assert.DoesNotContain(about.Cast<Control>(), c => about.GetChildIndex(c) < about.GetChildIndex(label) && c.Visible && c.Bounds.IntersectsWith(label.Bounds));
            }
        }
    }

    /// <summary>
    /// Types the name into the search control and presses Enter, as a user does.
    /// </summary>
    internal static void Search(MainForm form, string userName)
    {
        SettingsStore2 search = Reach.Get<SettingsStore2>(form, "searchControl");
        Reach.Get<TextBox>(search, "url_navigator").Text = userName;
        // KeyUp with Return starts the search, just as a user's Enter does.
        Reach.Call(search, "url_navigator_KeyUp", search, new KeyEventArgs(Keys.Return));
    }

    internal static MainForm LoadUser(string userName)
    {
        MainForm form = new MainForm();
        // The form must be shown, because the pictures load through the window's thread.
        form.Show();
        Load(form, userName);
        return form;
    }

    /// <summary>
    /// Searches and waits, as a user does, until the tiles and the profile picture are drawn: the
    /// pictures load through the window's thread, which a search holds while it asks the same host.
    /// </summary>
    private static void Load(MainForm form, string userName)
    {
        Search(form, userName);
        // Waits for the search to finish so the tile list is final before it is read.
        Reach.PumpUntil(() => !Reach.Get<bool>(form, "isLoading"));
        IEnumerable<PictureBox> pictures = Reach.Get<List<Control>>(form, "itemControls").Select(tile => Reach.Get<PictureBox>(tile, "mainPic"))
            .Concat(new[] { Reach.Get<PictureBox>(Reach.Get<StatsCard>(form, "statsCard"), "profileImage") });
        // A picture still showing its InitialImage has not finished loading, so every tile and the
        // profile image are waited on before asserting.
        Reach.PumpUntil(() => pictures.All(picture => picture.Image != picture.InitialImage));
    }

    private static string[] Counts(MainForm form)
    {
        StatsCard card = Reach.Get<StatsCard>(form, "statsCard");
        return new[] { "mediaCountLabel", "followCountLabel", "followingCountLabel" }.Select(n => Reach.Get<Label>(card, n).Text).ToArray();
    }

    private static Image LockIcon(MainForm form)
    {
        return Reach.Get<PictureBox>(Reach.Get<SettingsStore2>(form, "searchControl"), "lockButton").Image;
    }

    [Fact]
    public void LookUpShowsCountsPictureAndLockByPrivateFlag()
    {
        using (MainForm form = LoadUser("alice"))
        {
            // The label keeps the thousands separator in the follower count.
            Assert.Equal(new[] { "6", "12,345", "321" }, Counts(form));
            Assert.Equal("https://www.instagram.com/media/alice/l/profile.png", Reach.Get<PictureBox>(Reach.Get<StatsCard>(form, "statsCard"), "profileImage").ImageLocation);
            // A public profile shows no lock image, and a private one does.
            Assert.Null(LockIcon(form));
            Load(form, "bob");
            Assert.Equal(new[] { "2", "42", "7" }, Counts(form));
            Assert.NotNull(LockIcon(form));
        }
    }

    [Fact]
    public void BlankEntryDoesNothing()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            Search(form, "   ");
            Application.DoEvents();
            // A blank entry leaves the counts at their starting text and never sets the loading
            // flag.
            Assert.Equal(new[] { "s-2004106487", "s-2004106487", "s-2004106487" }, Counts(form));
            Assert.False(Reach.Get<bool>(form, "isLoading"));
        }
    }

    [Fact]
    public void LoadingPostsFillsTilesAndCounts()
    {
        using (MainForm form = LoadUser("alice"))
        {
            List<Control> tiles = Reach.Get<List<Control>>(form, "itemControls");
            Assert.Equal(6, tiles.Count);
            Assert.All(tiles, tile => Assert.Same(Reach.Get<Panel>(form, "contentPanel"), tile.Parent));
            Assert.Equal("https://www.instagram.com/media/alice/t/a6.png", Reach.Get<PictureBox>(tiles[0], "mainPic").ImageLocation);
            Assert.Equal("6", Reach.Get<Label>(form, "loadedCountLabel").Text);
            // Images and videos together make up the loaded count: 4 + 2 = 6.
            Assert.Equal("4", Reach.Get<Label>(form, "imageCountLabel").Text);
            Assert.Equal("2", Reach.Get<Label>(form, "videoCountLabel").Text);
        }
    }

    [Fact]
    public void LeftClickOnTileOpensPreviewAndCloseClosesIt()
    {
        using (MainForm form = LoadUser("alice"))
        {
            ItemPanel tile = (ItemPanel)Reach.Get<List<Control>>(form, "itemControls")[1];
            // A right click must not open the preview; only the left click below does.
            Reach.Call(tile, "OnPictureClick", tile, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            string caption = null, picture = null;
            // The preview is modal, so the click below blocks; this timer runs inside the dialog's
            // message loop to read the dialog and close it.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                DialogForm dialog = Application.OpenForms.OfType<DialogForm>().FirstOrDefault();
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                caption = Reach.Get<Label>(dialog, "messageLabel").Text;
                picture = Reach.Get<PictureBox>(dialog, "previewPictureBox").ImageLocation;
                Reach.Get<Button>(dialog, "closeButton").PerformClick();
            };
            timer.Start();
            // This call returns only after the timer has closed the dialog.
            Reach.Call(tile, "OnPictureClick", tile, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal("A video", caption);
            Assert.Equal("https://www.instagram.com/media/alice/l/a5.png", picture);
            Assert.Empty(Application.OpenForms.OfType<DialogForm>());
        }
    }
}
