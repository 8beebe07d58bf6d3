/*
 * Serializable codes for where data processing failed, covering task handler, connector, parser,
 * activity and job stages.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DSErrorCode
    {
        /// <summary>
        /// NoError is zero, so a code that is never assigned reads as no error.
        /// </summary>
        NoError = 0,
        TaskHandlerError = 1,
        JobImporterError = 2,
        IntigratorError = 3,
        ConnectorError = 4,
        ConnectorPreProcessError = 5,
        ConnectorPostProcessError = 6,
        ConnectorImportRawDataError = 7,
        ConnectorExportRawDataError = 8,
        ConnectorConnectToDeviceError = 9,
        ConnectorDisconnectToDeviceError = 10,
        ParserError = 11,
        ActivityBuildError = 12,
        ActivitySaveError = 13,
        PreJobProcessError = 14,
        PostJobProcessError = 15,
        UnhandledError = 16
    }
}
