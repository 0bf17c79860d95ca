using System.Threading;
using System.Threading.Tasks;


namespace Brimeto.SimpleExceptionReporter.WinForms.Core {
    interface IExceptionSender {
        /// <summary>
        /// Sends a report with the configured <see cref="IExceptionFormatter"/> .
        /// </summary>
        /// <param name="report">The report to send.</param>
        /// <param name="reportFormatter">The formatter used to parse the report.</param>
        /// <returns>
        /// <c>true</c> if the report was sent with success.
        /// <c>false</c> if the report was not sent.
        /// </returns>
        Task<bool> SendReport(SimpleExceptionReport report, IExceptionFormatter reportFormatter);
        /// <summary>
        /// Same as above but cancellable. In the post sender, cancellation surfaces as
        /// OperationCanceledException rather than false.
        /// </summary>
        Task<bool> SendReport(SimpleExceptionReport report, IExceptionFormatter reportFormatter, CancellationToken token);
    }
}
