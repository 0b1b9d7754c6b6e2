/*
 * Contract to enable crash reporting and to submit a caught exception.
 */
using System;

namespace SellaFen.Forms.Services
{
    public interface ICrashReportingService
    {
        void Enable();

        void SendException(Exception exception);
    }
}
