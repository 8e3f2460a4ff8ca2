/*
 * Lets the user edit a working copy of the global SMTP settings and either test it or save it.
 * OnLoad clones the global settings and UpdateForm copies them into the controls. Sending a test
 * email and pressing OK both run ValidateFields, then UpdateConfiguration copies the controls back
 * into the copy. OK writes the global settings only when the copy differs from them.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Melretro.PointCheckCore;
using TracerX;

namespace Melretro.PointCheck
{
  public partial class Form_ConfigureEmail : Form
  {
    /// <summary>
    /// Working copy edited by the dialog; the global settings change only in btnOK_Click.
    /// </summary>
    SmtpConfiguration _config;


    public Form_ConfigureEmail()
    {
      InitializeComponent();

      _config = new SmtpConfiguration();
    }

    #region Event Handlers
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // A clone, so closing the dialog without saving leaves Globals.smtpConfiguration untouched.
      _config= Globals.smtpConfiguration.Clone();
      UpdateForm();
    }

    private void UpdateConfiguration()
    {
      _config.Server = textServer.Text;
      _config.Port = this.integerPort.Value;
      // The checkbox maps to only Login or None, so any other stored protocol becomes one of these
      // two on save.
      _config.Authentication = this.checkRequiresAuthentication.Checked ? SmtpAuthProtocol.Login : SmtpAuthProtocol.None;
      _config.UseSsl = this.checkSSL.Checked;
      _config.SenderAddress = this.textSender.Text;

      // With authentication off, stored credentials are blanked rather than kept from an earlier
      // entry.
      if (_config.Authentication == SmtpAuthProtocol.Login)
      {
        _config.Username = textUser.Text;
        _config.Password = textPassword.Text;
      }
      else
      {
        _config.Username = "";
        _config.Password = "";
      }
    }

    private void UpdateForm()
    {
      textServer.Text = _config.Server;
      this.integerPort.Value = _config.Port;
      this.checkSSL.Checked = _config.UseSsl;
      textUser.Text = _config.Username;
      textPassword.Text = _config.Password;
      textSender.Text = _config.SenderAddress;

      // Changing Checked raises CheckedChanged, which enables or disables the user and password
      // controls to match.
      if (_config.Authentication == SmtpAuthProtocol.Login)
        this.checkRequiresAuthentication.Checked = true;
      else
        this.checkRequiresAuthentication.Checked = false;
    }




    private void checkRequiresAuthentication_CheckedChanged(object sender, EventArgs e)
    {
      labelUser.Enabled = labelPassword.Enabled = textUser.Enabled = textPassword.Enabled = this.checkRequiresAuthentication.Checked;
    }

    private void btnSendTestEmail_Click(object sender, EventArgs e)
    {
      string error;

      if (!ValidateFields())
        return;
      
      if (textRecipient.Text.Trim().Length == 0)
      {
        Messaging.ShowError(this, "Enter an email address for the recipient to test the email configuration.");
        textRecipient.Focus();
        return;
      }

      // This updates the shared working copy too, so a later OK compares against settings that
      // already include these edits.
      UpdateConfiguration();

      btnSendTestEmail.Enabled = false;

      Cursor = Cursors.WaitCursor;
      // Lets the wait cursor and the disabled button repaint before the send blocks the UI thread.
      Application.DoEvents();

      try
      {
        if (SmtpProcessor.PerformSmtpTest(textRecipient.Text, String.Format("{0} Email Test", Globals.productName), "This is a test email.", _config, out error))
        {
          Messaging.ShowInformation(this, "A test email was succesfully sent using the specified SMTP settings.  Please check the recipient mailbox for a test message.", "Send Test Email");
        }
        else
        {
          Messaging.ShowError(this, String.Format("Sending a test email failed using the specified settings.\r\n\r\nError: {0}", error), "Send Test Email");
        }
      }
      finally
      {
        btnSendTestEmail.Enabled = true;
        this.Cursor = Cursors.Default;
      }
    }

    private bool ValidateFields()
    {

      if (textServer.Text.Length == 0)
      {
        Messaging.ShowError("Enter the name of your outgoing SMTP server.");
        textServer.Focus();
        return false;
      }

      if (textSender.Text.Length == 0)
      {
        Messaging.ShowError(String.Format("Enter the send email address to use on emails sent by {0}.", Globals.productName));
        textSender.Focus();
        return false;
      }

      if (this.checkRequiresAuthentication.Checked && textUser.Text.Length == 0)
      {
        Messaging.ShowError("Enter the user name to use to authenticate to ther SMTP server.");
        textUser.Focus();
        return false;
      }

      return true;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      bool smtpSettingsChanged = false;

      if (!ValidateFields())
      {
        // None keeps the dialog open so the user can correct the field that failed validation.
        DialogResult = DialogResult.None;
        return;
      }

      UpdateConfiguration();

      // When nothing changed, the dialog returns Cancel and the options file is not rewritten.
      smtpSettingsChanged = !_config.Equals(Globals.smtpConfiguration);
     
      if (smtpSettingsChanged)
      {
        // Stores a fresh clone so the global settings do not share this form's instance.
        Globals.smtpConfiguration = _config.Clone();
        Globals.WriteOptions();
        DialogResult = DialogResult.OK;
      }
      else
      {
        DialogResult = DialogResult.Cancel;
      }
    }
    #endregion

  }
}
