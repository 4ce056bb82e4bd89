/*
 * Tests starting and closing the bar. On first run, the Intro form fills the profile settings, the
 * blog password is moved into pass.data, and cancelling the form disposes the bar. Closing saves
 * the lists and the closing date. A later start offers the Archive dialog and restores the
 * unarchived day, unless today's folder already exists. timerSwitch_Tick is driven by moving the
 * private changeOverTime field through reflection to stand in for midnight.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Transients.Tests
{
    public class StartTests : BarTest
    {
        [Fact]
        public void StartShowsTheBarAndMakesItsFolder()
        {
            Start();
            Assert.True(Bar.Visible);
            Assert.True(Directory.Exists(Main));
            Assert.Equal("true", Reg.GetValue("barClear"));
            // The switch timer runs from the start so the day's folder is made at the change-over.
            Assert.True(Field<Timer>("timerSwitch").Enabled);
        }

        [Fact]
        public void FirstRunAsksForTheProfileAndStoresIt()
        {
            // These tests call Start(false) after registering an Intro handler, so the handler
            // fills and submits the form that the start raises.
            OnForm<Intro>(f =>
            {
                Part<TextBox>(f, "txtName").Text = "Ann";
                Part<TextBox>(f, "txtBlogName").Text = "Ann's days";
                Part<TextBox>(f, "txtBlogAddress").Text = "http://blog.example/ann";
                Part<TextBox>(f, "txtBlogPassword").Text = "secret";
                Part<CheckBox>(f, "chkMSN").Checked = true;
                Part<ComboBox>(f, "cboPushToIM").SelectedItem = "Comment";
                Click(f, "btnOK");
            });
            Start(false);

            Assert.True(Bar.Visible);
            Assert.Equal("Ann", Reg.GetValue("name"));
            Assert.Equal("Ann's days", Reg.GetValue("blogName"));
            Assert.Equal("http://blog.example/ann", Reg.GetValue("blogAddress"));
            Assert.Equal("true", Reg.GetValue("haveMSN"));
            Assert.Equal("Comment", Reg.GetValue("pushToIM"));
            // accessed is stored only after the profile is accepted. The cancel test below finds
            // it null.
            Assert.NotNull(Reg.GetValue("accessed"));
            // The start moves the new password into pass.data and blanks the registry value.
            Assert.Equal("", Reg.GetValue("blogPassword"));
            // pass.data is read with BinaryReader.ReadString, the length-prefixed format of
            // BinaryWriter.Write(string).
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Main + "pass.data")))
                Assert.Equal("secret", reader.ReadString());
        }

        [Fact]
        public void FirstRunCancelEndsTheProgram()
        {
            OnForm<Intro>(f => Click(f, "btnCancel"));
            // Mono throws from Show once the form it is showing has been closed by Application.Exit.
            Record.Exception(() => Start(false));

            // Cancelling disposes the bar and stores no profile values.
            Assert.True(Bar.IsDisposed);
            Assert.Null(Reg.GetValue("name"));
            Assert.Null(Reg.GetValue("accessed"));
        }

        [Fact]
        public void PropertiesShowTheStoredProfileAndStoreChanges()
        {
            // Preset settings let the test check that the Profile menu shows the stored values in
            // the Intro form.
            Reg.SetValue("name", "Ann");
            Reg.SetValue("haveMSN", "true");
            Reg.SetValue("pushToIM", "Location");
            Start();
            string shown = null;
            OnForm<Intro>(f =>
            {
                shown = Part<TextBox>(f, "txtName").Text + "," + Part<CheckBox>(f, "chkMSN").Checked
                    + "," + Part<ComboBox>(f, "cboPushToIM").SelectedItem;
                Part<TextBox>(f, "txtName").Text = "Bea";
                Click(f, "btnOK");
            });
            Call("menuProfile_Click", Bar, EventArgs.Empty);
            Assert.Equal("Ann,True,Location", shown);
            Assert.Equal("Bea", Reg.GetValue("name"));
            // Accepting the profile does not create a blogPassword value.
            Assert.Null(Reg.GetValue("blogPassword"));

            OnForm<Intro>(f =>
            {
                Part<TextBox>(f, "txtName").Text = "Cy";
                Click(f, "btnCancel");
            });
            Call("menuProfile_Click", Bar, EventArgs.Empty);
            // Cancel discards the edited name.
            Assert.Equal("Bea", Reg.GetValue("name"));
        }

        [Fact]
        public void SecondStartRestoresTheDayAndOffersTheArchive()
        {
            string picture = Picture(40, 30);
            Start();
            Enter("txtMood", "calm");
            Enter("txtLocation", "park");
            Enter("txtToday", "read");
            Enter("txtToDo", "call");
            Drop("LinkDragDrop", DataFormats.UnicodeText, "http://a.example/\nFirst");
            Drop("PhotoDragDrop", DataFormats.FileDrop, new[] { picture });
            Bar.Close();

            bool offered = false;
            // On restart the Archive dialog is offered. Cancel keeps the previous content in the
            // bar.
            OnForm<Archive>(f => { offered = true; Click(f, "btnCancel"); });
            Start();
            Assert.True(offered);
            Assert.Equal("calm", Field<TextBox>("txtMood").Text);
            Assert.Equal("park", Field<TextBox>("txtLocation").Text);
            // Activity was never entered, so its placeholder text returns.
            Assert.Equal("click to enter activity", Field<TextBox>("txtActivity").Text);
            Assert.Equal(new[] { " read" }, Field<ListBox>("lstToday").Items.Cast<string>());
            Assert.Equal(new[] { " call" }, Field<ListBox>("lstToDo").Items.Cast<string>());
            Assert.Equal("First", Field<ListBox>("lstLink").Items.Cast<WebLabel>().Single().Text);
            Assert.NotNull(Field<PictureBox>("PhotoBox").Image);

            // Once today's folder exists only the To Do list comes back.
            Bar.Close();
            Directory.CreateDirectory(Main + Today);
            // The day's content is not restored, and the To Do list still comes back from the
            // saved files.
            OnForm<Archive>(f => Click(f, "btnCancel"));
            Start();
            Assert.Equal("click to enter mood", Field<TextBox>("txtMood").Text);
            Assert.Empty(Field<ListBox>("lstToday").Items);
            Assert.Empty(Field<ListBox>("lstLink").Items);
            Assert.Null(Field<PictureBox>("PhotoBox").Image);
            Assert.Equal(new[] { " call" }, Field<ListBox>("lstToDo").Items.Cast<string>());
        }

        [Fact]
        public void ClosingSavesBothListsAndTheDate()
        {
            Start();
            Enter("txtToday", "read");
            Enter("txtToDo", "call");
            Bar.Close();

            Assert.Equal(new[] { " read" }, File.ReadAllLines(Info + "TodaysItemList.txt"));
            Assert.Equal(new[] { " call" }, File.ReadAllLines(Info + "TodaysToDoList.txt"));
            Assert.Equal(new[] { " call" }, File.ReadAllLines(Main + "ToDoList.txt"));
            Assert.Equal(Today, Reg.GetValue("closingDate"));
        }

        [Fact]
        public void TickAfterMidnightMakesTheDaysFolderOnce()
        {
            Start();
            FieldInfo changeOver = typeof(BarContainer).GetField("changeOverTime", BindingFlags.NonPublic | BindingFlags.Instance);
            // Before the change-over time, a tick makes no folder. It sets the next change-over to
            // tomorrow midnight and the interval to between 1 ms and one day (86,400,000 ms).
            Call("timerSwitch_Tick", Bar, EventArgs.Empty);
            Assert.False(Directory.Exists(Main + Today));
            Assert.Equal(DateTime.Today.AddDays(1), changeOver.GetValue(Bar));
            Assert.InRange(Field<Timer>("timerSwitch").Interval, 1, 86400000);

            // A change-over one second in the past acts as midnight having passed.
            changeOver.SetValue(Bar, DateTime.Now.AddSeconds(-1));
            Call("timerSwitch_Tick", Bar, EventArgs.Empty);
            Assert.True(Directory.Exists(Main + Today));
            // With no MinimumDate stored, today's ticks become the minimum. date.data gets its
            // first 8-byte record, and today is bolded.
            Assert.Equal(DateTime.Today.Ticks, Convert.ToInt64(Reg.GetValue("MinimumDate")));
            Assert.Equal(BitConverter.GetBytes(DateTime.Today.Ticks), File.ReadAllBytes(Main + "date.data"));
            Assert.Contains(DateTime.Today, Field<MonthCalendar>("historyCalendar").BoldedDates);
            Assert.Equal(DateTime.Today.AddDays(1), changeOver.GetValue(Bar));

            // An existing MinimumDate of 1 is kept. date.data grows to 16 bytes, so each new day's
            // folder adds one 8-byte record.
            Reg.SetValue("MinimumDate", 1L);
            Directory.Delete(Main + Today);
            changeOver.SetValue(Bar, DateTime.Now.AddSeconds(-1));
            Call("timerSwitch_Tick", Bar, EventArgs.Empty);
            Assert.Equal(1L, Convert.ToInt64(Reg.GetValue("MinimumDate")));
            Assert.Equal(16, File.ReadAllBytes(Main + "date.data").Length);
        }

        [Fact]
        public void ExistingBlogPasswordFileIsKept()
        {
            // An existing pass.data is not overwritten. The blogPassword setting is still blanked
            // to an empty string.
            Directory.CreateDirectory(Main);
            using (BinaryWriter writer = new BinaryWriter(File.Create(Main + "pass.data")))
                writer.Write("old");
            Reg.SetValue("blogPassword", "new");
            Start();

            Assert.Equal("", Reg.GetValue("blogPassword"));
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Main + "pass.data")))
                Assert.Equal("old", reader.ReadString());
        }
    }
}
