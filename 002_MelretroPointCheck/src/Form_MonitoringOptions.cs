/*
 * Edits the collection schedules and alert rules held in the static Globals settings through a
 * modal dialog whose controls are built in the designer half of this partial class. OnLoad copies
 * the current Globals values into the combo boxes, check boxes and integer inputs, and keeps the
 * schedule and email-interval texts as snapshots. When OK is clicked, btnOK_Click validates the
 * email fields and compares the controls with Globals and the snapshots. Only if something differs
 * does it convert the chosen texts into numeric intervals, copy the alert settings back and
 * persist them with Globals.WriteOptions. The CheckedChanged handlers keep each threshold input
 * and the email controls enabled only while the box that governs them is checked.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using DevComponents.DotNetBar;         //Themes
using DevComponents.DotNetBar.Controls;

using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    public partial class Form_MonitoringOptions : Form
    {
        /// <summary>
        /// Text of the schedule selections as read from Globals when the form loaded; btnOK_Click
        /// compares these strings with the chosen items to tell whether a schedule changed, so the
        /// comparison is textual, not numeric.
        /// </summary>
        string saveScheduleDetails;
        string saveScheduleAlerts;
        string saveSchedulePing;
        /// <summary>
        /// Snapshot of the email interval text, compared in AreAlertsDirty only while email alerts
        /// and the send-on-new-alert option are both selected.
        /// </summary>
        string saveEmailInterval;

        public Form_MonitoringOptions()
        {
            InitializeComponent();
            // Runs after InitializeComponent because linkMonitorMore only exists once the designer
            // code has created it.
            Helpers.AlignLinksOnMono(linkMonitorMore);
        }

        /// <summary>
        /// Values are loaded on each OnLoad rather than in the constructor, after base.OnLoad has
        /// raised the Load event, so the dialog shows Globals as they stand when it is displayed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadCollectionOptions();
            LoadAlertOptions();
        }

        /// <summary>
        /// Snapshots the three schedule texts from Globals and selects the matching item in each
        /// combo box.
        /// </summary>
        void LoadCollectionOptions()
        {
            //Save for checking for change and commit only if dirty
            saveScheduleDetails = Globals.GetDetailsIntervalString();
            saveSchedulePing = Globals.GetPingIntervalString();
            saveScheduleAlerts = Globals.GetAlertsIntervalString();

            // If a saved interval text matches no item, FindItem gives -1 and the combo box is
            // left with no selection.
            comboBoxScheduleDetails.SelectedIndex = FindItem(comboBoxScheduleDetails, saveScheduleDetails);
            comboBoxScheduleAlerts.SelectedIndex = FindItem(comboBoxScheduleAlerts, saveScheduleAlerts);
            comboBoxSchedulePing.SelectedIndex = FindItem(comboBoxSchedulePing, saveSchedulePing);

        }

        /// <summary>
        /// Linear search that returns the index of the first item whose ToString() equals text
        /// exactly, with no trimming or case folding. It returns -1 when no item matches or the
        /// list is empty. For comboBoxSchedulePing and "1 minute", the loop stops at index 3.
        /// </summary>
        int FindItem(ComboBoxEx comboBox, String text)
        {
            int index = -1;

            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.Items[i].ToString() == text)
                {
                    index = i;
                    break;
                }
            } 
            
            return index;

        }

        /// <summary>
        /// Copies every alert flag, threshold, delivery choice and email field from Globals into
        /// the controls, then recomputes the Enabled state of each input from the check box it
        /// depends on.
        /// </summary>
        void LoadAlertOptions()
        {

            checkBoxAlertOnServerDown.Checked = Globals.alert_onStatus;
            checkBoxAlertOnMemoryUsage.Checked = Globals.alert_onMemoryUsage;
            checkBoxAlertOnAspRequests.Checked = Globals.alert_onAspRequests;
            checkBoxAlertOnRequestQueue.Checked = Globals.alert_onRequestsQueued;
            checkBoxAlertOnMemoryPages.Checked = Globals.alert_onMemoryPages;
            checkBoxAlertOnReponseTime.Checked = Globals.alert_onResponseTime;
            checkBoxAlertOnCpuUsage.Checked = Globals.alert_onCpuUsage;
            checkBoxAlertOnConnections.Checked = Globals.alert_onConnections;

            checkBoxAlertOnDiskFreeSpace.Checked = Globals.alert_onDiskFreeSpace;
            checkBoxAlertOnDiskTime.Checked = Globals.alert_onDiskTime;

            // The designer sets MinValue and MaxValue for these inputs, for example 0 to 100 for
            // the percentage ones and 0 to 30000 for response time.
            integerMemoryUsage.Value = Globals.alertThreshold_MemoryUsage;
            integerAspRequests.Value = Globals.alertThreshold_AspRequests;
            integerRequestQueue.Value = Globals.alertThreshold_RequestsQueued;
            integerMemoryPages.Value = Globals.alertThreshold_MemoryPages;
            integerResponseTime.Value = Globals.alertThreshold_ResponseTime;
            integerCpuUsage.Value = Globals.alertThreshold_CpuUsage;
            integerConnections.Value = Globals.alertThreshold_Connections;

            integerDiskFreeSpace.Value = Globals.alertThreshold_DiskFreeSpace;
            integerDiskTime.Value = Globals.alertThreshold_DiskTime;

            checkBoxAlertPopup.Checked = Globals.alert_byPopup;
            // Assigning Checked here can run checkBoxAlertEmail_CheckedChanged, which is wired in
            // InitializeComponent and may show the email-settings prompt while the form is
            // loading.
            checkBoxAlertEmail.Checked = Globals.alert_byEmail;

            // Only one radio option is set true here; the send-on-new-alert option is chosen
            // whenever the Globals flag is false.
            if (Globals.alert_byEmailOnOverallStateChange == true)
            {
                radioSendOnOverallStateChange.Checked = true;
            }
            else
            {
                radioSendOnNewAlert.Checked = true;
            }

            // The snapshot is taken even when email is off, so AreAlertsDirty can still compare
            // the interval if email is switched on before OK is clicked.
            saveEmailInterval = Globals.GetEmailIntervalString();
            comboEmailInterval.SelectedIndex = FindItem(comboEmailInterval, saveEmailInterval);
            textEmailRecipient.Text = Globals.alert_EmailRecipient;
            textEmailSubject.Text = Globals.alert_EmailSubject;

            // Enabled state is set explicitly after the values, so each input matches its check
            // box whether or not the CheckedChanged handlers ran during the assignments above.
            integerMemoryUsage.Enabled = checkBoxAlertOnMemoryUsage.Checked;
            integerMemoryPages.Enabled = checkBoxAlertOnMemoryPages.Checked;
            integerResponseTime.Enabled = checkBoxAlertOnReponseTime.Checked;
            integerAspRequests.Enabled = checkBoxAlertOnAspRequests.Checked;
            integerRequestQueue.Enabled = checkBoxAlertOnRequestQueue.Checked;
            integerCpuUsage.Enabled = checkBoxAlertOnCpuUsage.Checked;
            integerConnections.Enabled = checkBoxAlertOnConnections.Checked;

            integerDiskFreeSpace.Enabled = checkBoxAlertOnDiskFreeSpace.Checked;
            integerDiskTime.Enabled = checkBoxAlertOnDiskTime.Checked;

            // The interval applies only to the send-on-new-alert option, and the whole
            // when-to-send group follows the email check box.
            comboEmailInterval.Enabled = radioSendOnNewAlert.Checked;
            groupWhenToSendEmails.Enabled = checkBoxAlertEmail.Checked;

        }
        /// <summary>
        /// OK handler. btnOK has no DialogResult of its own, so the dialog closes only when this
        /// method assigns OK or Cancel to the form's DialogResult.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            if (!AreAlertsValid())
            {
                // None keeps the modal dialog open so the user can correct the field that
                // AreAlertsValid has just focused.
                DialogResult = DialogResult.None;
                return;
            }

            // Schedules are compared by item text against the snapshots. AreAlertsDirty is
            // evaluated only when no schedule text differs, because || stops at the first true
            // operand.
            bool isDirty = false;

            //if any schedules changed
            if (saveScheduleAlerts != comboBoxScheduleAlerts.SelectedItem.ToString()
                || 
                saveScheduleDetails != comboBoxScheduleDetails.SelectedItem.ToString()
                ||
                saveSchedulePing != comboBoxSchedulePing.SelectedItem.ToString()
                ||
                AreAlertsDirty()
                )
            {
                isDirty = true;
            }

            if (isDirty == false)
            {
                // Nothing changed, so Globals is left untouched, no options are written, and the
                // caller sees Cancel even though OK was clicked.
                DialogResult = DialogResult.Cancel;
                return;
            }

            string s;
            // Maps the chosen text to a number of seconds, for example "1 minute" to 60 and "15
            // minutes" to 900, while Never becomes 0. The case labels must match the designer item
            // texts exactly.
            s = comboBoxScheduleDetails.SelectedItem.ToString();
            switch (s)
            {
                case "Never":
                    Globals.scheduleDetailsInterval = 0;
                    break;
                case "2 seconds":
                    Globals.scheduleDetailsInterval = 2;
                    break;
                case "5 seconds":
                    Globals.scheduleDetailsInterval = 5;
                    break;
                case "15 seconds":
                    Globals.scheduleDetailsInterval = 15;
                    break;
                case "30 seconds":
                    Globals.scheduleDetailsInterval = 30;
                    break;
                case "1 minute":
                    Globals.scheduleDetailsInterval = 60;
                    break;

                case "15 minutes":
                    Globals.scheduleDetailsInterval = 900;
                    break;
                // Text that matches no case falls back to 2.
                default:
                    Globals.scheduleDetailsInterval = 2;
                    break;
            }

            // Also in seconds: "8 hours" gives 8 × 3600 = 28800 and "24 hours" gives 86400.
            s = comboBoxScheduleAlerts.SelectedItem.ToString();
            switch (s)
            {
                case "Never":
                    Globals.scheduleAlertsInterval = 0;
                    break;
                case "5 minutes":
                    Globals.scheduleAlertsInterval = 300;
                    break;
                case "15 minutes":
                    Globals.scheduleAlertsInterval = 900;
                    break;
                case "30 minutes":
                    Globals.scheduleAlertsInterval = 1800;
                    break;
                case "1 hour":
                    Globals.scheduleAlertsInterval = 3600;
                    break;
                case "8 hours":
                    Globals.scheduleAlertsInterval = 28800;
                    break;
                case "24 hours":
                    Globals.scheduleAlertsInterval = 86400;
                    break;                
                // Falls back to 900, the same value as the "15 minutes" item.
                default:
                    Globals.scheduleAlertsInterval = 900;
                    break;
            }

            // Ping schedule, also in seconds, with items from 15 seconds up to 8 hours; unmatched
            // text falls back to 900.
            s = comboBoxSchedulePing.SelectedItem.ToString();
            switch (s)
            {
                case "Never":
                    Globals.schedulePingInterval = 0;
                    break;
                case "15 seconds":
                    Globals.schedulePingInterval = 15;
                    break;
                case "30 seconds":
                    Globals.schedulePingInterval = 30;
                    break;
                case "1 minute":
                    Globals.schedulePingInterval = 60;
                    break;
                case "5 minutes":
                    Globals.schedulePingInterval = 300;
                    break;
                case "15 minutes":
                    Globals.schedulePingInterval = 900;
                    break;
                case "30 minutes":
                    Globals.schedulePingInterval = 1800;
                    break;
                case "1 hour":
                    Globals.schedulePingInterval = 3600;
                    break;
                case "8 hours":
                    Globals.schedulePingInterval = 28800;
                    break;
                default:
                    Globals.schedulePingInterval = 900;
                    break;
            }

            // Alert settings are copied into Globals before WriteOptions, so the saved options
            // include both the schedules and the alert rules.
            UpdateAlertOptions();

            Globals.WriteOptions();

            // Assigning a result other than None closes the modal dialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;


        }

        /// <summary>
        /// Checks the email fields only when email alerts are on: there must be at least one
        /// non-blank recipient, every semicolon-separated entry must pass ValidEmailAddress, and
        /// the subject must not be blank. On the first failure it shows an error, focuses the field
        /// and returns false.
        /// </summary>
        bool AreAlertsValid()
        {
            //if email alerts enabled
            if (checkBoxAlertEmail.Checked == true)
            {
                //must have email addresses
                if (textEmailRecipient.Text.Trim().Length == 0)
                {
                    Messaging.ShowError(this, "Enter at least one recipient to receive email alerts.");
                    textEmailRecipient.Focus();
                    return false;
                }

                //must have a valid email address format
                string[] emailAddresses = textEmailRecipient.Text.Split(';');  //email list should be semicolon delimited

                foreach (string emailAddress in emailAddresses)
                {
                    if(ValidEmailAddress(emailAddress) == false)
                    {
                        Messaging.ShowError(this, "Enter valid email addresses (name@domain.com) in the Email recipients field. Separate multiple recipients with semi-colons.");
                        textEmailRecipient.Focus();
                        return false;
                    }
                }

                //must have a non-blank subject
                if (textEmailSubject.Text.Trim().Length == 0)
                {
                    Messaging.ShowError(this, "Enter a non-blank subject for alert emails.");
                    textEmailSubject.Focus();
                    return false;
                }
            }
            
            //alert options are valid
            return true;

        }

        /// <summary>
        /// Loose format check: there must be a part before the first '@' and a part after it, both
        /// non-empty and free of spaces once trimmed, and a dot in the domain that is neither its
        /// first nor its last character.
        /// </summary>
        bool ValidEmailAddress(String emailAddress)
        {

            emailAddress.Trim();

            int i;

            // IndexOf finds the first '@'; without one the address fails at once.
            if ((i = emailAddress.IndexOf('@')) == -1)
            {
                return false;
            }
            string emailName = emailAddress.Substring(0, i);
            string emailDomain = emailAddress.Substring(i + 1);

            emailName = emailName.Trim();
            emailDomain = emailDomain.Trim();

            if (emailName.Length == 0 || emailDomain.Length == 0)
            {
                return false;
            }

            if (emailName.IndexOf(' ') != -1)
            {
                return false;
            }

            if (emailDomain.IndexOf(' ') != -1)
            {
                return false;
            }
            

            
            //a dot in the domain name must separate name and domain and it must be not the first or last character
            if ((i = emailDomain.IndexOf('.')) == -1 || i == 0 || i == emailDomain.Length - 1)
            {
                return false;
            }

            

            // passed tests
            return true;

        }

        /// <summary>
        /// Reports whether any alert setting on the form differs from Globals. Thresholds are
        /// compared only for checked boxes, and the email fields only while email is checked,
        /// matching what UpdateAlertOptions writes back. Editing a threshold whose box is unchecked
        /// therefore does not count as a change.
        /// </summary>
        bool AreAlertsDirty()
        {
            bool dirty = false;

            //if any of the check are different from current options
            if (checkBoxAlertOnServerDown.Checked != Globals.alert_onStatus ||
                checkBoxAlertOnMemoryUsage.Checked != Globals.alert_onMemoryUsage ||
                checkBoxAlertOnAspRequests.Checked != Globals.alert_onAspRequests ||
                checkBoxAlertOnMemoryPages.Checked != Globals.alert_onMemoryPages ||
                checkBoxAlertOnReponseTime.Checked != Globals.alert_onResponseTime ||
                checkBoxAlertOnRequestQueue.Checked != Globals.alert_onRequestsQueued ||
                checkBoxAlertOnCpuUsage.Checked != Globals.alert_onCpuUsage ||
                checkBoxAlertOnConnections.Checked != Globals.alert_onConnections ||

                checkBoxAlertOnDiskFreeSpace.Checked != Globals.alert_onDiskFreeSpace ||
                checkBoxAlertOnDiskTime.Checked != Globals.alert_onDiskTime ||


                //OR just one of the numbers are different
                (checkBoxAlertOnMemoryUsage.Checked && integerMemoryUsage.Value != Globals.alertThreshold_MemoryUsage) ||
                (checkBoxAlertOnAspRequests.Checked && integerAspRequests.Value != Globals.alertThreshold_AspRequests) ||
                (checkBoxAlertOnMemoryPages.Checked && integerMemoryPages.Value != Globals.alertThreshold_MemoryPages) ||
                (checkBoxAlertOnReponseTime.Checked && integerResponseTime.Value != Globals.alertThreshold_ResponseTime) ||
                (checkBoxAlertOnCpuUsage.Checked && integerCpuUsage.Value != Globals.alertThreshold_CpuUsage) ||
                (checkBoxAlertOnConnections.Checked && integerConnections.Value != Globals.alertThreshold_Connections) ||

                (checkBoxAlertOnDiskFreeSpace.Checked && integerDiskFreeSpace.Value != Globals.alertThreshold_DiskFreeSpace) ||
                (checkBoxAlertOnDiskTime.Checked && integerDiskTime.Value != Globals.alertThreshold_DiskTime) ||
            
                (checkBoxAlertOnRequestQueue.Checked && integerRequestQueue.Value != Globals.alertThreshold_RequestsQueued) ||
                
                checkBoxAlertPopup.Checked != Globals.alert_byPopup ||
                checkBoxAlertEmail.Checked != Globals.alert_byEmail)

            {
                dirty = true;
            }

            // Recipient and subject are compared as exact strings, so added whitespace counts as a
            // change.
            if (checkBoxAlertEmail.Checked)
            {
                //Email is checked and any field is different from current option or different email recipient list
                if (radioSendOnOverallStateChange.Checked != Globals.alert_byEmailOnOverallStateChange
                    || (radioSendOnNewAlert.Checked && saveEmailInterval != comboEmailInterval.SelectedItem.ToString())
                    || (textEmailRecipient.Text != Globals.alert_EmailRecipient )
                    || (textEmailSubject.Text != Globals.alert_EmailSubject ))
                {
                    dirty = true;
                }

            }

            return dirty;
            

        }
        /// <summary>
        /// Copies the controls back into Globals in memory, and btnOK_Click persists them
        /// afterwards. Each on/off flag is always written, but a threshold is written only when its
        /// box is checked, so an unchecked alert keeps its previous threshold in Globals.
        /// </summary>
        void UpdateAlertOptions()
        {
            Globals.alert_onStatus = checkBoxAlertOnServerDown.Checked;

            Globals.alert_onMemoryUsage = checkBoxAlertOnMemoryUsage.Checked;
            if (checkBoxAlertOnMemoryUsage.Checked)
            {
                Globals.alertThreshold_MemoryUsage = integerMemoryUsage.Value;
                
            }

            Globals.alert_onAspRequests = checkBoxAlertOnAspRequests.Checked;
            if (checkBoxAlertOnAspRequests.Checked)
            {
                Globals.alertThreshold_AspRequests = integerAspRequests.Value;
            }

            Globals.alert_onRequestsQueued = checkBoxAlertOnRequestQueue.Checked;
            if (checkBoxAlertOnRequestQueue.Checked)
            {
                Globals.alertThreshold_RequestsQueued = integerRequestQueue.Value;
            }

            Globals.alert_onMemoryPages = checkBoxAlertOnMemoryPages.Checked;
            if (checkBoxAlertOnMemoryPages.Checked)
            {
                Globals.alertThreshold_MemoryPages = integerMemoryPages.Value;
            }

            Globals.alert_onResponseTime = checkBoxAlertOnReponseTime.Checked;
            if (checkBoxAlertOnReponseTime.Checked)
            {
                Globals.alertThreshold_ResponseTime = integerResponseTime.Value;
            }

            Globals.alert_onCpuUsage = checkBoxAlertOnCpuUsage.Checked;
            if (checkBoxAlertOnCpuUsage.Checked)
            {
                Globals.alertThreshold_CpuUsage = integerCpuUsage.Value;
            }
            Globals.alert_onConnections = checkBoxAlertOnConnections.Checked;
            if (checkBoxAlertOnConnections.Checked)
            {
                Globals.alertThreshold_Connections = integerConnections.Value;
            }

            Globals.alert_onDiskFreeSpace = checkBoxAlertOnDiskFreeSpace.Checked;
            if (checkBoxAlertOnDiskFreeSpace.Checked)
            {
                Globals.alertThreshold_DiskFreeSpace = integerDiskFreeSpace.Value;
            }
            Globals.alert_onDiskTime = checkBoxAlertOnDiskTime.Checked;
            if (checkBoxAlertOnDiskTime.Checked)
            {
                Globals.alertThreshold_DiskTime = integerDiskTime.Value;
            }

            Globals.alert_byPopup = checkBoxAlertPopup.Checked;
            Globals.alert_byEmail = checkBoxAlertEmail.Checked;

            // With email off, the recipient, subject and delivery choice in Globals keep their
            // previous values.
            if (checkBoxAlertEmail.Checked == true)
            {
                Globals.alert_EmailRecipient = textEmailRecipient.Text;
                Globals.alert_EmailSubject = textEmailSubject.Text;
                Globals.alert_byEmailOnOverallStateChange = radioSendOnOverallStateChange.Checked;

                if (radioSendOnNewAlert.Checked == true )    
                {
                    // The email interval is stored in minutes, unlike the schedules: "4 hours"
                    // gives 240 and "24 hours" gives 1440, and unmatched text falls back to 60.
                    // When the state-change option is chosen, the stored interval is left as it
                    // was.
                    switch (comboEmailInterval.SelectedItem.ToString())
                    {
                        case "5 minutes":
                            Globals.alert_byEmailInterval = 5;
                            break;
                        case "15 minutes":
                            Globals.alert_byEmailInterval = 15;
                            break;
                        case "30 minutes":
                            Globals.alert_byEmailInterval = 30;
                            break;
                        case "1 hour":
                            Globals.alert_byEmailInterval = 60;
                            break;
                        case "4 hours":
                            Globals.alert_byEmailInterval = 240;
                            break;
                        case "8 hours":
                            Globals.alert_byEmailInterval = 480;
                            break;
                        case "24 hours":
                            Globals.alert_byEmailInterval = 1440;
                            break;
                        default:
                            Globals.alert_byEmailInterval = 60;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the email controls on or off with the email check box. When they are turned on and
        /// no SMTP server is configured, it offers to open the email settings dialog.
        /// </summary>
        private void checkBoxAlertEmail_CheckedChanged(object sender, EventArgs e)
        {
            groupWhenToSendEmails.Enabled = checkBoxAlertEmail.Checked;
            if (checkBoxAlertEmail.Checked == true)
            {
                // Chained assignment: true is assigned right to left to all eight controls.
                buttonResetSubject.Enabled = labelEmailRecipient.Enabled = textEmailRecipient.Enabled = labelEmailSubject.Enabled = textEmailSubject.Enabled = linkConfigureEmail.Enabled = radioSendOnNewAlert.Enabled = radioSendOnOverallStateChange.Enabled = true;
                // The interval combo is enabled only when the send-on-new-alert option is
                // selected.
                comboEmailInterval.Enabled = radioSendOnNewAlert.Checked;

                //first time email has been enabled and no settings have yet been specified
                //kick them to the configure email dialog
                if(Globals.smtpConfiguration == null || string.IsNullOrEmpty(Globals.smtpConfiguration.Server))
                {
                    // Prompts when Globals.smtpConfiguration is null or has an empty Server,
                    // passing the identifier "ShowNoEmailSettings" to Messaging along with the
                    // message.
                    DialogResult result = Messaging.ShowHideableConfirmation("ShowNoEmailSettings", string.Format("You must configure email settings for {0} to send alerts via email.\r\n\r\n", Globals.productName) + 
						"Do you wish to configure email settings now?", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        //they clicked yes, so we show the configure email dialog
                        using (Form_ConfigureEmail email = new Form_ConfigureEmail())
                        {
                            // ShowDialog blocks until the email settings dialog closes, and the
                            // using block disposes it afterwards.
                            email.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                // Mirrors the enabling branch; the interval combo is disabled regardless of the
                // radio choice.
                buttonResetSubject.Enabled = labelEmailRecipient.Enabled = textEmailRecipient.Enabled = labelEmailSubject.Enabled = textEmailSubject.Enabled = linkConfigureEmail.Enabled = radioSendOnNewAlert.Enabled = radioSendOnOverallStateChange.Enabled = false;
                comboEmailInterval.Enabled = false;

            }


        }

        /// <summary>
        /// Opens the email settings dialog modally on demand. The link is disabled in the designer
        /// and enabled by checkBoxAlertEmail_CheckedChanged.
        /// </summary>
        private void linkConfigureEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (Form_ConfigureEmail email = new Form_ConfigureEmail())
            {
                email.ShowDialog();
            }
        }

        /// <summary>
        /// Each threshold input is editable only while its alert check box is checked, and the
        /// handlers below follow the same pattern.
        /// </summary>
        private void checkBoxAlertOnMemoryUsage_CheckedChanged(object sender, EventArgs e)
        {
            integerMemoryUsage.Enabled = checkBoxAlertOnMemoryUsage.Checked;
        }

        private void checkBoxAlertOnMemoryPages_CheckedChanged(object sender, EventArgs e)
        {
            integerMemoryPages.Enabled = checkBoxAlertOnMemoryPages.Checked;
        }

        private void checkAlertOnReponseTime_CheckedChanged(object sender, EventArgs e)
        {
            integerResponseTime.Enabled = checkBoxAlertOnReponseTime.Checked;
        }

        private void checkBoxAlertOnAspRequests_CheckedChanged(object sender, EventArgs e)
        {
            integerAspRequests.Enabled = checkBoxAlertOnAspRequests.Checked;
        }

        private void checkBoxAlertOnRequestQueue_CheckedChanged(object sender, EventArgs e)
        {
            integerRequestQueue.Enabled = checkBoxAlertOnRequestQueue.Checked;
        }

        private void checkBoxAlertOnCpuUsage_CheckedChanged(object sender, EventArgs e)
        {
            integerCpuUsage.Enabled = checkBoxAlertOnCpuUsage.Checked;
        }

        private void checkBoxAlertOnConnections_CheckedChanged(object sender, EventArgs e)
        {
            integerConnections.Enabled = checkBoxAlertOnConnections.Checked;
        }

        private void checkBoxAlertOnDiskFreeSpace_CheckedChanged(object sender, EventArgs e)
        {
            integerDiskFreeSpace.Enabled = checkBoxAlertOnDiskFreeSpace.Checked;
        }

        private void checkBoxAlertOnDiskTime_CheckedChanged(object sender, EventArgs e)
        {
            integerDiskTime.Enabled = checkBoxAlertOnDiskTime.Checked;
        }

        /// <summary>
        /// Only this option's CheckedChanged is wired, so the interval combo follows whether
        /// send-on-new-alert is checked.
        /// </summary>
        private void radioSendOnNewAlert_CheckedChanged(object sender, EventArgs e)
        {
            comboEmailInterval.Enabled = radioSendOnNewAlert.Checked;
        }

        /// <summary>
        /// Rebuilds the default subject from Globals.productName and leaves the literal
        /// '&lt;site&gt;' token in the text, which the subject tooltip describes as replaced by the
        /// site URL.
        /// </summary>
        private void buttonResetSubject_Click(object sender, EventArgs e)
        {
            textEmailSubject.Text = Globals.productName + " Alert for SharePoint site '<site>'";
        }

        /// <summary>
        /// Opens CoreGlobals.urlOptions through HelpMenu, passing this form as the first argument.
        /// </summary>
        private void linkMonitorMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpMenu.LaunchUrlInBrowser(this, CoreGlobals.urlOptions);
        }
    }

}
