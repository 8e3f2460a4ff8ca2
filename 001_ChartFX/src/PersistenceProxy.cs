/*
 * Wraps a persistence base so that its value serialization calls are redirected through a per-item
 * property store. Wrap does this only when the base's flags include ShowEditableProperties. In
 * write mode (skipOutsideCall true), a property's current value is written only if the
 * persistable's ShouldSerialize method returns true. In read mode, the proxy probes whether a key
 * is present; if so, it returns the stored value and records the key in the item's flag index.
 * Structural calls pass straight through to the wrapped base. PersistableSerializer drives reading
 * and writing, ValueRange supplies two distinct probe values per type, and ValueSerializer selects
 * the typed base overload.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using SysaVo.ChartFX.Base;

internal sealed class PersistenceProxy : SysaVo.ChartFX.Base.IPersistBase
{
    /// <summary>
    /// Created on first value call by GetProxy and reused for every later value.
    /// </summary>
    private PersistableSerializer proxy;
    /// <summary>
    /// True selects write mode and false selects read mode in SerializeIntern.
    /// </summary>
    private readonly bool skipOutsideCall;
    public const string ModifiedPropertiesKey = "ModifiedProperties";
    readonly SysaVo.ChartFX.Base.IPersistBase persistableBase;
    /// <summary>
    /// Supplies the persistable object, its item enum type and the integer flag index that
    /// MarkAsModifiedProperty updates.
    /// </summary>
    readonly IPersistableItem proxyInfo;

    private PersistenceProxy(IPersistableItem proxyInfo, bool skipOutsideCall, SysaVo.ChartFX.Base.IPersistBase persistableBase)
    {
        this.skipOutsideCall = skipOutsideCall;
        this.proxyInfo = proxyInfo;
        this.persistableBase = persistableBase;
    }

    private PersistableSerializer GetProxy()
    {
        if (proxy == null)
            proxy = new PersistableSerializer(proxyInfo.GetPersistable(), persistableBase);
        return proxy;
    }

    public static SysaVo.ChartFX.Base.IPersistBase Wrap(IPersistableItem proxyInfo, bool skipOutsideCall, SysaVo.ChartFX.Base.IPersistBase persistableBase)
    {            
        // Without ShowEditableProperties the base is returned unwrapped, so callers get the plain
        // behaviour with no redirection.
        PersFlags flags = persistableBase.Flags;            
        if ((flags & PersFlags.ShowEditableProperties) != 0)
        {
            return new PersistenceProxy(proxyInfo, skipOutsideCall, persistableBase);
        }
        else
            return persistableBase;
    }        

    /// <summary>
    /// ORs into the item's index every value of the item enum whose name equals keyName, ignoring
    /// case. For example, index 0b0001 with key "width" matching a member Width = 0b0100 becomes
    /// 0b0101. A key with no matching name leaves the index unchanged.
    /// </summary>
    private void MarkAsModifiedProperty(string keyName)
    {
        
        int v = proxyInfo.GetIndex();
        
        System.Type type = proxyInfo.GetItemType();
        Array vs = Enum.GetValues(type);
        string[] names = Enum.GetNames(type);
        for (int i = 0; i < vs.Length; i++)
            if (string.Compare(names[i], keyName,true)==0)
                v = v | (int)vs.GetValue(i);
        proxyInfo.SetIndex(v);
    }        

    private object SerializeIntern(string keyName, object oldValue, object newValue, System.Type type)
    {
        // Write mode returns null so that the caller keeps its own value untouched.
        if (skipOutsideCall)
        {
               GetProxy().WriteValue(keyName, oldValue, type);
               return null;
        }
        else
        {
            // Read mode returns null when the key is absent, and the key is marked as modified
            // only when a value was found.
            object obj = GetProxy().ReadValue(keyName, type);
            if (obj != null)
                MarkAsModifiedProperty(keyName);
            return obj;
        }
    }

    /// <summary>
    /// Infers the type from oldValue, else from newValue; when both are null there is nothing to
    /// infer and the method throws.
    /// </summary>
    private object SerializeIntern(string keyName, object oldValue, object newValue)
    {            
        System.Type type = null;
        if (oldValue != null)
            type = oldValue.GetType();
        else if (newValue != null)
            type = newValue.GetType();
        
        if (type == null)
            throw new System.InvalidOperationException("Impossible to determine the type");

        return SerializeIntern(keyName, oldValue,newValue,type);       
    }

    private sealed class PersistableSerializer
    {
        SysaVo.ChartFX.Base.IPersistable persistable;
        SysaVo.ChartFX.Base.IPersistBase persistableBase;
        public PersistableSerializer(SysaVo.ChartFX.Base.IPersistable persistable, SysaVo.ChartFX.Base.IPersistBase persistableBase)
        {
            this.persistable = persistable;
            this.persistableBase = persistableBase;
        }

        /// <summary>
        /// Detects presence by probing twice with two distinct values. The base is first asked to
        /// serialize with current value Minimum and default Maximum. If Minimum comes back, it is
        /// asked again with the two swapped, and getting Maximum back means the key is absent. For
        /// int: a stored 5 returns 5 on the first probe; a missing key gives -1, then 1, so the
        /// result is null; a stored -1 gives -1 both times and is returned.
        /// </summary>
        public object ReadValue(string keyName, System.Type type)
        {
            ValueRange valueRange = ValueRange.ForType(type);                
            ValueSerializer valueSerializer = ValueSerializer.ForType(type);
            bool containsKeyName = true;
            object obj = valueSerializer.Serialize(keyName,persistableBase, valueRange.Minimum, valueRange.Maximum);
            if (obj.Equals(valueRange.Minimum))
            {
                obj = valueSerializer.Serialize(keyName,persistableBase, valueRange.Maximum,valueRange.Minimum);
                if (obj.Equals(valueRange.Maximum))
                    containsKeyName=false;
            }

            if (containsKeyName)
                return obj;
            else
                return null;
        }

        public bool WriteValue(string keyName, object oldValue, System.Type type)
        {
            // The persistable must expose a public bool ShouldSerialize method named after the
            // key; otherwise writing throws.
            System.Reflection.MethodInfo shouldSerializeX = persistable.GetType().GetMethod(string.Format("ShouldSerialize{0}", keyName));
            if (shouldSerializeX == null || shouldSerializeX.ReturnType!=typeof(bool))
                throw new System.InvalidOperationException("ShouldSerializeXXX does not exist");                
            bool shouldSerialize = (bool)shouldSerializeX.Invoke(persistable,new object[]{});
            if (shouldSerialize==false)
                return false;

            ValueRange valueRange = ValueRange.ForType(type);
            ValueSerializer valueSerializer = ValueSerializer.ForType(type);
            // The value is passed together with a default that differs from it (Toggle), so the
            // value written never equals the default handed to the base.
            valueSerializer.Serialize(keyName, persistableBase, oldValue, valueRange.Toggle(oldValue));                
            return true;
        }
    }

    private sealed class ValueRange
    {
        readonly object minimum;
        readonly object maximum;
        
        private ValueRange(object minimum, object maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        /// <summary>
        /// Each supported type gets two distinct probe values. An enum uses its first two declared
        /// values, or its single value and that value plus one. Other types throw
        /// NotImplementedException.
        /// </summary>
        public static ValueRange ForType(System.Type type)
        {
            if (type == typeof(double))
                return new ValueRange(-1.0,1.0);
            else if (type == typeof(int))
                return new ValueRange(-1,1);
            else if (type == typeof(float))
                return new ValueRange(-1f,1f);
            else if (type.IsEnum || type == typeof(System.Enum))
            {
                System.Array enums = System.Enum.GetValues(type);
                object minimum = enums.GetValue(0);
                object maximum = enums.Length > 1 ? enums.GetValue(1) : System.Enum.ToObject(type, System.Convert.ToInt64(minimum) + 1);
                return new ValueRange(minimum,maximum);
            }
            else if (type == typeof(string))
                return new ValueRange("a","b");
            else
                throw new System.NotImplementedException();
        }

        public System.Type GetValueType()
        {
            return minimum.GetType();
        }

        public object Minimum
        {
            get { return minimum; }
        }            

        public object Maximum
        {
            get { return maximum; }
        }

        /// <summary>
        /// Returns a value unequal to except: Maximum when except equals Minimum, otherwise
        /// Minimum, and Minimum for null.
        /// </summary>
        public object Toggle(object except)
        {
            if (except == null)
                return Minimum;
            else if (except.Equals(Minimum))
                return Maximum;
            else
                return Minimum;
        }
    }        

    private abstract class ValueSerializer
    {
        public abstract object Serialize(string keyName, SysaVo.ChartFX.Base.IPersistBase persistableBase, object oldValue, object newValue);

        /// <summary>
        /// Chooses the typed base overload; unsupported types throw NotImplementedException,
        /// matching ValueRange.ForType.
        /// </summary>
        public static ValueSerializer ForType(System.Type type)
        {
            if (type == typeof(double))
                return new DoubleSerializer();
            else if (type == typeof(int))
                return new IntSerializer();
            else if (type == typeof(float))
                return new FloatSerializer();
            else if (type.IsEnum)
                return new EnumSerializer();
            else if (type == typeof(string))
                return new StringSerializer();
            else
                throw new System.NotImplementedException();
        }

        private class IntSerializer : ValueSerializer
        {
            public override object Serialize(string keyName, SysaVo.ChartFX.Base.IPersistBase persistableBase, object oldValue, object newValue)
            {
                int value = (int)oldValue;
                persistableBase.Serialize(keyName, ref value, (int)newValue);
                return value;
            }
        }

        private class DoubleSerializer : ValueSerializer
        {
            public override object Serialize(string keyName, SysaVo.ChartFX.Base.IPersistBase persistableBase, object oldValue, object newValue)
            {
                double value = (double)oldValue;
                persistableBase.Serialize(keyName, ref value, (double)newValue);
                return value;
            }
        }

        private class FloatSerializer : ValueSerializer
        {
            public override object Serialize(string keyName, SysaVo.ChartFX.Base.IPersistBase persistableBase, object oldValue, object newValue)
            {
                float value = (float)oldValue;
                persistableBase.Serialize(keyName, ref value, (float)newValue);
                return value;
            }
        }

        private class EnumSerializer : ValueSerializer
        {
            public override object Serialize(string keyName, SysaVo.ChartFX.Base.IPersistBase persistableBase, object oldValue, object newValue)
            {
                System.Enum enumValue = (System.Enum)oldValue;
                enumValue = persistableBase.Serialize(keyName, enumValue, (System.Enum)newValue);
                return enumValue;
            }
        }

        private class StringSerializer : ValueSerializer
        {
            public override object Serialize(string keyName, SysaVo.ChartFX.Base.IPersistBase persistableBase, object oldValue, object newValue)
            {
                // The string overload takes no default, so newValue is ignored and the probe
                // depends only on the value passed in.
                string stringValue = (string)oldValue;
                persistableBase.Serialize(keyName, ref stringValue);
                return stringValue;
            }
        }
    }

    #region IPersistBase Members

    /// <summary>
    /// CanSerialize, the element calls and the property accessors below forward to the wrapped
    /// base, so element nesting, culture, flags and versions stay in its state.
    /// </summary>
    bool SysaVo.ChartFX.Base.IPersistBase.CanSerialize(string className)
    {
        return persistableBase.CanSerialize(className);
    }

    void SysaVo.ChartFX.Base.IPersistBase.CloseElement()
    {
        persistableBase.CloseElement();
    }

    System.EventHandler SysaVo.ChartFX.Base.IPersistBase.CreateDelegate
    {
        get
        {
            return persistableBase.CreateDelegate;
        }
        set
        {
            persistableBase.CreateDelegate = value;
        }
    }

    System.Globalization.CultureInfo SysaVo.ChartFX.Base.IPersistBase.Culture
    {
        get
        {
            return persistableBase.Culture;
        }
        set
        {
            persistableBase.Culture = value;
        }
    }

    int SysaVo.ChartFX.Base.IPersistBase.FileContents
    {
        get
        {
            return persistableBase.FileContents;
        }
        set
        {
            persistableBase.FileContents = value;
        }
    }

    int SysaVo.ChartFX.Base.IPersistBase.FileVersion
    {
        get
        {
            return persistableBase.FileVersion;
        }
        set
        {
            persistableBase.FileVersion = value;
        }
    }

    SysaVo.ChartFX.Base.PersFlags SysaVo.ChartFX.Base.IPersistBase.Flags
    {
        get
        {
            return persistableBase.Flags;
        }
        set
        {
            persistableBase.Flags = value;
        }
    }

    bool SysaVo.ChartFX.Base.IPersistBase.OpenElement(string className)
    {
        return persistableBase.OpenElement(className);
    }

    object SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, object value, string className, SysaVo.ChartFX.Base.ObjFlags flags)
    {
        return persistableBase.Serialize(keyName, value, className, flags);
    }

    System.Enum SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, System.Enum value, System.Enum defaultValue)
    {
        // The modified-properties key itself bypasses probing, so reading it never marks itself in
        // the flag index.
        if (keyName == "ModifiedProperties")
            return value;

        // In write mode, or when the key is absent in read mode, the caller's value is returned
        // unchanged.
        object obj = SerializeIntern(keyName, value, defaultValue);
        if (obj != null)
            return (System.Enum)obj;
        else
            return value;                                    
    }

    object SysaVo.ChartFX.Base.IPersistBase.SerializeAsFont(string keyName, object value, SysaVo.ChartFX.Base.ObjFlags flags)
    {
        throw new System.NotImplementedException();
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Start(object value, string rootName, SysaVo.ChartFX.Base.PersFlags flags, System.EventHandler createDelegate)
    {
        throw new System.NotImplementedException();
    }

    void SysaVo.ChartFX.Base.IPersistBase.End()
    {
        throw new System.NotImplementedException();
    }

    int SysaVo.ChartFX.Base.IPersistBase.FileMask
    {
        get
        {
            throw new System.NotImplementedException();
        }
        set
        {
            throw new System.NotImplementedException();
        }
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref System.Drawing.Image value)
    {
        throw new System.NotImplementedException();
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref System.Drawing.Image value, SysaVo.ChartFX.Base.ObjFlags flags)
    {
        throw new System.NotImplementedException("Method does not exist in ChartFX7.0");
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref System.Drawing.Color value)
    {
        throw new System.NotImplementedException();
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref System.Drawing.Color value, System.Drawing.Color defaultValue)
    {
        throw new System.NotImplementedException("Method does not exist in ChartFX7.0");
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref string value, string defaultValue)
    {
        throw new System.NotImplementedException("Method does not exist in ChartFX7.0");
    }

    /// <summary>
    /// Passes typeof(string) explicitly because a null value leaves nothing from which to infer the
    /// type; a null result leaves value as it was, and the method always returns true.
    /// </summary>
    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref string value)
    {
        object obj = SerializeIntern(keyName,value,null,typeof(string));
        if (obj != null)
            value = (string)obj;
        return true;            
    }

    /// <summary>
    /// A found value replaces the reference argument in read mode; otherwise the argument keeps its
    /// value, and the method always returns true.
    /// </summary>
    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref float value, float defaultValue)
    {
        object obj = SerializeIntern(keyName, value, defaultValue);
        if (obj != null)
            value = (float)obj;
        return true;
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref double value, double defaultValue)
    {
        object obj = SerializeIntern(keyName, value, defaultValue);
        if (obj != null)
            value = (double)obj;
        return true;            
    }

    /// <summary>
    /// Same pattern as the float and double overloads: only a non-null result from SerializeIntern
    /// overwrites value.
    /// </summary>
    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref int value, int defaultValue)
    {
        object obj = SerializeIntern(keyName, value, defaultValue);
        if (obj != null)
            value = (int)obj;
        return true;
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref short value, short defaultValue)
    {
        throw new System.NotImplementedException();
    }

    bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string keyName, ref bool value, bool defaultValue)
    {
        throw new System.NotImplementedException();
    }
    #endregion

    
}
