using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Xml.Serialization;

namespace PellaTo {
    /// <summary>
    /// E-mail and FTP notifications: the servers, accounts and switches, saved in the options XML,
    /// and the senders. Each sender returns null when it sent, else the error text.
    /// </summary>
    [Serializable]
    public class CommunicationOptions {
        public bool NotificationEnabled;
        public bool EnableEmailNotification;
        public string SmtpServer;
        public int SmtpPort;
        public bool SmtpUseSsl;
        public string SmtpUser;
        public string SmtpPassword;
        public string EmailFrom;
        public string EmailTo;
        public string FtpServer;
        public string FtpUser;
        public string FtpPassword;

        public CommunicationOptions() {
            Initialize();
        }

        public void Initialize() {
            NotificationEnabled = false;
            EnableEmailNotification = false;
            SmtpServer = "";
            SmtpPort = 25;
            SmtpUseSsl = false;
            SmtpUser = "";
            SmtpPassword = "";
            EmailFrom = "";
            EmailTo = "";
            FtpServer = "";
            FtpUser = "";
            FtpPassword = "";
        }

        /// <summary>
        /// Sends a notification by e-mail when notifications and e-mail are both on.
        /// </summary>
        public string SendNotification(string subject, string body, ArrayList images) {
            if (!NotificationEnabled || !EnableEmailNotification)
                return "Notification not sent: notifications are off";
            return SendEmail(subject, body, images);
        }

        /// <summary>
        /// Uploads a file by FTP into a folder of the server. An empty folder means the server's
        /// root.
        /// </summary>
        public string UploadFile(string ftpFolder, string server, string fileName) {
            try {
                string folder = (ftpFolder ?? "").Trim('/');
                string address = string.Format("ftp://{0}/{1}{2}", server, folder.Length > 0 ? folder + "/" : "", Path.GetFileName(fileName));
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(address);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                request.UseBinary = true;
                byte[] contents = File.ReadAllBytes(fileName);
                request.ContentLength = contents.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(contents, 0, contents.Length);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    return null;
            }
            catch (Exception ex) {
                return string.Format("FTP upload error {0}: {1}", fileName, ex.Message);
            }
        }

        /// <summary>
        /// Sends an e-mail with the images (file names) attached.
        /// </summary>
        public string SendEmail(string title, string description, ArrayList images) {
            try {
                using (MailMessage message = new MailMessage(EmailFrom, EmailTo, title, description)) {
                    if (images != null) {
                        foreach (object image in images)
                            message.Attachments.Add(new Attachment(image.ToString()));
                    }
                    SmtpClient client = new SmtpClient(SmtpServer, SmtpPort);
                    client.EnableSsl = SmtpUseSsl;
                    if (SmtpUser.Length > 0) client.Credentials = new NetworkCredential(SmtpUser, SmtpPassword);
                    client.Send(message);
                }
                return null;
            }
            catch (Exception ex) {
                return string.Format("E-mail error: {0}", ex.Message);
            }
        }
    }
}
