/*
 * An exception that carries the path of a DLL, set once by the constructor and returned unchanged
 * by DllPath; it passes no message to Exception.
 */
namespace aq {
   using Native;
   using aq;
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.IO.Ports;
   using System.Management;
   using System.Windows.Forms;
   using System.Windows.Forms.VisualStyles;

   class VersionMismatch_t : Exception
   {
      protected string mDllPath;
      
      public VersionMismatch_t(string aDllPath)
      {
         mDllPath = aDllPath;
      }

      public string DllPath {
         get {
            string As = default(string);
            As = mDllPath;
            return As;
         }
      } 
   }
}
