/*
 * Drives the real Form1 from MyProject.Forms through its buttons, plus one run of the full program
 * start. clickAnsweringMessages lets a click that opens a message box still return, and it reports
 * whether a box was opened. The tests use that to tell success, with no message, from the refusals
 * for a missing key, broken Base64 and a wrong key.
 */
using System;
using System.Windows.Forms;
using DraroVex.My;
using Xunit;

namespace DraroVex
{
  public class Form1Tests
  {
    /// <summary>
    /// Clicks the button and closes any message box it opens, so that a broken job fails instead
    /// of waiting for a user. Tells whether a message box was shown.
    /// </summary>
    private static bool clickAnsweringMessages(Button button)
    {
      bool shown = false;
      // PerformClick waits while a modal message box is open, but that box's message loop still
      // runs this Windows Forms timer, so Tick can close the first open form that isn't Form1.
      Timer timer = new Timer { Interval = 200 };
      timer.Tick += (sender, e) =>
      {
        foreach (Form open in Application.OpenForms)
        {
          if (!(open is Form1))
          {
            shown = true;
            open.Close();
            break;
          }
        }
      };
      timer.Start();
      button.PerformClick();
      // Disposing stops the timer, so it can't close a form after the click has returned.
      timer.Dispose();
      return shown;
    }

    [Fact]
    public void startOpensForm1UntilItIsClosed()
    {
      Form opened = null;
      EventHandler close = (sender, e) =>
      {
        // Idle fires once Run's message loop is waiting, so the main form is open; closing it lets
        // Run return, since the application shuts down after the main form closes.
        opened = Application.OpenForms[0];
        opened.Close();
      };
      Application.Idle += close;
      try
      {
        MyApplication.Main(new string[0]);
      }
      finally
      {
        Application.Idle -= close;
      }
      Assert.IsType<Form1>(opened);
      // A closed non-modal form is disposed, which shows it was really closed and not just hidden.
      Assert.True(opened.IsDisposed);
    }

    [Fact]
    public void cifrarAndDescifrarTextWithAKey()
    {
      Form1 form = MyProject.Forms.Form1;
      form.Show();
      try
      {
        form.textBoxKey.Text = "clave";
        form.textBoxText.Text = "Hola mundo";
        Assert.False(clickAnsweringMessages(form.buttonEncrypt));
        // With index 0 selected, makeKey pads "clave" with zeros to the first key size; this
        // Base64 pins that exact encryption.
        Assert.Equal("s9/HWUK4mxQbXECQWXBDqg==", form.textBoxResult.Text);
        form.textBoxText.Text = form.textBoxResult.Text;
        Assert.False(clickAnsweringMessages(form.buttonDecrypt));
        Assert.Equal("Hola mundo", form.textBoxResult.Text);
        // Index 1 picks the second key size, so the same text and key text give a different cipher
        // text.
        form.comboBoxKeySize.SelectedIndex = 1;
        form.textBoxText.Text = "Hola mundo";
        Assert.False(clickAnsweringMessages(form.buttonEncrypt));
        Assert.Equal("+zglLdvC5lWCxuF0PEL8Zw==", form.textBoxResult.Text);
      }
      finally
      {
        form.Close();
      }
    }

    [Fact]
    public void missingKeyOrBrokenCipherTextGivesAMessage()
    {
      Form1 form = MyProject.Forms.Form1;
      form.Show();
      try
      {
        form.textBoxText.Text = "Hola mundo";
        form.textBoxResult.Text = "previo";
        Assert.True(clickAnsweringMessages(form.buttonEncrypt));
        // Without a key, makeKey shows its message and returns before the result box is touched,
        // so the old text stays.
        Assert.Equal("previo", form.textBoxResult.Text);
        form.textBoxKey.Text = "otra";
        Assert.True(clickAnsweringMessages(form.buttonDecrypt));
        // Decrypt clears the box before decoding, and this text isn't valid Base64, so after the
        // message the box stays empty.
        Assert.Equal("", form.textBoxResult.Text);
        form.textBoxText.Text = "s9/HWUK4mxQbXECQWXBDqg==";
        form.textBoxResult.Text = "previo";
        // This Base64 was made with "clave", so decrypting it with "otra" fails the padding check
        // and gives the same message.
        Assert.True(clickAnsweringMessages(form.buttonDecrypt));
        Assert.Equal("", form.textBoxResult.Text);
      }
      finally
      {
        form.Close();
      }
    }
  }
}
