/*
 * Sends one plain-text email through Gmail's SMTP server on port 587 with SSL, signing in as the
 * sender with the typed password. Send_Click first checks that no field is empty, then that both
 * addresses parse, and builds the message only after both checks pass. CMAILERR turns each failed
 * check into a message box. After a successful send the form is cleared; an exception while
 * building or sending is shown and the input is kept.
 */
using CMail;
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows;

namespace C_Mail {
    public partial class MainWindow : Window {
        public MainWindow() {
            InitializeComponent();
            // The browse button only fills ATTA, which Send_Click reads when the attachment box is
            // checked.
            ATTAB.Click += BROWSE_Click;
        }
        private void BROWSE_Click(object sender, RoutedEventArgs e) {
            var ofd = new Microsoft.Win32.OpenFileDialog();
            // ShowDialog returns a nullable bool, so a cancel or null leaves the path unchanged.
            if (ofd.ShowDialog() == true) {
                ATTA.Text = ofd.FileName;
            }
        }
        private void Send_Click(object sender, RoutedEventArgs e) {
            string to = TO.Text;
            string sub = SUBJECT.Text;
            string pass = Password.Password;
            string body = BODY.Text;
            string from = FROM.Text;

            // Only exact empty strings are rejected here; whitespace passes on to address
            // validation, and the password is not checked.
            if (to != "" && sub != "" && body != "" && from != "") {
                if (IsValidEmail(to) && IsValidEmail(from)) {
                    try {
                        using (MailMessage email = new MailMessage()) {
                            // The cast truncates, so 1.7 becomes 1 (Normal); any value other than
                            // 0, 1 or 2 keeps Low.
                            int priority = (int)MP.Value;
                            MailPriority mailPriority = MailPriority.Low;

                            if (priority == 0)
                                mailPriority = MailPriority.Low;
                            if (priority == 1)
                                mailPriority = MailPriority.Normal;
                            if (priority == 2)
                                mailPriority = MailPriority.High;

                            email.To.Add(to);
                            email.From = new MailAddress(from);
                            email.Subject = sub;
                            email.Body = body;
                            email.ReplyToList.Add(from);
                            email.IsBodyHtml = false;
                            email.Priority = mailPriority;

                            // A null IsChecked counts as checked. If the file is missing, the
                            // error box is shown and nothing is sent, so the input stays.
                            if (ATTAC.IsChecked ?? true) {
                                if (File.Exists(ATTA.Text))
                                    email.Attachments.Add(new Attachment(ATTA.Text));
                                else {
                                    CMAILERR(3);
                                    return;
                                }
                            }

                            using (var smtpClient = new SmtpClient("smtp.gmail.com", 587)) {
                                smtpClient.Credentials = new NetworkCredential(from, pass);
                                smtpClient.EnableSsl = true;
                                smtpClient.Send(email);
                            }
                        }

                        // Reached only if Send returned without throwing.
                        MessageBox.Show("SENT To : " + to + ": By " + from);
                        FROM.Text = "";
                        TO.Text = "";
                        Password.Password = "";
                        BODY.Text = "";
                        SUBJECT.Text = "";
                        // The attachment path and checkbox are not reset, so they carry over to
                        // the next message.
                        MP.Value = 0;
                    }

                    catch (Exception ex) {
                        MessageBox.Show("FAILURE SENDING MAIL : " + ex.Message);
                    }
                }
                else
                    CMAILERR(1);
            }
            else
                CMAILERR(2);
        }

        /// <summary>
        /// Mode 1 is an invalid address, 2 an empty field, 3 a missing file; any other mode shows
        /// nothing.
        /// </summary>
        public void CMAILERR(int mode) {
            if (mode == 1)
                MessageBox.Show("One Of The Email's Are Invalid");
            else if (mode == 2)
                MessageBox.Show("Empty Spaces Are Invalid");
            else if (mode == 3)
                MessageBox.Show("File \"" + ATTA.Text + "\" Doesn't Exist");
        }

        internal static bool IsValidEmail(string email) {
            try {
                var addr = new MailAddress(email);

                return addr.Address == email;
            }
            catch {
                // Any parse exception, such as for a malformed string, makes the address invalid.
                return false;
            }
        }
    }
}
