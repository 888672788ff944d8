/*
 * Carries a scanner status with a status-changed event, readable by any handler but settable only
 * from within this assembly.
 */
using System;


namespace Custom.ObdaRix.ScannerEvent
{


/// <summary>
/// スキャナーのステータス変更イベントのイベント引数クラス
/// </summary>
public class StatusChangedEventArgs : EventArgs
{
    /// <summary>スキャナーのステータス</summary>
    public CuScannerStatus ScannerStatus
    {
        get { return scannerStatus; }
         internal set { scannerStatus = value; }
    }
    private CuScannerStatus scannerStatus;
}

}
