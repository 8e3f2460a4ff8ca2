/*
 * Reads persisted settings back from a tree of named nodes into objects. PersistBase keeps the
 * walk state and turns node text into bools, numbers, colours, fonts, enums, images, lists, arrays
 * and whole objects, while a subclass such as XmlPersist supplies node access through the abstract
 * members. Callers open a child element, read values by name relative to the current node, and
 * close it again, so OpenElement and CloseElement must pair up. ReadObject creates objects from
 * "type" and "assembly" attributes, lets each IPersistable read its own members back through this
 * same reader, and records every finished object so a later CLONE_OBJECT entry can refer to it by
 * index.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using SysaVo.ChartFX.Base;

/// <summary>
/// Subclasses only move a current-node cursor: SwapNode makes a node current and returns the
/// previous one, RestoreNode puts a saved one back, and ReadText, GetAttributeValue and ChildNodes
/// all look at whatever node is current.
/// </summary>
internal abstract class PersistBase : IPersistBase 
{
    //use last character '.' as default name space !!
    private Assembly asNameSpaceOwner, asTypeOwner;
    /// <summary>
    /// Namespace of the reference object with a trailing dot; it is put before type names passed in
    /// by the caller, but not before names read from a "type" attribute.
    /// </summary>
    private string strDefaultNameSpace;
    /// <summary>
    /// Holds the previous namespace assembly while an element with an "assembly" attribute is read,
    /// so nested elements can switch assemblies and each switch is undone when its element ends.
    /// </summary>
    private Stack asOwnerStack;
    
    /// <summary>
    /// Starts as CALC_INIT | PERS_INIT, so by default a missing value leaves the caller's variable
    /// as it was; clearing PERS_INIT through IPersistBase.Flags makes missing values take their
    /// defaults instead.
    /// </summary>
    private PersFlags m_iFlags;
    
    /// <summary>
    /// Backs both FileContents and FileMask, so setting either one changes the other.
    /// </summary>
    private int iFileContents, iFileVersion; 
    /// <summary>
    /// Passed to ObjFlagMapper.CreateInstance each time an object is created from a type.
    /// </summary>
    private EventHandler m_delegate;
    
    /// <summary>
    /// Created on first use, when an element is missing while PERS_INIT is clear.
    /// </summary>
    private EmptyStore m_emptyStore;

    private CultureInfo m_culture; 
    /// <summary>
    /// Prefix put before every name FindChildNode looks up; ReadObject extends it for
    /// APPEND_ELEMENT_NAME reads and puts it back afterwards.
    /// </summary>
    private string m_locName = null; 

    /// <summary>
    /// Each entry is the node that was current before an OpenElement, popped by CloseElement to
    /// make it current again.
    /// </summary>
    private Stack m_objectStack;
    /// <summary>
    /// Every object ReadObject returns, in the order its read finished; a nested object finishes,
    /// and so is listed, before the object that contains it. CLONE_OBJECT indexes into this list.
    /// </summary>
    private ArrayList objectList;

    protected abstract string ReadText(string strName);
    protected abstract object SwapNode(object element);
    protected abstract void RestoreNode(object element);
    protected abstract string GetNodeName(object element);
    protected abstract object FindChildNode(string strName);
    protected abstract void ReleaseNode(object element);
    protected abstract string GetAttributeValue(string strName);
    protected abstract IEnumerable ChildNodes { get; }

    protected PersistBase()
        : this(null, null)
    {
    }
    /// <summary>
    /// Takes the default namespace and the assembly for type lookup from iRef's type; without iRef
    /// none of these, nor the owner stack, are set. A null culture means the current culture is
    /// used for all number parsing.
    /// </summary>
    protected PersistBase(object iRef, System.Globalization.CultureInfo culture) 
    {
        m_culture = (culture != null ? culture : System.Globalization.CultureInfo.CurrentCulture);
        if (iRef != null)
        {
            Type refType = iRef.GetType();
            this.strDefaultNameSpace = refType.Namespace;
            this.strDefaultNameSpace += ".";
            this.asNameSpaceOwner = refType.Assembly;

            this.asTypeOwner = this.asNameSpaceOwner;

            this.asOwnerStack = new Stack();
        }

        m_iFlags = PersFlags.CALC_INIT | PersFlags.PERS_INIT;

        m_objectStack = new Stack();
        this.objectList = new ArrayList();
    }
    /// <summary>
    /// Clears the object list, so CLONE_OBJECT indexes count from the start of each run.
    /// </summary>
    public virtual bool Start(object iRef, string strName, PersFlags iFlags, EventHandler dgDefault)
    {
        this.objectList.Clear();
        
        return true;
    }
    public virtual void End()
    {
        // Hands every node still on the stack to ReleaseNode; the stack itself is not emptied.
        foreach (object obj in m_objectStack)
        {
            if (obj != null)
            {
                ReleaseNode(obj);
            }
        }
    }
    public void FinishPersist()
    {
        End();
    }

    protected string GetElementPath()
    {
        return m_locName;
    }
    protected void SetElementPath(string value)
    {
        m_locName = value;
    }

    /// <summary>
    /// Like every Serialize overload here: a missing element returns false and, when PERS_INIT is
    /// clear, stores the default; otherwise the variable keeps its value.
    /// </summary>
    public bool Serialize(string strName, ref bool bVal, bool bDefault)
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                bVal = bDefault;
            }
            return false;
        }
        // The result of TryParseBool is not checked, so the method returns true whenever the
        // element exists.
        AssemblyNameFormatter.TryParseBool(value, out bVal);
        return true;
    }
    bool IPersistBase.Serialize(string strName, ref int iVal, int iDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                iVal = iDefault;
            }
            return false;
        }
        // Parsed with the reader's culture; text that is not a number, including an empty element,
        // throws FormatException.
        iVal = int.Parse(value, m_culture);
        return true;
    }
    bool IPersistBase.Serialize(string strName, ref short iVal, short iDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                iVal = iDefault;
            }
            return false;
        }
        iVal = short.Parse(value, m_culture);
        return true;
    }
    bool IPersistBase.Serialize(string strName, ref double dVal, double dDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                dVal = dDefault;
            }
            return false;
        }
        // With a culture such as de-DE, the text "1,5" reads as 1.5.
        dVal = double.Parse(value, m_culture);
        return true;
    }
    bool IPersistBase.Serialize(string strName, ref float fVal, float fDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                fVal = fDefault;
            }
            return false;
        }
        fVal = float.Parse(value, m_culture);
        return true;
    }
    public bool Serialize(string strName, ref string strVal) 
    {
        // Passing null as the default means a missing element sets strVal to null when PERS_INIT
        // is clear.
        return ((IPersistBase)this).Serialize(strName, ref strVal, null);
    }
    bool IPersistBase.Serialize(string strName, ref string strVal, string strDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                strVal = strDefault;
            }
            return false;
        }
        strVal = value;			
        return true;
    }
    bool IPersistBase.Serialize(string strName, ref Color iColor) 
    {
        return ((IPersistBase)this).Serialize(strName, ref iColor, Color.Empty);
    }
    bool IPersistBase.Serialize(string strName, ref Color iColor, Color iDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                iColor = iDefault;
            }
            return false;
        }
        iColor = AssemblyNameFormatter.ParseColor(value);
        return true;
    }
    public bool SerializePoint(string strName, ref Point iPoint)
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                // A missing point falls back to Point.Empty; there is no caller default.
                iPoint = Point.Empty;
            }
            return false;
        }
        iPoint = AssemblyNameFormatter.GetEmptyPoint(value);
        return true;
    }
    /// <summary>
    /// The text is either a path to an existing file or base64 image data; any failure while
    /// reading, decoding or loading is swallowed and leaves iImage untouched with a false result.
    /// </summary>
    bool IPersistBase.Serialize(string strName, ref Image iImage)
    {
        Image image = null;
        try
        {
            string value = null;
            if (Serialize(strName, ref value))
            {
                if (File.Exists(value))
                {
                    image = Image.FromFile(value);
                }
                else
                {
                    byte[] data = Convert.FromBase64String(value);
                    // The stream is not disposed, as Image.FromStream needs the stream to stay
                    // open for the image's lifetime.
                    MemoryStream stream = new MemoryStream(data);
                    stream.Position = 0;
                    image = Image.FromStream(stream);
                }
            }
        }
        catch { }
        if (image != null)
        {
            // Only on success is the old image disposed and replaced by the loaded one.
            if (iImage != null)
            {
                iImage.Dispose();
            }
            iImage = image;
            return true;
        }
        return false;
    }
    bool IPersistBase.Serialize(string strName, ref Image iImage, ObjFlags iObjFlags) 
    {
        return ((IPersistBase)this).Serialize(strName, ref iImage);
    }
    public object SerializeAsFont(string strName, object oDefault, ObjFlags iObjFlags) 
    {
        System.Drawing.Font font = oDefault as System.Drawing.Font;
        SerializeFont(strName, ref font);
        return font;
    }
    /// <summary>
    /// Returns false and leaves font as it was when the element is missing. Otherwise each
    /// sub-value starts from the current font, or from Arial 8 point regular when font is null, so
    /// an absent sub-element keeps that starting value while PERS_INIT is set.
    /// </summary>
    public bool SerializeFont(string strName, ref System.Drawing.Font font) 
    {
        if (!OpenElement(strName)) return false;
        string name;
        bool isBold = false, isItalic = false, isUnderline = false, isStrikeout = false;
        float size = 8F;
        if (font != null) 
        {
            name = font.Name;
            isBold = font.Bold;
            isItalic = font.Italic;
            isUnderline = font.Underline;
            isStrikeout = font.Strikeout;
            size = font.Size;
        }
        else 
        {
            name = "Arial";
        }
        this.Serialize("Name", ref name);
        // With PERS_INIT clear, a missing Name is set to null by the string overload, so Arial
        // stands in.
        if (name == null) name = "Arial";
        ((IPersistBase)this).Serialize("Size", ref size, 8F);
        Serialize("Bold", ref isBold, false);
        Serialize("Italic", ref isItalic, false);
        Serialize("Underline", ref isUnderline, false);
        Serialize("Strikeout", ref isStrikeout, false);
        System.Drawing.FontStyle fStyle = System.Drawing.FontStyle.Regular;
        if (isBold) fStyle |= System.Drawing.FontStyle.Bold;
        if (isItalic) fStyle |= System.Drawing.FontStyle.Italic;
        if (isUnderline) fStyle |= System.Drawing.FontStyle.Underline;
        if (isStrikeout) fStyle |= System.Drawing.FontStyle.Strikeout;
        // The size is always taken as points, whatever unit the starting font used.
        font = new Font(name, size, fStyle, System.Drawing.GraphicsUnit.Point);			
        CloseElement();
        return true;
    }

    /// <summary>
    /// Parses case-insensitively into oVal's type, so oVal must not be null; a missing element
    /// gives oDefault when PERS_INIT is clear and oVal otherwise.
    /// </summary>
    public Enum SerializeEnum(string strName, Enum oVal, Enum oDefault) 
    {
        string value = ReadText(strName);
        if (value == null) 
        {
            if ((m_iFlags & PersFlags.PERS_INIT) == 0)
            {
                return oDefault;
            }
            else
            {				
                return oVal;
            }
        }
        return (Enum)Enum.Parse(oVal.GetType(), value, true);
    }
    Enum IPersistBase.Serialize(string strName, Enum oVal, Enum oDefault) 
    {
        return SerializeEnum(strName, oVal, oDefault);
    }
    public object Serialize(string strName, object oVal, string strType, ObjFlags iObjFlag)
    {
        return ReadObject(strName, oVal, strType, iObjFlag);
    }

    PersFlags IPersistBase.Flags
    {
        get { return m_iFlags; }
        set { m_iFlags = value; }
    }

    int IPersistBase.FileContents { get { return iFileContents; } set { iFileContents = value; } }
    int IPersistBase.FileMask { get { return iFileContents; } set { iFileContents = value; } }
    int IPersistBase.FileVersion { get { return iFileVersion; } set { iFileVersion = value; } }
    CultureInfo IPersistBase.Culture { get { return m_culture; } set { m_culture = value; } }
    EventHandler IPersistBase.CreateDelegate { get { return m_delegate; } set { m_delegate = value; } }

    /// <summary>
    /// True when the element exists, even if its text is empty.
    /// </summary>
    public bool CanSerialize(string s)
    {
        return ReadText(s) != null;
    }

    public EventHandler GetCreateDelegate()
    {
        return m_delegate;
    }
    public void SetCreateDelegate(EventHandler value)
    {
        m_delegate = value;
    }

    /// <summary>
    /// Returns false, leaving the current node unchanged, when no child matches the name (path
    /// prefix included) or SwapNode returns null; on success the matched node stays current until
    /// CloseElement.
    /// </summary>
    public bool OpenElement(string strName)
    {
        //find element
        object element = FindChildNode(strName);

        if (element == null)
        {
            return false;
        }

        // push the element into the stack
        {
            object ent = this.SwapNode(element);

            if (ent == null)
            {
                return false;
            }
            
            this.m_objectStack.Push(ent);
        }
        return true;
    }

    /// <summary>
    /// Must follow each successful OpenElement and never a failed one, as it pops whatever node is
    /// on top.
    /// </summary>
    public void CloseElement()
    {
        object element = m_objectStack.Pop();
        RestoreNode(element);
    }

    /// <summary>
    /// Reads the "item" children of the current node into a list in one of two ways: an
    /// IListPersist builds each item from integer index attributes, and any other list is cleared
    /// and refilled with items typed by its Item property.
    /// </summary>
    private void ReadList(object oVal, Type oValType, ObjFlags iObjFlags) 
    {
        IListPersist ilp = oVal as IListPersist;
        ObjFlags iObjFlags2 = ObjFlags.USE_DELEGATE;
        // Items are read with USE_DELEGATE, so ReadObject does not open a child element but reads
        // the item node that is already current; DONT_BUILD_OBJECT replaces it when the caller
        // asked for it.
        if ((iObjFlags & ObjFlags.DONT_BUILD_OBJECT) != 0) 
        {
            iObjFlags2 = ObjFlags.DONT_BUILD_OBJECT;
        }
        if (ilp != null) 
        {
            // The count and names of the index attributes each item carries.
            int iCount = ilp.GetIndexes(out string [] _atbIndex);
            int [] iIndexes = new int[iCount];
            object oEnum;
            foreach(object oRec in ChildNodes) 
            {
                string strLocName = this.GetNodeName(oRec);
                if (String.Compare(strLocName, "item", true, m_culture) != 0) 
                {
                    continue;
                }
                oEnum = this.SwapNode(oRec);

                int iMyIdx = 0;
                foreach (string iIndex in _atbIndex) 
                {
                    string strInd = this.GetAttributeValue(iIndex);
                    // Reading stops at the first missing index attribute, and the item is added
                    // only when iCount indexes were read.
                    if (strInd == null) break;
                    iIndexes[iMyIdx++] = int.Parse(strInd, m_culture);
                }
                if (iMyIdx == iCount) 
                {
                    // The same index array is passed for every item, refilled each time.
                    object oIt = ilp.AddNewItem(iIndexes);
                    ReadObject(null, oIt, null, iObjFlags2);
                }
                this.RestoreNode(oEnum);
            }
        }
        else 
        {
            if (oValType == null) 
            {
                oValType = oVal.GetType();
            }
            PropertyInfo pi = oValType.GetProperty("Item");
            if (pi == null) return;
            Type oMyValType = pi.PropertyType;
            TypeCode tc = Type.GetTypeCode(oMyValType);

            // Existing entries are removed first, so the list ends up holding only the persisted
            // items.
            ObjFlagMapper.TryClearList(oVal);

            foreach (object oRec in ChildNodes) 
            {
                string strLocName = this.GetNodeName(oRec);
                if (String.Compare(strLocName, "item", true, m_culture) != 0) 
                {
                    continue;
                }

                object oEnum = this.SwapNode(oRec);
                object oEnum2;

                // what type of the object are we trying to read
                if (tc == TypeCode.Object) 
                {
                    // A "type" attribute lets an item be a different type than the Item property
                    // declares; it is looked up in the current namespace assembly without the
                    // default namespace prefix.
                    string strType = this.GetAttributeValue("type");
                    if (strType != null)
                    {
                        oEnum2 = ObjFlagMapper.CreateInstance(ObjFlagMapper.ResolveType(this.asNameSpaceOwner, strType), m_delegate);
                    }
                    else
                    {
                        oEnum2 = ObjFlagMapper.CreateInstance(oMyValType, m_delegate);
                    }
                    oEnum2 = ReadObject(null, oEnum2, null, iObjFlags2);
                }
                else 
                {
                    // Primitive items are the text of the item node itself; BuildObject returns
                    // null for type codes it does not handle, and such items are not added.
                    string strEnum2 = this.ReadText(null);
                    oEnum2 = BuildObject(tc, strEnum2);
                }
                if (oEnum2 != null) ObjFlagMapper.TryAddItem(oVal, oEnum2);

                this.RestoreNode(oEnum);
            }
        }
    }	
    /// <summary>
    /// Reads the current node's children into an array by their "index" attribute, a missing or
    /// unreadable index counting as 0. Values are gathered first and stored only after all children
    /// are read, into a larger array when an index lies past the end. Example: a 2-element array
    /// with children at index 0 and 3 becomes a new 4-element array whose element 1 is copied from
    /// the old one and element 2 is the type's default. With duplicate indexes the last one wins.
    /// </summary>
    private void ReadArray(ref object vArray) 
    {
        if (!(vArray is Array)) 
        {
            return;
        }
        int iIndex = -1;
        int iMaxIndex = -1;
        ArrayList implArray = new ArrayList();
        ArrayList implIndexes = new ArrayList();

        Type oValElType = vArray.GetType().GetElementType();
        // Every child node is read, whatever its name.
        foreach (object oRec in ChildNodes) 
        {
            object oEnum = this.SwapNode(oRec);
            try 
            {
                iIndex = int.Parse(this.GetAttributeValue("index"), m_culture);
            }
            catch (System.FormatException)
            {
                iIndex = 0;
            }
            catch (System.ArgumentNullException)
            {
                iIndex = 0;
            }
            if (iIndex > iMaxIndex) iMaxIndex = iIndex;
            implIndexes.Add(iIndex);
            
            object oMyValImp = null;
            // An existing element is reused, so reference elements are read into in place.
            if (iIndex < ((Array)vArray).Length)
            {
                oMyValImp = ((Array)vArray).GetValue(iIndex);
            }
            if (oMyValImp == null) 
            {
                oMyValImp = ObjFlagMapper.CreateInstance(oValElType, m_delegate);
            }

            // Value types are rebuilt from the node's text through their TypeConverter with the
            // reader's culture, replacing any existing value.
            if (oValElType.IsValueType) 
            {
                // if base value type
                TypeConverter tCnvr = TypeDescriptor.GetConverter(oValElType);
                string value = this.ReadText(null);
                oMyValImp = tCnvr.ConvertFrom(null, m_culture, value);
            }
            else 
            {
                if (oMyValImp is string) 
                {
                    oMyValImp = this.ReadText(null);
                }
                else 
                {
                    oMyValImp = ReadObject(null, oMyValImp, null, ObjFlags.USE_DELEGATE);
                }
            }
            implArray.Add(oMyValImp);
            this.RestoreNode(oEnum);
        }
        if (iMaxIndex >= ((Array)vArray).Length) 
        {
            Array oLargeVal = Array.CreateInstance(oValElType, iMaxIndex + 1);
            ((Array)vArray).CopyTo(oLargeVal, 0);
            vArray = oLargeVal;
        }
        int i = 0;
        foreach (object s in implArray) 
        {
            ((Array)vArray).SetValue(s, (int)implIndexes[i]);
            ++i;	
        }
    }
    /// <summary>
    /// Opens the named element unless APPEND_ELEMENT_NAME or USE_DELEGATE is set, in which case the
    /// current node is read. A new instance replaces obj when obj is null or PERS_INIT is clear;
    /// otherwise the existing obj is read into. The returned object is the one finally read, which
    /// may differ from the one passed in.
    /// </summary>
    private object ReadObject(string elementName, object obj, string overrideTypeName, ObjFlags objFlags)
    {
        bool bOpen = false;
        Type objType;
        bool bInit = false;
        bool bBuilt = true;

        // A clone entry holds the position of an earlier object in objectList, and that earlier
        // object itself is returned, not a copy; an index that is missing, unreadable or out of
        // range returns obj as given.
        if ((objFlags & ObjFlags.CLONE_OBJECT) != 0)
        {
            string sIndex = this.ReadText(elementName);
            int iIndex = 0;
            try
            {
                // This parse uses the current culture, not m_culture.
                iIndex = int.Parse(sIndex);
                if (iIndex < this.objectList.Count)
                {
                    return this.objectList[iIndex];
                }
            }
            catch
            {
            }
            return obj;
        }

        if ((objFlags & (ObjFlags.APPEND_ELEMENT_NAME | ObjFlags.USE_DELEGATE)) == 0)
        {
            if (!OpenElement(elementName))
            {
                // With PERS_INIT clear, an IPersistable whose element is missing is serialized
                // against the shared EmptyStore instead of being read.
                if (obj != null && (this.m_iFlags & PersFlags.PERS_INIT) == 0)
                {
                    IPersistable defPer = obj as IPersistable;
                    if (defPer != null)
                    {
                        if (m_emptyStore == null)
                        {
                            m_emptyStore = new EmptyStore(default(PersFlags));
                        }
                        defPer.Serialize(false, m_emptyStore);
                    }
                }
                // Objects whose element is missing are still listed, so they take a position
                // CLONE_OBJECT indexes can refer to.
                this.objectList.Add(obj);
                return obj;
            }
            bOpen = true;
        }
        
        //if we have to set default object then do not try to create new object
        if ((obj == null) || ((m_iFlags & PersFlags.PERS_INIT) == 0)) 
        {
            // A caller-given type name is taken relative to the default namespace; otherwise the
            // node's "type" attribute names the type in full, and an "assembly" attribute switches
            // the assembly it is looked up in until this element is done.
            if ((overrideTypeName == null))
            {
                overrideTypeName = this.GetAttributeValue("type");
                string assemblyName = this.GetAttributeValue("assembly");
                
                if (assemblyName != null) 
                {
                    asOwnerStack.Push(this.asNameSpaceOwner);
                    this.asNameSpaceOwner = ObjFlagMapper.LoadAssembly(assemblyName);
                    bInit = true;
                }
            }
            else
            {
                overrideTypeName = strDefaultNameSpace + overrideTypeName;
            }

            objType = ObjFlagMapper.ResolveType(this.asNameSpaceOwner, overrideTypeName);
            if (objType != null)
            {
                obj = ObjFlagMapper.CreateInstance(objType, m_delegate);
            }
            // When the type cannot be resolved or created, nothing is read into the object; obj
            // keeps whatever value it had, which is null when none was passed.
            bBuilt = (objType != null && obj != null);
        }
        else
        {
            objType = null;
        }

        if (bBuilt)
        {
            if ((objFlags & ObjFlags.INITIALIZE_LIST) != 0)
            {
                ReadList(obj, objType, objFlags);
            }
            else if ((objFlags & ObjFlags.INITIALIZE_ARRAY_ELEMENTS) != 0) 
            {
                // ReadArray may replace obj with a larger array, and that array is what gets
                // returned.
                ReadArray(ref obj);
            }

            IPersistable per = obj as IPersistable;

            if (per != null)
            {
                string strSavedName;
                // With APPEND_ELEMENT_NAME the element name joins the name prefix while the object
                // reads its members: for element "Scale" and no earlier prefix, a member lookup of
                // "Color" becomes "ScaleColor".
                if ((objFlags & ObjFlags.APPEND_ELEMENT_NAME) != 0)
                {
                    strSavedName = this.m_locName;
                    if (strSavedName != null)
                    {
                        this.m_locName += elementName;
                    }
                    else
                    {
                        this.m_locName = elementName;
                    }
                }
                else
                {
                    strSavedName = null;
                }
                // The object reads its own members through this reader, which may call ReadObject
                // again for nested objects.
                per.Serialize(false, this);
                if ((objFlags & ObjFlags.APPEND_ELEMENT_NAME) != 0)
                {
                    this.m_locName = strSavedName;
                }
            }
        }
        // Undone in reverse order of setup: the element is closed first, then the assembly switch
        // is reverted.
        if (bOpen)
        {
            CloseElement();
        }
        if (bInit)
        {
            asNameSpaceOwner = (Assembly)asOwnerStack.Pop();
        }
        
        // Listed only after its nested reads, so an object's position follows those of the objects
        // inside it.
        this.objectList.Add(obj);

        return obj;
    }
    /// <summary>
    /// Boolean and Char are parsed without a culture; all other numbers and DateTime use the
    /// reader's culture.
    /// </summary>
    private object BuildObject(TypeCode tc, string value) 
    {
        switch (tc) 
        {
            case TypeCode.Boolean:
                return bool.Parse(value);
            case TypeCode.Byte:
                return byte.Parse(value, m_culture);
            case TypeCode.Char:
                return char.Parse(value);
            case TypeCode.DateTime:
                return (DateTime.Parse(value, m_culture));
            case TypeCode.Decimal:
                return decimal.Parse(value, m_culture);
            case TypeCode.Double:
                return double.Parse(value, m_culture);
            case TypeCode.Int16:
                return short.Parse(value, m_culture);
            case TypeCode.Int32:
                return int.Parse(value, m_culture);
            case TypeCode.Int64:
                return long.Parse(value, m_culture);
            case TypeCode.SByte:
                return sbyte.Parse(value, m_culture);
            case TypeCode.Single:
                return float.Parse(value, m_culture);
            case TypeCode.String:
                return value;
            case TypeCode.UInt16:
                return ushort.Parse(value, m_culture);
            case TypeCode.UInt32:
                return uint.Parse(value, m_culture);
            case TypeCode.UInt64:
                return ulong.Parse(value, m_culture);
        }
        return null;
    }  
}

/// <summary>
/// Enumerates only the element children of a node, skipping text, comment and other nodes. It is
/// its own enumerator, so each instance walks once; ChildNodes creates a fresh one for each loop.
/// </summary>
internal sealed class XmlNodeEnumerator : IEnumerator, System.Collections.IEnumerable
{
    private int xmlPos;
    private XmlNodeList nodeList;

    public XmlNodeEnumerator(XmlNode xmlNode) 
    {
        xmlPos = -1;
        nodeList = xmlNode.ChildNodes;
    }
    #region IEnumerator Members

    object IEnumerator.Current
    {
        get { return nodeList[xmlPos]; }
    }

    bool IEnumerator.MoveNext()
    {
        // Steps past non-element nodes; once the position reaches the count, MoveNext keeps
        // returning false.
        do
        {
            ++xmlPos;
        } while (xmlPos < nodeList.Count && nodeList[xmlPos].NodeType != XmlNodeType.Element);
        return xmlPos < nodeList.Count;
    }

    void IEnumerator.Reset()
    {
        xmlPos = -1;
    }

    #endregion

    #region IEnumerable Members

    IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this;
    }
    #endregion

}

internal sealed partial class XmlPersist : PersistBase, IPersistBase
{
    /// <summary>
    /// Null when the stream held no well-formed XML; FindChildNode then finds nothing, so values
    /// read by name report missing.
    /// </summary>
    private XmlDocument xmlDoc;
    /// <summary>
    /// The cursor SwapNode and RestoreNode move; it starts at the document element.
    /// </summary>
    private XmlNode curNode;

    public XmlPersist(Stream iResStream, object iRef, System.Globalization.CultureInfo culture)
        :base(iRef, culture)

    {
        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver keeps the document from fetching any external resources it refers to.
        xmlDoc.XmlResolver = null;
        try 
        {
            xmlDoc.Load(iResStream);
            this.curNode = xmlDoc.DocumentElement; //next node is working node
        }
        catch (XmlException)
        {
            xmlDoc = null;
        }
        // The document is built in a local and stored only here, as null when loading failed.
        this.xmlDoc = xmlDoc;
    }

    /// <summary>
    /// Compares the path prefix plus the name case-insensitively with the names of the current
    /// node's children and returns the first match; all child nodes are looked at, not only
    /// elements.
    /// </summary>
    protected override object FindChildNode(string strName)
    {
        if (xmlDoc == null) return null;
        string strNXName = GetElementPath();
        if (strNXName != null) strNXName += strName;
        else strNXName = strName;
        foreach (XmlNode elem in curNode)
        {
            if (String.Compare(strNXName, elem.Name, true, ((IPersistBase)this).Culture) == 0) return elem;
        }
        return null;
    }
    /// <summary>
    /// A null name reads the current node itself; InnerText joins the text of all its descendants,
    /// and the result is trimmed, so an empty element gives an empty string rather than null.
    /// </summary>
    protected override string ReadText(string strName)
    {
        XmlNode elem = curNode;
        if (strName != null)
        {
            elem = (XmlNode)this.FindChildNode(strName);
            if (elem == null) return null;
        }
        return elem.InnerText.Trim();
    }

    protected override object SwapNode(object element)
    {
        XmlNode curNodeTemp = this.curNode;
        this.curNode = (XmlNode)element;
        return curNodeTemp;
    }
    protected override void RestoreNode(object element)
    {
        this.curNode = (XmlNode)element;
    }
    protected override string GetNodeName(object element)
    {
        return ((XmlNode)element).Name;
    }
    protected override string GetAttributeValue(string strName)
    {
        // Attribute names are matched exactly, unlike element names in FindChildNode.
        XmlAttribute xAttrib = curNode.Attributes[strName];
        return (xAttrib == null ? null : xAttrib.Value);
    }
    
    protected override System.Collections.IEnumerable ChildNodes
    {
        get { return new XmlNodeEnumerator(curNode); }
    }

    /// <summary>
    /// XML nodes hold nothing to release, so End has no effect here.
    /// </summary>
    protected override void ReleaseNode(object element)
    {
    }
}
