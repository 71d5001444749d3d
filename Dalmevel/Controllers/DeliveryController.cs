/*
 * Sends email messages through a delivery mechanism chosen by the prefix of a connection string.
 * ResolveDeliveryMechanism must run first. It takes the text before the first ':' as the mechanism
 * name, resolves that name from the service container, and keeps both the mechanism and the full
 * connection string. SendMessage passes that same connection string along with each message.
 */
using System;
using System.Linq;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using UnityContainerExtensions = Unity.UnityContainerExtensions;


namespace Dalmevel.Controllers
{
	public class DeliveryController : IDeliveryController
	{
		private string _connectionString = string.Empty;

		private IDeliveryMechanism _deliveryMechanism = null;

		public DeliveryController()
		{						
		}

		public void SendMessage(EmailMessage message)
		{
			Logger.LogMethodStart();

			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			if (_deliveryMechanism == null)
			{
				throw new DeliveryMechanismNotFoundException("No delivery mechanism was specified");
			}

			ExceptionHandler.Execute(() =>
			{
				// Only the part before the first ':' is logged, so the parameters after it do not
				// appear in the debug log.
				var splitted = _connectionString.Split(':');

				Logger.Log(LogLevels.debug, "Sending message using mechanism with parameters: '{0}'", splitted.Length > 0 ? splitted[0] : string.Empty);

				_deliveryMechanism.SendMessage(message, _connectionString);
			});
		}

		public void ResolveDeliveryMechanism(string connectionString)
		{
			Logger.LogMethodStart();

			if (string.IsNullOrEmpty(connectionString))
			{
				throw new ArgumentNullException("connectionString");
			}

			ExceptionHandler.Execute(() =>
			{
				// A string without ':' is rejected before any lookup.
				if (!connectionString.Contains(':'))
				{
					throw new InvalidDeliveryConnectionStringException(string.Format("Couldn't find '{0}' delimiter for delivery mechanism in connection string: '{1}'", ':', connectionString));
				}

				// Example: 'mail:host=x' gives 'mail', which is resolved under the uppercased name
				// 'MAIL'; any later colons stay in the parameter part.
				var mechanism = connectionString.Substring(0, connectionString.IndexOf(':'));

				Logger.Log(LogLevels.debug, "Resolving delivery mechanism: {0}", mechanism);

				IDeliveryMechanism deliveryMechanism = null;

				Exception exeptionWhenResolving = null;
				ExceptionHandler.Execute(
					() =>
					{
						deliveryMechanism = UnityContainerExtensions.Resolve<IDeliveryMechanism>(ServiceLocator.Current, mechanism.ToUpper());
					},
					null,
					(e) =>
					{
						exeptionWhenResolving = e;
						return true;
					});

				// A null result or a recorded error both count as failure, and the recorded error
				// becomes the inner exception.
				if ((deliveryMechanism == null) || (exeptionWhenResolving != null))
				{
					throw new DeliveryMechanismNotFoundException(string.Format("The delivery mechanism '{0}' couldn't be found", mechanism), exeptionWhenResolving);
				}

				// Both fields are set together and only after resolution succeeds, so a failed
				// call keeps the earlier mechanism and connection string.
				this._connectionString = connectionString;
				this._deliveryMechanism = deliveryMechanism;
			});
		}
	}
}
