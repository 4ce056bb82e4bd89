/*
 * Tests the history calendar. Choosing a date with no stored folder raises a "Sorry" form and
 * opens no CalendarViewer. The calendar's range and bolded dates come from the MinimumDate setting
 * and the tick values in date.data. Choosing today after an archive shows a page built from
 * today's folder instead of the working folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Transients.Tests
{
    public class HistoryTests : BarTest
    {
        [Fact]
        public void DateWithoutFolderSaysNoEntries()
        {
            Start();
            string caption = null;
            // The handler is registered before Choose so the form raised by choosing the date has
            // its caption recorded and is closed, which lets the test continue.
            OnForm<Form>(f => { caption = f.Text; f.Close(); }, "Sorry");
            Choose(DateTime.Today);
            Assert.Equal("Sorry", caption);
            Assert.Empty(Application.OpenForms.OfType<CalendarViewer>());
        }

        [Fact]
        public void CalendarBoldsStoredDatesFromTheMinimumDate()
        {
            DateTime first = DateTime.Today.AddDays(-40);
            Reg.SetValue("MinimumDate", first.Ticks);
            Directory.CreateDirectory(Main);
            // date.data holds back-to-back 8-byte tick values, here 16 bytes for the two dates.
            // The calendar is expected to bold exactly these two dates.
            File.WriteAllBytes(Main + "date.data", BitConverter.GetBytes(first.Ticks).Concat(BitConverter.GetBytes(DateTime.Today.AddDays(-1).Ticks)).ToArray());
            Start();

            MonthCalendar calendar = Field<MonthCalendar>("historyCalendar");
            Assert.Equal(first, calendar.MinDate);
            Assert.Equal(new[] { first, DateTime.Today.AddDays(-1) }, calendar.BoldedDates);
        }

        [Fact]
        public void ArchivedDayShowsItsOwnContent()
        {
            string picture = Picture(40, 30);
            Start();
            Enter("txtMood", "sunny");
            Drop("LinkDragDrop", DataFormats.UnicodeText, "http://a.example/\nA link");
            Drop("PhotoDragDrop", DataFormats.FileDrop, new[] { picture });
            Enter("txtToday", "walked");
            // Clicking OK on the Archive dialog that Clear Bar raises moves the day into Main +
            // Today before the bar is emptied. That is why lstToday is empty afterwards.
            OnForm<Archive>(f => Click(f, "btnOK"));
            Call("menuClearBar_Click", Bar, EventArgs.Empty);
            Assert.Empty(Field<ListBox>("lstToday").Items);

            Choose(DateTime.Today);

            // The page is written into today's folder, with the photo copied under Photos/ForHTML
            // and referenced by a relative src. No page may be left in Info.
            string page = Read(Main + Today + "/tLife" + Today + ".html");
            Assert.Contains("sunny", page);
            Assert.Contains("A link", page);
            Assert.Contains("walked", page);
            Assert.Contains("src=\"Photos/ForHTML/pic.png\"", page);
            Assert.True(File.Exists(Main + Today + "/Photos/ForHTML/pic.png"));
            Assert.False(File.Exists(Info + "tLife" + Today + ".html"));
            // Showing an archived day leaves the cleared bar clear.
            Assert.Equal("true", Reg.GetValue("barClear"));
            Assert.Contains(DateTime.Today.ToLongDateString(), Application.OpenForms.OfType<CalendarViewer>().Single().Text);
        }
    }
}
