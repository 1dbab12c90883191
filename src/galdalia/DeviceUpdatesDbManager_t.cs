/*
 * Shutdown closes the connection held by the shared sql.DBManager_t instance.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace galdalia
{
    class DeviceUpdatesDbManager_t
    {
        public DeviceUpdatesDbManager_t()
        {
        }

        public unsafe void Shutdown()
        {
                sql.DBManager_t.ObjRef().CloseConnection(); 
        }

        public const string scDefaultString = "None";
    }
}
