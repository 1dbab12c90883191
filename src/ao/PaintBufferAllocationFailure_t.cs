/*
 * Exception type that carries only a message, passed unchanged to the base Exception.
 */
using System;
using System.Drawing.Imaging;

namespace ao
{
    internal class PaintBufferAllocationFailure_t : Exception
    {
        public PaintBufferAllocationFailure_t(string aMessage) : base(aMessage)
        {
        }
    }
}
