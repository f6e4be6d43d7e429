namespace FennoRen.IntegrationTools.Sms.Queue
{
    /// <summary>
    /// A queue that messages are sent to.
    /// </summary>
    public interface IQueue
    {
        string QueuePath { get; }
        void SetupQueue(bool createifnotthere = true);
        void SendMessageToQueue<T>(T rm, string eventLogQueuePath);
    }
}
