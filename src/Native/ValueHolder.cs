/*
 * Wraps one Int32 and converts back to Int32 implicitly when read.
 */
using System;

namespace Native
{
	struct ValueHolder
	{
		Int32 mValue;

		public static implicit operator Int32(ValueHolder a)
		{
			return a.mValue;
		}

		public ValueHolder(Int32 aValue)
		{
			this.mValue = aValue;
		}
	}
}
