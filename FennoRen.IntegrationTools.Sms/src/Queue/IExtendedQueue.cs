using FennoRen.IntegrationTools.Sms.Types;

namespace FennoRen.IntegrationTools.Sms.Queue
{
    /// <summary>
    /// The outbox queue the worker reads, with its Failed queue.
    /// </summary>
    public interface IExtendedQueue : IQueue
    {
        bool IsQueueAlive();
        SmsRequestMessage PeekMessage();
        SmsRequestMessage ReceiveMessage();
        SmsRequestMessage ReceiveMessage(string id);
        void SendMessageToFailedQueue(SmsFailedMessage rm, IQueue eventLogQueue);
        string FindResponseQueuePathForMessage(SmsRequestMessage message);
    }
}
