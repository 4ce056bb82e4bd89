/*
 * Tests building and sending the day's page, posting blog entries, and archiving the bar.
 * btnSendToday writes the lists and an HTML page into Info and opens a Viewer. The Viewer's send
 * button mails the page over SMTP to a small loopback server on port 2525. Clear Bar moves the
 * day's files into today's folder under Main and leaves only the To Do list in the bar. A second
 * archive on the same day is added to the first.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Transients.Tests
{
    public class PageTests : BarTest
    {
        /// <summary>Answers one SMTP session on the listener and returns the DATA it was sent.</summary>
        private static string Serve(TcpListener listener)
        {
            // Blocks until one client connects, so this runs on its own thread while the send
            // proceeds.
            using (TcpClient client = listener.AcceptTcpClient())
            {
                StreamReader reader = new StreamReader(client.GetStream());
                StreamWriter writer = new StreamWriter(client.GetStream());
                writer.AutoFlush = true;
                writer.NewLine = "\r\n";
                // The client waits for the 220 greeting before it sends its first command.
                writer.WriteLine("220 localhost");
                StringBuilder data = new StringBuilder();
                bool inData = false;
                string line;
                // Reads until QUIT or until the client closes the stream.
                while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                {
                    // Inside DATA, every line up to the lone "." is kept, including headers and
                    // body.
                    if (inData && line != ".")
                        data.AppendLine(line);
                    else
                    {
                        // A "." ends the message: it gets 250, and inData becomes false because
                        // "." does not start with DATA. For example, EHLO, MAIL FROM and RCPT TO
                        // each get 250, DATA gets 354, the message lines are collected, and "."
                        // gets 250.
                        writer.WriteLine(line.StartsWith("DATA") ? "354 go on" : "250 OK");
                        inData = line.StartsWith("DATA");
                    }
                }
                // After QUIT, 221 closes the session, and the collected DATA is returned for the
                // assertions.
                writer.WriteLine("221 bye");
                return data.ToString();
            }
        }

        [Fact]
        public void SendTodayMessageBuildsThePageAndMailsIt()
        {
            Start();
            Enter("txtMood", "<glad>");
            Enter("txtToday", "ran");
            Enter("txtToDo", "shop");

            Call("btnSendToday_Click", Bar, EventArgs.Empty);

            // Items are stored with a leading space, as they appear in the list box.
            Assert.Equal(new[] { " ran" }, File.ReadAllLines(Info + "TodaysItemList.txt"));
            Assert.Equal(new[] { " shop" }, File.ReadAllLines(Info + "TodaysToDoList.txt"));
            string page = Read(Info + "tLifeMessage" + Today + ".html");
            Assert.Equal(Read(Info + "tLife" + Today + ".html"), page);
            // The mood is HTML-escaped in the page. Sections with nothing entered, such as links
            // and location, are left out entirely.
            Assert.Contains("&lt;glad&gt;", page);
            Assert.Contains(">Today I ...</div>", page);
            Assert.Contains(">On my ToDo list ...</div>", page);
            Assert.DoesNotContain("Links I thought were interesting", page);
            Assert.DoesNotContain("Location(s)", page);

            Viewer viewer = Application.OpenForms.OfType<Viewer>().Single();
            // The listener is started before the first send. With no recipient, sending fails with
            // an error form, and Pending shows that no connection was attempted.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 2525);
            listener.Start();
            try
            {
                string caption = null;
                OnForm<Form>(f => { caption = f.Text; f.Close(); }, "Error sending Today Message");
                Click(viewer, "btnSend");
                Assert.Equal("Error sending Today Message", caption);
                Assert.False(listener.Pending());

                Part<TextBox>(viewer, "txtTo").Text = "friend@localhost";
                string mail = null;
                // The server answers on another thread because the send started by Click on this
                // thread waits for its replies.
                Thread server = new Thread(() => mail = Serve(listener));
                server.Start();
                OnForm<Form>(f => { caption = f.Text; f.Close(); }, "Today Message sent");
                Click(viewer, "btnSend");
                // The 10-second join makes a stalled session fail the test instead of hanging it.
                Assert.True(server.Join(10000));
                Assert.Equal("Today Message sent", caption);
                Assert.Contains("Subject: Today Message", mail);
                Assert.Contains("friend@localhost", mail);
                Assert.Contains("Content-Type: text/html", mail);
                Assert.Contains("&lt;glad&gt;", mail);
            }
            finally
            {
                // Stopping the listener in finally frees port 2525 even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void BlogEntryIsPostedAndListedOnTheNextPage()
        {
            Start();
            Reg.SetValue("blogName", "My blog");
            Call("btnEntry_Click", Bar, EventArgs.Empty);
            // Posting an empty entry creates no BlogEntries folder.
            Click(Application.OpenForms.OfType<BlogEntry>().Single(), "btnPost");
            Assert.False(Directory.Exists(Info + "BlogEntries"));

            Call("btnEntry_Click", Bar, EventArgs.Empty);
            BlogEntry blog = Application.OpenForms.OfType<BlogEntry>().Single();
            Part<TextBox>(blog, "txtTitle").Text = "Day one";
            Part<TextBox>(blog, "txtEntry").Text = "It began\r\nand went on";
            Click(blog, "btnPost");

            // TodaysBlogs.txt names one file per post. The entry file holds the title line
            // followed by the entry's lines.
            string name = File.ReadAllLines(Info + "BlogEntries/TodaysBlogs.txt").Single();
            Assert.Equal(new[] { "Day one", "It began", "and went on" }, File.ReadAllLines(Info + "BlogEntries/" + name));
            Call("btnSendToday_Click", Bar, EventArgs.Empty);
            string page = Read(Info + "tLife" + Today + ".html");
            Assert.Contains("Posted today on my blog:", page);
            // The page shows the title run into the entry's first line, followed by " ... ".
            Assert.Contains("Day oneIt began ... ", page);
            Assert.Contains(">My blog</a>", page);
        }

        [Fact]
        public void ClearBarArchivesTheDayAndEmptiesTheBar()
        {
            string picture = Picture(40, 30);
            Start();
            Enter("txtMood", "calm");
            Enter("txtToday", "read");
            Enter("txtToDo", "call");
            Drop("LinkDragDrop", DataFormats.UnicodeText, "http://a.example/\nFirst");
            Drop("PhotoDragDrop", DataFormats.FileDrop, new[] { picture });

            // OK is clicked on the Archive dialog so Clear Bar archives before it clears.
            OnForm<Archive>(f => Click(f, "btnOK"));
            Call("menuClearBar_Click", Bar, EventArgs.Empty);

            // Each archived file lands in today's folder, including the dropped photo under
            // Photos. Info is left empty.
            foreach (string file in new[] { "TodaysMood.txt", "TodaysItemList.txt", "TodaysLinks.txt", "Photos/pic.png" })
                Assert.True(File.Exists(Main + Today + "/" + file), file);
            Assert.Empty(Directory.GetFileSystemEntries(Info));
            Assert.Equal("click to enter mood", Field<TextBox>("txtMood").Text);
            Assert.Empty(Field<ListBox>("lstToday").Items);
            Assert.Empty(Field<ListBox>("lstLink").Items);
            Assert.Null(Field<PictureBox>("PhotoBox").Image);
            // The To Do list survives clearing.
            Assert.Equal(new[] { " call" }, Field<ListBox>("lstToDo").Items.Cast<string>());
            Assert.Equal("true", Reg.GetValue("barClear"));

            // A second archive the same day joins the first.
            Enter("txtMood", "tired");
            Enter("txtToday", "slept");
            OnForm<Archive>(f => Click(f, "btnOK"));
            Call("menuClearBar_Click", Bar, EventArgs.Empty);
            // The second archive appends: both moods are in TodaysMood.txt, and both items are in
            // the item list. The To Do entry is not duplicated.
            Assert.Matches("calm.*\\n.*tired", Read(Main + Today + "/TodaysMood.txt"));
            Assert.Equal(new[] { " read", " slept" }, File.ReadAllLines(Main + Today + "/TodaysItemList.txt"));
            Assert.Equal(new[] { " call" }, File.ReadAllLines(Main + Today + "/TodaysToDoList.txt"));
            Assert.True(File.Exists(Main + Today + "/Photos/pic.png"));

            string caption = null;
            // A third Clear Bar with nothing new entered raises a form with an empty caption and
            // keeps today's folder.
            OnForm<Archive>(f => Click(f, "btnOK"));
            OnForm<Form>(f => { caption = f.Text; f.Close(); }, "");
            Call("menuClearBar_Click", Bar, EventArgs.Empty);
            Assert.Equal("", caption);
            Assert.True(Directory.Exists(Main + Today));
        }
    }
}
