namespace FennoRen.IntegrationTools.Sms.Types
{
    /// <summary>
    /// An event sent to the submitting task's event-log queue.
    /// </summary>
    public class BPAEvent
    {
        public string Description { get; set; }
        public string Source { get; set; }
        public int EventResult { get; set; }
        public string EventType { get; set; }
    }
}
