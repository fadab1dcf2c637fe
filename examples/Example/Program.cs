/*
 * Shows ILInstr equality from outside the library. An I_call pair shares one ILMethodSpec and
 * holds separate but equal var-args arrays, and an I_ldc pair differs only in its constant. A
 * Hashtable's StructuralEqualityComparer sends hashing to GetHashCode(comp) and key matching to
 * Equals(object, comp).
 */
#nullable disable

namespace ProviderImplementation.ProvidedTypes.AssemblyReader.Example
{
    using System;
    using System.Collections;
    using Microsoft.FSharp.Core;

    // Builds a few instructions and runs the library's three jobs on an equal and an unequal pair.
    internal static class Program
    {
        private static void Main()
        {
            var spec = new ILMethodSpec();
            // A local function, so every call builds a new array; call and sameCall count as equal
            // only because their arrays are compared by content.
            FSharpOption<ILType[]> VarArgs() => FSharpOption<ILType[]>.Some(new[] { new ILType("System.Int32") });
            var call = new ILInstr.I_call(ILTailcall.Normalcall, spec, VarArgs());
            var sameCall = new ILInstr.I_call(ILTailcall.Normalcall, spec, VarArgs());
            var ldc = new ILInstr.I_ldc(ILBasicType.DT_I4, new ILConst(42));
            var otherLdc = new ILInstr.I_ldc(ILBasicType.DT_I4, new ILConst(7));
            var instrs = new ILInstr[]
            {
                new ILInstr(0), new ILInstr(0), new ILInstr.I_ldarg(0), new ILInstr.I_ldstr("hello"), call, sameCall,
                ldc, otherLdc,
            };
            // F# generic equality, under which a NaN is unequal to itself, whereas the
            // single-argument Equals below uses the ER comparer.
            var comp = LanguagePrimitives.GenericEqualityComparer;

            Console.WriteLine($"I_call vs I_call, same spec and var-args, Equals(object, comp): {call.Equals(sameCall, comp)}");
            Console.WriteLine($"I_call vs I_call, same spec and var-args, Equals(ILInstr): {call.Equals(sameCall)}");
            Console.WriteLine($"I_ldc 42 vs I_ldc 7, Equals(object, comp): {ldc.Equals(otherLdc, comp)}");
            Console.WriteLine($"I_ldc 42 vs I_ldc 7, Equals(ILInstr): {ldc.Equals(otherLdc)}");

            // An equal key overwrites the earlier entry, so Count is the number of distinct
            // instructions: 8 in, with ILInstr(0) twice and call equal to sameCall, leaves 6.
            var set = new Hashtable(StructuralComparisons.StructuralEqualityComparer);
            foreach (var i in instrs)
                set[i] = i;
            Console.WriteLine($"of {instrs.Length} instructions (two equal pairs), a structural set keeps {set.Count}");
        }
    }
}
