/*
 * Gives derived types copying and comparison over all their instance properties, public and
 * non-public, found by reflection. Clone builds a new object of the runtime type and fills it from
 * this one. RetornaClone copies property values from another object onto this one. Compare walks
 * the argument's properties against this instance's. All three look properties up by name on the
 * runtime type, so a subclass needs no code of its own. Each one rethrows any failure as a plain
 * Exception whose message comes from the inner exception when there is one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace CYVIREN.FrameWork.Biblioteca.Interfaces
{
    /// <summary>
    /// Although named like an interface, this is an abstract class. Clone calls
    /// Activator.CreateInstance with no arguments, so a subclass needs a public parameterless
    /// constructor.
    /// </summary>
    public abstract class IObjeto : ICloneable
    {
        /// <summary>
        /// Returns a new instance of the runtime type with every readable non-null property carried
        /// over. ICloneable values are cloned, other values are assigned by reference, and IList or
        /// IDictionary contents are cloned into the collection the new instance already holds (a
        /// list it lacks is created like the original's, and an array is copied).
        /// </summary>
        public object Clone()
        {
            try
            {
                // Because the runtime type is used, cloning a subclass yields that subclass.
                // Whatever its constructor sets stays in place for every property this loop does
                // not write.
                object clonedObject = Activator.CreateInstance(GetType());
                PropertyInfo[] objProperty = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                PropertyInfo[] clonedProperty = clonedObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (PropertyInfo p in objProperty)
                {
                    object value = null;
                    // A getter that throws, such as an indexer called with no arguments, skips
                    // only that property and does not end the clone.
                    try
                    {
                        value = p.GetValue(this, null);
                    }
                    catch
                    {
                        continue;
                    }
                    // Null values are not copied, so the clone keeps the constructor's value for
                    // those properties.
                    if (value != null)
                    {
                        PropertyInfo pClone = clonedObject.GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        // String implements IEnumerable, so string properties take the collection
                        // branch. They are not IList or IDictionary, so they reach the last
                        // fallback there and are set through ICloneable.
                        Type ienum = p.PropertyType.GetInterface("IEnumerable", true);
                        if (ienum == null)
                        {
                            Type iClone = p.PropertyType.GetInterface("ICloneable", true);
                            if (iClone != null)
                            {
                                ICloneable obj = (ICloneable)(value);
                                if ((pClone.CanWrite) && (obj != null))
                                {
                                    // For a string value, an empty one is not set, and the clone
                                    // keeps its constructor value.
                                    if (!obj.Equals(""))
                                        pClone.SetValue(clonedObject, obj.Clone(), null);
                                }
                            }
                            else
                            {
                                // Value types and non-cloneable references are assigned as they
                                // are, so a reference-type value ends up shared by both objects.
                                if (pClone.CanWrite)
                                {
                                    pClone.SetValue(clonedObject, p.GetValue(this, null), null);
                                }
                            }
                        }
                        else
                        {
                            IEnumerable objEnum = (IEnumerable)(p.GetValue(this, null));
                            // The list and dictionary checks use the clone's property type, while
                            // the other checks use the original's.
                            Type IList = pClone.PropertyType.GetInterface("IList", true);
                            Type IDictionary = pClone.PropertyType.GetInterface("IDictionary", true);
                            int count = 0;
                            if (IList != null)
                            {
                                // Items are added to whatever list the new instance's constructor
                                // created. Where that property is null, a new list of the
                                // original's type is set on it; an array is set as a copy of the
                                // original's. Items that are not ICloneable are carried over as
                                // they are.
                                IList List = (IList)(pClone.GetValue(clonedObject, null));
                                if ((List == null || value is Array) && pClone.CanWrite)
                                {
                                    List = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType());
                                    pClone.SetValue(clonedObject, List, null);
                                }
                                // Items are appended, so anything the clone's constructor already
                                // put in the list stays ahead of the copied items.
                                foreach (object obj in objEnum)
                                {
                                    // A null item makes GetType throw, and the clone fails with
                                    // the wrapped exception below.
                                    Type iClone = obj.GetType().GetInterface("ICloneable", true);
                                    // An array is fixed-size, so nothing is added to it here. The
                                    // shallow array copy made above is the clone's content, and
                                    // its elements are shared rather than cloned.
                                    if (List != null && !List.IsFixedSize)
                                        List.Add(iClone != null ? ((ICloneable)(obj)).Clone() : obj);
                                    count++;
                                }
                            }
                            else if (IDictionary != null)
                            {
                                // Entries are written into whatever dictionary the clone's
                                // constructor created. Only entries whose value is ICloneable are
                                // copied, with the key shared. If that dictionary is null, the
                                // first cloneable entry makes the indexer throw.
                                IDictionary Dictionary = (IDictionary)(pClone.GetValue(clonedObject, null));
                                count = 0;
                                foreach (DictionaryEntry de in objEnum)
                                {
                                    Type iClone = de.Value.GetType().GetInterface("ICloneable", true);
                                    if (iClone != null)
                                    {
                                        ICloneable item = (ICloneable)(de.Value);
                                        Dictionary[de.Key] = item.Clone();
                                    }
                                    count++;
                                }
                            }
                            else
                            {
                                // Reached by strings and by other sequences that are neither lists
                                // nor dictionaries; these are handled like the non-enumerable case
                                // above.
                                Type iClone = p.PropertyType.GetInterface("ICloneable", true);
                                if (iClone != null)
                                {
                                    ICloneable obj = (ICloneable)(value);
                                    if ((pClone.CanWrite) && (obj != null))
                                    {
                                        if (!obj.Equals(""))
                                            pClone.SetValue(clonedObject, obj.Clone(), null);
                                    }
                                }
                                else
                                {
                                    if (pClone.CanWrite)
                                    {
                                        pClone.SetValue(clonedObject, p.GetValue(this, null), null);
                                    }
                                }
                            }
                        }
                    }
                }
                return clonedObject;
            }
            catch (Exception e)
            {
                // Reflection wraps getter and setter failures in TargetInvocationException, so the
                // inner message is usually the real cause. It is appended to the outer message, or
                // the outer message is repeated when there is no inner one.
                String origem = e.InnerException != null ? e.InnerException.Message : e.Message;
                throw new Exception(e.Message + "\nOrigem do problema " + origem);
            }
        }

        /// <summary>
        /// Copies onto this instance, by name, every property that is readable on the argument and
        /// writable here. Values are assigned by reference, with no cloning. If the argument has a
        /// property this type lacks, the lookup returns null and the call throws.
        /// </summary>
        public void RetornaClone(Object ObjetoClonado)
        {
            try
            {
                // A null argument leaves this instance unchanged.
                if (ObjetoClonado == null) return;
                foreach (PropertyInfo p in ObjetoClonado.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).CanWrite &&
                       p.CanRead)
                    {
                        object value = p.GetValue(ObjetoClonado, null);
                        object value1 = GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(this, null);

                        // When both sides are null nothing is written. Otherwise the argument's
                        // value, null included, overwrites this one, read again through its
                        // getter.
                        if (value == null && value1 == null) continue;
                        if (value == null)
                        {
                            GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(this, null, null);
                        }
                        else
                        {
                            GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(this, p.GetValue(ObjetoClonado, null), null);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the first inner message survives; the exception type and stack are replaced
                // by a plain Exception.
                String msg = e.Message;
                if (e.InnerException != null) msg = e.InnerException.Message;
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Returns false on a null argument, a property missing on this type, a list count
        /// mismatch, or the first scalar value that is unequal. Pairs where either side is null or
        /// the empty-string literal are treated as equal.
        /// </summary>
        public bool Compare(Object ObjetoComparado)
        {
            try
            {

                if (ObjetoComparado == null) return false;
                if (this == null && ObjetoComparado == null) return true;
                // The loop runs over the argument's properties, so properties that only this type
                // has are never compared.
                foreach (PropertyInfo p in ObjetoComparado.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value;
                    object value1;
                    Type IList;
                    Type IDictionary;
                    // A property of the argument that this type lacks returns false here.
                    if (GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null) return false;
                    // A property that cannot be read on either side is skipped and counts as
                    // equal.
                    if (GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).CanRead &&
                        p.CanRead)
                    {
                        value = GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(this, null);
                        value1 = p.GetValue(ObjetoComparado, null);
                        IList = p.PropertyType.GetInterface("IList", true);
                        IDictionary = p.PropertyType.GetInterface("IDictionary", true);
                        if (IList != null)
                        {
                            IEnumerable iColl = (IEnumerable)(value);
                            IEnumerable iColl1 = (IEnumerable)(value1);
                            // One list null and the other not returns false; two null lists count
                            // as equal.
                            if (iColl == null && iColl1 != null || iColl1 == null && iColl != null) return false;
                            if (iColl != null)
                            {
                                IList List = (IList)(value);
                                IList List1 = (IList)(value1);
                                if (List != null && List1 != null)
                                {
                                    if ((List.Count != List1.Count)) return false;
                                }
                                int count = 0;
                                foreach (object obj in iColl)
                                {
                                    Type iClone = obj.GetType().GetInterface("ICloneable", true);
                                    // Items are matched by position, so equal items in a different
                                    // order compare unequal. The index is in range because the
                                    // counts were checked above. Lists of equal length whose items
                                    // are not IObjeto, such as strings, pass without any item
                                    // being compared.
                                    if (iClone != null && obj is IObjeto)
                                    {
                                        IObjeto item = (IObjeto)(obj);
                                        // A difference inside a list item returns false. Items
                                        // that are not IObjeto are skipped.
                                        if (!item.Compare(List1[count])) return false;
                                    }
                                    count++;
                                }
                            }
                        }
                        else
                        {
                            // The "" tests compare references, so they match the interned literal
                            // but not an empty string built at run time, which goes on to Equals.
                            if (value != null && value != (object)"" && value1 != null && value1 != (object)"")
                            {
                                // Only non-serializable class values recurse. For them, a nested
                                // difference returns false, otherwise comparison continues with
                                // the next property.
                                if (value.GetType().IsClass && !value.GetType().IsSerializable)
                                {
                                    Type iClone = value.GetType().GetInterface("ICloneable", true);
                                    // A non-serializable class that is not IObjeto falls through
                                    // to Equals, which compares references unless the class
                                    // overrides it.
                                    if (iClone != null && value is IObjeto)
                                    {
                                        IObjeto item = (IObjeto)(value);
                                        if (!item.Compare(value1)) return false;
                                        continue;
                                    }
                                }
                                // Reached by value types, strings and serializable classes: 5
                                // against 5 continues, while "a" against "b" returns false.
                                if (!value.Equals(value1)) return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure, such as a getter that throws on either side, surfaces as a plain
                // Exception carrying the inner message when one exists.
                throw new Exception(e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }
    }
}
