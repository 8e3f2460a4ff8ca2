/*
 * Exposes a designer-side service provider, loaded by reflection, through the core
 * IGaugeServiceProvider interface. Default loads the gauge assembly, constructs the named provider
 * type with its parameterless constructor and wraps it once. If any step fails, Default returns
 * null and tries again on the next read. The constructor unwraps the target and calls its
 * GetProvider method, found on an interface matched by name, then wraps the result in a
 * ServiceProviderProxy. Services that provider returns are wrapped again by
 * MakeDesignerGaugeService into local types whose TypeLabelAttribute matches the requested
 * interface name.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using ChartFX.WinForms.Gauge.Designer.Services;

/// <summary>
/// Proxy for the internal service provider.
/// </summary>
internal class GaugeServiceProxy : ChartFX.WinForms.Gauge.Designer.Services.IGaugeServiceProvider
{
    /// <summary>
    /// The unwrapped designer object on which GetProvider is invoked.
    /// </summary>
    readonly object target;
    /// <summary>
    /// Stays null when the target's GetProvider returns null; then GetService and
    /// GetParametrizedService return null and CoreAssembly is null.
    /// </summary>
    readonly ChartFX.WinForms.Gauge.Designer.Services.IGaugeServiceProvider provider;
    /// <summary>
    /// Cached result of Default; it stays null after a failed load, so the next read retries.
    /// </summary>
    static GaugeServiceProxy instance;

    /// <summary>
    /// Returns an instance of the provider.
    /// </summary>
    public static ChartFX.WinForms.Gauge.Designer.Services.IGaugeServiceProvider Default
    {
        get
        {
            const string ServiceProviderName = "ChartFX.Designer.Gauge.Services.DesignerServiceProvider";
            
            if (instance == null)
            {
                Assembly assembly = null;
                try
                {
                    assembly = AngleMath.LoadGaugeAssembly();
                    Type t = assembly.GetType(ServiceProviderName);
                    ConstructorInfo constr = t.GetConstructor(new Type[] { });
                    object o = constr.Invoke(new object[] { });
                    instance = new GaugeServiceProxy(o);
                }
                catch(Exception)
                {
                    // Failures in loading, type lookup or construction are reported as null
                    // instead of thrown; for example, Assembly.GetType returns null for an unknown
                    // name and the next call then fails.
                    return null;
                }
            }
            return instance;
        }
    }

    public GaugeServiceProxy(object o)
    {
        if (o == null)
            throw new ArgumentNullException();
        // Wrapping a proxy in another proxy is rejected.
        if (o is GaugeServiceProxy)
            throw new ArgumentException("The object is a proxy provider!");

        // we know that o is IGaugeServiceProvider, but it is from the Designer
        // so we need to know an existing interface from the core    
        
        this.target = AngleMath.UnwrapObject(o);            
        Type coreProviderContainerType;
        // RetrieveType throws unless exactly one interface on the target carries this name, so
        // GetProvider is always looked up on a single, unambiguous interface.
        coreProviderContainerType = RetrieveType(this.target, typeof(ChartFX.WinForms.Gauge.Designer.Services.IGaugeServiceProviderContainer));           
        MethodInfo method = coreProviderContainerType.GetMethod("GetProvider");
        object oGaugeServiceProvider = method.Invoke(this.target, new object[] { });
        if ( oGaugeServiceProvider != null )
            this.provider = new ServiceProviderProxy(oGaugeServiceProvider, RetrieveType(oGaugeServiceProvider, typeof(IGaugeServiceProvider)));
    }

    /// <summary>
    /// Returns the core object from which it has been made.
    /// </summary>
    public object Target
    {
        get { return target; }
    }
  
    /// <summary>
    /// Scans this assembly for the first type whose TypeLabelAttribute label equals the requested
    /// interface's simple name, so a request for IFoo selects the type labelled "IFoo". It then
    /// builds that type with (service, the interface named like toRetrieve that service
    /// implements). If no label matches, coreServiceType stays null and the constructor lookup
    /// throws.
    /// </summary>
    private static object MakeDesignerGaugeService(Type toRetrieve, object service)
    {
        Type coreServiceType = null;
        object[] attrs;
        TypeLabelAttribute coreServiceAttr;
        foreach (Type type in typeof(GaugeServiceProxy).Assembly.GetTypes())
        {
            attrs = type.GetCustomAttributes(typeof(TypeLabelAttribute), false);
            if (attrs.Length == 0)
            {
                continue;
            }
            coreServiceAttr = (TypeLabelAttribute)attrs[0];
            if (coreServiceAttr.Label == toRetrieve.Name)
            {
                coreServiceType = type;
                break;
            }
        }            
        ConstructorInfo constr;
        object constrObj;            
        constr = coreServiceType.GetConstructor(new Type[] { typeof(object), typeof(Type) });            
        constrObj = constr.Invoke(new object[2] { service, RetrieveType(service,toRetrieve) });            
        return constrObj;
    }

    /// <summary>
    /// Returns null when there is no inner provider or it has no such service; otherwise returns a
    /// local wrapper around the service it returned.
    /// </summary>
    public object GetService(Type toRetrieve)
    {
        if (provider != null)
        {                
            object service = provider.GetService(toRetrieve);
            if (service != null)
                return        MakeDesignerGaugeService(toRetrieve,service);                
        }
        return null;
    }   

    /// <summary>
    /// Same path as GetService, but the parameter is forwarded to the inner provider's parametrized
    /// lookup.
    /// </summary>
    public object GetParametrizedService(Type toRetrieve, object parameter)
    {
        if (provider != null)
        {
            object service = provider.GetParametrizedService(toRetrieve,parameter);  
            if (service != null)
                return MakeDesignerGaugeService(toRetrieve, service);                
        }
        return null;
    }

    Assembly IGaugeServiceProvider.CoreAssembly
    {	
        get
        {
            if (provider == null)
                return null;
            return provider.CoreAssembly;
        }
    }

    /// <summary>
    /// Matching is by interface name, not by type identity: zero matches or more than one match on
    /// o's runtime type throw ArgumentException.
    /// </summary>
    private static Type RetrieveType(object o, Type proxyServiceType)
    {
        Type[] serviceTypes = AngleMath.FindInterfacesByName(o.GetType(), proxyServiceType.Name);
        if (serviceTypes.Length == 0)
          throw new ArgumentException(string.Format("{0} does not support \"{1}\".", o.GetType(), proxyServiceType.Name));
        if (serviceTypes.Length != 1)
          throw new ArgumentException(string.Format("{0} does support interfaces (\"{1}\") with the same name.", o.GetType().Name, proxyServiceType.Name));
        
        return serviceTypes[0];
    }

    /// <summary>
    /// Copies any enumerable into an Attribute array; an element that is not an Attribute makes the
    /// foreach cast throw InvalidCastException.
    /// </summary>
    public static object ResolveFromAttributes(IEnumerable attributes, Type toRetrieve)
    {
        ArrayList attrs = new ArrayList();
        foreach (Attribute attribute in attributes)
            attrs.Add(attribute);

        return ResolveFromAttributes((Attribute[])attrs.ToArray(typeof(Attribute)), toRetrieve);
    }        

    /// <summary>
    /// Picks the first attribute whose type name ends with the requested name minus its first
    /// character. For example, IColorInfo becomes the suffix ColorInfo, which matches an attribute
    /// type named GaugeColorInfo. Returns null if none matches; otherwise the attribute is wrapped
    /// like a service.
    /// </summary>
    private static object ResolveFromAttributes(Attribute[] attrs, Type toRetrieve)
    {
        object found = null;
        foreach (Attribute attr in attrs)
            if (attr.GetType().Name.EndsWith(toRetrieve.Name.Substring(1)))
            {
                found = attr;
                break;
            }
        if (found == null)
            return null;
        return GaugeServiceProxy.MakeDesignerGaugeService(toRetrieve, found); 
    }
}
