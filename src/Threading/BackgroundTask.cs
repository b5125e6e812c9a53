using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace Threading
{
    class BackgroundTask<TResult> where TResult : class
    {
        public delegate TResult ResultProvider();
        public delegate void ResultCallback(TResult returnValue);

        readonly ResultCallback callback;
        readonly ResultProvider provider;
        readonly Thread workerThread;

        bool isBackground;
        public bool IsBackground
        {
            get { return isBackground; }
            set { isBackground = value; }
        }

        public BackgroundTask(ResultProvider longTimeMethod, ResultCallback callbackMethod)
        {
            this.provider = longTimeMethod;
            this.callback = callbackMethod;
            this.workerThread = new Thread(new ThreadStart(this.Process));
        }
        public void Start()
        {
            if (this.IsBackground)
            {
                this.workerThread.IsBackground = this.IsBackground;
            }
            this.workerThread.Start();
        }
        public void SetStaApartment()
        {
            this.workerThread.SetApartmentState(ApartmentState.STA);
        }
        public void CancelAndNotify()
        {
            this.workerThread.Abort();
            this.callback(default(TResult));
        }

        private void Process()
        {
            TResult returnValue = this.provider();
            this.callback(returnValue);
        }
    }
}
