/*
 * Drives mail delivery end to end against a hand-written SMTP receiver that listens on a loopback
 * port chosen by the operating system. The constructor starts the listener and launches Receive on
 * a pool task before any test runs, so each test instance can serve one SMTP session. Received
 * waits up to ten seconds for that session's transcript. Tests send through the delivery
 * controller, the SMTP client directly, or the settings-driven mail application, then inspect the
 * recorded envelope lines and message data. ServiceLocator.Current is replaced for each instance,
 * and the class joins the shared collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Dalmevel.Controllers;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.SmtpDelivery;
using Dalmevel.Utilities;
using Dalmevel.Utilities.Email;
using Unity;
using Xunit;

namespace Dalmevel.Tests
{
    /// <summary>
    /// E-mail delivery over SMTP to a receiver the test runs on 127.0.0.1.
    /// </summary>
    [Collection("ServiceLocator")]
    public class DeliveryTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port, which Port reads back once the
        /// listener has started.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Holds the transcript Receive returns; a test that never connects leaves this task
        /// waiting in the accept until Dispose stops the listener.
        /// </summary>
        private readonly Task<string> received;

        public DeliveryTests()
        {
            listener.Start();
            // Started in the constructor so the receiver is already accepting before a test
            // connects; Start must come first, because AcceptTcpClient is not allowed on a
            // listener that has not started.
            received = Task.Run(() => Receive());
            // A fresh container for each instance, under the name that the smtp: connection
            // strings in these tests resolve to, as the first test shows.
            ServiceLocator.Current = new UnityContainer();
            ServiceLocator.Current.RegisterType<IDeliveryMechanism, SmtpDeliveryMechanism>("SMTP");
        }

        public void Dispose()
        {
            // Stopping the listener frees the port and interrupts an accept still pending in tests
            // that sent nothing.
            listener.Stop();
        }

        private int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>A minimal SMTP receiver: accepts one mail and returns the envelope and the data.</summary>
        private string Receive()
        {
            // Speaks just enough SMTP for one client: greets with 220, answers 354 to DATA, 221 to
            // QUIT and 250 to everything else, and records only MAIL and RCPT lines plus the DATA
            // body.
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var mail = new StringBuilder();
                writer.WriteLine("220 localhost ready");
                // The loop also ends when the client closes the connection, since ReadLine then
                // returns null.
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    // Upper-casing lets commands match in any case, while the recorded line keeps
                    // the case the client sent.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go ahead");
                        // Reads body lines up to the lone dot that ends DATA; the dot itself is
                        // not recorded.
                        while ((line = reader.ReadLine()) != ".")
                            mail.AppendLine(line);
                        writer.WriteLine("250 queued");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else
                    {
                        // EHLO, HELO and other commands get a plain 250 but are left out of the
                        // transcript.
                        if (command.StartsWith("MAIL") || command.StartsWith("RCPT"))
                            mail.AppendLine(line);
                        writer.WriteLine("250 ok");
                    }
                }
                return mail.ToString();
            }
        }

        private async Task<string> Received()
        {
            // Fails the test instead of hanging when no mail arrives: WhenAny returns the delay
            // task after ten seconds, and Assert.Same then fails.
            Assert.Same(received, await Task.WhenAny(received, Task.Delay(10000)));
            return await received;
        }

        private static EmailMessage Message()
        {
            // The body contains HTML but the format is Text: the controller test expects the <p>
            // tags gone from the sent mail, while the SmtpClient test switches to HTML and expects
            // them kept.
            var message = new EmailMessage { Subject = "Invoice 42", BodyText = "<p>Please find the invoice attached.</p>", EmailFormat = EmailFormats.Text };
            message.EmailTo.Add("customer@example.com");
            message.EmailCc.Add("accounts@example.com");
            // Plain ASCII content, so its Base64 form can be computed in the test and found
            // verbatim in the transcript.
            message.AttachmentStreams.Add("invoice.pdf", new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.4 invoice")));
            return message;
        }

        private string Connection(int port, string from = "server@example.com")
        {
            // A scheme before the colon, then semicolon-separated key=value pairs; username and
            // password are left empty.
            return "smtp:ServerName=127.0.0.1;ServerUsername=;ServerPassword=;ServerFrom=" + from + ";ServerPort=" + port;
        }

        [Fact]
        public async Task DeliveryControllerSendsThroughTheRegisteredSmtpMechanism()
        {
            var controller = new DeliveryController();
            // Resolving must come before SendMessage; the failure test shows that a controller
            // that never resolved throws DeliveryMechanismNotFoundException on send.
            controller.ResolveDeliveryMechanism(Connection(Port));

            controller.SendMessage(Message());

            string mail = await Received();
            Assert.Contains("MAIL FROM:<server@example.com>", mail);
            Assert.Contains("RCPT TO:<customer@example.com>", mail);
            // The Cc address arrives as a second RCPT TO, just like the To address.
            Assert.Contains("RCPT TO:<accounts@example.com>", mail);
            Assert.Contains("Subject: Invoice 42", mail);
            Assert.Contains("Please find the invoice attached.", mail);
            Assert.DoesNotContain("<p>", mail);
            Assert.Contains("invoice.pdf", mail);
            // The attachment travels Base64-encoded, so the expected text is built from the same
            // bytes that Message writes.
            Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 invoice")), mail);
        }

        [Fact]
        public void DeliveryFailuresReachTheCallerAsFailToDeliver()
        {
            // The port is taken while the listener is still bound; after Stop nothing accepts
            // there, so the send fails with a connection error.
            int port = Port;
            listener.Stop();
            var controller = new DeliveryController();
            controller.ResolveDeliveryMechanism(Connection(port));

            var noServer = Assert.Throws<FailToDeliverException>(() => controller.SendMessage(Message()));
            // The controller wraps the SmtpException it caught, and the cause stays available as
            // the inner exception.
            Assert.IsType<SmtpException>(noServer.InnerException);

            // An invalid sender address also surfaces as FailToDeliverException, but with its own
            // error code.
            controller.ResolveDeliveryMechanism(Connection(port, "not-an-address"));
            var badFrom = Assert.Throws<FailToDeliverException>(() => controller.SendMessage(Message()));
            Assert.Equal("02-24-03-03", badFrom.ErrorCode);

            // An unregistered scheme fails when the mechanism is resolved, and an unresolved
            // controller fails when it sends, both with the same exception type.
            Assert.Throws<DeliveryMechanismNotFoundException>(() => controller.ResolveDeliveryMechanism("fax:Number=1"));
            Assert.Throws<DeliveryMechanismNotFoundException>(() => new DeliveryController().SendMessage(Message()));
        }

        [Fact]
        public async Task SmtpClientSendsToTheValidAddressesAndReportsTheRest()
        {
            // Uses the SMTP client directly, without the controller or the service locator.
            var client = new Dalmevel.SmtpDelivery.SmtpClient { ServerName = "127.0.0.1", ServerPort = Port, ServerUsername = "", ServerPassword = "", ServerFrom = "server@example.com" };
            EmailMessage message = Message();
            // The message's own From takes the place of ServerFrom, as the MAIL FROM assertion
            // shows.
            message.EmailFrom = "sales@example.com";
            // An unparseable To entry is reported rather than fatal: the send still succeeds, and
            // the result strings list each address followed by a semicolon.
            message.EmailTo.Add("no address");
            message.EmailFormat = EmailFormats.HTML;

            SendEmailResult result = client.SendEmail(message);

            Assert.True(result.Result);
            Assert.Equal("sales@example.com", result.SuccessEmailFrom);
            Assert.Equal("customer@example.com;", result.SuccessEmailsTo);
            Assert.Equal("no address;", result.UnsuccessEmailsTo);
            string mail = await Received();
            Assert.Contains("MAIL FROM:<sales@example.com>", mail);
            Assert.Contains("<p>Please find the invoice attached.</p>", mail);
            // This second send must fail with MissingEmailAttachmentException; the receiver has
            // already finished its one session.
            message.Attachments.Add("/nonexistent/scan.pdf");
            Assert.Throws<MissingEmailAttachmentException>(() => client.SendEmail(message));
        }

        [Fact]
        public async Task SmtpEmailApplicationSendsWithAStoredPasswordThatSurvivesSavingTheSettings()
        {
            // The password comes from a serialized database entry, so the settings get the form
            // GetObjectData stores, not the plain text.
            var stored = new SerializationInfo(typeof(ActDatabaseEntry), new FormatterConverter());
            new ActDatabaseEntry("act.pad", "alice", "s3cret", "Example").GetObjectData(stored, new StreamingContext());
            ZDSettings settings = ZDSettings.TheSettings;
            // Keeps the user's settings file so the finally block can restore it, or delete the
            // file if this test created it.
            byte[] saved = File.Exists(ZDSettings.SettingsFilePath) ? File.ReadAllBytes(ZDSettings.SettingsFilePath) : null;
            settings.ServerName = "127.0.0.1";
            settings.ServerPort = Port;
            settings.ServerFrom = "server@example.com";
            settings.ServerPassword = stored.GetString("Password");
            try
            {
                // Saving and reloading shows that RealPassword turns the stored form back into the
                // plain password after a trip through the file.
                ZDSettings.Save();
                ZDSettings.ReloadSettingsFromFile();
                Assert.Equal("s3cret", ZDSettings.TheSettings.RealPassword);

                var application = new SmtpEmailApplication();
                // Open must come before SendEmail; without it, SendEmail throws
                // InvalidOperationException, as the other SMTP application test shows.
                application.Open();
                Assert.True(application.SendEmail(Message(), false).Result);
                Assert.Contains("Invoice 42", await Received());
                // Decrypt rejects the plain password, which shows that the stored form differs
                // from the plain text.
                Assert.Throws<FormatException>(() => Crypt.Instance.Decrypt("s3cret"));
            }
            finally
            {
                if (saved == null) File.Delete(ZDSettings.SettingsFilePath); else File.WriteAllBytes(ZDSettings.SettingsFilePath, saved);
                // Reloaded after the restore so TheSettings reflects the original file again for
                // later tests.
                ZDSettings.ReloadSettingsFromFile();
            }
        }
    }
}
