/*
 * Defines the operands that ILInstr compares, each with only the equality it needs. Enums go
 * through the passed comparer, small records add an Equals(object, comp) overload, and spec
 * classes keep reference equality. The comparer matters only where an operand forwards it: ILToken
 * and ILArrayShape hand it to F# generic equality and ILConst to comp.Equals, while ILType ignores
 * it.
 */
#nullable disable

namespace ProviderImplementation.ProvidedTypes.AssemblyReader
{
    using System;
    using System.Collections;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.LanguagePrimitives;

    // The operands that ILInstr's equality compares, with only what it calls.
    internal enum ILBasicType { DT_R, DT_I1, DT_U1, DT_I2, DT_U2, DT_I4, DT_U4, DT_I8, DT_U8, DT_R4, DT_R8, DT_I, DT_U, DT_REF }

    internal enum ILAlignment { Aligned, Unaligned1, Unaligned2, Unaligned4 }

    internal enum ILVolatility { Volatile, Nonvolatile }

    internal enum ILReadonly { ReadonlyAddress, NormalAddress }

    internal enum ILTailcall { Tailcall, Normalcall }

    internal enum ILComparisonInstr
    {
        I_beq, I_bge, I_bge_un, I_bgt, I_bgt_un, I_ble, I_ble_un, I_blt, I_blt_un, I_bne_un, I_brfalse, I_brtrue
    }

    /// <summary>
    /// An enum has no Equals(T, IEqualityComparer), so this extension binds instead and boxes both
    /// values into comp.Equals.
    /// </summary>
    internal static class ILEnumEquality
    {
        // ILInstr calls x.Equals(y, comp) on its data-less operands, as on a union without data.
        public static bool Equals<T>(this T x, T y, IEqualityComparer comp) where T : struct, Enum => comp.Equals(x, y);
    }

    // A constant: a boxed int, long, float or double.
    internal record ILConst(object Value)
    {
        /// <summary>
        /// Boxed values of different types differ, so ILConst(1) and ILConst(1L) are unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is ILConst c && comp.Equals(Value, c.Value);
    }

    // A type, known by its qualified name.
    internal record ILType(string QualifiedName)
    {
        /// <summary>
        /// Ordinal name comparison that ignores comp; two null names count as equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ILType t && String.Equals(QualifiedName, t.QualifiedName);
    }

    // What ldtoken names: an ILType, an ILMethodSpec or an ILFieldSpec.
    internal record ILToken(object Item)
    {
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ILToken t && HashCompare.GenericEqualityWithComparerIntrinsic(comp, Item, t.Item);
    }

    // Per dimension an optional lower bound and an optional size.
    internal record ILArrayShape(FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>> Dims)
    {
        /// <summary>
        /// F# lists, tuples and options compare element by element with comp, so a Some(3) size
        /// differs from None.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ILArrayShape s && HashCompare.GenericEqualityWithComparerIntrinsic(comp, Dims, s.Dims);
    }

    // Compared only by generic equality, that is by reference.
    internal class ILMethodSpec { }

    internal class ILFieldSpec { }

    internal class ILCallingSignature { }
}
