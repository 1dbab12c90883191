using System;

namespace bb
{
    /// <summary>
    /// Internal representing an atmospheric pressure unit of measure
    /// </summary>
    class PressureTag_t
    {
        /// <summary>
        /// The raw value is stored as an int and cast to the unit enum on read, so it must hold a
        /// defined mat.PressureUnits_t value.
        /// </summary>
        private int mType;
        private string mName;

        public object Self
        {
            get { return this; }
        }

        public mat.PressureUnits_t Type
        {
            get { return (mat.PressureUnits_t)mType; }
        }

        /// <summary>
        /// The display name is what a list or combo box shows for this entry.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }

    /// <summary>
    /// Internal representing a temperature unit of measure
    /// </summary>
    class TemperatureTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get { return this; }
        }

        /// <summary>
        /// The int is cast without any check, so an undefined value passes through as an unnamed
        /// enum member.
        /// </summary>
        public mat.TemperatureUnits_t Type
        {
            get { return (mat.TemperatureUnits_t)mType; }
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
