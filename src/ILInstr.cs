/*
 * Gives every IL instruction a fixed integer case number. Each case with operands gets a nested
 * subclass that passes its number to the base constructor and keeps each operand in a readonly
 * field. Tags run from 0 to 94 with no gaps between the data-less list and the nested classes, so
 * each number names exactly one case and a new case needs an unused number. Hashing looks only at
 * the tag, while the one-argument Equals hands off to the comparer-taking overload, so both entry
 * points share one comparison.
 */
#nullable disable

namespace ProviderImplementation.ProvidedTypes.AssemblyReader
{
    using System.Collections;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    // The other half of ILInstr: its tag, one nested class per case that carries data, and the
    // members that IEquatable<ILInstr> and IStructuralEquatable ask for. A case without data
    // (tags 0-10, 14-33, 47, 54-56, 58, 84, 86, 88-90) is a plain ILInstr made with its tag.
    internal partial class ILInstr(int tag)
    {
        /// <summary>
        /// Set once from the constructor argument; a nested case passes a literal, and a data-less
        /// case is a plain ILInstr built with its number, e.g. new ILInstr(0).
        /// </summary>
        internal readonly int _tag = tag;

        public int Tag => _tag;

        /// <summary>
        /// Passes the F# ER comparer, under which a NaN equals itself, so an operand that defers to
        /// the comparer, as ILConst does, treats NaN constants as equal here though
        /// GenericEqualityComparer would not; hashes stay consistent because GetHashCode ignores
        /// its comparer.
        /// </summary>
        public bool Equals(ILInstr obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        // Equal instructions always share a case, so the tag is hash enough.
        public int GetHashCode(IEqualityComparer comp) => _tag;

        /// <summary>
        /// Tags 11 to 13 each hold one basic type and differ only in tag, so I_conv(DT_I4) and
        /// I_conv_ovf(DT_I4) are different cases.
        /// </summary>
        internal class I_conv(ILBasicType item) : ILInstr(11) { internal readonly ILBasicType item = item; }
        internal class I_conv_ovf(ILBasicType item) : ILInstr(12) { internal readonly ILBasicType item = item; }
        internal class I_conv_ovf_un(ILBasicType item) : ILInstr(13) { internal readonly ILBasicType item = item; }

        /// <summary>
        /// Tag 34; the constant keeps its boxed type, so under DT_I4 an ILConst(1) and an
        /// ILConst(1L) make different instructions although the numbers match.
        /// </summary>
        internal class I_ldc(ILBasicType item1, ILConst item2) : ILInstr(34)
        {
            internal readonly ILBasicType item1 = item1;
            internal readonly ILConst item2 = item2;
        }

        /// <summary>
        /// Single-int cases compare that int by value; an I_ldarg and an I_ldloc with the same int
        /// still differ by tag.
        /// </summary>
        internal class I_ldarg(int item) : ILInstr(35) { internal readonly int item = item; }
        internal class I_ldarga(int item) : ILInstr(36) { internal readonly int item = item; }

        internal class I_ldind(ILAlignment item1, ILVolatility item2, ILBasicType item3) : ILInstr(37)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
            internal readonly ILBasicType item3 = item3;
        }

        internal class I_ldloc(int item) : ILInstr(38) { internal readonly int item = item; }
        internal class I_ldloca(int item) : ILInstr(39) { internal readonly int item = item; }
        internal class I_starg(int item) : ILInstr(40) { internal readonly int item = item; }

        internal class I_stind(ILAlignment item1, ILVolatility item2, ILBasicType item3) : ILInstr(41)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
            internal readonly ILBasicType item3 = item3;
        }

        internal class I_stloc(int item) : ILInstr(42) { internal readonly int item = item; }
        internal class I_br(int item) : ILInstr(43) { internal readonly int item = item; }
        /// <summary>
        /// ILMethodSpec has no equality of its own, so two jumps match only when they hold the same
        /// spec instance.
        /// </summary>
        internal class I_jmp(ILMethodSpec item) : ILInstr(44) { internal readonly ILMethodSpec item = item; }

        internal class I_brcmp(ILComparisonInstr item1, int item2) : ILInstr(45)
        {
            internal readonly ILComparisonInstr item1 = item1;
            internal readonly int item2 = item2;
        }

