/*
 * Runs startup checks as a list of modules on a BackgroundWorker and gathers their outcome. Each
 * Module_t subclass does its work in Run and records a state through SetAllOk, SetFixableError or
 * SetCriticalError. InitializerBase_t.Run walks the modules in the order they were added and folds
 * those states into one InitializerResult_t. Fix, GetFixableAreas and GetCriticalError read the
 * states Run left, so they mean something only after Run. Initializer_t adds its modules after the
 * base constructor has added the folder database module, so that module runs first.
 */
using System;
using cli;

using System.ComponentModel;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Management;

namespace bc
{
	internal class InitializerBase_t
	{
		/// <summary>
		/// eSucceed is also what Run returns when there are no modules or when no module sets a
		/// problem state.
		/// </summary>
		public enum InitializerResult_t {
			eSucceed,
			eCancelled,
			eFixableProblem,
			eCriticalError
		}

		/// <summary>
		/// eCreated holds until Run sets a state; NeedsFixing and HasCriticalError are false for
		/// it, as they are for eRunOk.
		/// </summary>
		public enum ModuleState_t
		{
			eCreated,
			eRunOk,
			eFixableProblem,
			eCriticalError
		}

		public abstract class Module_t
		{
			private ModuleState_t mModuleState;
			private string mErrorMessage;
			private string mAreaName;
			private string mRunDescriptor;
			private string mFixDescriptor;

			public Module_t()
			{
				mModuleState = ModuleState_t.eCreated;
				mErrorMessage = string.Empty;
				mAreaName = string.Empty;
				mRunDescriptor = string.Empty;
				mFixDescriptor = string.Empty;
			}

			public abstract void Run ( BackgroundWorker aWorker );
			public abstract void Fix ( BackgroundWorker aWorker );

			public string ErrorMessage{
				get{ return mErrorMessage; }
			}
			public string AreaName{
				get{ return mAreaName; }
			}
			public string RunDescriptor{
				get{ return mRunDescriptor; }
			}
			public string FixDescriptor{
				get{ return mFixDescriptor; }
			}

			public bool NeedsFixing
			{
				get
				{
					bool ret = mModuleState == ModuleState_t.eFixableProblem;
					return ret;
				}
			}

			public bool HasCriticalError
			{
				get
				{
					bool ret = mModuleState == ModuleState_t.eCriticalError;
					return ret;
				}
			}

			protected void SetAllOk()
			{
				SetState( ModuleState_t.eRunOk, string.Empty );
			}

			protected void SetFixableError( string aErrorMessage )
			{
				SetState( ModuleState_t.eFixableProblem, aErrorMessage );
			}

			protected void SetCriticalError( string aErrorMessage )
			{
				SetState( ModuleState_t.eCriticalError, aErrorMessage );
			}

			protected void SetDescriptors( string aAreaName, string aRunDescriptor, string aFixDescriptor )
			{
				mAreaName = aAreaName;
				mRunDescriptor = aRunDescriptor;
				mFixDescriptor = aFixDescriptor;
			}

			/// <summary>
			/// Each call replaces both the state and the message, so only the last Set call during
			/// a Run counts.
			/// </summary>
			private void SetState( ModuleState_t aState, string aErrorMessage )
			{
				mModuleState = aState;
				mErrorMessage = aErrorMessage;
			}
		}

		private List<Module_t> mModuleCollection = new List<Module_t>();
		private InitializerResult_t mResult;

        public InitializerBase_t ()
        {
            AddModule( new InitializeGFIDatabaseModule_t () );
        }

		public void AddModule ( Module_t aModule )
		{
			mModuleCollection.Add( aModule );
		}

		/// <summary>
		/// A fixable problem is remembered and the loop goes on; a critical error stops it. A later
		/// success does not clear an earlier fixable result, but a critical error or cancellation
		/// overwrites it: ok, fixable, ok gives eFixableProblem; ok, fixable, critical gives
		/// eCriticalError.
		/// </summary>
		public InitializerResult_t Run ( BackgroundWorker aWorker )
		{
			Module_t module = null;
			InitializerResult_t result = InitializerResult_t.eSucceed;

			foreach ( Module_t m in mModuleCollection )
			{
				module = m;

				// Cancellation is checked only before each module, so a module that is already
				// running finishes.
				if ( aWorker.CancellationPending == true )
				{
					result = InitializerResult_t.eCancelled;
					break;
				}

				// ReportProgress throws InvalidOperationException unless the worker's
				// WorkerReportsProgress is true. The -1 is no real percentage; the descriptor goes
				// as UserState.
				aWorker.ReportProgress(-1, module.RunDescriptor);
				module.Run ( aWorker );

				if ( module.NeedsFixing == true )
				{
					result = InitializerResult_t.eFixableProblem;
				}
				else if ( module.HasCriticalError == true )
				{
					result = InitializerResult_t.eCriticalError;
					break;
				}
			}
	
			return result;
		}

