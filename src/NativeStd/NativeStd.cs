/*
 * Four native-layout value types, each with one static assignment member that takes raw pointers
 * to a target and a source and passes both straight to a matching Module1 helper. The types
 * declare no fields of their own, so all copying is done inside those helpers.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace NativeStd
{
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct NativeStructOne
    {
        /// <summary>
        /// Neither pointer is checked here, so both must point to live instances before the helper
        /// copies source into target.
        /// </summary>
        [SpecialName]
        public unsafe static void CopyAssign(NativeStructOne* target, NativeStructOne* source)
        {
            Module1.AssignIteratorState(target, source);
        }
    }

    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeStructTwo
    {
        [SpecialName]
        public unsafe static void MoveAssign(NativeStructTwo* target, NativeStructTwo* source)
        {
            Module1.AssignIteratorRange(target, source);
        }
    }

    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeStructThree
    {
        [SpecialName]
        public unsafe static void ElementAssign(NativeStructThree* target, NativeStructThree* source)
        {
            Module1.AssignDataBlock(target, source);
        }
    }

    [MiscellaneousBits(64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    internal struct NativeStructFour
    {
        [SpecialName]
        public unsafe static void ValueAssign(NativeStructFour* target, NativeStructFour* source)
        {
            Module1.AssignByteArray(target, source);
        }
    }
}
