/*
 * Delivers an EmailMessage over SMTP by reading server settings from a connection string, loading
 * them onto an ISmtpClient and sending. The string is parsed into key/value pairs, the named keys
 * are copied onto the client, and the result of SendEmail is checked for rejected addresses.
 * Exceptions from the send, and any rejections it reports, are rethrown as FailToDeliverException
 * with an error code chosen by the original exception type, all inside ExceptionHandler.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalmevel.DataModel.Constants;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;

namespace Dalmevel.SmtpDelivery
{
    public class SmtpDeliveryMechanism : IDeliveryMechanism
    {
        #region Constants

        private const string ServerNameToken = "ServerName";
        private const string ServerUsernameToken = "ServerUsername";
        private const string ServerPasswordToken = "ServerPassword";
        private const string ServerFromToken = "ServerFrom";
        private const string ServerPortToken = "ServerPort";
        private const string ServerSecure = "ServerSecure";

        #endregion

        #region Properties

        /// <summary>
        /// Shared by every SendMessage call on this instance, and each call overwrites all of its
        /// server settings before sending.
        /// </summary>
        private ISmtpClient _smtpClient;

        #endregion

        #region Constructors

        /// <summary>
        /// Unity uses this parameterless constructor, which supplies the concrete SmtpClient; the
        /// other constructor accepts any ISmtpClient.
        /// </summary>
        [InjectionConstructor]
        public SmtpDeliveryMechanism()
            : this(new SmtpClient())
        {
            
        }

        public SmtpDeliveryMechanism(ISmtpClient smtpClient)
        {
            _smtpClient = smtpClient;
        }

        #endregion

        #region Public Methods

        public void SendMessage(EmailMessage message, string connectionString)
        {
            ExceptionHandler.Execute(() =>
            {
                Dictionary<string, string> p = ParseConnectionString(connectionString);

                // ServerName, ServerUsername, ServerPassword, ServerFrom and ServerPort must all
                // be present, because the dictionary indexer throws for a missing key. These lines
                // sit outside the try below, so such errors are not converted to
                // FailToDeliverException here.
                _smtpClient.ServerName = p[ServerNameToken];
                _smtpClient.ServerUsername = p[ServerUsernameToken];
                _smtpClient.ServerPassword = p[ServerPasswordToken];
                _smtpClient.ServerFrom = p[ServerFromToken];
                // Secure is reset on each call so that an earlier setting does not carry over;
                // only a ServerSecure value equal to "YES" in any letter case turns it on.
                _smtpClient.Secure = false;

                if (p.ContainsKey(ServerSecure) && !string.IsNullOrEmpty(p[ServerSecure]))
                {
                    _smtpClient.Secure = p[ServerSecure].ToUpper().Equals("YES");
                }

                // Convert.ToInt32 throws for a non-numeric port, which also happens before the
                // try.
                _smtpClient.ServerPort = Convert.ToInt32(p[ServerPortToken]);

                // The log line masks the password instead of writing it out.
                Logger.Log(message: "Sending message using SMTP mechanism with parameters: 'ServerName={0};ServerPort={1};ServerSecure={2};ServerFrom={3};ServerUsername={4};ServerPassword=****;'", 
                            values: new object[]{_smtpClient.ServerName,_smtpClient.ServerPort,_smtpClient.Secure,_smtpClient.ServerFrom,_smtpClient.ServerUsername});

                try
                {
                    SendEmailResult result = _smtpClient.SendEmail(message);

                    // Because SendEmail rethrows on failure, these checks only ever see a message
                    // that was sent. A rejected To, Cc or Bcc address still raises
                    // FailToDeliverException, even though the message went out to the valid
                    // recipients.
                    if (result.UnsuccessEmailFrom.Count() != 0)
                    {
                        throw new InvalidEmailFromAddressException(String.Format("Invalid Email from address {0}", result.UnsuccessEmailFrom));
                    }

                    if (!String.IsNullOrEmpty(result.UnsuccessEmailsBcc) || 
                        !String.IsNullOrEmpty(result.UnsuccessEmailsCc) || 
                        !String.IsNullOrEmpty(result.UnsuccessEmailsTo))
                    {
                        throw new FailToDeliverException(
                            String.Format("Unable to deliver to the following: To: {0}, cc: {1}, bcc: {2}", 
                            result.UnsuccessEmailsTo, result.UnsuccessEmailsCc, result.UnsuccessEmailsBcc), ErrorCodes.Generate(2,29,3,3));
                    }
                }
                catch (Exception ex)
                {
                    // Every exception is wrapped with the original as its inner exception, and the
                    // type tests choose the error code. A FailToDeliverException raised in the try
                    // above keeps its own code.
                    FailToDeliverException convertedEx = new FailToDeliverException(ex.Message, ex);

                    if (ex is InvalidEmailFromAddressException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 24, 3, 3);
                    }
                    else if (ex is InvalidEmailAddressException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 25, 3, 3);
                    }
                    else if(ex is EmailDeliveryAuthenticationException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 14, 7, 4);
                    }
                    else if (ex is EmailDeliveryTLSException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 26, 3, 4);
                    }
                    else if (ex is TimeoutException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 9, 1, 1);
                    }
                    else if (ex is EmailApplicationConnectionException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 27, 3, 2);
                    }
                    else if (ex is MissingEmailAttachmentException)
                    {
                        convertedEx.ErrorCode = ErrorCodes.Generate(2, 28, 1, 3);
                    }
                    else if (ex is FailToDeliverException)
                    {
                        convertedEx.ErrorCode = ((FailToDeliverException)ex).ErrorCode;
                    }

                    throw convertedEx;
                }
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads everything after the first ':' as ';'-separated key=value pairs and drops empty
        /// segments. Each pair is split at its first '=' only, so values may contain '='. For
        /// "smtp:ServerName=host;ServerPort=25;" the result is {ServerName: host, ServerPort: 25}.
        /// Keys are case-sensitive, a repeated key makes Add throw, and a segment with no '=' fails
        /// when its value is read.
        /// </summary>
        private Dictionary<string, string> ParseConnectionString(string connectionString)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();

            if (!connectionString.Contains(':'))
            {
                throw new InvalidDeliveryConnectionStringException(String.Format("Couldn't find '{0}' delimiter for delivery mechanism in connection string: '{1}'", ':', connectionString));
            }

            string parameterText = connectionString.Substring(connectionString.IndexOf(':') + 1);

            string[] parameters = parameterText.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string parameter in parameters)
            {
                string[] tokens = parameter.Split(new char[] { '=' }, 2);
                options.Add(tokens[0], tokens[1]);
            }

            return options;
        }

        #endregion
    }
}
