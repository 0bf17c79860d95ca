/*
 * Contract for turning a report into its text body.
 */
using System.Text;

namespace Brimeto.SimpleExceptionReporter.WinForms.Core {
    interface IExceptionFormatter {
        StringBuilder FormatReport(SimpleExceptionReport report);
    }
}