        /// <summary>
        /// The int list is compared element by element in order, so [1; 2] and [1; 3] differ.
        /// </summary>
        internal class I_switch(FSharpList<int> item) : ILInstr(46) { internal readonly FSharpList<int> item = item; }

        /// <summary>
        /// Tags 48 and 49 carry the same three operands; item3 is an option of an ILType array,
        /// where None differs from Some and two Some arrays match when their type names match
        /// pairwise.
        /// </summary>
        internal class I_call(ILTailcall item1, ILMethodSpec item2, FSharpOption<ILType[]> item3) : ILInstr(48)
        {
            internal readonly ILTailcall item1 = item1;
            internal readonly ILMethodSpec item2 = item2;
            internal readonly FSharpOption<ILType[]> item3 = item3;
        }

        /// <summary>
        /// Same layout as I_call but tag 49, so a call and a callvirt with identical operands are
        /// unequal.
        /// </summary>
        internal class I_callvirt(ILTailcall item1, ILMethodSpec item2, FSharpOption<ILType[]> item3) : ILInstr(49)
        {
            internal readonly ILTailcall item1 = item1;
            internal readonly ILMethodSpec item2 = item2;
            internal readonly FSharpOption<ILType[]> item3 = item3;
        }

        /// <summary>
        /// The only call case with four operands: the constraint ILType sits between the tailcall
        /// flag and the spec, and the var-args option moves to item4.
        /// </summary>
        internal class I_callconstraint(ILTailcall item1, ILType item2, ILMethodSpec item3, FSharpOption<ILType[]> item4)
            : ILInstr(50)
        {
            internal readonly ILTailcall item1 = item1;
            internal readonly ILType item2 = item2;
            internal readonly ILMethodSpec item3 = item3;
            internal readonly FSharpOption<ILType[]> item4 = item4;
        }

        /// <summary>
        /// Like I_call, but the target is an ILCallingSignature, which also matches only by
        /// reference.
        /// </summary>
        internal class I_calli(ILTailcall item1, ILCallingSignature item2, FSharpOption<ILType[]> item3) : ILInstr(51)
        {
            internal readonly ILTailcall item1 = item1;
            internal readonly ILCallingSignature item2 = item2;
            internal readonly FSharpOption<ILType[]> item3 = item3;
        }

        internal class I_ldftn(ILMethodSpec item) : ILInstr(52) { internal readonly ILMethodSpec item = item; }

        /// <summary>
        /// Tag 53 keeps the spec and var-args option without a tailcall flag; I_newobj(m, None) and
        /// I_newobj(m, Some(...)) are unequal.
        /// </summary>
        internal class I_newobj(ILMethodSpec item1, FSharpOption<ILType[]> item2) : ILInstr(53)
        {
            internal readonly ILMethodSpec item1 = item1;
            internal readonly FSharpOption<ILType[]> item2 = item2;
        }

        internal class I_leave(int item) : ILInstr(57) { internal readonly int item = item; }

        /// <summary>
        /// Tags 59 to 64 each end in an ILFieldSpec, which matches only the same instance; only
        /// I_ldfld and I_stfld also carry an alignment.
        /// </summary>
        internal class I_ldsfld(ILVolatility item1, ILFieldSpec item2) : ILInstr(59)
        {
            internal readonly ILVolatility item1 = item1;
            internal readonly ILFieldSpec item2 = item2;
        }

