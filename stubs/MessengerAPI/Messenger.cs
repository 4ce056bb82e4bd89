// Stand-in: the instant messenger's COM API is a host program and is not rebuilt here. Asked for
// an options page, it shows a small window standing for that page, with one focused text box that
// takes the keystrokes the bar sends, and writes one line to standard output naming the page.
using System;
using System.Windows.Forms;

namespace MessengerAPI
{
    public enum MOPTIONPAGE
    {
        DEF_MOPTIONPAGE
    }

    public interface Messenger
    {
        void OptionsPages(int hwndParent, MOPTIONPAGE startingPage);
    }

    public class MessengerClass : Messenger
    {
        public void OptionsPages(int hwndParent, MOPTIONPAGE startingPage)
        {
            Form page = new Form();
            TextBox text = new TextBox();
            page.Text = "Messenger options: " + startingPage;
            page.Controls.Add(text);
            page.Show();
            text.Focus();
            Console.WriteLine("Messenger options page: " + startingPage);
        }
    }
}
