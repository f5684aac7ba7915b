using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvavo.WWW
{
    /// <summary>
    /// Keeps the requests to the backend that AsyncRunner has sent until they are answered.
    /// </summary>
    public class RequestManager
    {
        public static RequestManager Instance { get; } = new RequestManager();

        private readonly List<Task> _requests = new List<Task>();

        public bool WorkingWithRequests
        {
            get
            {
                _requests.RemoveAll(x => x.IsCompleted);
                return _requests.Count > 0;
            }
        }

        public void Add(Task request) => _requests.Add(request);
    }
}
