using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace sql
{
    // furthest access: +77, 1 byte (sbyte), in src/Module1.GeocacheDescriptions.cs:401
    [StructLayout(LayoutKind.Sequential, Size = 78)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct DBManager_t
    {
        /// <summary>
        /// The program's shared database manager (the singleton that the user database module
        /// sets up).
        /// </summary>
        public static ref DBManager_t ObjRef()
        {
            return ref *Module1.GetDBManager();
        }

        /// <summary>
        /// Closes the manager's open database connection.
        /// </summary>
        public void CloseConnection()
        {
            fixed (DBManager_t* lThis = &this)
            {
                Module1.CloseDBManagerConnection(lThis);
            }
        }
    }
}
