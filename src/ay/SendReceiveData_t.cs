/*
 * Declares a parameterless delegate type with no return value, named InvokeDelegate.
 */
namespace ay {
	internal delegate void InvokeDelegate();
}
