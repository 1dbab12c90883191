using System;
using System.Runtime.InteropServices;

namespace gcs
{
    /// <summary>
    /// Comparison applied between a stored value and a search threshold; Empty (0) means no
    /// operator was supplied, so a zero-filled criterion carries no comparison.
    /// </summary>
    public enum Operator_t
    {
        /// <summary>
        /// No operator supplied for search
        /// </summary>
        Empty = 0,
        /// <summary>
        /// Equal 
        /// </summary>
        EQ = 1,
        /// <summary>
        /// Greater than 
        /// </summary>
        GT = 2,
        /// <summary>
        /// Greater than equal 
        /// </summary>
        GE = 3,
        /// <summary>
        /// Less than
        /// </summary>
        LT = 4,
        /// <summary>
        /// Less than equal  
        /// </summary>
        LE = 5
    }

    /// <summary>
    /// Structure providing specification of length search range. 
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Size = 8)]
    public struct LengthSearch_t
    {
        /// <summary>
        /// Length search threshold in meters.
        /// </summary>
        public UInt32 LengthInMeters;
        /// <summary>
        /// Length search operator.
        /// </summary>
        public Operator_t Operator;

        /// <summary>
        /// Sets both fields, so no part of the struct is left at its default.
        /// </summary>
        public LengthSearch_t(UInt32 aLengthInMeters, Operator_t aOperator)
        {
            LengthInMeters = aLengthInMeters;
            Operator = aOperator;
        }
    }

    /// <summary>
    /// Structure providing specification of duration search range. 
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Size = 8)]
    public struct DurationSearch_t
    {
        /// <summary>
        /// Duration search threshold in seconds.
        /// </summary>
        public UInt32 DurationInSeconds;
        /// <summary>
        /// Duration search operator.
        /// </summary>
        public Operator_t Operator;

        public DurationSearch_t(UInt32 aDurationInSeconds, Operator_t aOperator)
        {
            DurationInSeconds = aDurationInSeconds;
            Operator = aOperator;
        }
    }

    /// <summary>
    /// Structure providing specification of datetime search range.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Size = 16)]
    public struct DateSearch_t
    {
        /// <summary>
        /// Datetime search threshold.
        /// </summary>
        public UInt64 Timestamp;

        /// <summary>
        /// Datetime search operator.
        /// </summary>
        public Operator_t Operator;

        // Padding for 4 bytes for "Operator" field
        private UInt32 padding_2;

        /// <summary>
        /// Zeroes the padding so the whole 16-byte block has defined contents when it is passed to
        /// native code.
        /// </summary>
        public DateSearch_t(UInt64 aTimestamp, Operator_t aOperator)
        {
            Timestamp = aTimestamp;
            Operator = aOperator;

            padding_2 = 0;
        }
    }

    /// <summary>
    /// Structure providing specification of rating search range. 
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Size = 8)]
    public struct RatingSearch_t
    {
        /// <summary>
        /// Trail rating search value.
        /// </summary>
        public UInt32 Rating;
        /// <summary>
        /// Rating search operator.
        /// </summary>
        public Operator_t Operator;
    }

    /// <summary>
    /// Structure providing specification of difficulty search range. 
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Size = 8)]
    public struct DifficultySearch_t
    {
        /// <summary>
        /// Trail difficulty search value.
        /// </summary>
        public UInt32 Difficulty;
        /// <summary>
        /// Difficulty search operator.
        /// </summary>
        public Operator_t Operator;
    }
}
