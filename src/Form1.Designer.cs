namespace DraroVex
{
  partial class Form1
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.labelText = new System.Windows.Forms.Label();
      this.textBoxText = new System.Windows.Forms.TextBox();
      this.labelKey = new System.Windows.Forms.Label();
      this.textBoxKey = new System.Windows.Forms.TextBox();
      this.comboBoxKeySize = new System.Windows.Forms.ComboBox();
      this.buttonEncrypt = new System.Windows.Forms.Button();
      this.buttonDecrypt = new System.Windows.Forms.Button();
      this.labelResult = new System.Windows.Forms.Label();
      this.textBoxResult = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      this.labelText.AutoSize = true;
      this.labelText.Location = new System.Drawing.Point(12, 9);
      this.labelText.Text = "Texto";
      this.textBoxText.Location = new System.Drawing.Point(12, 28);
      this.textBoxText.Multiline = true;
      this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxText.Size = new System.Drawing.Size(460, 100);
      this.labelKey.AutoSize = true;
      this.labelKey.Location = new System.Drawing.Point(12, 140);
      this.labelKey.Text = "Clave";
      this.textBoxKey.Location = new System.Drawing.Point(60, 137);
      this.textBoxKey.Size = new System.Drawing.Size(230, 20);
      this.comboBoxKeySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxKeySize.Location = new System.Drawing.Point(300, 137);
      this.comboBoxKeySize.Size = new System.Drawing.Size(70, 21);
      this.buttonEncrypt.Location = new System.Drawing.Point(12, 170);
      this.buttonEncrypt.Size = new System.Drawing.Size(100, 25);
      this.buttonEncrypt.Text = "Cifrar";
      this.buttonEncrypt.Click += new System.EventHandler(this.buttonEncrypt_Click);
      this.buttonDecrypt.Location = new System.Drawing.Point(120, 170);
      this.buttonDecrypt.Size = new System.Drawing.Size(100, 25);
      this.buttonDecrypt.Text = "Descifrar";
      this.buttonDecrypt.Click += new System.EventHandler(this.buttonDecrypt_Click);
      this.labelResult.AutoSize = true;
      this.labelResult.Location = new System.Drawing.Point(12, 205);
      this.labelResult.Text = "Resultado";
      this.textBoxResult.Location = new System.Drawing.Point(12, 224);
      this.textBoxResult.Multiline = true;
      this.textBoxResult.ReadOnly = true;
      this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxResult.Size = new System.Drawing.Size(460, 100);
      this.ClientSize = new System.Drawing.Size(484, 336);
      this.Controls.Add(this.labelText);
      this.Controls.Add(this.textBoxText);
      this.Controls.Add(this.labelKey);
      this.Controls.Add(this.textBoxKey);
      this.Controls.Add(this.comboBoxKeySize);
      this.Controls.Add(this.buttonEncrypt);
      this.Controls.Add(this.buttonDecrypt);
      this.Controls.Add(this.labelResult);
      this.Controls.Add(this.textBoxResult);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Text = "Security";
      this.Load += new System.EventHandler(this.Form1_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    internal System.Windows.Forms.Label labelText;
    internal System.Windows.Forms.TextBox textBoxText;
    internal System.Windows.Forms.Label labelKey;
    internal System.Windows.Forms.TextBox textBoxKey;
    internal System.Windows.Forms.ComboBox comboBoxKeySize;
    internal System.Windows.Forms.Button buttonEncrypt;
    internal System.Windows.Forms.Button buttonDecrypt;
    internal System.Windows.Forms.Label labelResult;
    internal System.Windows.Forms.TextBox textBoxResult;
  }
}