        internal class I_ldfld(ILAlignment item1, ILVolatility item2, ILFieldSpec item3) : ILInstr(60)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
            internal readonly ILFieldSpec item3 = item3;
        }

        internal class I_ldsflda(ILFieldSpec item) : ILInstr(61) { internal readonly ILFieldSpec item = item; }
        internal class I_ldflda(ILFieldSpec item) : ILInstr(62) { internal readonly ILFieldSpec item = item; }

        internal class I_stsfld(ILVolatility item1, ILFieldSpec item2) : ILInstr(63)
        {
            internal readonly ILVolatility item1 = item1;
            internal readonly ILFieldSpec item2 = item2;
        }

        internal class I_stfld(ILAlignment item1, ILVolatility item2, ILFieldSpec item3) : ILInstr(64)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
            internal readonly ILFieldSpec item3 = item3;
        }

        /// <summary>
        /// The string is compared by value, so two separately built "a" operands are equal.
        /// </summary>
        internal class I_ldstr(string item) : ILInstr(65) { internal readonly string item = item; }
        internal class I_isinst(ILType item) : ILInstr(66) { internal readonly ILType item = item; }
        internal class I_castclass(ILType item) : ILInstr(67) { internal readonly ILType item = item; }
        /// <summary>
        /// The token may wrap an ILType, ILMethodSpec or ILFieldSpec; an ILType token and an
        /// ILMethodSpec token are unequal.
        /// </summary>
        internal class I_ldtoken(ILToken item) : ILInstr(68) { internal readonly ILToken item = item; }
        internal class I_ldvirtftn(ILMethodSpec item) : ILInstr(69) { internal readonly ILMethodSpec item = item; }
        internal class I_cpobj(ILType item) : ILInstr(70) { internal readonly ILType item = item; }
        internal class I_initobj(ILType item) : ILInstr(71) { internal readonly ILType item = item; }

        /// <summary>
        /// I_ldobj and I_stobj follow the I_ldind and I_stind layout but name the value by ILType
        /// instead of ILBasicType.
        /// </summary>
        internal class I_ldobj(ILAlignment item1, ILVolatility item2, ILType item3) : ILInstr(72)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
            internal readonly ILType item3 = item3;
        }

        internal class I_stobj(ILAlignment item1, ILVolatility item2, ILType item3) : ILInstr(73)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
            internal readonly ILType item3 = item3;
        }

        internal class I_box(ILType item) : ILInstr(74) { internal readonly ILType item = item; }
        internal class I_unbox(ILType item) : ILInstr(75) { internal readonly ILType item = item; }
        internal class I_unbox_any(ILType item) : ILInstr(76) { internal readonly ILType item = item; }
        internal class I_sizeof(ILType item) : ILInstr(77) { internal readonly ILType item = item; }
        internal class I_ldelem(ILBasicType item) : ILInstr(78) { internal readonly ILBasicType item = item; }
        internal class I_stelem(ILBasicType item) : ILInstr(79) { internal readonly ILBasicType item = item; }

        /// <summary>
        /// The only case holding an ILReadonly; its shape is compared dimension by dimension, so a
        /// size of 3 and no size differ.
        /// </summary>
        internal class I_ldelema(ILReadonly item1, ILArrayShape item2, ILType item3) : ILInstr(80)
        {
            internal readonly ILReadonly item1 = item1;
            internal readonly ILArrayShape item2 = item2;
            internal readonly ILType item3 = item3;
        }

        /// <summary>
        /// Tags 81 to 83 share an (ILArrayShape, ILType) layout and differ only in tag.
        /// </summary>
        internal class I_ldelem_any(ILArrayShape item1, ILType item2) : ILInstr(81)
        {
            internal readonly ILArrayShape item1 = item1;
            internal readonly ILType item2 = item2;
        }

        internal class I_stelem_any(ILArrayShape item1, ILType item2) : ILInstr(82)
        {
            internal readonly ILArrayShape item1 = item1;
            internal readonly ILType item2 = item2;
        }

        internal class I_newarr(ILArrayShape item1, ILType item2) : ILInstr(83)
        {
            internal readonly ILArrayShape item1 = item1;
            internal readonly ILType item2 = item2;
        }

        /// <summary>
        /// Tags 85 and 87 carry one ILType; the numbers 84 and 86 between them belong to data-less
        /// cases.
        /// </summary>
        internal class I_mkrefany(ILType item) : ILInstr(85) { internal readonly ILType item = item; }
        internal class I_refanyval(ILType item) : ILInstr(87) { internal readonly ILType item = item; }

        /// <summary>
        /// Tags 91 and 92 hold only alignment and volatility, with no type operand.
        /// </summary>
        internal class I_cpblk(ILAlignment item1, ILVolatility item2) : ILInstr(91)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
        }

        internal class I_initblk(ILAlignment item1, ILVolatility item2) : ILInstr(92)
        {
            internal readonly ILAlignment item1 = item1;
            internal readonly ILVolatility item2 = item2;
        }

        /// <summary>
        /// Tags 93 and 94 close the numbering; no case uses a higher tag.
        /// </summary>
        internal class EI_ilzero(ILType item) : ILInstr(93) { internal readonly ILType item = item; }

        internal class EI_ldlen_multi(int item1, int item2) : ILInstr(94)
        {
            internal readonly int item1 = item1;
            internal readonly int item2 = item2;
        }
    }
}
