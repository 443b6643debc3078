/*
 * Enumerations for device events, firmware progress phases and a two-value validation result.
 */
namespace CyraTro.Core
{
    public enum EventTypes 
    {
        ET_Attached,
        ET_DeAttached,
        ET_StatusLoaded,
        ET_StatusLoadFailed,
        ET_WrConfigDone,
        ET_WrConfigFailed,
        ET_RdConfigDone,
        ET_RdConfigFailed,
        ET_FwDone,
        ET_FwFailed,
        ET_BootEntered,
        ET_ProgressReport,
        ET_Validation
    }

    /// <summary>
    /// ProgressReportClass maps erase, write, read and verification to the 0–20, 20–50, 50–80 and
    /// 80–100 percent bands.
    /// </summary>
    public enum ProgressTypes
    {
        FW_ERASE,
        FW_WRITE,
        FW_READ,
        FW_VERIFICATION
    }

    public enum Validation
    {
        VALIDATION_FAIL,
        VALIDATION_OK
    }
}
