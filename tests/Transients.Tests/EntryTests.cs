/*
 * Drives the bar through its text boxes, lists and drop targets. Each test checks what lands in
 * the CurrentInfo files, the registry and the controls. A store is triggered either by Enter or by
 * moving ActiveControl away from a box, and results are read back from the written files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Transients.Tests
{
    public class EntryTests : BarTest
    {
        [Fact]
        public void EnterOrLeavingLogsEachFieldAndStampsTheDay()
        {
            Start();
            Enter("txtMood", "happy");
            Enter("rtxtComment", "fine & well");
            TextBox location = Field<TextBox>("txtLocation");
            Bar.ActiveControl = location;
            location.Text = "home";
            Bar.ActiveControl = Field<TextBox>("txtActivity");
            Field<TextBox>("txtActivity").Text = "coding";
            Bar.ActiveControl = Field<Label>("lblComment");

            // Each log line is the text, two tabs, a space and a parenthesized stamp, with a
            // single line ending.
            Assert.Matches(@"^happy\t\t \(.+\)\r?\n$", Read(Info + "TodaysMood.txt"));
            Assert.StartsWith("home\t\t (", Read(Info + "TodaysLocation.txt"));
            Assert.StartsWith("coding\t\t (", Read(Info + "TodaysActivity.txt"));
            Assert.StartsWith("fine & well\t\t (", Read(Info + "TodaysComment.txt"));
            // The first stored entry stamps the day as the start date and marks the bar as not
            // clear.
            Assert.Equal(Today, Reg.GetValue("startDate"));
            Assert.Equal("false", Reg.GetValue("barClear"));
        }

        [Fact]
        public void PlaceholdersAndUnchangedValuesAreNotLogged()
        {
            Start();
            foreach (string box in new[] { "txtLocation", "txtActivity", "rtxtComment" })
            {
                Bar.ActiveControl = Field<Control>(box);
                Bar.ActiveControl = Field<Label>("lblMood");
            }
            Enter("txtMood", "happy");
            Enter("txtMood", "happy");
            Enter("txtMood", "");

            Assert.Single(File.ReadAllLines(Info + "TodaysMood.txt"));
            Assert.Equal("click to enter mood", Field<TextBox>("txtMood").Text);
            Assert.Equal("", Reg.GetValue("lastMood"));
            // Only the mood log exists, which shows that neither the placeholders nor the empty
            // entry created a file.
            Assert.Equal(new[] { "TodaysMood.txt" }, Directory.GetFiles(Info).Select(Path.GetFileName));
        }

        [Fact]
        public void StoringTheNamedFieldPushesItToTheMessenger()
        {
            Reg.SetValue("haveMSN", "true");
            Reg.SetValue("pushToIM", "Location");
            Start();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured to see that line and is restored in finally, so later
            // tests still write to the real console.
            Console.SetOut(output);
            try
            {
                Enter("txtMood", "happy");
                Assert.Equal("", output.ToString());
                Enter("txtLocation", "home");
                Assert.Equal("Messenger options page: DEF_MOPTIONPAGE", output.ToString().Trim());
                // Changed after start: the bar reads the setting again when it stores, so "office"
                // adds no second line.
                Reg.SetValue("pushToIM", "None");
                Enter("txtLocation", "office");
                Assert.Single(output.ToString().Trim().Split('\n'));
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void DroppedLinksGoOnTopAndIntoTheLog()
        {
            Start();
            // An ftp link is refused with effect None, while the http link below is accepted for
            // Copy.
            DragEventArgs enter = new DragEventArgs(new DataObject(DataFormats.UnicodeText, "ftp://a.example/"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Call("LinkDragEnter", Bar, enter);
            Assert.Equal(DragDropEffects.None, enter.Effect);
            enter = new DragEventArgs(new DataObject(DataFormats.UnicodeText, "http://a.example/"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            Call("LinkDragEnter", Bar, enter);
            Assert.Equal(DragDropEffects.Copy, enter.Effect);

            // A URL followed by a newline and text gives a titled link. A bare URL is shown as
            // itself.
            Drop("LinkDragDrop", DataFormats.UnicodeText, "http://a.example/\nFirst");
            Drop("LinkDragDrop", DataFormats.UnicodeText, "http://b.example/");

            ListBox links = Field<ListBox>("lstLink");
            // Newer links go to the top of the list.
            Assert.Equal(new[] { "http://b.example/", "First" }, links.Items.Cast<WebLabel>().Select(l => l.ToString()));
            Assert.Equal("http://a.example/", ((WebLabel) links.Items[1]).Url);
            // A titled link logs its title and then its URL. An untitled one logs its URL twice,
            // once in each place.
            Assert.Equal(new[] { "First", "http://a.example/", "http://b.example/", "http://b.example/" }, File.ReadAllLines(Info + "TodaysLinks.txt"));
        }

        [Theory]
        [InlineData(2048, 1536, 1024, 768)]
        [InlineData(1000, 2000, 640, 1280)]
        public void DroppedPhotoIsCappedShownAndStored(int width, int height, int storedWidth, int storedHeight)
        {
            string picture = Picture(width, height);
            Start();

            Drop("PhotoDragDrop", DataFormats.FileDrop, new[] { picture });

            using (Image stored = Image.FromFile(Info + "Photos/pic.png"))
                Assert.Equal(new Size(storedWidth, storedHeight), stored.Size);
            Assert.Equal(new[] { "pic.png" }, File.ReadAllLines(Info + "Photos/TodaysPhotos.txt"));
            // Doubled slashes are collapsed, since the stored path may join folder and name with
            // two slashes.
            Assert.Equal(Info + "Photos/pic.png", ((string) Reg.GetValue("lastViewedPhoto")).Replace("//", "/"));
            PictureBox box = Field<PictureBox>("PhotoBox");
            // Taken together with the next assertion, the shown image fits inside the box and
            // touches one of its edges.
            Assert.True(box.Image.Width <= box.Width && box.Image.Height <= box.Height);
            Assert.True(box.Image.Width == box.Width || box.Image.Height == box.Height);
        }

        [Fact]
        public void TodayListAddsMovesRemovesAndEdits()
        {
            Start();
            ListBox list = Field<ListBox>("lstToday");
            // A right click on the empty list selects nothing, so the menu items do nothing.
            Call("lstToday_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            foreach (string menu in new[] { "menuUp_Click", "menuDown_Click", "menuRemove_Click", "menuEdit_Click" })
                Call(menu, Bar, EventArgs.Empty);
            foreach (string item in new[] { "a", "", "b", "c" })
                Enter("txtToday", item);
            // New items go on top with a leading space, and the empty entry adds nothing.
            Assert.Equal(new[] { " c", " b", " a" }, list.Items.Cast<string>());

            list.SelectedIndex = 0;
            // Trace: c,b,a becomes b,c,a after Down on row 0, then b,a,c after Up on row 2.
            Call("menuDown_Click", Bar, EventArgs.Empty);
            list.SelectedIndex = 2;
            Call("menuUp_Click", Bar, EventArgs.Empty);
            Assert.Equal(new[] { " b", " a", " c" }, list.Items.Cast<string>());
            list.SelectedIndex = 0;
            Call("menuRemove_Click", Bar, EventArgs.Empty);
            list.SelectedIndex = 1;
            // Edit takes row 1, " c", out of the list and puts its text back in the box without
            // the space.
            Call("menuEdit_Click", Bar, EventArgs.Empty);
            Assert.Equal(new[] { " a" }, list.Items.Cast<string>());
            Assert.Equal("c", Field<TextBox>("txtToday").Text);

            // Once the list has scrolled, a right click picks the row shown under the pointer.
            for (int i = 0; i < 30; i++)
                Enter("txtToday", "more");
            list.TopIndex = 10;
            // With row 10 at the top, a point one pixel into the second visible row selects index
            // 11.
            Call("lstToday_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, 5, list.ItemHeight + 1, 0));
            Assert.Equal(11, list.SelectedIndex);
        }

        [Fact]
        public void ToDoListAddsMovesRemovesEditsAndMovesToToday()
        {
            Start();
            ListBox list = Field<ListBox>("lstToDo");
            // A right click on the empty list selects nothing, so the menu items do nothing.
            Call("lstToDo_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            foreach (string menu in new[] { "menuMoveTask_Click", "menuUpToDo_Click", "menuDownToDo_Click", "menuRemoveToDo_Click", "menuEditToDo_Click" })
                Call(menu, Bar, EventArgs.Empty);
            foreach (string item in new[] { "a", "", "b", "c", "d" })
                Enter("txtToDo", item);
            // The empty entry adds nothing, and d,c,b,a lists the newest first.
            Assert.Equal(new[] { " d", " c", " b", " a" }, list.Items.Cast<string>());

            list.SelectedIndex = 3;
            // Down on the last row leaves the order as it is, and the Up after it moves a above b,
            // giving d,c,a,b.
            Call("menuDownToDo_Click", Bar, EventArgs.Empty);
            Call("menuUpToDo_Click", Bar, EventArgs.Empty);
            Assert.Equal(new[] { " d", " c", " a", " b" }, list.Items.Cast<string>());
            list.SelectedIndex = 0;
            // Moving row 0 sends d to the Today list. Remove then drops c, and Edit takes a back
            // into the box, leaving b.
            Call("menuMoveTask_Click", Bar, EventArgs.Empty);
            list.SelectedIndex = 0;
            Call("menuRemoveToDo_Click", Bar, EventArgs.Empty);
            list.SelectedIndex = 0;
            Call("menuEditToDo_Click", Bar, EventArgs.Empty);
            Assert.Equal(new[] { " b" }, list.Items.Cast<string>());
            Assert.Equal("a", Field<TextBox>("txtToDo").Text);
            Assert.Equal(new[] { " d" }, Field<ListBox>("lstToday").Items.Cast<string>());

            // Once the list has scrolled, a right click picks the row shown under the pointer.
            for (int i = 0; i < 30; i++)
                Enter("txtToDo", "more");
            list.TopIndex = 10;
            // The same scrolled-row case as the Today list: TopIndex 10 plus one row gives index
            // 11.
            Call("lstToDo_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, 5, list.ItemHeight + 1, 0));
            Assert.Equal(11, list.SelectedIndex);
        }
    }
}
