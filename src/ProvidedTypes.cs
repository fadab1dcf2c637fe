/*
 * Gives the ILInstr union a structural equality that uses a caller-supplied IEqualityComparer. Two
 * instructions are first matched on their case tag. Only when the tags agree does a switch on Tag
 * compare the fields of that case, left to right, and the && chains stop at the first mismatch.
 * Integer-like fields use ==, strings use String.Equals, and nested values use their own
 * Equals(object, IEqualityComparer). Method specs, field specs, calling signatures and optional
 * type arrays go through F# generic equality with the same comparer, and tags the switch does not
 * list are equal by tag alone.
 */
#nullable disable

namespace ProviderImplementation.ProvidedTypes.AssemblyReader
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.LanguagePrimitives;

    internal partial class ILInstr : IEquatable<ILInstr>, IStructuralEquatable
    {
        /// <summary>
        /// Implements IStructuralEquatable.Equals, the overload that F# generic equality reaches
        /// when it passes a comparer. comp is handed to every nested comparison, so the whole
        /// instruction is compared under one comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if ((this != null))
            {
                // Any object that is not an ILInstr, including null, becomes null here, and the
                // method then returns false below.
                var y = obj as ILInstr;

                if ((y != null))
                {
                    // _tag tells which union case an instance is, and CompareTo returns zero only
                    // for the same case. For example, I_conv (tag 11) against I_conv_ovf (tag 12)
                    // gives a non-zero result, so the instructions are unequal whatever their
                    // items hold.
                    var compareTags = this._tag.CompareTo(y._tag);
                    if ((compareTags == 0))
                    {
                        // The casts of y below depend on the tag check above: equal tags mean y is
                        // the same case as this.
                        switch (this.Tag)
                        {
                            // Each of the three conversion cases carries one item, which is
                            // compared by its own Equals with comp passed down.
                            case 11: // ILInstr.I_conv
                                return
                                    ((ILInstr.I_conv)this).item.Equals(((ILInstr.I_conv)y).item, comp);
                            case 12: // ILInstr.I_conv_ovf
                                return
                                    ((ILInstr.I_conv_ovf)this).item.Equals(((ILInstr.I_conv_ovf)y).item, comp);
                            case 13: // ILInstr.I_conv_ovf_un
                                return
                                    ((ILInstr.I_conv_ovf_un)this).item.Equals(((ILInstr.I_conv_ovf_un)y).item, comp);
                            // Both items must match, and && skips the second comparison when the
                            // first already differs.
                            case 34: // ILInstr.I_ldc
                                return
                                    (((ILInstr.I_ldc)this).item1.Equals(((ILInstr.I_ldc)y).item1, comp) &&
                                     (((ILInstr.I_ldc)this).item2.Equals(((ILInstr.I_ldc)y).item2, comp)));
                            // The argument cases hold a value compared with ==. So I_ldarg with
                            // item 3 equals another I_ldarg with item 3 and differs from I_ldarg
                            // with item 4.
                            case 35: // ILInstr.I_ldarg
                                return
                                    (((ILInstr.I_ldarg)this).item == ((ILInstr.I_ldarg)y).item);
                            case 36: // ILInstr.I_ldarga
                                return
                                    (((ILInstr.I_ldarga)this).item == ((ILInstr.I_ldarga)y).item);
                            // The three items are all compared structurally with comp. The nested
                            // && chain checks item1 first, then item2, then item3.
                            case 37: // ILInstr.I_ldind
                                return
                                    ((((ILInstr.I_ldind)this).item1.Equals(((ILInstr.I_ldind)y).item1, comp) &&
                                      (((ILInstr.I_ldind)this).item2.Equals(((ILInstr.I_ldind)y).item2, comp))) &&
                                     (((ILInstr.I_ldind)this).item3.Equals(((ILInstr.I_ldind)y).item3, comp)));
                            // Local loads and local addresses follow the same == rule as
                            // arguments.
                            case 38: // ILInstr.I_ldloc
                                return
                                    (((ILInstr.I_ldloc)this).item == ((ILInstr.I_ldloc)y).item);
                            case 39: // ILInstr.I_ldloca
                                return
                                    (((ILInstr.I_ldloca)this).item == ((ILInstr.I_ldloca)y).item);
                            case 40: // ILInstr.I_starg
                                return
                                    (((ILInstr.I_starg)this).item == ((ILInstr.I_starg)y).item);
                            // This case has the same three-item structural shape as I_ldind.
                            case 41: // ILInstr.I_stind
                                return
                                    ((((ILInstr.I_stind)this).item1.Equals(((ILInstr.I_stind)y).item1, comp) &&
                                      (((ILInstr.I_stind)this).item2.Equals(((ILInstr.I_stind)y).item2, comp))) &&
                                     (((ILInstr.I_stind)this).item3.Equals(((ILInstr.I_stind)y).item3, comp)));
                            case 42: // ILInstr.I_stloc
                                return
                                    (((ILInstr.I_stloc)this).item == ((ILInstr.I_stloc)y).item);
                            // The branch target is compared with ==, as I_leave does further down.
                            case 43: // ILInstr.I_br
                                return
                                    (((ILInstr.I_br)this).item == ((ILInstr.I_br)y).item);
                            // The method spec goes through F# generic equality rather than a
                            // direct Equals call. That entry point accepts null operands and
                            // dispatches through comp.
                            case 44: // ILInstr.I_jmp
                                return
                                    HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                        ((ILInstr.I_jmp)this).item, ((ILInstr.I_jmp)y).item);
                            // This is a mixed comparison: item1 uses structural Equals, while
                            // item2 is compared with ==, the same way I_br compares its item.
                            case 45: // ILInstr.I_brcmp
                                return
                                    ((((ILInstr.I_brcmp)this).item1.Equals(((ILInstr.I_brcmp)y).item1, comp)) &&
                                     (((ILInstr.I_brcmp)this).item2 == ((ILInstr.I_brcmp)y).item2));
                            // The single item's Equals receives comp, so the whole value it holds
                            // is compared structurally.
                            case 46: // ILInstr.I_switch
                                return
                                    ((((ILInstr.I_switch)this).item.Equals(((ILInstr.I_switch)y).item,
                                        comp)));
                            // A call compares three parts in order: item1 structurally, the
                            // ILMethodSpec through generic equality, then the optional ILType
                            // arrays. F# represents None as null, so calling Equals on it directly
                            // could throw. Generic equality handles both None and Some and
                            // compares the arrays inside element by element.
                            case 48: // ILInstr.I_call
                                return
                                    ((((ILInstr.I_call)this).item1.Equals(((ILInstr.I_call)y).item1, comp)) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                         ((ILInstr.I_call)this).item2, ((ILInstr.I_call)y).item2))) &&
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ILType[]>>(
                                        comp,
                                        ((ILInstr.I_call)this).item3, ((ILInstr.I_call)y).item3));
                            // Virtual calls use exactly the same three-part comparison as I_call.
                            case 49: // ILInstr.I_callvirt
                                return
                                    ((((ILInstr.I_callvirt)this).item1.Equals(((ILInstr.I_callvirt)y).item1, comp)) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                         ((ILInstr.I_callvirt)this).item2, ((ILInstr.I_callvirt)y).item2))) &&
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ILType[]>>(
                                        comp,
                                        ((ILInstr.I_callvirt)this).item3, ((ILInstr.I_callvirt)y).item3));
                            // There are four parts, compared in order: item1 and item2
                            // structurally, then the method spec, then the optional type arrays.
                            // Any false ends the chain early.
                            case 50: // ILInstr.I_callconstraint
                                return
                                    (((((ILInstr.I_callconstraint)this).item1.Equals(((ILInstr.I_callconstraint)y).item1,
                                           comp)) &&
                                       (((ILInstr.I_callconstraint)this).item2.Equals(((ILInstr.I_callconstraint)y).item2,
                                           comp))) &&
                                      (HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                          ((ILInstr.I_callconstraint)this).item3, ((ILInstr.I_callconstraint)y).item3))) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ILType[]>>(
                                         comp,
                                         ((ILInstr.I_callconstraint)this).item4, ((ILInstr.I_callconstraint)y).item4));
                            // Like I_call, except that the middle part is an ILCallingSignature
                            // compared through generic equality instead of a method spec.
                            case 51: // ILInstr.I_calli
                                return
                                    ((((ILInstr.I_calli)this).item1.Equals(((ILInstr.I_calli)y).item1, comp)) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILCallingSignature>(comp,
                                         ((ILInstr.I_calli)this).item2, ((ILInstr.I_calli)y).item2))) &&
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ILType[]>>(
                                        comp,
                                        ((ILInstr.I_calli)this).item3, ((ILInstr.I_calli)y).item3));
                            // Loading a function pointer carries only the method spec.
                            case 52: // ILInstr.I_ldftn
                                return
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                        ((ILInstr.I_ldftn)this).item, ((ILInstr.I_ldftn)y).item));
                            // The method spec comes first, followed by the optional type arrays.
                            // There is no leading item compared by its own Equals here.
                            case 53: // ILInstr.I_newobj
                                return
                                    ((HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                         ((ILInstr.I_newobj)this).item1, ((ILInstr.I_newobj)y).item1)) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ILType[]>>(
                                         comp,
                                         ((ILInstr.I_newobj)this).item2, ((ILInstr.I_newobj)y).item2)));
                            // The leave target is compared with ==, like the branch cases.
                            case 57: // ILInstr.I_leave
                                return
                                    (((ILInstr.I_leave)this).item == ((ILInstr.I_leave)y).item);
                            // The static field cases pair an item compared structurally with an
                            // ILFieldSpec compared through generic equality. I_ldfld and I_stfld
                            // add one more structural item in front.
                            case 59: // ILInstr.I_ldsfld
                                return
                                    ((((ILInstr.I_ldsfld)this).item1.Equals(((ILInstr.I_ldsfld)y).item1, comp)) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILFieldSpec>(comp,
                                         ((ILInstr.I_ldsfld)this).item2, ((ILInstr.I_ldsfld)y).item2)));
                            case 60: // ILInstr.I_ldfld
                                return
                                    (((((ILInstr.I_ldfld)this).item1.Equals(((ILInstr.I_ldfld)y).item1, comp)) &&
                                       (((ILInstr.I_ldfld)this).item2.Equals(((ILInstr.I_ldfld)y).item2, comp))) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILFieldSpec>(comp,
                                         ((ILInstr.I_ldfld)this).item3, ((ILInstr.I_ldfld)y).item3)));
                            // The field address cases hold only the field spec.
                            case 61: // ILInstr.I_ldsflda
                                return
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<ILFieldSpec>(comp,
                                        ((ILInstr.I_ldsflda)this).item, ((ILInstr.I_ldsflda)y).item));
                            case 62: // ILInstr.I_ldflda
                                return
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<ILFieldSpec>(comp,
                                        ((ILInstr.I_ldflda)this).item, ((ILInstr.I_ldflda)y).item));
                            case 63: // ILInstr.I_stsfld
                                return
                                    ((((ILInstr.I_stsfld)this).item1.Equals(((ILInstr.I_stsfld)y).item1, comp)) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILFieldSpec>(comp,
                                         ((ILInstr.I_stsfld)this).item2, ((ILInstr.I_stsfld)y).item2)));
                            case 64: // ILInstr.I_stfld
                                return
                                    (((((ILInstr.I_stfld)this).item1.Equals(((ILInstr.I_stfld)y).item1, comp)) &&
                                       (((ILInstr.I_stfld)this).item2.Equals(((ILInstr.I_stfld)y).item2, comp))) &&
                                     (HashCompare.GenericEqualityWithComparerIntrinsic<ILFieldSpec>(comp,
                                         ((ILInstr.I_stfld)this).item3, ((ILInstr.I_stfld)y).item3)));
                            // The static String.Equals accepts null operands, so two null items
                            // count as equal. comp plays no part in this case.
                            case 65: // ILInstr.I_ldstr
                                return
                                    (String.Equals(((ILInstr.I_ldstr)this).item, ((ILInstr.I_ldstr)y).item));
                            // From here on, each type-operand case carries one item compared by
                            // its own Equals with comp.
                            case 66: // ILInstr.I_isinst
                                return
                                    (((ILInstr.I_isinst)this).item.Equals(((ILInstr.I_isinst)y).item, comp));
                            case 67: // ILInstr.I_castclass
                                return
                                    (((ILInstr.I_castclass)this).item.Equals(((ILInstr.I_castclass)y).item, comp));
                            case 68: // ILInstr.I_ldtoken
                                return
                                    (((ILInstr.I_ldtoken)this).item.Equals(((ILInstr.I_ldtoken)y).item, comp));
                            case 69: // ILInstr.I_ldvirtftn
                                return
                                    (HashCompare.GenericEqualityWithComparerIntrinsic<ILMethodSpec>(comp,
                                        ((ILInstr.I_ldvirtftn)this).item, ((ILInstr.I_ldvirtftn)y).item));
                            case 70: // ILInstr.I_cpobj
                                return
                                    (((ILInstr.I_cpobj)this).item.Equals(((ILInstr.I_cpobj)y).item, comp));
                            case 71: // ILInstr.I_initobj
                                return
                                    (((ILInstr.I_initobj)this).item.Equals(((ILInstr.I_initobj)y).item, comp));
                            // Object load and store carry three items, each compared structurally
                            // in turn.
                            case 72: // ILInstr.I_ldobj
                                return
                                    ((((ILInstr.I_ldobj)this).item1.Equals(((ILInstr.I_ldobj)y).item1, comp) &&
                                      (((ILInstr.I_ldobj)this).item2.Equals(((ILInstr.I_ldobj)y).item2, comp))) &&
                                     (((ILInstr.I_ldobj)this).item3.Equals(((ILInstr.I_ldobj)y).item3, comp)));
                            case 73: // ILInstr.I_stobj
                                return
                                    ((((ILInstr.I_stobj)this).item1.Equals(((ILInstr.I_stobj)y).item1, comp) &&
                                      (((ILInstr.I_stobj)this).item2.Equals(((ILInstr.I_stobj)y).item2, comp))) &&
                                     (((ILInstr.I_stobj)this).item3.Equals(((ILInstr.I_stobj)y).item3, comp)));
                            // Boxing and the two unboxing forms each compare their single item
                            // structurally.
                            case 74: // ILInstr.I_box
                                return
                                    (((ILInstr.I_box)this).item.Equals(((ILInstr.I_box)y).item, comp));
                            case 75: // ILInstr.I_unbox
                                return
                                    (((ILInstr.I_unbox)this).item.Equals(((ILInstr.I_unbox)y).item, comp));
                            case 76: // ILInstr.I_unbox_any
                                return
                                    (((ILInstr.I_unbox_any)this).item.Equals(((ILInstr.I_unbox_any)y).item, comp));
                            case 77: // ILInstr.I_sizeof
                                return
                                    (((ILInstr.I_sizeof)this).item.Equals(((ILInstr.I_sizeof)y).item, comp));
                            // Element load and store compare a single item structurally.
                            case 78: // ILInstr.I_ldelem
                                return
                                    (((ILInstr.I_ldelem)this).item.Equals(((ILInstr.I_ldelem)y).item, comp));
                            case 79: // ILInstr.I_stelem
                                return
                                    (((ILInstr.I_stelem)this).item.Equals(((ILInstr.I_stelem)y).item, comp));
                            // I_ldelema carries three items, compared in order like I_ldobj.
                            case 80: // ILInstr.I_ldelema
                                return
                                    ((((ILInstr.I_ldelema)this).item1.Equals(((ILInstr.I_ldelema)y).item1, comp) &&
                                      (((ILInstr.I_ldelema)this).item2.Equals(((ILInstr.I_ldelema)y).item2, comp))) &&
                                     (((ILInstr.I_ldelema)this).item3.Equals(((ILInstr.I_ldelema)y).item3, comp)));
                            // Each two-item element case compares item1 and then item2
                            // structurally.
                            case 81: // ILInstr.I_ldelem_any
                                return
                                    ((((ILInstr.I_ldelem_any)this).item1.Equals(((ILInstr.I_ldelem_any)y).item1, comp)) &&
                                     (((ILInstr.I_ldelem_any)this).item2.Equals(((ILInstr.I_ldelem_any)y).item2, comp)));
                            case 82: // ILInstr.I_stelem_any
                                return
                                    ((((ILInstr.I_stelem_any)this).item1.Equals(((ILInstr.I_stelem_any)y).item1, comp)) &&
                                     (((ILInstr.I_stelem_any)this).item2.Equals(((ILInstr.I_stelem_any)y).item2, comp)));
                            // Array creation compares its two items structurally.
                            case 83: // ILInstr.I_newarr
                                return
                                    ((((ILInstr.I_newarr)this).item1.Equals(((ILInstr.I_newarr)y).item1, comp)) &&
                                     (((ILInstr.I_newarr)this).item2.Equals(((ILInstr.I_newarr)y).item2, comp)));
                            // I_mkrefany and I_refanyval each compare one item structurally.
                            case 85: // ILInstr.I_mkrefany
                                return
                                    (((ILInstr.I_mkrefany)this).item.Equals(((ILInstr.I_mkrefany)y).item, comp));
                            case 87: // ILInstr.I_refanyval
                                return
                                    (((ILInstr.I_refanyval)this).item.Equals(((ILInstr.I_refanyval)y).item, comp));
                            // Block copy and block init each compare two items structurally.
                            case 91: // ILInstr.I_cpblk
                                return
                                    ((((ILInstr.I_cpblk)this).item1.Equals(((ILInstr.I_cpblk)y).item1, comp)) &&
                                     (((ILInstr.I_cpblk)this).item2.Equals(((ILInstr.I_cpblk)y).item2, comp)));
                            case 92: // ILInstr.I_initblk
                                return
                                    ((((ILInstr.I_initblk)this).item1.Equals(((ILInstr.I_initblk)y).item1, comp)) &&
                                     (((ILInstr.I_initblk)this).item2.Equals(((ILInstr.I_initblk)y).item2, comp)));
                            // EI_ilzero carries a single item compared structurally.
                            case 93: // ILInstr.EI_ilzero
                                return
                                    (((ILInstr.EI_ilzero)this).item.Equals(((ILInstr.EI_ilzero)y).item, comp));
                            // Both items are compared with ==. For instance, items (0, 2) equal
                            // (0, 2) but not (0, 3).
                            case 94: // ILInstr.EI_ldlen_multi
                                return
                                    (((ILInstr.EI_ldlen_multi)this).item1 == ((ILInstr.EI_ldlen_multi)y).item1 &&
                                     ((ILInstr.EI_ldlen_multi)this).item2 == ((ILInstr.EI_ldlen_multi)y).item2);
                            // Every tag not listed, such as 47, 54 to 56, 58, 84 and 86, reaches
                            // here. Since the tags are already equal, such instructions count as
                            // equal without any field comparison.
                            default:
                                return true;
                        }
                    }

                    // Different tags mean different cases, and different cases are never equal.
                    return false;
                }

                // Reached when obj was null or was not an ILInstr.
                return false;
            }

            return obj == null;
        }
    }
}
