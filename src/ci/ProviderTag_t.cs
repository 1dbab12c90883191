using System;

namespace ci
{
	/// <summary>
	/// Summary description for ProviderTag_t.
	/// </summary>
	class ProviderTag_t
	{
      #region Fields
      string mName;
      UInt16 mId;
      #endregion
      
      #region Lifetime
      /// <summary>
      /// The name and the flags value are read once here, so later calls to Id and ToString use
      /// only these managed fields and do not touch the provider pointer again.
      /// </summary>
      public unsafe ProviderTag_t( gcs.Provider_t* aProvider )
      {         
         mName = Module1.ToManagedString(Module1.ToProviderBase( aProvider ));
         // Id holds the value that Module1.ReadProviderFlags returns.
         mId = Module1.ReadProviderFlags( aProvider );
      }
      #endregion

      #region Properties
      public UInt16 Id
      {
         get
         {
            return mId;
         }
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Returning the name makes a list or combo box that holds these tags display the provider's
      /// name.
      /// </summary>
      public override string ToString()
      {
         return mName;
      }         
      #endregion
	}
}