		/// <summary>
		/// Calls Fix only on modules marked fixable, in the order they were added, and stops
		/// between modules on cancellation. It changes no module's state itself.
		/// </summary>
		public void Fix( BackgroundWorker aWorker )
		{
			foreach ( Module_t m in mModuleCollection )
			{
				if( aWorker.CancellationPending == true )
				{
					break;
				}

				if ( m.NeedsFixing == true )
				{
					aWorker.ReportProgress(-1, m.FixDescriptor);
					m.Fix( aWorker );
				}
			}
		}

		/// <summary>
		/// Returns the area names of the modules marked fixable, in module order, or an empty list
		/// when there are none.
		/// </summary>
		public List<string> GetFixableAreas()
		{
			Module_t module = null;
			List<string> ret = null;

			ret = new List<string>();

			foreach( Module_t m in mModuleCollection )
			{
				module = m;
				if( module.NeedsFixing == true )
				{
					ret.Add( module.AreaName );
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns the message of the first module in the list with a critical error, or
		/// string.Empty when there is none.
		/// </summary>
		public string GetCriticalError()
		{
			foreach( Module_t m in mModuleCollection )
			{
				if( m.HasCriticalError == true )
				{
					return m.ErrorMessage;
				}
			}

			return string.Empty;
		}

		public class TestModule_t : Module_t
		{
			public TestModule_t( int aId, string aAreaName, bool aForceFixup )
			{
				mId = aId;
				mForceFixup = aForceFixup;
				// For example, id 1 gives 500 % 3 = 2, so 502 ms; id 2 gives 501 ms; id 3 gives
				// 500 ms.
				mSleepTime = ( ( mId * 500 ) % 3) + 500;

				SetDescriptors( aAreaName, "Running " + aAreaName, "Fixing " + aAreaName );
			}

			#region Overrides

			public override void Run( BackgroundWorker aWorker )
			{
				System.Threading.Thread.Sleep( mSleepTime );

				if( mForceFixup )
				{
					SetFixableError( AreaName + ": Exception details" );
				}
				else
				{
					SetAllOk();
				}
			}

			/// <summary>
			/// Only waits; the fixable state that Run set stays in place.
			/// </summary>
			public override void Fix( BackgroundWorker aWorker )
			{
				System.Threading.Thread.Sleep( mSleepTime );
			}
			#endregion

			// Private
			int mId;
			bool mForceFixup;
			int mSleepTime;
		}
	}

	internal class Initializer_t : InitializerBase_t
	{
		public Initializer_t()
		{
			// These run after the folder database module, in this order.
			AddModule( new BoatDatabaseModule_t() );
			AddModule( new InitializeKmlDataModule_t() );
			AddModule( new InitializeJnxDataModule_t() );
			AddModule( new InitializePhotoDataModule_t() );
		}
	}

	internal partial class InitializeGFIDatabaseModule_t : InitializerBase_t.Module_t
	{
		public InitializeGFIDatabaseModule_t()
		{
			string name = null;

			name = Module1.GetResManager2().GetString ( "Folder Database" );
			SetDescriptors ( name, Module1.GetResManager2().GetString( "Checking" ) + " - " + name, Module1.GetResManager2().GetString( "Restoring" ) + " - " + name );
		}

		#region Module_t Members
		/// <summary>
		/// Opens the folder database; one that cannot be opened is reported as a problem that
		/// restoring the database may fix.
		/// </summary>
		public override void Run( BackgroundWorker aWorker )
		{
			try
			{
				Module1.GetFolderDatabase().Initialize();
				SetAllOk();
			}
			catch ( Exception e )
			{
				SetFixableError( e.Message );
			}
		}

		/// <summary>
		/// The module state is left as Run set it, so NeedsFixing is still true after this call.
		/// </summary>
		public override unsafe void Fix( BackgroundWorker aWorker )
		{
			Module1.RestoreFolderDatabase( Module1.GetFolderDatabase() );
		}

		#endregion
	}
}
