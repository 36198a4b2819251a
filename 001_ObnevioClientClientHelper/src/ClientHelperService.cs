using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// Starts the operations that BeginOperation names and keeps them by operation ID so that
    /// GetStatus and Cancel can find them. Operation names: "PdfImport" (PdfImportHelper) and
    /// "GenerateReport" (GenerateReportHelper).
    /// </summary>
    public static class ClientHelperService
    {
        private static Dictionary<string, WorkerOperation> g_operations = new Dictionary<string, WorkerOperation>();

        public static Dictionary<string, string> BeginOperation(string operationName, Dictionary<string, string> arguments)
        {
            Dictionary<string, string> retVals = new Dictionary<string, string>();
            string operationId = Guid.NewGuid().ToString();
            WorkerOperation operation;
            if (operationName == "PdfImport")
            {
                operation = new PdfImportHelper(operationId);
            }
            else if (operationName == "GenerateReport")
            {
                operation = new GenerateReportHelper(operationId);
            }
            else
            {
                retVals["ErrorMessage"] = "Unknown operation name '" + operationName + "'";
                return retVals;
            }

            lock (g_operations)
            {
                g_operations[operationId] = operation;
            }
            operation.LaunchWorker(arguments);
            retVals["OperationID"] = operationId;
            return retVals;
        }

        /// <summary>
        /// Returns a copy of the operation's status. An operation that ended after a cancel
        /// without a status of its own reports "Operation canceled" as its error.
        /// </summary>
        public static Dictionary<string, string> GetOperationStatus(string operationId)
        {
            WorkerOperation operation;
            lock (g_operations)
            {
                if (!g_operations.TryGetValue(operationId, out operation))
                {
                    return new Dictionary<string, string>() { { "ErrorMessage", "Unknown operation ID '" + operationId + "'" } };
                }
            }
            Dictionary<string, string> status;
            lock (operation)
            {
                status = new Dictionary<string, string>(operation.GetStatus());
            }
            if (operation.GetWorkerState() == WorkerOperation.WorkerState.Finished && operation.IsCanceled()
                && !status.ContainsKey("ErrorMessage") && !(status.ContainsKey("State") && status["State"] == "Done"))
            {
                status["ErrorMessage"] = "Operation canceled";
            }
            return status;
        }

        /// <summary>
        /// Cancels one operation, or every operation when operationId is null. An unknown ID is
        /// ignored.
        /// </summary>
        public static void CancelOperation(string operationId)
        {
            lock (g_operations)
            {
                foreach (var pair in g_operations.Where(p => operationId == null || p.Key == operationId))
                {
                    pair.Value.Cancel();
                }
            }
        }
    }
}
