namespace Evvavo.WWW
{
    /// <summary>
    /// Counts the requests to the backend that AsyncRunner has sent and not yet answered.
    /// </summary>
    public class RequestManager
    {
        public static RequestManager Instance { get; } = new RequestManager();

        private int _running;

        public bool WorkingWithRequests => _running > 0;

        public void Begin() => _running++;

        public void End() => _running--;
    }
}
