/*
 * Declares ActiveDataEventHandler_t, a parameterless void delegate type, in namespace bc.
 */
using System;
using Native;

namespace bc
{
	#region EventHandler Delegates
	delegate void ActiveDataEventHandler_t();
	#endregion
};
