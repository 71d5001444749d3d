/*
 * Shared Message event for components that publish MessageEventArgs.
 */
using System;
using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IMessageEvents
    {
        event EventHandler<MessageEventArgs> Message;
    }
}
