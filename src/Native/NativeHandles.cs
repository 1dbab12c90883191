using System;
using System.Windows.Forms;
using System.Resources;
using System.Net.Security;
using System.Drawing.Drawing2D;
using System.Media;
using System.Data.Common;
using System.Data.SqlClient;

namespace Native
{
internal partial class CardInstallHandle:System.IDisposable

{
/// <summary>
/// Standard dispose pattern: true comes from Dispose() and runs DestroyHandle; false is the
/// finalizer path, which calls FinalizeHandle instead.
/// </summary>
protected virtual void Dispose(bool a)
{
if (a)
        DestroyHandle();
    
else
    {
            FinalizeHandle();
    }
}
public void Dispose()
{
Dispose(true);
// The handle is already released here, so the finalizer is skipped.
System.GC.SuppressFinalize(this);
}
/// <summary>
/// -1 serves as a marker value distinct from both null and any live pointer.
/// </summary>
private static unsafe void* mcFinalizedPtr = (void*)-1;
private unsafe bc.CardInstall_t* mPtr;

public unsafe CardInstallHandle(bc.CardInstall_t* p)
{
this.mPtr = p;
}

public unsafe void Reset()
{
this.Reset(0);
}


}


internal partial class GpiFileTransferHandle:System.IDisposable

{
protected virtual void Dispose(bool a)
{
if (a)
        DestroyHandle();
    
else
    {
            FinalizeHandle();
    }
}
public void Dispose()
{
Dispose(true);
System.GC.SuppressFinalize(this);
}
private static unsafe void* mcFinalizedPtr = (void*)-1;
private unsafe bc.GpiFileTransfer_t* mPtr;

public unsafe GpiFileTransferHandle()
{
// Starts with a null pointer; no native structure is owned yet.
this.mPtr = (bc.GpiFileTransfer_t*)0;
}

public unsafe void Reset()
{
this.Reset(0);
}


}


}
