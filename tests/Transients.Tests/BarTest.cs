/*
 * Base for the bar's form tests. Each test begins by wiping the data folder and the registry key,
 * then builds and shows a real BarContainer. Private fields and handlers are reached through
 * reflection, so a test can feed input as the form's own events would. The helpers simulate
 * pressing Enter, drops and calendar picks, and a polling timer acts on modal dialogs. Dispose
 * disposes every open form. Parallel runs are off for the assembly because all tests share the
 * home folder, the registry key and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Transients.Tests
{
    /// <summary>
    /// Each test starts from an empty ~/Transients and registry key; HOME must be a temporary
    /// folder (the README's test command sets it).
    /// </summary>
    public abstract class BarTest : IDisposable
    {
        protected static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        protected static readonly string Main = Home + "/Transients/";
        protected static readonly string Info = Main + "CurrentInfo/";
        /// <summary>
        /// Written without zero padding, so single-digit months and days appear as one digit. This
        /// is the form the tests expect in "startDate".
        /// </summary>
        protected static readonly string Today = DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day;
        protected RegistryKey Reg;
        protected BarContainer Bar;

        protected BarTest()
        {
            // The constructor deletes Main recursively, so the test stops here unless the Personal
            // folder lies inside the temp folder.
            Assert.StartsWith(Path.GetTempPath().TrimEnd('/'), Home);
            if (Directory.Exists(Main))
                Directory.Delete(Main, true);
            // The false argument makes a missing key no error, so the very first run can start
            // from nothing.
            Registry.CurrentUser.DeleteSubKeyTree(BarContainer.regRoot, false);
            Reg = Registry.CurrentUser.CreateSubKey(BarContainer.regRoot);
        }

        /// <summary>Makes, shows and loads the bar as Main does; "accessed" keeps Intro away.</summary>
        protected BarContainer Start(bool accessed = true)
        {
            if (accessed)
                Reg.SetValue("accessed", "true");
            Bar = new BarContainer();
            Bar.Show();
            // Lets queued messages run, including the shown and load handlers, before the test
            // touches the bar.
            Application.DoEvents();
            return Bar;
        }

        protected T Field<T>(string name)
        {
            // GetField returns null for a wrong name, so a typo shows up as a
            // NullReferenceException rather than a missing value.
            return (T) typeof(BarContainer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Bar);
        }

        protected object Call(string name, params object[] args)
        {
            try
            {
                return typeof(BarContainer).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Bar, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the reflection wrapper so tests see the handler's own exception type.
                throw e.InnerException;
            }
        }

        /// <summary>Once a form of type T with the given title shows (a dialog), runs act on it.</summary>
        protected static void OnForm<T>(Action<T> act, string title = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, including while ShowDialog pumps its
            // modal loop. Arm it before the call that opens the dialog, or that call blocks first.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Only visible forms count, and an optional title tells apart dialogs of the same
                // type.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (title == null || f.Text == title));
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Types text into a box of the bar and presses Enter there.</summary>
        protected void Enter(string box, string text)
        {
            Control control = Field<Control>(box);
            // Focus is placed on the box first, as a typing user's would be. A later focus move
            // away from it then runs the bar's leave handling.
            Bar.ActiveControl = control;
            control.Text = text;
            // Calls the handler named after the box, for example txtMood_KeyDown, directly with
            // the Return key.
            Call(box + "_KeyDown", control, new KeyEventArgs(Keys.Return));
        }

        protected void Drop(string handler, string format, object data)
        {
            // The allowed effect is Copy and the starting effect is None, which mirrors a drop the
            // target has accepted.
            Call(handler, Bar, new DragEventArgs(new DataObject(format, data), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
        }

        protected void Choose(DateTime date)
        {
            Call("historyCalendar_DateSelected", Bar, new DateRangeEventArgs(date, date));
        }

        protected static T Part<T>(Form form, string name) where T : Control
        {
            // Find searches nested containers too. Indexing [0] throws when no control has that
            // name.
            return (T) form.Controls.Find(name, true)[0];
        }

        protected static void Click(Form form, string button)
        {
            Part<Button>(form, button).PerformClick();
        }

        /// <summary>Writes a blank picture of that size to ~/pic.png and returns its path.</summary>
        protected static string Picture(int width, int height)
        {
            // Every call writes to the same path and overwrites the last picture.
            string picture = Path.Combine(Home, "pic.png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            return picture;
        }

        protected static string Read(string file)
        {
            return File.ReadAllText(file);
        }

        public void Dispose()
        {
            // The snapshot is needed because disposing a form removes it from OpenForms while the
            // loop would still be walking it.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            Reg.Close();
        }
    }
}
