// Stand-in for System.Threading.PeriodicTimer (.NET 6+ only, not in net48): waits one period per tick.
using System.Threading.Tasks;

namespace System.Threading
{
    public sealed class PeriodicTimer : IDisposable
    {
        private readonly TimeSpan period;
        private readonly CancellationTokenSource disposed = new CancellationTokenSource();

        public PeriodicTimer(TimeSpan period)
        {
            this.period = period;
        }

        public async ValueTask<bool> WaitForNextTickAsync(CancellationToken cancellationToken = default)
        {
            using var both = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, disposed.Token);
            try
            {
                // Each call waits a full period; .NET returns at once when a scheduled tick has
                // already passed.
                await Task.Delay(period, both.Token);
                return true;
            }
            catch (OperationCanceledException) when (disposed.IsCancellationRequested)
            {
                return false;
            }
        }

        public void Dispose()
        {
            disposed.Cancel();
        }
    }
}
