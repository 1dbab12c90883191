/*
 * Holds the six chosen units (area, depth, distance, elevation, temperature, liquid volume) and
 * the measurement system they belong to, and raises PropertyChanged whenever one changes. The
 * constructor reads the units from the native settings and infers the system by matching them
 * against each system's unit set. Choosing a non-custom system overwrites all six units through
 * their own setters, so each raises its own change event. The …Enabled flags all follow one rule,
 * the system being custom, so every system change re-announces all six. SystemUnit is the single
 * table of which unit each system uses; the setter and the matcher both read it.
 */
namespace bc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// The measurement choices that the units option panel shows and binds its combos to; the
    /// panel writes the chosen units to the native unit settings (UpdateAppOptions). Each unit
    /// has the list of its choices (…Source: the members of its unit enum, each a
    /// MeasurementChoice_t whose Self is the unit) and the chosen unit, which starts at the
    /// user's units. The single units can be chosen while the measurement system is the custom
    /// one; another system sets each unit to its own.
    /// </summary>
    internal class MeasurementOptions_t : INotifyPropertyChanged
    {
        /// <summary>
        /// One choice of a combo: shows the unit's name (Name), gives the unit as Self.
        /// </summary>
        internal class MeasurementChoice_t<TUnit> where TUnit : struct, Enum
        {
            /// <summary>
            /// Wraps one enum member; the choice never changes after construction.
            /// </summary>
            public MeasurementChoice_t(TUnit aUnit)
            {
                mUnit = aUnit;
            }

            public TUnit Self
            {
                get { return mUnit; }
            }

            public string Name
            {
                // Looked up on every read rather than stored.
                get { return Module1.GetUnitName(mUnit); }
            }

            /// <summary>
            /// A list that shows items by ToString shows the unit's name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }

            private readonly TUnit mUnit;
        }

        public unsafe MeasurementOptions_t()
        {
            mat.Units_t* lUnits = Module1.GetUnitsSettings();
            mArea = Module1.GetAreaUnits(lUnits);
            mDepth = Module1.GetDepthUnits(lUnits);
            mDistance = Module1.GetDistanceUnits(lUnits);
            mElevation = Module1.GetElevationUnits(lUnits);
            mTemperature = Module1.GetTemperatureUnits(lUnits);
            mLiquidVolume = Module1.GetLiquidVolumeUnits(lUnits);
            // Custom is the fallback: the loop takes the first non-custom system, in
            // Enum.GetValues order, whose six units all match. Example: hectares, meters,
            // kilometers, meters, Celsius, liters gives eMetric; the same with feet for depth
            // matches no system and stays custom.
            mMeasurementSystem = mat.MeasurementSystemType_t.eCustom;
            foreach (mat.MeasurementSystemType_t lSystem in Enum.GetValues(typeof(mat.MeasurementSystemType_t)))
            {
                if (lSystem != mat.MeasurementSystemType_t.eCustom && SystemUnitsAreChosen(lSystem))
                {
                    mMeasurementSystem = lSystem;
                    break;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each read builds a new list with one choice per enum member, in the order Enum.GetValues
        /// returns them.
        /// </summary>
        public List<MeasurementChoice_t<mat.MeasurementSystemType_t>> MeasurementSystemSource { get { return Choices<mat.MeasurementSystemType_t>(); } }
        public List<MeasurementChoice_t<mat.AreaUnits_t>> AreaSource { get { return Choices<mat.AreaUnits_t>(); } }
        public List<MeasurementChoice_t<mat.DepthUnits_t>> DepthSource { get { return Choices<mat.DepthUnits_t>(); } }
        public List<MeasurementChoice_t<mat.DistUnitsTypes_t>> DistanceSource { get { return Choices<mat.DistUnitsTypes_t>(); } }
        public List<MeasurementChoice_t<mat.ElevationUnits_t>> ElevationSource { get { return Choices<mat.ElevationUnits_t>(); } }
        public List<MeasurementChoice_t<mat.TemperatureUnits_t>> TemperatureSource { get { return Choices<mat.TemperatureUnits_t>(); } }
        public List<MeasurementChoice_t<mat.LiquidVolumeUnits_t>> LiquidVolumeSource { get { return Choices<mat.LiquidVolumeUnits_t>(); } }

        public mat.MeasurementSystemType_t MeasurementSystem
        {
            get { return mMeasurementSystem; }
            set
            {
                // Setting the current system again changes nothing and raises no event.
                if (!mMeasurementSystem.Equals(value))
                {
                    mMeasurementSystem = value;
                    // Switching to custom keeps the units as they are, now open to editing; any
                    // other system sets all six, and a unit that already matches raises no event.
                    if (value != mat.MeasurementSystemType_t.eCustom)
                    {
                        Area = SystemUnit(value, mat.AreaUnits_t.eAcres, mat.AreaUnits_t.eHectares, mat.AreaUnits_t.eSquareNauticalMiles);
                        Depth = SystemUnit(value, mat.DepthUnits_t.eFeet, mat.DepthUnits_t.eMeters, mat.DepthUnits_t.eFeet);
                        Distance = SystemUnit(value, mat.DistUnitsTypes_t.eStatuteMiles, mat.DistUnitsTypes_t.eKilometers, mat.DistUnitsTypes_t.eNauticalMiles);
                        Elevation = SystemUnit(value, mat.ElevationUnits_t.eFeet, mat.ElevationUnits_t.eMeters, mat.ElevationUnits_t.eFeet);
                        Temperature = SystemUnit(value, mat.TemperatureUnits_t.eFahrenheit, mat.TemperatureUnits_t.eCelsius, mat.TemperatureUnits_t.eFahrenheit);
                        LiquidVolume = SystemUnit(value, mat.LiquidVolumeUnits_t.eGallons, mat.LiquidVolumeUnits_t.eLiters, mat.LiquidVolumeUnits_t.eGallons);
                    }
                    // All six Enabled events are raised even between two non-custom systems, since
                    // they share one condition.
                    OnPropertyChanged("MeasurementSystem");
                    OnPropertyChanged("AreaEnabled");
                    OnPropertyChanged("DepthEnabled");
                    OnPropertyChanged("DistanceEnabled");
                    OnPropertyChanged("ElevationEnabled");
                    OnPropertyChanged("TemperatureEnabled");
                    OnPropertyChanged("LiquidVolumeEnabled");
                }
            }
        }

        /// <summary>
        /// Setting a single unit leaves the measurement system as it is.
        /// </summary>
        public mat.AreaUnits_t Area { get { return mArea; } set { Set(ref mArea, value, "Area"); } }
        public mat.DepthUnits_t Depth { get { return mDepth; } set { Set(ref mDepth, value, "Depth"); } }
        public mat.DistUnitsTypes_t Distance { get { return mDistance; } set { Set(ref mDistance, value, "Distance"); } }
        public mat.ElevationUnits_t Elevation { get { return mElevation; } set { Set(ref mElevation, value, "Elevation"); } }
        public mat.TemperatureUnits_t Temperature { get { return mTemperature; } set { Set(ref mTemperature, value, "Temperature"); } }
        public mat.LiquidVolumeUnits_t LiquidVolume { get { return mLiquidVolume; } set { Set(ref mLiquidVolume, value, "LiquidVolume"); } }

        public bool AreaEnabled { get { return CustomUnits; } }
        public bool DepthEnabled { get { return CustomUnits; } }
        public bool DistanceEnabled { get { return CustomUnits; } }
        public bool ElevationEnabled { get { return CustomUnits; } }
        public bool TemperatureEnabled { get { return CustomUnits; } }
        public bool LiquidVolumeEnabled { get { return CustomUnits; } }

        /// <summary>
        /// Whether the single units follow the user's choice: the system is the custom one.
        /// </summary>
        private bool CustomUnits
        {
            get { return mMeasurementSystem == mat.MeasurementSystemType_t.eCustom; }
        }

        /// <summary>
        /// The unit of a quantity in a measurement system (statute, metric or nautical).
        /// </summary>
        private static TUnit SystemUnit<TUnit>(mat.MeasurementSystemType_t aSystem, TUnit aStatute, TUnit aMetric, TUnit aNautical)
        {
            // eMetric picks the metric unit and eNautical the nautical one; every other value,
            // eCustom included, falls through to the statute unit. Example: SystemUnit(eNautical,
            // eAcres, eHectares, eSquareNauticalMiles) gives eSquareNauticalMiles.
            return aSystem == mat.MeasurementSystemType_t.eMetric ? aMetric : aSystem == mat.MeasurementSystemType_t.eNautical ? aNautical : aStatute;
        }

        /// <summary>
        /// Whether the chosen units are all those of the system; the user's units are kept one by
        /// one, so the system is the one whose units they are (else the custom one).
        /// </summary>
        private bool SystemUnitsAreChosen(mat.MeasurementSystemType_t aSystem)
        {
            // All six must match; one differing unit makes the system fail.
            return mArea == SystemUnit(aSystem, mat.AreaUnits_t.eAcres, mat.AreaUnits_t.eHectares, mat.AreaUnits_t.eSquareNauticalMiles)
                && mDepth == SystemUnit(aSystem, mat.DepthUnits_t.eFeet, mat.DepthUnits_t.eMeters, mat.DepthUnits_t.eFeet)
                && mDistance == SystemUnit(aSystem, mat.DistUnitsTypes_t.eStatuteMiles, mat.DistUnitsTypes_t.eKilometers, mat.DistUnitsTypes_t.eNauticalMiles)
                && mElevation == SystemUnit(aSystem, mat.ElevationUnits_t.eFeet, mat.ElevationUnits_t.eMeters, mat.ElevationUnits_t.eFeet)
                && mTemperature == SystemUnit(aSystem, mat.TemperatureUnits_t.eFahrenheit, mat.TemperatureUnits_t.eCelsius, mat.TemperatureUnits_t.eFahrenheit)
                && mLiquidVolume == SystemUnit(aSystem, mat.LiquidVolumeUnits_t.eGallons, mat.LiquidVolumeUnits_t.eLiters, mat.LiquidVolumeUnits_t.eGallons);
        }

        private static List<MeasurementChoice_t<TUnit>> Choices<TUnit>() where TUnit : struct, Enum
        {
            List<MeasurementChoice_t<TUnit>> lChoices = new List<MeasurementChoice_t<TUnit>>();
            foreach (TUnit lUnit in Enum.GetValues(typeof(TUnit)))
            {
                lChoices.Add(new MeasurementChoice_t<TUnit>(lUnit));
            }
            return lChoices;
        }

        /// <summary>
        /// Writes and notifies only when the value differs, so binding a combo back to the same
        /// value raises nothing.
        /// </summary>
        private void Set<TUnit>(ref TUnit aField, TUnit aValue, string aName) where TUnit : struct, Enum
        {
            if (!aField.Equals(aValue))
            {
                aField = aValue;
                OnPropertyChanged(aName);
            }
        }

        private void OnPropertyChanged(string aName)
        {
            // Copying the handler first means an unsubscribe between the check and the call cannot
            // leave a null to invoke.
            PropertyChangedEventHandler lHandler = PropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, new PropertyChangedEventArgs(aName));
            }
        }

        /// <summary>
        /// Derived from the six unit fields in the constructor, and afterwards changed only through
        /// MeasurementSystem.
        /// </summary>
        private mat.MeasurementSystemType_t mMeasurementSystem;
        private mat.AreaUnits_t mArea;
        private mat.DepthUnits_t mDepth;
        private mat.DistUnitsTypes_t mDistance;
        private mat.ElevationUnits_t mElevation;
        private mat.TemperatureUnits_t mTemperature;
        private mat.LiquidVolumeUnits_t mLiquidVolume;
    }
}
