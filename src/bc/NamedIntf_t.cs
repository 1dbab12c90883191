/*
 * Base for named objects: ToString returns Name, and derived classes call raise_NameChanged to
 * notify NameChanged subscribers.
 */
using System;

namespace bc
{
    abstract class NamedIntf_t
    {
        public abstract string Name { get; set; }
        public override string ToString() { return Name; }
        public event EventHandler NameChanged;

        protected void raise_NameChanged(object sender, EventArgs e)
        {
            EventHandler handler = NameChanged;
            if (handler != null)
                handler(sender, e);
        }
    }
}
