/*
 * Checks ILInstr equality from three sides: the comparer-taking Equals across operand kinds, the
 * IEquatable Equals, and a Hashtable whose hash must agree with equality. Comparisons run through
 * StructuralEqualityComparer, which calls ILInstr's IStructuralEquatable members with itself as
 * the comparer. Method specs are shared instances, so only the intended operand differs.
 */
#nullable disable

namespace ProviderImplementation.ProvidedTypes.AssemblyReader.Tests
{
    using System;
    using System.Collections;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Xunit;

    public class ILInstrTests
    {
        static readonly IEqualityComparer Structural = StructuralComparisons.StructuralEqualityComparer;

        /// <summary>
        /// Builds a new array on each call, so equal var-args never share an instance and must
        /// match by content.
        /// </summary>
        static FSharpOption<ILType[]> VarArgs(string name) => FSharpOption<ILType[]>.Some(new[] { new ILType(name) });

        /// <summary>
        /// One dimension with lower bound Some(0) and the given size.
        /// </summary>
        static ILArrayShape Shape(FSharpOption<int> size) =>
            new(ListModule.OfArray(new[] { Tuple.Create(FSharpOption<int>.Some(0), size) }));

        [Fact]
        public void EqualsUnderComparerComparesEachKindOfOperand()
        {
            // Shared by the equal pairs because specs match only by reference; the I_jmp row
            // builds a second spec to get an unequal one.
            var m = new ILMethodSpec();
            var none = FSharpOption<ILType[]>.None;
            // each row: an instruction, one equal to it, one that differs in an operand
            var rows = new (ILInstr, ILInstr, ILInstr)[]
            {
                (new ILInstr.I_ldarg(1), new ILInstr.I_ldarg(1), new ILInstr.I_ldarg(2)),
                (new ILInstr.I_ldstr("a"), new ILInstr.I_ldstr("a"), new ILInstr.I_ldstr("b")),
                (new ILInstr.I_switch(ListModule.OfArray(new[] { 1, 2 })),
                 new ILInstr.I_switch(ListModule.OfArray(new[] { 1, 2 })),
                 new ILInstr.I_switch(ListModule.OfArray(new[] { 1, 3 }))),
                (new ILInstr.I_ldind(ILAlignment.Aligned, ILVolatility.Volatile, ILBasicType.DT_I4),
                 new ILInstr.I_ldind(ILAlignment.Aligned, ILVolatility.Volatile, ILBasicType.DT_I4),
                 new ILInstr.I_ldind(ILAlignment.Aligned, ILVolatility.Nonvolatile, ILBasicType.DT_I4)),
                (new ILInstr.I_ldc(ILBasicType.DT_I4, new ILConst(1)), new ILInstr.I_ldc(ILBasicType.DT_I4, new ILConst(1)),
                 new ILInstr.I_ldc(ILBasicType.DT_I4, new ILConst(1L))),
                (new ILInstr.I_box(new ILType("System.Int32")), new ILInstr.I_box(new ILType("System.Int32")),
                 new ILInstr.I_box(new ILType("System.Int64"))),
                (new ILInstr.I_ldtoken(new ILToken(new ILType("A"))), new ILInstr.I_ldtoken(new ILToken(new ILType("A"))),
                 new ILInstr.I_ldtoken(new ILToken(m))),
                (new ILInstr.I_newarr(Shape(FSharpOption<int>.Some(3)), new ILType("A")),
                 new ILInstr.I_newarr(Shape(FSharpOption<int>.Some(3)), new ILType("A")),
                 new ILInstr.I_newarr(Shape(FSharpOption<int>.None), new ILType("A"))),
                (new ILInstr.I_call(ILTailcall.Normalcall, m, VarArgs("A")),
                 new ILInstr.I_call(ILTailcall.Normalcall, m, VarArgs("A")),
                 new ILInstr.I_call(ILTailcall.Normalcall, m, VarArgs("B"))),
                (new ILInstr.I_newobj(m, none), new ILInstr.I_newobj(m, none), new ILInstr.I_newobj(m, VarArgs("A"))),
                (new ILInstr.I_jmp(m), new ILInstr.I_jmp(m), new ILInstr.I_jmp(new ILMethodSpec())),
            };
            // The messages name the case's class, since every row runs inside one test.
            foreach (var (a, same, other) in rows)
            {
                Assert.True(a.Equals(same, Structural), $"{a.GetType().Name} equal");
                Assert.False(a.Equals(other, Structural), $"{a.GetType().Name} unequal");
            }
        }

        [Fact]
        public void EquatableEqualsComparesStructurally()
        {
            var m = new ILMethodSpec();
            // Typed as ILInstr, yet the argument still binds to Equals(ILInstr), which uses the ER
            // comparer.
            ILInstr call = new ILInstr.I_callvirt(ILTailcall.Tailcall, m, VarArgs("A"));

            Assert.True(call.Equals(new ILInstr.I_callvirt(ILTailcall.Tailcall, m, VarArgs("A"))));
            // Differs from the first only in the tailcall flag.
            Assert.False(call.Equals(new ILInstr.I_callvirt(ILTailcall.Normalcall, m, VarArgs("A"))));
        }

        [Fact]
        public void HashAgreesWithEquality()
        {
            // All three keys hash to tag 65, so the table tells them apart by Equals alone: the
            // two "a" strings merge, leaving 2.
            var set = new Hashtable(Structural);
            foreach (var i in new ILInstr[] { new ILInstr.I_ldstr("a"), new ILInstr.I_ldstr("a"), new ILInstr.I_ldstr("b") })
                set[i] = i;

            Assert.Equal(2, set.Count);
        }

        [Fact]
        public void CaseAndNullBranches()
        {
            // Same operand, different case: tags 35 and 38 must keep them apart.
            Assert.False(new ILInstr.I_ldarg(1).Equals(new ILInstr.I_ldloc(1), Structural));
            // A null argument must give false rather than throw.
            Assert.False(new ILInstr.I_ldarg(1).Equals(null, Structural));
            // A data-less case has only its tag, so two ILInstr(0) are equal.
            Assert.True(new ILInstr(0).Equals(new ILInstr(0), Structural));
        }
    }
}
