// Stand-in for MediaPortal (the host program): aMPedConfig's "Apply & Run MP" starts this
// MediaPortal.exe. It reads the skin from MediaPortal.xml (section skin, entry name) and shows a
// small window saying that it runs with that skin, until closed.
using System;
using System.Drawing;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.Profile;

namespace MediaPortal
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      string skin;
      using (Settings xmlreader = new MPSettings())
      {
        skin = xmlreader.GetValueAsString("skin", "name", string.Empty);
      }
      Form form = new Form();
      form.Text = "MediaPortal";
      form.ClientSize = new Size(320, 80);
      form.StartPosition = FormStartPosition.CenterScreen;
      Label label = new Label();
      label.Dock = DockStyle.Fill;
      label.TextAlign = ContentAlignment.MiddleCenter;
      label.Text = "MediaPortal runs with the skin " + skin + ".";
      form.Controls.Add(label);
      Application.Run(form);
    }
  }
}
