/*
 * A Windows Forms window that encrypts the top text box's UTF-8 text with AES and shows the result
 * as Base64, or decrypts Base64 text back to UTF-8. Load has to run first, because it builds the
 * shared AES tables and fills the key-size list. That list's selected index then chooses the key
 * length in makeKey. Both buttons get their key from makeKey, and decryption reports bad Base64, a
 * wrong length and a failed padding check with one message.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DraroVex
{
  public partial class Form1 : Form
  {
    public Form1()
    {
      this.InitializeComponent();
    }

    private void Form1_Load(object sender, EventArgs e)
    {
      // The tables are built here, before either button can reach AES.encrypt or AES.decrypt.
      AESConstants.initAesConstants();
      // The list shows bits, bytes times 8, in the order of aesKeySize, so SelectedIndex can index
      // that array directly; with 16, 32, 24 it shows 128, 256, 192.
      foreach (int keySize in AESConstants.aesKeySize)
        this.comboBoxKeySize.Items.Add(checked (keySize * 8));
      // Selecting an entry keeps makeKey from indexing aesKeySize with -1.
      this.comboBoxKeySize.SelectedIndex = 0;
    }

    /// <summary>
    /// This copies the key text's UTF-8 bytes into a zero-filled key of the selected size, so a
    /// shorter key is padded with zeros and a longer one cut. An empty key gives Nothing.
    /// </summary>
    private byte[] makeKey()
    {
      if (this.textBoxKey.Text.Length == 0)
      {
        Interaction.MsgBox("Escriba la clave", MsgBoxStyle.OkOnly, null);
        return null;
      }
      byte[] key = new byte[AESConstants.aesKeySize[this.comboBoxKeySize.SelectedIndex]];
      AESConstants.copyArray(Encoding.UTF8.GetBytes(this.textBoxKey.Text), key);
      return key;
    }

    private void buttonEncrypt_Click(object sender, EventArgs e)
    {
      byte[] key = this.makeKey();
      if (key == null)
        return;
      this.textBoxResult.Text = Convert.ToBase64String(AES.encrypt(Encoding.UTF8.GetBytes(this.textBoxText.Text), key));
    }

    private void buttonDecrypt_Click(object sender, EventArgs e)
    {
      byte[] key = this.makeKey();
      if (key == null)
        return;
      // The box is cleared first, so a failed decryption leaves no earlier result showing.
      this.textBoxResult.Text = "";
      byte[] plain;
      try
      {
        // Text that isn't Base64 throws FormatException, and decrypt returns null for a wrong
        // length or bad padding; both reach the same message below.
        plain = AES.decrypt(Convert.FromBase64String(this.textBoxText.Text), key);
      }
      catch (FormatException)
      {
        plain = null;
      }
      if (plain == null)
        Interaction.MsgBox("El texto no se puede descifrar con esta clave", MsgBoxStyle.OkOnly, null);
      else
        this.textBoxResult.Text = Encoding.UTF8.GetString(plain);
    }
  }
}
